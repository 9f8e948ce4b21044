// Stand-in for the Umeng analytics SDK: each call prints one line.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Umeng
{
    public class Analytics
    {
        static void Print(string what) { Debug.Log("[umeng] " + what); }

        public static void onPause() { Print("onPause"); }
        public static void onResume() { Print("onResume"); }
        public static void onKillProcess() { Print("onKillProcess"); }

        public static void Event(string eventId, Dictionary<string, string> attributes)
        {
            Print("event " + eventId + " {" + string.Join(", ", attributes.Select(a => a.Key + "=" + a.Value)) + "}");
        }

        public static void StartLevel(string level) { Print("startLevel " + level); }
        public static void FinishLevel(string level) { Print("finishLevel " + level); }
        public static void FailLevel(string level) { Print("failLevel " + level); }
    }
}
