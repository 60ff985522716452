// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Renderer: holds its material. material gives this renderer its own copy of the shared one, as Unity does.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material m_SharedMaterial = new Material(Shader.Find("Standard"));
        bool m_OwnMaterial;

        public Material sharedMaterial
        {
            get { return m_SharedMaterial; }
            set
            {
                m_SharedMaterial = value;
                m_OwnMaterial = false;
            }
        }

        public Material material
        {
            get
            {
                if (!m_OwnMaterial && m_SharedMaterial != null)
                {
                    m_SharedMaterial = new Material(m_SharedMaterial);
                    m_SharedMaterial.name += " (Instance)";
                    m_OwnMaterial = true;
                }
                return m_SharedMaterial;
            }
        }

        internal override void CopyEngineState(Component source)
        {
            Renderer r = (Renderer)source;
            m_SharedMaterial = r.m_SharedMaterial;
        }
    }
}
