// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Resources: no prefab data or art exists, so a prefab loaded by path is a blank placeholder (an asset, out of the
// scene): a GameObject named after the path's last part, carrying the script class of that name if the program has
// one; the script's serialized GameObject/Component fields are filled with blank child objects named after the
// field and carrying its type, recursively to a small depth; arrays and lists are empty, strings "".
// A view file <persistentDataPath>/Resources/<path>.json, when present, sets the root script's fields on top of
// that: {"field": value}; for an array or List of GameObject/Component a number N gives N blank children
// (named field0, field1, ...), and an array of N objects N children with those fields set; for a GameObject/Component
// field an object sets that child's script fields; for an event list (UIButton.onClick, UIToggle.onChange) an array
// of method names binds each to the nearest script, from that object up, that has the method;
// "script" names the script class of a prefab whose name is not its script's; "active": false saves an object
// inactive, as a prefab's hidden panel is. In an array of view objects, "script" may name a subclass of the
// element type; a key that names no field, with an object holding "script", is a part of the
// prefab that no field holds: a child of that name carrying that script. "add" lists the components (engine or
// script classes) an object carries besides its field's type, e.g. a button's BoxCollider; in the view of a
// GameObject field (or of an array's element), a key naming a field of a script so added sets that field.
// "enabled": false saves a component disabled (a tween that waits until played). "parent": "name" puts an object under
// its sibling of that name (a label inside a panel that the script hides).
// Texts (TextAsset) and images (Texture) are read from files under <persistentDataPath>/Resources/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LitJson;

namespace UnityEngine
{
    public static class Resources
    {
        const int MaxDepth = 3;
        static readonly string[] TextExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", "" };
        static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg" };

        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        static Dictionary<string, Type> s_Scripts;
        static int s_ScannedAssemblies;

        static string Folder
        {
            get { return Path.Combine(Application.persistentDataPath, "Resources"); }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        /// <summary>The asset at path as systemTypeInstance (one object per path and type until UnloadUnusedAssets).</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + systemTypeInstance.FullName;
            Object asset;
            if (s_Loaded.TryGetValue(key, out asset) && asset != null)
                return asset;
            asset = Create(path, systemTypeInstance);
            if (asset != null)
                s_Loaded[key] = asset;
            return asset;
        }

        /// <summary>Forgets the loaded assets; the next Load makes them again.</summary>
        public static void UnloadUnusedAssets()
        {
            s_Loaded.Clear();
            GC.Collect();
        }

        static string Name(string path)
        {
            string name = path.Replace('\\', '/');
            int slash = name.LastIndexOf('/');
            return slash < 0 ? name : name.Substring(slash + 1);
        }

        static string FindFile(string path, string[] extensions)
        {
            foreach (string ext in extensions)
            {
                string file = Path.Combine(Folder, path + ext);
                if (File.Exists(file))
                    return file;
            }
            return null;
        }

