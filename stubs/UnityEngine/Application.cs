// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Application: the data folder is named by the host; Quit asks the host to stop running frames.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string s_PersistentDataPath = Path.Combine(AppContext.BaseDirectory, "data");

        /// <summary>The data folder (config tables, PlayerPrefs); set by the host.</summary>
        public static string persistentDataPath
        {
            get { return s_PersistentDataPath; }
            set { s_PersistentDataPath = Path.GetFullPath(value); }
        }

        public static int targetFrameRate = -1;

        /// <summary>Asks the player to stop: PlayerLoop.quitRequested turns true, and the host stops running frames.</summary>
        public static void Quit()
        {
            PlayerLoop.quitRequested = true;
        }
    }
}
