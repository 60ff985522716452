using UnityEngine;

public class Scroll_UVShares : MonoBehaviour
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
        // Offset is absolute, from Time.time rather than summed per frame, so frame rate cannot
        // cause drift.
        float offset_X = Time.time * scrollSpeed_X;
        float offset_Y = Time.time * scrollSpeed_Y;
        // sharedMaterial changes the one material every renderer using it shares, so all of them
        // scroll together.
        GetComponent<Renderer>().sharedMaterial.mainTextureOffset = new Vector2(offset_X, offset_Y);
	}
}
