// Stand-in for the Unity engine (a plain one: nothing is drawn).
// PlayerPrefs: kept in PlayerPrefs.json under Application.persistentDataPath, written on each change.
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        static string s_LoadedFrom;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        /// <summary>Reads the file of the current data folder (again if the host named another folder).</summary>
        static void Load()
        {
            string file = FilePath;
            if (s_LoadedFrom == file)
                return;
            s_LoadedFrom = file;
            s_Values.Clear();
            if (!File.Exists(file))
                return;
            JsonData root = JsonMapper.ToObject(File.ReadAllText(file));
            foreach (string key in root.Keys)
            {
                JsonData v = root[key];
                // Only int and string values are read back (a long is cut to int); a float in the
                // file is dropped, and Unity's GetFloat, SetFloat, DeleteKey and DeleteAll are
                // absent here.
                if (v.IsInt)
                    s_Values[key] = (int)v;
                else if (v.IsLong)
                    s_Values[key] = (int)(long)v;
                else if (v.IsString)
                    s_Values[key] = (string)v;
            }
        }

        public static void Save()
        {
            Load();
            JsonWriter writer = new JsonWriter();
            writer.PrettyPrint = true;
            writer.WriteObjectStart();
            foreach (KeyValuePair<string, object> pair in s_Values)
            {
                writer.WritePropertyName(pair.Key);
                if (pair.Value is int)
                    writer.Write((int)pair.Value);
                else
                    writer.Write((string)pair.Value);
            }
            writer.WriteObjectEnd();
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, writer.ToString());
        }

        static void Set(string key, object value)
        {
            Load();
            s_Values[key] = value;
            // Unity keeps changes in memory until Save or quit; this stub leaves nothing unsaved.
            Save();
        }

        public static bool HasKey(string key)
        {
            Load();
            return s_Values.ContainsKey(key);
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }

        static T Get<T>(string key, T defaultValue)
        {
            Load();
            object v;
            return s_Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }
    }
}