        static Object Create(string path, Type type)
        {
            string name = Name(path);
            if (typeof(TextAsset).IsAssignableFrom(type))
            {
                string file = FindFile(path, TextExtensions);
                if (file == null)
                    return null;
                TextAsset text = new TextAsset(File.ReadAllBytes(file));
                text.name = name;
                return text;
            }
            if (typeof(Texture).IsAssignableFrom(type))
            {
                Texture2D tex = new Texture2D(0, 0);
                tex.name = name;
                string file = FindFile(path, ImageExtensions);
                if (file != null)
                    tex.LoadImage(File.ReadAllBytes(file));
                return tex;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                string file = FindFile(path, new[] { ".json" });
                return file == null ? null : ScriptableObject.LoadFromJson(type, file);
            }
            if (type != typeof(Object) && type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
                return null;
            GameObject prefab = Placeholder(path, name);
            if (typeof(Component).IsAssignableFrom(type))
                return prefab.GetComponent(type);
            return prefab;
        }

        static GameObject Placeholder(string path, string name)
        {
            GameObject go = new GameObject(name, true);
            JsonData view = null;
            string viewFile = FindFile(path, new[] { ".json" });
            if (viewFile != null)
            {
                try
                {
                    view = JsonMapper.ToObject(File.ReadAllText(viewFile));
                }
                catch (Exception e)
                {
                    Debug.LogError("Resources: view " + viewFile + ": " + e.Message);
                }
            }
            Type script = Script(view != null && view.IsObject && view.Keys.Contains("script") ? (string)view["script"] : name);
            if (script == null)
                return go;
            Component c = go.AddComponent(script);
            FillBlank(c, 1);
            if (view != null)
                ApplyView(c, view);
            return go;
        }

        /// <summary>The program's script class of that name (a MonoBehaviour), or null.</summary>
        static Type Script(string name)
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (s_Scripts == null || s_ScannedAssemblies != assemblies.Length)
            {
                s_Scripts = new Dictionary<string, Type>();
                s_ScannedAssemblies = assemblies.Length;
                foreach (Assembly a in assemblies)
                {
                    if (a == typeof(Object).Assembly || a.IsDynamic)
                        continue;
                    Type[] types;
                    try
                    {
                        types = a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = Array.FindAll(e.Types, t => t != null);
                    }
                    foreach (Type t in types)
                    {
                        if (typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition && !s_Scripts.ContainsKey(t.Name))
                            s_Scripts[t.Name] = t;
                    }
                }
            }
            Type found;
            return s_Scripts.TryGetValue(name, out found) ? found : null;
        }

        static bool IsBlankable(Type t)
        {
            if (t == typeof(GameObject) || t == typeof(Transform))
                return true;
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
        }

        /// <summary>A blank child of owner's object named after the field, carrying the field's type.</summary>
        static object BlankChild(Component owner, string name, Type type, int depth)
        {
            GameObject child = new GameObject(name, true);
            child.transform.SetParent(owner.transform, false);
            if (type == typeof(GameObject))
                return child;
            if (type == typeof(Transform))
                return child.transform;
            Component c = child.AddComponent(type);
            if (c is MonoBehaviour)
                FillBlank(c, depth + 1);
            return c;
        }

        /// <summary>What Unity's deserializer leaves in a script with no data, plus blank children for its object fields.</summary>
        static void FillBlank(Component c, int depth)
        {
            foreach (FieldInfo f in Cloner.SerializedFields(c.GetType()))
            {
                Type t = f.FieldType;
                if (f.GetValue(c) != null && !(f.GetValue(c) is Object))
                    continue;
                if (IsBlankable(t))
                {
                    if (depth <= MaxDepth && (f.GetValue(c) as Object) == null)
                        f.SetValue(c, BlankChild(c, f.Name, t, depth));
                }
                else if (t == typeof(string))
                    f.SetValue(c, "");
                else if (t.IsArray)
                    f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(c, Activator.CreateInstance(t));
                else if (!t.IsValueType && !typeof(Object).IsAssignableFrom(t))
                    f.SetValue(c, JsonFiller.Create(t));
            }
        }

        /// <summary>A blank child of owner's object carrying the script the view names ("script", one of type), or type.</summary>
        static object Part(Component owner, string name, JsonData view, Type type)
        {
            Type script = view != null && view.IsObject && view.Keys.Contains("script") ? Script((string)view["script"]) : null;
            return BlankChild(owner, name, script != null && type.IsAssignableFrom(script) ? script : type, 1);
        }

        /// <summary>The nearest script, from c's object up, with a method of that name (null: none).</summary>
        static MonoBehaviour Owner(Component c, string method)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                foreach (MonoBehaviour m in t.GetComponents<MonoBehaviour>())
                {
                    if (m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
                        return m;
                }
            }
            return null;
        }

