// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Material: a shader and a texture offset; a copy is made from another material.
namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader;
        public Vector2 mainTextureOffset;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader == null ? "" : shader.name;
        }

        public Material(Material source)
        {
            shader = source.shader;
            mainTextureOffset = source.mainTextureOffset;
            name = source.name;
        }
    }
}
