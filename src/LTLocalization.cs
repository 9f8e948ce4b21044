using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 本地化文本: reads Localization.tsv in StreamingAssets, a key column and one column a language, named
/// as SystemLanguage names it. The three Chinese languages read the Chinese column; a language with no
/// column reads English.
/// </summary>
public class LTLocalization
{
    static SystemLanguage language = Application.systemLanguage;
    static string[] columns;
    static Dictionary<string, string[]> texts;

    public static void ManualSetLanguage(SystemLanguage setLanguage)
    {
        language = setLanguage;
    }

    /// <summary>
    /// The key's text in the language set, or the key itself when the table has no such row.
    /// </summary>
    public static string GetText(string key)
    {
        if (texts == null)
        {
            ReadTable();
        }
        string[] row;
        if (!texts.TryGetValue(key, out row))
        {
            return key;
        }
        bool chinese = language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional;
        int index = Array.IndexOf(columns, chinese ? "Chinese" : language.ToString());
        return row[index > 0 ? index : Array.IndexOf(columns, "English")];
    }

    static void ReadTable()
    {
        texts = new Dictionary<string, string[]>();
        string[] lines = Json.ReadFile("Localization.tsv", Application.streamingAssetsPath).Split('\n');
        columns = lines[0].TrimEnd('\r').Split('\t');
        for (int i = 1; i < lines.Length; i++)
        {
            string[] row = lines[i].TrimEnd('\r').Split('\t');
            if (row.Length == columns.Length)
            {
                texts[row[0]] = row;
            }
        }
    }
}
