/*
 * Reads LevelConfigure.json from StreamingAssets in Awake and, through JsonUtility, fills the
 * static gLevelConfigure along the serializable chain LevelConfigure, LevelConfigureData and
 * LevelData; an empty or missing file leaves that field unchanged, null if never set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LevelConfigure
{
    public List<LevelConfigureData> gLevelConfigure;
}

[Serializable]
public class LevelConfigureData
{
    public List<LevelData> Levels;
}

[Serializable]
public class LevelData
{
    public string Level_ID;     //场景名
}

/// <summary>
/// Loads LevelConfigure.json. Entry 0 holds the two special levels: GrindPattern, then BeenGrindPattern.
/// </summary>
public class ReaLevelConfigure : MonoBehaviour
{
    public static LevelConfigure gLevelConfigure;

    void Awake()
    {
        string FileData = Json.ReadFile("LevelConfigure.json", Application.streamingAssetsPath);
        if (FileData.Length > 0)
            gLevelConfigure = JsonUtility.FromJson<LevelConfigure>(FileData);
    }
}
