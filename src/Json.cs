using System.IO;

/// <summary>
/// 读取数据文件
/// </summary>
public class Json
{
    /// <summary>
    /// The text of folder/fileName, or an empty string when the file does not exist.
    /// </summary>
    public static string ReadFile(string fileName, string folder)
    {
        string path = folder + "/" + fileName;
        if (!File.Exists(path))
        {
            return string.Empty;
        }
        return File.ReadAllText(path);
    }
}
