/*
 * Shows the main player's character panel: a fight-value label and a model preview rendered into
 * the dressRoom texture. Awake and OnOpen fill the label, HandEvent ties the label and preview to
 * player-stat and fashion events, and OnClose releases the preview model and texture.
 */
using UnityEngine;
public class CharacterViewWnd : GUIBase
{
    public UILabel fightvalue;
    public UITexture dressRoom;
    private PlayerBaseInfo curInfo;

    public CharacterViewWnd()
    {

    }

    void Awake()
    {
        // Cached once in Awake; RefreshData reads from it and stops with an error log when it is
        // null.
        curInfo = GameCenter.curMainPlayer.actorInfo;
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        RefreshData(ActorBaseTag.TOTAL, 0, false);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshData(ActorBaseTag.TOTAL, 0, false);
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Detach the texture from both the preview camera and the dressRoom widget so neither
        // keeps it after close.
        GameCenter.previewManager.ClearModel();
        if (dressRoom != null)
        {
            if (GameCenter.cameraMng != null && GameCenter.cameraMng.previewCamera != null)
            {
                GameCenter.cameraMng.previewCamera.targetTexture = null;
            }
            dressRoom.mainTexture = null;
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Each += here has a matching -= in the unbind branch; the handler signatures must
            // keep matching the event types.
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshData;
            GameCenter.fashionMng.OnChangeFashionEvent += RefreshView;
            GameCenter.fashionMng.OnPreviewFashionEvent += ViewFashion;
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshData;
            GameCenter.fashionMng.OnChangeFashionEvent -= RefreshView;
            GameCenter.fashionMng.OnPreviewFashionEvent -= ViewFashion;
        }
    }

    private void RefreshViewSuit()
    {
        GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom);
    }
    private void ViewFashionSuit(int configID)
    {
        Debug.LogWarning("当前显示套装的ID:" + configID);
        GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, configID);
    }
    /// <summary>
    /// Previews the worn costume's config ID when one is worn, otherwise the default appearance.
    /// </summary>
    private void RefreshView()
    {
        if (curInfo != null && dressRoom != null)
        {
            if (GameCenter.fashionMng.CurWearCosInfo != null)
            {
                GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, GameCenter.fashionMng.CurWearCosInfo.ConfigID);
            }
            else
            {
                GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom);
            }
        }
    }

    private void ViewFashion(int configID)
    {
        GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, configID);
    }

    private void RefreshData(ActorBaseTag tag, int value, bool fromAbility)
    {
        if (curInfo == null)
        {
            Debug.LogError("curinfo==null");
            return;
        }
        if (fightvalue != null)
        {
            fightvalue.text = curInfo.FightValue.ToString();
        }
        // On a FightValue update the label is overwritten with the value from MainPlayerInfo
        // rather than the cached curInfo.
        if (tag == ActorBaseTag.FightValue)
        {
            fightvalue.text = GameCenter.mainPlayerMng.MainPlayerInfo.FightValue.ToString();
        }
    }
}
