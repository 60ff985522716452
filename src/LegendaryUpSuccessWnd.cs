/*
 * A top-layer, mutually exclusive window shown after a level-up. It previews the player model in
 * Idle and lists the current level's data through LegendaryUpShowUI.
 */
using UnityEngine;

public class LegendaryUpSuccessWnd : GUIBase
{
    public UITexture modelTex;
    public LegendaryUpShowUI showUI;
    public UIButton closeBtn;

    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Cancelling first keeps repeated opens from queueing several fills; ShowData then runs
        // 0.3 seconds after opening.
        CancelInvoke("ShowData");
        Invoke("ShowData", 0.3f);
    }

    private void ShowData()
    {
        if (modelTex != null)
        {
            GameCenter.previewManager.TryPreviewSinglePlayer(GameCenter.mainPlayerMng.MainPlayerInfo, modelTex, null, ActorAnimFSM.EventType.Idle);
        }

        LegendaryLevelRef curData = ConfigMng.Instance.GetLegendaryLevelRef(GameCenter.mainPlayerMng.MainPlayerInfo.PeakLv);
        if (showUI != null && curData != null)
        {
            showUI.SetShowUI(curData);
        }
    }
}