        /// <summary>Sets a script's fields from a view object (see the top of this file).</summary>
        static void ApplyView(Component c, JsonData view)
        {
            if (view == null || !view.IsObject)
                return;
            foreach (string key in view.Keys)
            {
                if (key == "active" && view[key].IsBoolean)
                {
                    c.gameObject.SetActive((bool)view[key]);
                    continue;
                }
                if (key == "enabled" && view[key].IsBoolean && c is Behaviour)
                {
                    ((Behaviour)c).enabled = (bool)view[key];
                    continue;
                }
                if (key == "parent" && view[key].IsString && c.transform.parent != null)
                {
                    Transform under = c.transform.parent.Find((string)view[key]);
                    if (under != null)
                        c.transform.SetParent(under, false);
                    continue;
                }
                if (key == "add" && view[key].IsArray)
                {
                    for (int i = 0; i < view[key].Count; i++)
                    {
                        string name = (string)view[key][i];
                        Type part = Script(name) ?? typeof(Object).Assembly.GetType("UnityEngine." + name);
                        if (part != null && c.gameObject.GetComponent(part) == null)
                        {
                            Component added = c.gameObject.AddComponent(part);
                            if (added is MonoBehaviour)
                                FillBlank(added, 2);
                        }
                    }
                    continue;
                }
                FieldInfo f = JsonFiller.Field(c.GetType(), key);
                JsonData v = view[key];
                if (f == null)
                {
                    if (v != null && v.IsObject && v.Keys.Contains("script") && Script((string)v["script"]) != null)
                        ApplyView((Component)Part(c, key, v, typeof(MonoBehaviour)), v);
                    else
                    {
                        // A GameObject field's view (or an element's): the key may name a field of a script its object
                        // carries ("add").
                        foreach (MonoBehaviour m in c.GetComponents<MonoBehaviour>())
                        {
                            if (JsonFiller.Field(m.GetType(), key) == null)
                                continue;
                            JsonData one = new JsonData();
                            one[key] = v;
                            ApplyView(m, one);
                            break;
                        }
                    }
                    continue;
                }
                Type t = f.FieldType;
                Type element = t.IsArray ? t.GetElementType()
                    : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
                if (element != null && IsBlankable(element) && v != null && (v.IsInt || v.IsLong || v.IsArray))
                {
                    int n = v.IsArray ? v.Count : (int)(v.IsInt ? (int)v : (long)v);
                    IList items = t.IsArray ? (IList)Array.CreateInstance(element, n) : (IList)Activator.CreateInstance(t);
                    for (int i = 0; i < n; i++)
                    {
                        object child = v.IsArray ? Part(c, key + i, v[i], element) : BlankChild(c, key + i, element, 1);
                        if (v.IsArray && (child is Component || child is GameObject))
                            ApplyView(child is GameObject ? ((GameObject)child).transform : (Component)child, v[i]);
                        if (t.IsArray)
                            items[i] = child;
                        else
                            items.Add(child);
                    }
                    f.SetValue(c, items);
                }
                else if (element != null && v != null && v.IsArray && element.GetConstructor(new[] { typeof(MonoBehaviour), typeof(string) }) != null)
                {
                    // An event list (NGUI's onClick, onChange): each name is a method of the nearest script, from this
                    // object up, that has one of that name.
                    IList items = (IList)Activator.CreateInstance(t);
                    for (int i = 0; i < v.Count; i++)
                        items.Add(Activator.CreateInstance(element, Owner(c, (string)v[i]), (string)v[i]));
                    f.SetValue(c, items);
                }
                else if (IsBlankable(t))
                {
                    // A field deeper than the blanks go gets its blank child when a view names it.
                    if ((f.GetValue(c) as Object) == null && v != null && v.IsObject)
                        f.SetValue(c, BlankChild(c, f.Name, t, 1));
                    Component target = f.GetValue(c) is GameObject ? ((GameObject)f.GetValue(c)).transform : f.GetValue(c) as Component;
                    if (target != null && v != null && v.IsObject)
                        ApplyView(target, v);
                }
                else if (!typeof(Object).IsAssignableFrom(t))
                {
                    f.SetValue(c, JsonFiller.Convert(v, t, f.GetValue(c)));
                }
            }
        }
    }
}
