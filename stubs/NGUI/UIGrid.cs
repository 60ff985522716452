// Stand-in for NGUI: UIGrid, which lays its active children out in cells of cellWidth x cellHeight, in
// the order of the hierarchy, from its origin to the right and down; with maxPerLine set, a line holds
// that many cells before the next begins.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    [SerializeField] Arrangement arrangement = Arrangement.Horizontal;

    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine = 0;

    bool mReposition;

    /// <summary>
    /// Set: the grid lays itself out at its next update.
    /// </summary>
    public bool repositionNow
    {
        get { return mReposition; }
        set
        {
            if (value)
            {
                mReposition = true;
                enabled = true;
            }
        }
    }

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (mReposition)
        {
            Reposition();
        }
    }

    /// <summary>
    /// The child at index, active or not.
    /// </summary>
    public Transform GetChild(int index)
    {
        Transform t = transform;
        return index < t.childCount ? t.GetChild(index) : null;
    }

    public void Reposition()
    {
        mReposition = false;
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
            child.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, 0f - cellHeight * y, z)
                : new Vector3(cellWidth * y, 0f - cellHeight * x, z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                y++;
            }
        }
    }
}
