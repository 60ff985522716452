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
                if (v.IsInt)
                    s_Values[key] = (int)v;
                else if (v.IsLong)
                    s_Values[key] = (int)(long)v;
                else if (v.IsDouble)
                    s_Values[key] = (float)(double)v;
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
                else if (pair.Value is float)
                    writer.Write((double)(float)pair.Value);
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
            Save();
        }

        public static bool HasKey(string key)
        {
            Load();
            return s_Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Load();
            if (s_Values.Remove(key))
                Save();
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static string GetString(string key) { return GetString(key, ""); }

        public static int GetInt(string key, int defaultValue)
        {
            Load();
            object v;
            return s_Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            Load();
            object v;
            return s_Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            Load();
            object v;
            return s_Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }
    }
}
