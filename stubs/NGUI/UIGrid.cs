// Stand-in for NGUI: UIGrid, which lays its active children out in cells of cellWidth x cellHeight, in
// the order of the hierarchy, from its origin to the right and down; with maxPerLine set, a line holds
// that many cells before the next begins.
using UnityEngine;

public class UIGrid : UILayout
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine = 0;

    /// <summary>
    /// The child at index, active or not.
    /// </summary>
    public Transform GetChild(int index)
    {
        Transform t = transform;
        return index < t.childCount ? t.GetChild(index) : null;
    }

    protected override void LayOut()
    {
        Transform t = transform;
        int x = 0;
        int y = 0;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            float z = child.localPosition.z;
            child.localPosition = new Vector3(cellWidth * x, 0f - cellHeight * y, z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                y++;
            }
        }
    }
}
