// Stand-in for the Unity engine (a plain one: nothing is drawn).
// LayerMask: Unity's built-in layers; any other name gets the next free user layer (8..31) the first time it is asked for.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly List<string> s_Layers = new List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", ""
        };

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
                return -1;
            int index = s_Layers.IndexOf(layerName);
            if (index >= 0)
                return index;
            if (s_Layers.Count >= 32)
                return -1;
            s_Layers.Add(layerName);
            return s_Layers.Count - 1;
        }
    }
}
