// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Messages: finds and calls a script's methods by name (Unity messages, Invoke, SendMessage, StartCoroutine(string)).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>The methods of that name in the script's class and its bases (nearest first), engine classes left out.</summary>
        static MethodInfo[] Methods(Type type, string name)
        {
            MethodInfo[] found;
            if (s_Methods.TryGetValue((type, name), out found))
                return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
                        list.Add(m);
                }
            }
            found = list.ToArray();
            s_Methods[(type, name)] = found;
            return found;
        }

        static MethodInfo NoArg(Type type, string name)
        {
            foreach (MethodInfo m in Methods(type, name))
            {
                if (m.GetParameters().Length == 0)
                    return m;
            }
            return null;
        }

        internal static bool Has(object target, string name)
        {
            return NoArg(target.GetType(), name) != null;
        }

        /// <summary>Calls the parameterless method of that name if the script has one; an exception is logged, as Unity does.</summary>
        internal static object Call(object target, string name)
        {
            MethodInfo m = NoArg(target.GetType(), name);
            if (m == null)
                return null;
            return Invoke(m, target, null);
        }

        static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        /// <summary>SendMessage: the method taking the value, or taking nothing. True if the script had it.</summary>
        internal static bool Send(object target, string name, object value)
        {
            MethodInfo noArg = null;
            foreach (MethodInfo m in Methods(target.GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                {
                    Invoke(m, target, new object[] { value });
                    return true;
                }
                if (ps.Length == 0 && noArg == null)
                    noArg = m;
            }
            if (noArg == null)
                return false;
            Invoke(noArg, target, null);
            return true;
        }

        /// <summary>StartCoroutine(string): calls the parameterless IEnumerator method of that name.</summary>
        internal static IEnumerator CallForRoutine(object target, string name)
        {
            foreach (MethodInfo m in Methods(target.GetType(), name))
            {
                if (typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && m.GetParameters().Length == 0)
                    return (IEnumerator)Invoke(m, target, null);
            }
            Debug.LogError("Coroutine '" + name + "' couldn't be started!");
            return null;
        }
    }
}
