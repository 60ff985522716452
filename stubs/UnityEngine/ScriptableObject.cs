// Stand-in for the Unity engine (a plain one: nothing is drawn).
// ScriptableObject: an asset holding data (the program's config tables).
using System;
using System.IO;
using LitJson;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Messages.Call(so, "Awake");
            Messages.Call(so, "OnEnable");
            return so;
        }

        /// <summary>Reads a ScriptableObject asset (a config table) kept as JSON text: the file's object names the
        /// instance's serialized fields ({"infoList": [{...}, ...]}). path: absolute, or under Application.persistentDataPath.
        /// Null (with an error logged) when the file is missing or is not JSON of that shape.</summary>
        public static ScriptableObject LoadFromJson(Type type, string path)
        {
            string file = Path.IsPathRooted(path) ? path : Path.Combine(Application.persistentDataPath, path);
            if (!File.Exists(file))
            {
                Debug.LogError("LoadFromJson: no file " + file);
                return null;
            }
            ScriptableObject so = CreateInstance(type);
            so.name = Path.GetFileNameWithoutExtension(file);
            try
            {
                JsonFiller.Fill(so, JsonMapper.ToObject(File.ReadAllText(file)));
            }
            catch (Exception e)
            {
                Debug.LogError("LoadFromJson: " + file + ": " + e.Message);
                return null;
            }
            return so;
        }
    }
}
