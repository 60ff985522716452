using UnityEngine;

/// <summary>
/// Marks a widget the newbie guide can point at, under instanceID. It is known to the guide
/// (NewbieGuideMng) from its start while it is enabled; 0 is no id.
/// </summary>
public class UIInstanceCtrl : MonoBehaviour
{
    public int instanceID;

    private bool started = false;

    private void Start()
    {
        started = true;
        if (instanceID != 0 && !IsKnown())
        {
            AddToMng();
        }
    }

    private void OnEnable()
    {
        if (started && instanceID != 0)
        {
            AddToMng();
        }
    }

    private void OnDisable()
    {
        if (IsKnown())
        {
            GameCenter.newbieGuideMng.DeleteWidget(this);
        }
    }

    public void AddToMng()
    {
        if (GameCenter.newbieGuideMng != null)
        {
            GameCenter.newbieGuideMng.AddWidget(this);
        }
    }

    /// <summary>
    /// Whether the guide knows this widget (and not another one) under its id.
    /// </summary>
    private bool IsKnown()
    {
        UIInstanceCtrl known;
        return GameCenter.newbieGuideMng != null
            && GameCenter.newbieGuideMng.NewGuideWidget.TryGetValue(instanceID, out known)
            && known == this;
    }
}
