// Stand-in for UnityEngine.Application: a device build (not an editor); persistentDataPath is the
// folder named by the environment variable PERSISTENT_DATA_PATH, else ~/.ballgame.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                return string.IsNullOrEmpty(p) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ballgame") : p;
            }
        }
    }
}
