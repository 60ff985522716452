// Stand-in for the Unity engine (a plain one: nothing is drawn).
// JsonFiller: fills an object's serialized fields (public or [SerializeField]) from JSON text, as Unity's
// deserializer fills them from an asset: numbers, strings, bools, enums (number or name), arrays, List<T>,
// [Serializable] classes and engine values such as Vector3 ({"x":..,"y":..,"z":..}). Unknown keys are left out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using LitJson;

namespace UnityEngine
{
    internal static class JsonFiller
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>The field of that name that Unity would serialize, searched from the class down to its bases.</summary>
        internal static FieldInfo Field(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Flags);
                // Fields marked [NonSerialized] are not excluded here. Unity's serializer skips
                // public fields that carry that attribute.
                if (f != null && !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                    return f;
            }
            return null;
        }

        internal static void Fill(object target, JsonData json)
        {
            if (json == null || !json.IsObject)
                return;
            Type type = target.GetType();
            foreach (string key in json.Keys)
            {
                FieldInfo f = Field(type, key);
                if (f == null || typeof(Object).IsAssignableFrom(f.FieldType))
                    continue;
                f.SetValue(target, Convert(json[key], f.FieldType, f.GetValue(target)));
            }
        }

        internal static object Convert(JsonData json, Type type, object current)
        {
            if (json == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(string))
                return json.IsString ? (string)json : json.ToJson();
            if (type.IsEnum)
            {
                if (json.IsString)
                    return Enum.Parse(type, (string)json, true);
                return Enum.ToObject(type, (long)Number(json));
            }
            if (type == typeof(bool))
                return json.IsBoolean ? (bool)json : Number(json) != 0;
            if (type.IsPrimitive || type == typeof(decimal))
            {
                if (json.IsString)
                    return System.Convert.ChangeType(decimal.Parse((string)json, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
                return System.Convert.ChangeType(Number(json), type, CultureInfo.InvariantCulture);
            }
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                int n = json.IsArray ? json.Count : 0;
                Array array = Array.CreateInstance(element, n);
                for (int i = 0; i < n; i++)
                    array.SetValue(Convert(json[i], element, null), i);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(type);
                if (json.IsArray)
                {
                    for (int i = 0; i < json.Count; i++)
                        list.Add(Convert(json[i], element, null));
                }
                return list;
            }
            if (!json.IsObject)
                return current;
            object obj = current ?? Create(type);
            Fill(obj, json);
            return obj;
        }

        static double Number(JsonData json)
        {
            if (json.IsInt)
                return (int)json;
            if (json.IsLong)
                return (long)json;
            if (json.IsDouble)
                return (double)json;
            if (json.IsBoolean)
                return (bool)json ? 1 : 0;
            if (json.IsString)
                return double.Parse((string)json, CultureInfo.InvariantCulture);
            return 0;
        }

        internal static object Create(Type type)
        {
            if (type.IsValueType)
                return Activator.CreateInstance(type);
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        }
    }
}
