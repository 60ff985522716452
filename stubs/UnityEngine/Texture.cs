// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Textures keep their size; nothing is drawn with them.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Takes a PNG or JPEG file's bytes; the size is read from the image header.</summary>
        public bool LoadImage(byte[] data)
        {
            int w, h;
            if (!ImageHeader.TryReadSize(data, out w, out h))
                return false;
            width = w;
            height = h;
            return true;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }
}
