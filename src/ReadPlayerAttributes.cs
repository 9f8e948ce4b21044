/*
 * Loads player attribute data from PlayerAttributesData.json in the persistent data folder into
 * the static gPlayerAttributes when its object starts, and keeps that object across scene loads.
 * When the file is missing it builds a one-entry default from InitPlayerAttributesStrut, writes it
 * and uses it at once. Otherwise desktop builds read the file synchronously, while Android reads
 * it through a WWW coroutine. is_DataEnd on InitPlayerAttributesStrut is set only once data is in
 * memory, which lets the loading scene move on; PlayerControll later reads the first entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// JsonUtility needs [Serializable] and public fields and cannot take a bare list at the top level,
/// so the list sits in this wrapper.
/// </summary>
[Serializable]
public class PlayerAttributes
{
    /// <summary>
    /// Holds one entry when built by PlayerAttributesDataSave; readers use index 0.
    /// </summary>
    public List<PlayerAttributesData> gPlayerAttributes;
}

[Serializable]
public class PlayerAttributesData
{
    /// <summary>
    /// 主角属性数据
    /// </summary>
    public int PlayerVolume ;            //t体积
    public int PlayerVolumeWeight ;      //体积权重
    /// <summary>
    /// Attack, defense and speed are floats here but ints in InitPlayerAttributesStrut; the int
    /// values convert implicitly when copied in.
    /// </summary>
    public float PlayerAggressivity;     //攻击力
    public int PlayerAggressivityWeight ;//攻击力攻击
    public float PlayerDefenses ;        //防御力
    public int PlayerDefensesWeight ;    //防御力权重
    public float PlayerSpeed ;           //速度
    public int PlayerSpeedWeight ;       //速度权重
    public int RepelDistance ;       //击退距离  --正面
    public int RepelDistanceWeight ;     //击退权重
    public int SideDistance ;        //击退距离  --侧面
    public int SideDistanceWeight ;      //击退侧面权重
    public int WeaknessDistance ;    //击退距离  --背面
    public int WeaknessDistanceWeight ;  //击退背面权重
    /// <summary>
    /// 角色等级
    /// </summary>
    public int Leve_Aggressivity;       //攻击等级
    public int Leve_Defense;            //体积等级
    public int Leve_Speed;              //速度等级
    public int Leve_Coin;

}
public class ReadPlayerAttributes : MonoBehaviour {
    /// <summary>
    /// Static, so the loaded data outlives scene changes and is shared by every reader; null until
    /// a load or PlayerAttributesDataSave fills it.
    /// </summary>
    public static PlayerAttributes gPlayerAttributes ;
    public static ReadPlayerAttributes _ReadPlayerAttributes = null;

    void Start () {
        _ReadPlayerAttributes = this;
        // Keeps this object alive across scene loads, so the Android coroutine running on it is
        // not stopped by a scene change.
        DontDestroyOnLoad(gameObject);
        WriteFileByLine(Application.persistentDataPath, "/PlayerAttributesData.json");
        // Boot moves on once the attributes are in memory; on Android they arrive in the coroutine.
        InitPlayerAttributesStrut._InitPlayerAttributesStrut.is_DataEnd = gPlayerAttributes != null;
    }
    void  ReadPlayerAttributesDta()
    {
        // Reads only when nothing is loaded yet, so data already in memory is kept.
        if (gPlayerAttributes == null)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                StartCoroutine(ReadPlayerAttributes_Android());
            }
            else
            {
                // An empty result leaves gPlayerAttributes null, so is_DataEnd stays false.
                string FileData = Json.ReadFile("PlayerAttributesData.json", Application.persistentDataPath);
                if (FileData.Length > 0)
                    gPlayerAttributes = JsonUtility.FromJson<PlayerAttributes>(FileData);
            }
        }

    }
    IEnumerator ReadPlayerAttributes_Android()
    {
        string path = "file://" + Application.persistentDataPath + "/PlayerAttributesData.json";
        Debug.Log("主角读取path:" + path);
        WWW www = new WWW(path);
        // Yielding the WWW suspends the coroutine until the read finishes.
        yield return www;
        // On an error or empty text nothing is set, so is_DataEnd stays false.
        if (www.error != null)
        {
            Debug.Log("WWWError:" + www.error);
        }
        else
        {
            string FileData = www.text;
            Debug.Log("FileContent：" + FileData);
            if (FileData.Length > 0)
            {
                // Empties any list already loaded before the new data replaces it.
                if (gPlayerAttributes != null)
                {
                    gPlayerAttributes.gPlayerAttributes.Clear();
                }
                gPlayerAttributes = JsonUtility.FromJson<PlayerAttributes>(FileData);
                InitPlayerAttributesStrut._InitPlayerAttributesStrut.is_DataEnd = true;
            }
           
        }
    }

    /// <summary>
    /// Builds a single-entry list from the current InitPlayerAttributesStrut values and makes it
    /// the static data; it writes nothing to disk. The local variable shares the static field's
    /// name, so the assignment below names the field through the class.
    /// </summary>
    public void PlayerAttributesDataSave()
    {
        PlayerAttributes gPlayerAttributes1 = new PlayerAttributes();
        gPlayerAttributes1.gPlayerAttributes = new List<PlayerAttributesData>();
        PlayerAttributesData gPlayerAttributes = new PlayerAttributesData();

        gPlayerAttributes.PlayerAggressivity            = InitPlayerAttributesStrut._InitPlayerAttributesStrut.PlayerAggressivity;
        gPlayerAttributes.PlayerAggressivityWeight      = InitPlayerAttributesStrut._InitPlayerAttributesStrut.PlayerAggressivityWeight;
        gPlayerAttributes.PlayerDefenses                = InitPlayerAttributesStrut._InitPlayerAttributesStrut.PlayerDefenses;
        gPlayerAttributes.PlayerDefensesWeight          = InitPlayerAttributesStrut._InitPlayerAttributesStrut.PlayerDefensesWeight;
        gPlayerAttributes.PlayerSpeed                   = InitPlayerAttributesStrut._InitPlayerAttributesStrut.PlayerSpeed;
        gPlayerAttributes.PlayerSpeedWeight             = InitPlayerAttributesStrut._InitPlayerAttributesStrut.PlayerSpeedWeight;
        gPlayerAttributes.PlayerVolume                  = InitPlayerAttributesStrut._InitPlayerAttributesStrut.PlayerVolume;
        gPlayerAttributes.PlayerVolumeWeight            = InitPlayerAttributesStrut._InitPlayerAttributesStrut.PlayerVolumeWeight;
        gPlayerAttributes.RepelDistance                 = InitPlayerAttributesStrut._InitPlayerAttributesStrut.RepelDistance;
        gPlayerAttributes.RepelDistanceWeight           = InitPlayerAttributesStrut._InitPlayerAttributesStrut.RepelDistanceWeight;
        gPlayerAttributes.SideDistance                  = InitPlayerAttributesStrut._InitPlayerAttributesStrut.SideDistance;
        gPlayerAttributes.SideDistanceWeight            = InitPlayerAttributesStrut._InitPlayerAttributesStrut.SideDistanceWeight;
        gPlayerAttributes.WeaknessDistance              = InitPlayerAttributesStrut._InitPlayerAttributesStrut.WeaknessDistance;
        gPlayerAttributes.WeaknessDistanceWeight        = InitPlayerAttributesStrut._InitPlayerAttributesStrut.WeaknessDistanceWeight;
        gPlayerAttributes.Leve_Aggressivity             = InitPlayerAttributesStrut._InitPlayerAttributesStrut.Leve_Aggressivity;
        gPlayerAttributes.Leve_Defense                  = InitPlayerAttributesStrut._InitPlayerAttributesStrut.Leve_Defense;
        gPlayerAttributes.Leve_Speed                    = InitPlayerAttributesStrut._InitPlayerAttributesStrut.Leve_Speed;
        gPlayerAttributes.Leve_Coin                     = InitPlayerAttributesStrut._InitPlayerAttributesStrut.Leve_Coin;

        gPlayerAttributes1.gPlayerAttributes.Add(gPlayerAttributes);

        ReadPlayerAttributes.gPlayerAttributes = gPlayerAttributes1;

    }
    /// <summary>
    /// Writes the static data as JSON; CreateText replaces any existing file contents.
    /// </summary>
    public void SavePuzzleData()
    {
        FileInfo file = new FileInfo(Application.persistentDataPath + "/PlayerAttributesData.json");
        StreamWriter writer = file.CreateText();
        string strJson = JsonUtility.ToJson(gPlayerAttributes);
        writer.Write(strJson);
        writer.Close();
        writer.Dispose();
    }
    /// <summary>
    /// A missing file is created and filled with defaults, which also become the loaded data; an
    /// existing file is read instead. file_name must start with a path separator because the two
    /// parts are joined directly.
    /// </summary>
    public void WriteFileByLine(string file_path, string file_name)
    {
        Debug.Log(file_path);
        if (!File.Exists(file_path + file_name))
        {
            StreamWriter sw = File.CreateText(file_path + file_name);
            Debug.Log("path" + file_path + file_name);
            // Runs before ToJson so the static data is filled before it is serialized on a first
            // run.
            PlayerAttributesDataSave();
            string strJson1 = JsonUtility.ToJson(gPlayerAttributes);
            sw.Write(strJson1);
            sw.Close();
            sw.Dispose();
            Debug.Log("文件创建成功！");
            return;
        }
        ReadPlayerAttributesDta();
    }
}
