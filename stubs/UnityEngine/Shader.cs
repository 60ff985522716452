// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Shader: a named shader, one object per name.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        Shader(string name)
        {
            this.name = name;
        }

        /// <summary>The shader of that name: one object per name.</summary>
        public static Shader Find(string name)
        {
            Shader s;
            if (!s_Shaders.TryGetValue(name, out s))
            {
                s = new Shader(name);
                s_Shaders[name] = s;
            }
            return s;
        }
    }
}
