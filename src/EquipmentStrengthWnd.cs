/*
 * Shows the strengthen or break panel for inventoryMng.CurSelectEquip and sends the matching
 * request. Refresh runs on open and on every backpack update, rereading the selected item so the
 * item counts follow each request. It picks the break panel when the current level's ImproveRef
 * needs break items and BreakState is not 1. Otherwise it shows the strengthen panel, with the
 * next level's item cost and a coin cost built from para values. The buttons act on the item read
 * by the last Refresh.
 */
using UnityEngine;

public class EquipmentStrengthWnd : GUIBase
{
    public GameObject btnClose;
    public GameObject btnStrength;
    public GameObject btnOneKeyStrength;
    public UILabel itemName;
    public UISprite itemIcon;
    public UISprite quality;
    public UILabel labEquipLv;
    public UILabel labCurUpgradeLv;
    public UILabel labNextUpgradeLv;

    public UISprite[] attrArrow;
    public UILabel labCurAttr;
    public UILabel labNextAttr;

    public ItemUI consumeItem;
    public UILabel consumeItemNum;
    public UILabel labConsumeCoin;

    public GameObject strengthGo;
    public GameObject upgradeGo;
    public GameObject btnUpgrade;

    EquipmentInfo info;

    protected void Awake()
    {
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;

        if( btnClose != null )
        {
            UIEventListener.Get(btnClose).onClick = CloseWnd;
        }

        if( btnStrength != null )
        {
            UIEventListener.Get(btnStrength).onClick = Strength;
        }

        if( btnOneKeyStrength != null )
        {
            UIEventListener.Get(btnOneKeyStrength).onClick = OneKeyStrength;
        }

        if( btnUpgrade != null )
        {
            UIEventListener.Get(btnUpgrade).onClick = Upgrade;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind )
    {
        base.HandEvent(_bind);
        if( _bind )
        {
            GameCenter.inventoryMng.OnBackpackUpdate += Refresh;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;
        }
    }

    private void Refresh()
    {
        info = GameCenter.inventoryMng.CurSelectEquip;
        if( info == null )
        {
            return ;
        }
        // labNextAttr shows the base attribute text of this new EquipmentInfo built from info,
        // beside the current text.
        EquipmentInfo onceUpInfo = new EquipmentInfo( info );

        if( itemName != null )
        {
            itemName.text = info.ItemName;
        }
        if( itemIcon != null )
        {
            itemIcon.spriteName = info.IconName;
        }
        if( quality != null )
        {
            quality.color = info.ItemColor;
        }
        if( labEquipLv != null )
        {
            labEquipLv.text = "LV" + info.EquipLevel;
        }

        if( labCurAttr != null )
        {
            labCurAttr.text = GameHelper.GetBaseAttrText(info);
        }

        if( labNextAttr != null )
        {
            labNextAttr.text = GameHelper.GetBaseAttrText(onceUpInfo);
        }


        // Without an ImproveRef for the next level Refresh stops here, leaving the panels, costs
        // and arrows from the previous call.
        ImproveRef improveRef = ConfigMng.Instance.GetImproveRef( info.LV + 1 );
        if( improveRef == null )
        {
            return;
        }
        ImproveRef curImproveRef = ConfigMng.Instance.GetImproveRef( info.LV );
        // Example: at LV 10 with breakItemNum 2, BreakState 0 picks the break panel and BreakState
        // 1 the strengthen panel; breakItemNum 0 picks strengthen whatever BreakState is.
        bool isUpgrade = curImproveRef == null ? false : curImproveRef.breakItemNum > 0;
        if( curImproveRef != null && curImproveRef.breakItemNum > 0 && info.BreakState == 1 )
        {
            isUpgrade = false;
        }
        if( strengthGo != null )
        {
            strengthGo.SetActive( !isUpgrade );
        }
        if( upgradeGo != null )
        {
            upgradeGo.SetActive( isUpgrade );
        }

        if( !isUpgrade )
        {
            if( labCurUpgradeLv != null )
            {
                labCurUpgradeLv.text = info.LV.ToString();
            }

            if( labNextUpgradeLv != null )
            {
                // At or above MaxPowerLvValue, the next level shows text replace entry 6 instead
                // of LV + 1.
                labNextUpgradeLv.text = ( info.LV >= info.MaxPowerLvValue ) ? ConfigMng.Instance.GetTextReplaceConfigRef(6).textReplace : ( info.LV + 1 ).ToString();
            }

            EquipmentInfo tempInfo = new EquipmentInfo( improveRef.needItemId, EquipmentBelongTo.PREVIEW, 0 );
            if( consumeItem != null )
            {
                consumeItem.FillInfo( tempInfo );
            }
            if( consumeItemNum != null )
            {
                // Shown as needed/owned, e.g. 5/12 when five are needed and twelve are held.
                consumeItemNum.text = improveRef.needItemNum + "/" + GameCenter.inventoryMng.GetNumberByType( improveRef.needItemId);
            }

            if( labConsumeCoin != null )
            {
                // Coin cost is ceil(multy * para 126 * qualityPara * slotPara), reading para 109 +
                // Quality and 115 + Slot; e.g. multy 2, para 100, quality 1.5 and slot 0.375 give
                // 112.5, shown as 113. A missing quality or slot para leaves its factor and the
                // cost at 0.
                ParaConfigRef tmpQualRef = ConfigMng.Instance.GetParaRef( 109 + info.Quality );
                ParaConfigRef tmpSlotRef = ConfigMng.Instance.GetParaRef( 115 + (int)info.Slot );
                ParaConfigRef tmpBaseRef = ConfigMng.Instance.GetParaRef( 126 );

                float qualityPara = 0;
                if( tmpQualRef != null )
                {
                    qualityPara = tmpQualRef.val;
                }
                float slotPara = 0;
                if( tmpSlotRef != null )
                {
                    slotPara = tmpSlotRef.val;
                }
                labConsumeCoin.text = Mathf.CeilToInt( improveRef.multy * tmpBaseRef.val * qualityPara * slotPara ).ToString();
            }
        }
        else
        {
            if( labCurUpgradeLv != null )
            {
                labCurUpgradeLv.text = info.LV.ToString();
            }
            if( labNextUpgradeLv != null )
            {
                labNextUpgradeLv.text = ( info.LV + 1 ).ToString();
            }

            // The break panel shows the current level's break item with its count, and a coin cost
            // of 0.
            EquipmentInfo tempInfo = new EquipmentInfo( curImproveRef.breakItemId, EquipmentBelongTo.PREVIEW, 0 );
            if( consumeItem != null )
            {
                consumeItem.FillInfo( tempInfo );
            }
            if( consumeItemNum != null )
            {
                consumeItemNum.text = curImproveRef.breakItemNum + "/" + GameCenter.inventoryMng.GetNumberByType( curImproveRef.breakItemId);
            }

            if( labConsumeCoin != null )
            {
                labConsumeCoin.text = "0";
            }
        }
        // Arrows are shown for the first AttributePairList.Count entries, e.g. two pairs and four
        // arrows show arrows 0 and 1.
        if( attrArrow != null )
        {
            int count = info.AttributePairList.Count;
            for( int i = 0 , max = attrArrow.Length ; i < max ; i++ )
            {
                if( attrArrow[i] != null )
                {
                    attrArrow[i].enabled = ( i < count );
                }
            }
        }
    }

    private void CloseWnd( GameObject go )
    {
        GameCenter.uIMng.HideGUI(GUIType.STRENGTHEN);
    }

    /// <summary>
    /// Strength, Upgrade and OneKeyStrength send the InstanceID of the item read by the last
    /// Refresh.
    /// </summary>
    private void Strength( GameObject obj )
    {
        GameCenter.inventoryMng.C2S_Streng(info.InstanceID,0);
    }

    private void Upgrade( GameObject obj )
    {
        GameCenter.inventoryMng.C2S_Break(info.InstanceID,0);
    }

    private void OneKeyStrength( GameObject obj )
    {
        GameCenter.inventoryMng.C2S_OnceStreng( info.InstanceID );
    }
}
