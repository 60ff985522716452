/*
 * Equipment tab contents: a rendered preview of the player wearing the current cosmetic, a one-key
 * replace button and a button that opens the god-installed window. OnOpen draws the preview and
 * sets both buttons' lock state and red points; HandEvent keeps the buttons in step with player
 * unlock and red-point events, and OnClose releases the preview camera's render target and model.
 * One-key replace walks slots 1 to 10 and sends a wear or replace request for each slot where the
 * bag holds something better than what is worn.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquiepSubWnd : SubWnd
{
    public UITexture dressingRoomTexture;

    public CanDisButton OnKeyReplace;
    public CanDisButton godInstalledBtn;//神器镶嵌

    /// <summary>
    /// Stays true through OnClickReplace only when no request was sent, which triggers the fallback
    /// client message.
    /// </summary>
    private bool IsSendMsg = true;

    void Awake()
    {
        // Click handlers are wired only for buttons assigned in the inspector.
        if (OnKeyReplace != null)
        {
            UIEventListener.Get(OnKeyReplace.gameObject).onClick = OnClickReplace;
        }
        if (godInstalledBtn != null)
        {
            UIEventListener.Get(godInstalledBtn.gameObject).onClick = OnClickGodInstalled;

        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshPreview();
        SetSysOpenFun();
        ReplaceRedPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
        if (dressingRoomTexture != null)
        {
            //把之前的设置回去
            if (GameCenter.cameraMng.previewCamera != null)
            {
                // Detaching the render target stops the preview camera from drawing into the
                // texture after this tab is closed.
                GameCenter.cameraMng.previewCamera.targetTexture = null;
            }
            dressingRoomTexture.mainTexture = null;
        }

        // The preview model is dropped together with the texture so the next OnOpen builds it
        // again.
        GameCenter.previewManager.ClearModel();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mainPlayerMng.UpdateRedPointFun += ReplaceRedPoint;
            GameCenter.mainPlayerMng.UpdateNewOpenFun += SetSysOpenFun;
        }
        else
        {
            GameCenter.mainPlayerMng.UpdateRedPointFun -= ReplaceRedPoint;
            GameCenter.mainPlayerMng.UpdateNewOpenFun -= SetSysOpenFun;
        }
    }

    protected void SetSysOpenFun()
    {
        //一键替换
        SysOpenRef RedState = ConfigMng.Instance.GetSysOpenRef(FunctionType.Keychange);
        // Locked buttons receive their configured unlock text through SetOpenState.
        OnKeyReplace.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Keychange), RedState.text);
        //神器按钮
        RedState = ConfigMng.Instance.GetSysOpenRef(FunctionType.GODINSTALLED);
        godInstalledBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.GODINSTALLED), RedState.text);
    }
    private void RefreshPreview()
    {
        if (GameCenter.curMainPlayer.actorInfo != null && dressingRoomTexture != null)
        {
            // Passes the worn cosmetic's ConfigID so the preview shows it, or null to preview
            // without one.
            if (GameCenter.cosmeticMng.CurWearCosInfo != null)
            {
                GameCenter.previewManager.TryPreviewSinglePlayer(GameCenter.curMainPlayer.actorInfo, dressingRoomTexture, GameCenter.cosmeticMng.CurWearCosInfo.ConfigID);
            }
            else
            {
                GameCenter.previewManager.TryPreviewSinglePlayer(GameCenter.curMainPlayer.actorInfo, dressingRoomTexture, null);
            }
        }
    }

    private void ReplaceRedPoint()
    {
        // Red points are refreshed only for unlocked functions; a locked button keeps its last
        // red-point state.
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Keychange))
        {
            OnKeyReplace.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.OneKeyChangeEquip));
        }
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.GODINSTALLED))
        {
            // The god-installed button lights if any of the listed replace, unlock, illustrated or
            // stage tags has a red point.
            bool isShow = GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledReplace)
                 || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledUnLock)
                 || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedRed)//图鉴红色、橙色、紫色红点
                 || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedOrange)
                 || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedPurple)
                 || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedPurple)
                 || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledStageRed);
            godInstalledBtn.SetRedPoint(isShow);
        }
    }

    private void OnClickStrengthen(GameObject _obj)
    {
        GameCenter.inventoryMng.C2S_OnceKeyStreng(0);
    }

    private void OnClickReplace(GameObject _obj)
    {
        IsSendMsg = true;
        // Checks equipment slot values 1 through 10, one request at most per slot.
        for (int i = 0; i < 10; i++)
        {
            EquipSlot tmpSlot = (EquipSlot)(i + 1);
            List<EquipmentInfo> tmpList = GameCenter.inventoryMng.GetEquipListBySlot(tmpSlot);   //是否有同部位可用装备

            EquipmentInfo tmp = null;
            if (GameCenter.inventoryMng.EquipDictionary.ContainsKey(tmpSlot))
            {
                tmp = GameCenter.inventoryMng.EquipDictionary[tmpSlot];   //是否有同部位已装备
            }
            if (tmpList.Count > 0)
            {
                EquipmentInfo tmpInfo = tmpList[0];
                #region 按要求更改逻辑
                    // Keeps the best bag candidate: a later item wins only if it compares better
                    // and its NeedProf matches the player, for example with A then B in the list
                    // and B better and matching, B is chosen.
                    for (int j = 1; j < tmpList.Count; j++)
                    {
                        if (tmpList[j].OnceKeyReplaceIsBetter(tmpInfo) && tmpList[j].NeedProf == GameCenter.curMainPlayer.Prof)
                        {
                            tmpInfo = tmpList[j];
                        }
                    }
                #endregion

                // Only a candidate better than the worn item is sent; a worn item with LV above 0
                // is replaced, otherwise the candidate is used as a plain wear.
                if (tmp != null && tmpInfo.OnceKeyReplaceIsBetter(tmp))
                {
                    if (tmp.LV > 0)
                    {
                        GameCenter.inventoryMng.C2S_ReplaceItem(tmpInfo);  //替换已装备
                    }
                    else
                    {
                        GameCenter.inventoryMng.C2S_UseItem(tmpInfo);  //穿戴未装备
                    }
                    IsSendMsg = false;
                }
                else if (tmp == null)
                {
                    GameCenter.inventoryMng.C2S_UseItem(tmpInfo);  //穿戴未装备
                    IsSendMsg = false;
                }
            }
        }
        // Shows client message 507 when no slot produced a request.
        if(IsSendMsg)
        {
            GameCenter.messageMng.AddClientMsg(507);
        }
    }

    private void oneKeyStrengWnd(GameObject _go)
    {
        // Shows the Strengthen function's configured open text as a client message, when the
        // config entry exists.
        SysOpenRef RedState = ConfigMng.Instance.GetSysOpenRef(FunctionType.Strengthen);
        if (RedState != null)
        {
            GameCenter.messageMng.AddClientMsg(RedState.text, true);
        }
    }
    void OnClickGodInstalled(GameObject go)
    {
        // Opens the god-installed window, passing the current open type on.
        GameCenter.uIMng.SwitchToUI(GUIType.GODINSTALLED, GameCenter.uIMng.CurOpenType);
    }
}
