/*
 * Equipment tab showing another player's gear, name, VIP level and fight value, plus a model
 * rendered into dressingRoomTexture. When the preview manager raises OnGotCurAskPlayerInfo,
 * RefreshAll caches CurAskPlayerInfo and updates its star effect. It then fills the slots and
 * requests a model preview from that same info. Closing detaches the preview camera's target
 * texture and clears the preview model.
 */
using UnityEngine;


public class OpcEquipWnd : SubWnd
{
    public UILabel vipLab;
    public UILabel nameLable;
    public UILabel fightLable;

    public UITexture dressingRoomTexture;

    public ItemUI[] equipItems;

    private PlayerBaseInfo curTargetInfo;

    private void Awake()
    {
    }
    protected override void OnOpen()
    {
        base.OnOpen();
    }
    protected override void OnClose()
    {
        base.OnClose();
        if (dressingRoomTexture != null)
        {
            if (GameCenter.cameraMng.previewCamera != null)
            {
                // The camera's target texture is cleared before the UI texture, so the camera no
                // longer renders into the texture being released.
                GameCenter.cameraMng.previewCamera.targetTexture = null;
            }

            dressingRoomTexture.mainTexture = null;
        }
        GameCenter.previewManager.ClearModel();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.previewManager.OnGotCurAskPlayerInfo += RefreshAll;
        }
        else
        {
            GameCenter.previewManager.OnGotCurAskPlayerInfo -= RefreshAll;
        }
    }

	public void SetTip(bool _bool)
	{
		// Turns tooltip display on or off for every assigned equipment cell.
		for(int i = 0;i < equipItems.Length;i++)
		{
			if(equipItems[i] != null)
			{
				equipItems[i].ShowTooltip = _bool;
			}
		}
	}

    /// <summary>
    /// 刷新模型的预览
    /// </summary>
    void RefreshPreview()
    {
        if (curTargetInfo != null && dressingRoomTexture != null)
        {
            GameCenter.previewManager.TryPreviewSinglePlayer(curTargetInfo, dressingRoomTexture, curTargetInfo.EquipmentDictionary, ActorAnimFSM.EventType.Idle);
        }
    }

    //外观预览
    void PreviewCosmetic(int _configID)
    {
        GameCenter.previewManager.TryPreviewSinglePlayer(curTargetInfo,dressingRoomTexture, _configID);
    }

    void RefreshAll()
    {
        // The cached info is what RefreshEquipment and RefreshPreview read, so it must be set
        // before they run.
        curTargetInfo = GameCenter.previewManager.CurAskPlayerInfo;

		//刷新星星特效
		if(curTargetInfo != null)
		{
			curTargetInfo.UpdateStarEffect();
		}

        //刷新装备
        RefreshEquipment();

        //刷新模型的预览
        RefreshPreview();
    }

    /// <summary>
    /// 刷新玩家装备信息
    /// </summary>
    void RefreshEquipment()
    {
		if(curTargetInfo == null)
		{
			return;
		}

        foreach (EquipmentInfo info in curTargetInfo.EquipmentDictionary.Values)
        {

            // Wing entries have no cell here and are passed over.
            if(info.Slot == EquipSlot.wing)
                continue;

            // Slot values map to array index Slot - 1; for example, slot value 3 fills
            // equipItems[2].
            if (equipItems[(int)info.Slot - 1] != null)
            {
                equipItems[(int)info.Slot - 1].FillInfo(info);
            }
        }
		for(int i = 0;i < equipItems.Length;i++)
		{	
			// A second pass empties the cells whose slot (i + 1) has no equipment, so a previously
			// shown player's items do not remain.
			if(!curTargetInfo.EquipmentDictionary.ContainsKey((EquipSlot)(i + 1)))
			{
				if(equipItems[i] != null)
				{
					equipItems[i].FillInfo(null);
				}
			}
		}

        if (nameLable != null)
        {
            // The [b] prefix makes the label render the name in bold through its markup.
            nameLable.text = "[b]" + curTargetInfo.Name;
        }

        if (vipLab != null)
        {
            vipLab.text = curTargetInfo.VipLev.ToString();
        }
        if (fightLable != null)
        {
            fightLable.text = curTargetInfo.FightValue.ToString();
        }
    }
}
