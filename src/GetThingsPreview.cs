/*
 * Shows a model preview when the inventory manager reports an item that carries a model, then
 * sends the player to the matching feature window when it closes. While events are bound,
 * OnGetItemWithModelEvent calls Refresh. Refresh reads the item's family, fills the labels, starts
 * the close-button countdown and passes the item to one preview method per family. Each preview
 * method records curType, and CloseThisPreview later reads it to pick the request to send and the
 * window to switch to.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UNGUI = UnityEngine.GUI;

public class GetThingsPreview : GUIBase
{
    #region 定义
    protected enum GetThingsType
    {
        MOUNT,
        PET,
        ENTOURAGE,
        ARTIFACT
    }
    #endregion

    #region 公共变量
    public UILabel typeLab;
    public UILabel nameLab;
    public UIButton closeBtn;
    public UIButton entourageFightBtn;
    public UITexture modelTextrue;
    #endregion

    #region 保护变量
    protected int itemID;
    protected EquipmentFamily family = EquipmentFamily.NORMAL;
    /// <summary>
    /// Only when this is true does the entourage close path also open the inherit window with
    /// NewEntourageInfoinfo; SetFight clears it.
    /// </summary>
    private bool isOpenInheritWnd = false;
    private NewEntourageInfo NewEntourageInfoinfo;
    /// <summary>
    /// Only the preview methods assign this, so it keeps its previous value if Refresh gets a
    /// family outside the four handled ones.
    /// </summary>
    private GetThingsType curType;
    #endregion
    void Awake()
    {
        mutualExclusion = false;
        UIEventListener.Get(closeBtn.gameObject).onClick = ClickClose;
        UIEventListener.Get(entourageFightBtn.gameObject).onClick = SetFight;
		// Both buttons start hidden; the close button appears only when the countdown started by
		// Refresh finishes.
		closeBtn.gameObject.SetActive(false);
		entourageFightBtn.gameObject.SetActive(false);
    }
    #region 启用
    protected override void OnOpen()
    {
        base.OnOpen();
    }
    #endregion

    #region 关闭
    protected override void OnClose()
    {
        base.OnClose();
    }
    #endregion

    #region 事件监听
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.inventoryMng.OnGetItemWithModelEvent += Refresh;
        }
        else
        {
            GameCenter.inventoryMng.OnGetItemWithModelEvent -= Refresh;
		}
	}
	#endregion

	#region 刷新UI
	private void Refresh(int _itemId)
	{
		itemID = _itemId;
        EquipmentInfo equipInfo = new EquipmentInfo(_itemId, EquipmentBelongTo.PREVIEW);
        family = equipInfo.Family;
        // Entourage items take their name from the entourage config in PreviewEntourage, not from
        // the item name.
        if (equipInfo.Family != EquipmentFamily.ENTOURAGE)
        {
            nameLab.text = "[b]" + equipInfo.ItemName;
        }

        typeLab.text = "[b]" + equipInfo.FamilyName;
        // Started on every refresh, whatever the family, so the close button shows one second
        // after each new item.
        CountDown();
        switch(equipInfo.Family)
        {
            case EquipmentFamily.MOUNT:
                PreviewMount(_itemId);
                break;
            case EquipmentFamily.PET:
                PreviewPet(_itemId);
                break;
            case EquipmentFamily.ENTOURAGE:
                PreviewEntourage(_itemId);
                break;
            case EquipmentFamily.ARTIFACT:
                PreviewArtifact(_itemId);
                break;
			default:
			break;
		}
	}
	#endregion

    #region 关闭按钮
    private void ClickClose(GameObject go)
    {
        // Invoke finds the method by its string name, so renaming CloseThisPreview without
        // changing this string silently stops the close; the close runs 0.1 seconds after the
        // click.
        Invoke("CloseThisPreview", 0.1f);
    }

    void Test()
    {
        
    }


    void CloseThisPreview()
    {
        // Hides the NEWTHINGSGET window first, then acts on curType; the mount and pet paths send
        // their server request before switching to their window.
        GameCenter.uIMng.HideGUI(GUIType.NEWTHINGSGET);
        switch (curType)
        {
            case GetThingsType.MOUNT:
                GameCenter.mountMng.C2S_GetMount();
                GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, GUIType.NONE);
                break;
            case GetThingsType.PET:
                GameCenter.petMng.C2S_AskPetInfo();
                GameCenter.uIMng.SwitchToUI(GUIType.PET, GUIType.NONE);
                break;
            case GetThingsType.ENTOURAGE:
                // The entourage window is hidden and then switched to, and the inherit window is
                // opened only after that switch.
                GameCenter.uIMng.HideGUI(GUIType.ENTOURAGE_MAIN);
                GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN, GUIType.NONE);
                if (isOpenInheritWnd)
                {
                    GameCenter.newentourageMng.OpenInheritWnd(NewEntourageInfoinfo);
                }
                break;
            case GetThingsType.ARTIFACT:
                GameCenter.uIMng.SwitchToUI(GUIType.CHARACTER, SubGUIType.ARTIFACT, GUIType.NONE);
                break;
            default:
                break;
        }
    }
    #endregion

    #region 预览坐骑
    private void PreviewMount(int _itemId)
    {
        // The mount is built from the item id, the current mount equipment dictionary and the main
        // player's info, then previewed in the idle state.
        MountInfo mountinfo = new MountInfo(_itemId, GameCenter.mountMng.CurMountInfo.EqDic, GameCenter.mainPlayerMng.MainPlayerInfo);

        GameCenter.previewManager.TryPreviewMount(mountinfo, modelTextrue, ActorAnimFSM.EventType.Idle);
        curType = GetThingsType.MOUNT;
    }
    #endregion

    #region 预览宠物
    private void PreviewPet(int _itemId)
    {
        PetRef petdata = ConfigMng.Instance.GetPetRefByItemId(_itemId);

        if (petdata != null)
        {
            // The pet's config id goes into petMng's shared selection index, and the preview reads
            // it back from there, so this also changes that selection.
            GameCenter.petMng.CurSelectPetInfoIndex = petdata.id ;//要预览的宠物id
            GameCenter.previewManager.TryPreviewSingelPet(GameCenter.petMng.CurSelectPetInfoIndex, modelTextrue, PreviewConfigType.Task, "idle2");
        }
        else
            Utils.DebugLog("未找到配置itemId为" + _itemId + "的配置");
        curType = GetThingsType.PET;
    }
    #endregion

    #region 预览神器
    private void PreviewArtifact(int _itemId)
    {
        EquipmentInfo artifactInfo = new EquipmentInfo(_itemId, EquipmentBelongTo.PREVIEW);
        if (artifactInfo != null)
        {
            GameCenter.previewManager.TryPreviewSingleEquipment(artifactInfo, modelTextrue);
        }
        else
            Utils.DebugLog("未找到配置itemId为" + _itemId + "的配置");
        curType = GetThingsType.ARTIFACT;
    }
    #endregion

    #region 预览随从
    private void PreviewEntourage(int _itemID)
    {
        EntourageRef entourageRef = ConfigMng.Instance.GetEntourageRefBySoulId(_itemID);
        // The item id is treated as a soul id to find the entourage, and its config name fills the
        // name label that Refresh left alone.
        nameLab.text = "[b]"+ entourageRef.petname;
        GameCenter.previewManager.TryPreviewSingelEntourage(entourageRef.id, modelTextrue);
        curType = GetThingsType.ENTOURAGE;
    }
    #endregion

    #region 英雄试炼归来 直接出战
    private void SetFight(GameObject go)
    {
        // Clearing the flag means a close from here never opens the inherit window; the close is
        // scheduled only when info for this entourage exists, otherwise the click does nothing.
        isOpenInheritWnd = false;
        EntourageRef entourageRef = ConfigMng.Instance.GetEntourageRefBySoulId(itemID);
        NewEntourageInfoinfo = GameCenter.newentourageMng.GetNewEntourageInfoById(entourageRef.id);
        if (NewEntourageInfoinfo != null)
        {
            Invoke("CloseThisPreview", 0.1f);
        }
    }
    #endregion

    #region 倒计时结束后关闭界面
    void CountDown()
    {
        StartCoroutine(StartCountDown(1));
    }

    /// <summary>
    /// Waits one second per call and recurses with the count reduced by one; CountDown passes 1, so
    /// the first step reaches 0 and shows the close button.
    /// </summary>
    IEnumerator StartCountDown(int _time)
    {
        yield return new WaitForSeconds(1);
        _time--;
        if (_time <= 0)
        {
            closeBtn.gameObject.SetActive(true);
        }
        else
        {
            StopCoroutine("StartCountDown");
            StartCoroutine(StartCountDown(_time));
        }
    }
    #endregion
}
