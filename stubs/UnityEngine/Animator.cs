// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Animator: no animation plays; the triggers set are kept (nothing consumes them).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly HashSet<string> m_Triggers = new HashSet<string>();

        public void SetTrigger(string name)
        {
            m_Triggers.Add(name);
        }
    }
}
