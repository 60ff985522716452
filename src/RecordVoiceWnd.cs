/*
 * Voice recording window that places itself on the top GUI layer with mutualExclusion off, unlike
 * the chat windows here, which turn it on. Its lifecycle overrides only pass through to GUIBase.
 */
using UnityEngine;

public class RecordVoiceWnd : GUIBase
{
    public UISprite[] volume;
    protected float lastTickTime;
    protected float tickTime = 0.2f;
    private void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TOPWINDOW;
    }

    private void Update()
    {
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    private void Refresh()
    {
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
        } else
        {
        }
    }
}
