using UnityEngine;

public class Scroll_UV : MonoBehaviour
{
    /// <summary>
    ///  x轴运动速度
    /// </summary>
    public float scrollSpeed_X = 0.5f;
    /// <summary>
    ///  y轴运动速度
    /// </summary>
    public float scrollSpeed_Y = 0.5f;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Offset grows with elapsed time: at 0.5 speed, four seconds gives 2.0.
        float offset_X = Time.time * scrollSpeed_X;
        float offset_Y = Time.time * scrollSpeed_Y;
        // Accessing material gives this renderer its own material copy, so other objects using the
        // same material keep their offset.
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset_X, offset_Y);
	}
}
