/*
 * Writes tuning numbers to text files in the StreamingAssets folder under Application.dataPath.
 * One method writes four given strings, each followed by "-", on separate lines. The other writes
 * a table of repel distances computed from compounding attack and defend values. Each file is
 * recreated on every write.
 */
using UnityEngine;
using System;
using System.IO;

public class CreatTextDataFile : MonoBehaviour
{

    int level = 1;

    float weight = 0.022f;

    float weight_1 = 0.01f;

    float attack = 20;

    float defend = 10;

    float speed = 4;

    float RepelDistance = 800;

    float WeaknessDistance = 450;

    string attackStr = String.Empty;

    string defendStr = String.Empty;

    string speedStr = String.Empty;

    string RepelDistanceStr = String.Empty;

    string WeaknessDistanceStr = String.Empty;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 创建文本文件
    /// </summary>
    private void CreatText(string attack, string defend, string speed, string Repelstr)
    {
        // FileMode.Create empties an existing test.txt, so only the values from the last call
        // remain.
        FileStream fs = new FileStream(Application.dataPath + "/StreamingAssets/test.txt", FileMode.Create);
        StreamWriter sw = new StreamWriter(fs);
        //开始写入
        sw.Write(attack + "-");
        //换行
        sw.WriteLine();
        // 开始写入
        sw.Write(defend + "-");
        //换行
        sw.WriteLine();
        // 开始写入
        sw.Write(speed + "-");
        //换行
        sw.WriteLine();
        // 开始写入
        sw.Write(Repelstr + "-");
        //关闭文件
        sw.Close();
        sw.Dispose();
    }

    /// <summary>
    /// 创建文本文件
    /// </summary>
    private void CreatnewText()
    {
        FileStream fs = new FileStream(Application.dataPath + "/StreamingAssets/distance.txt", FileMode.Create);
        StreamWriter sw = new StreamWriter(fs);
        // The table has fifteen rows, i from 2 to 16. attack is a field that is never reset, so
        // each row, and any later call, compounds on the last value; row i=2 raises 20 to 20.88.
        for (int i = 2; i < 17; i++)
        {
            attack += weight * i * attack;
            // defend restarts at 10 for each row and grows by j percent per column. With attack at
            // 20.88 and j=2, defend is 10.2 and the cell is 800 + 2 × 10.68 = 821.36.
            for (int j = 2; j < 17; j++) {
                defend += weight_1 * j * defend;
                RepelDistance = 800 + 2 * (attack - defend);
                // Every value is followed by a dash separator, including the last one in the row.
                RepelDistanceStr += RepelDistance + "—";
            }
            Debug.Log(attack - defend);
            defend = 10;
            //开始写入
            sw.Write(RepelDistanceStr);
            //换行
            sw.WriteLine();
            // Clearing the buffer stops each row from repeating the values of earlier rows.
            RepelDistanceStr = string.Empty;
        }
        //关闭文件
        sw.Close();
        sw.Dispose();
    }
}
