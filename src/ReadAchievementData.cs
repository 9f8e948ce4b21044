using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// JsonUtility needs an object at the root, so the list is wrapped in this class.
/// </summary>
[Serializable]
public class AchievementData
{
    public List<AchievementLevelData> gAchievementData;
}

[Serializable]
public class AchievementLevelData
{
    public int Level_ID;        //称号ID, also its text key and its sprite under Resources/AchievementUI
    public int Level_Condition; //需要的杀人数
    public int Level_Count;     //星星数量
}

/// <summary>
/// Loads the ranks of AchievementData.json, in rising Level_Condition.
/// </summary>
public class ReadAchievementData : MonoBehaviour
{
    public static AchievementData gAchievementData;

    void Awake()
    {
        string FileData = Json.ReadFile("AchievementData.json", Application.streamingAssetsPath);
        if (FileData.Length > 0)
            gAchievementData = JsonUtility.FromJson<AchievementData>(FileData);
    }
}
