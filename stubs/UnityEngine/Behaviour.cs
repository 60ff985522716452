// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                PlayerLoop.RefreshState(this);
            }
        }

        /// <summary>True once enabled on an active GameObject (for scripts: after OnEnable).</summary>
        public bool isActiveAndEnabled
        {
            get
            {
                MonoBehaviour mb = this as MonoBehaviour;
                if ((object)mb != null)
                    return mb.m_Live;
                return m_Enabled && (object)m_GameObject != null && m_GameObject.activeInHierarchy;
            }
        }

        internal override void CopyEngineState(Component source)
        {
            m_Enabled = ((Behaviour)source).m_Enabled;
        }
    }
}
