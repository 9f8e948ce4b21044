using UnityEngine;

/// <summary>
/// The level list of LevelLoadData.json, one scene for each Scene_Index from 0 to DataManger.Level_Number.
/// </summary>
public class ReadLevelLoadData
{
    static LevelConfigureData gLevelLoadData;

    public static string SelectNowScene()
    {
        if (gLevelLoadData == null)
        {
            gLevelLoadData = JsonUtility.FromJson<LevelConfigureData>(Json.ReadFile("LevelLoadData.json", Application.streamingAssetsPath));
        }
        return gLevelLoadData.Levels[DataManger.Scene_Index].Level_ID;
    }
}
