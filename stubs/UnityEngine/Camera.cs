// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Camera: renders nothing; it maps screen points to the world for its place and projection.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        /// <summary>Where it would render (null: the screen).</summary>
        public RenderTexture targetTexture;

        float PixelHeight
        {
            get { return targetTexture != null ? targetTexture.height : Screen.height; }
        }

        float PixelWidth
        {
            get { return targetTexture != null ? targetTexture.width : Screen.width; }
        }

        /// <summary>position: pixels from the bottom left; z: distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographic
                ? orthographicSize
                : position.z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float unitsPerPixel = PixelHeight > 0 ? halfHeight * 2f / PixelHeight : 0f;
            Vector3 local = new Vector3(
                (position.x - PixelWidth * 0.5f) * unitsPerPixel,
                (position.y - PixelHeight * 0.5f) * unitsPerPixel,
                position.z);
            return transform.position + transform.rotation * local;
        }

        internal override void CopyEngineState(Component source)
        {
            base.CopyEngineState(source);
            Camera c = (Camera)source;
            orthographic = c.orthographic;
            orthographicSize = c.orthographicSize;
            fieldOfView = c.fieldOfView;
            targetTexture = c.targetTexture;
        }
    }
}
