// Stand-in for NGUI: UILayout, the base of UIGrid and UITable, which lay their children out when they
// start and again at the next update once repositionNow is set.
using UnityEngine;

public abstract class UILayout : MonoBehaviour
{
    bool mReposition;

    /// <summary>
    /// Set: the layout is redone at its next update.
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

    public void Reposition()
    {
        mReposition = false;
        LayOut();
    }

    /// <summary>
    /// Places the active children.
    /// </summary>
    protected abstract void LayOut();
}
