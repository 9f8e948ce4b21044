using System.Collections.Generic;
using System.Linq;

namespace GenerateChineseWords
{
    /// <summary>
    /// Enemy names by the code of their flag, 1 to 10 (CloneEnemyName.RandomNationalFlag).
    /// </summary>
    public static class CreatEnemyName
    {
        static readonly string[][] Names =
        {
            new[] { "李小龙", "王大锤", "张无忌", "赵子龙" },
            new[] { "Jack", "Mike", "Emma", "Olivia" },
            new[] { "佐藤", "鈴木", "高橋", "田中" },
            new[] { "Louis", "Hugo", "Chloé", "Léa" },
            new[] { "Lukas", "Felix", "Mia", "Hanna" },
            new[] { "Marco", "Luca", "Giulia", "Sofia" },
            new[] { "민준", "서준", "지우", "서연" },
            new[] { "Иван", "Олег", "Анна", "Ольга" },
            new[] { "Pablo", "Diego", "Lucía", "Carmen" },
            new[] { "João", "Pedro", "Ana", "Maria" },
        };

        static readonly List<string> Drawn = new List<string>();

        /// <summary>
        /// A name of that code's list that this round has not drawn yet.
        /// </summary>
        public static string GetNameBy(int code)
        {
            string[] left = Names[code - 1].Where(n => !Drawn.Contains(n)).ToArray();
            string name = left[UnityEngine.Random.Range(0, left.Length)];
            Drawn.Add(name);
            return name;
        }

        /// <summary>
        /// The next round draws every name again.
        /// </summary>
        public static void ResetName()
        {
            Drawn.Clear();
        }
    }
}
