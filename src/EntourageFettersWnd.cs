/*
 * Draws the fetter list of the selected entourage and a detail panel for levelling up one fetter.
 * EntourageFettersWnd.Refresh loads the FiliationRef list for the selected entourage's ConfigID
 * and fills one EntourageFetterItem per entry, reusing rows by list position. Each row shows its
 * level, current bonus and red point, and a click on it calls back into the window's
 * ShowLevelUpInfo. The panel shows current and next bonuses, the cost and a button that sends
 * C2S_FetterUp. The window stores the open fetter's id in showingEntourageID, so a later Refresh
 * redraws that panel with new data. It also keeps a point counter in step with base-stat updates.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One fetter row. It keeps the window, config and entourage from its last SetData, so a click can
/// open the matching detail panel.
/// </summary>
public class EntourageFetterItem : MonoBehaviour
{
    public UIButton iconBtn;
    public BoxCollider iconBoxCld;
    public UILabel nameLab;
    public UILabel startNeedLab;
    public UILabel levLab;
    public UISpriteEx icon;

    [Header("红点")]
    public UISprite redPointSpr;

    [Header("CurAdd")]
    public GameObject curAddGO;
    public UILabel curAttrNameLab;
    public UILabel curvalueLabel;

    [Header("NotActive")]
    public GameObject notActiveGO;
    public UILabel heroNameLabel;

    private EntourageFettersWnd parentFettersWnd;
    private FiliationRef refData;
    private NewEntourageInfo info;

    public void Start()
    {
        UIEventListener.Get(iconBtn.gameObject).onClick = ClickIconBtn;
    }

    /// <summary>
    /// Does nothing until SetData has given the row a parent window.
    /// </summary>
    public void ClickIconBtn(GameObject go)
    {
        if(parentFettersWnd != null)
        {
            parentFettersWnd.ShowLevelUpInfo(refData,info );
        }
    }

    /// <summary>
    /// SetAllFalse runs first so a reused row drops the optional parts left from its previous data.
    /// The method then branches on whether the entourage's FettersDic holds this fetter id: present
    /// means an unlocked fetter with a real level, absent means a locked one.
    /// </summary>
    public void SetData(FiliationRef _refData, NewEntourageInfo _info, EntourageFettersWnd wnd)
    {
        parentFettersWnd = wnd;
        refData = _refData;
        info = _info;
        SetAllFalse();

        nameLab.text = "[b]" + _refData.friendlyName;

        //需求的英雄星级，为0说明这个已经开启，继续走下面逻辑
        //设置星级需求的参数引用Id
        int needIdRefId = 0;
        // Only star requirements 2 to 6 have a parameter config. For any other star value
        // needIdRefId stays 0 and the requirement label is left as it was.
        switch (_refData.star)
        {
            case 2:
                needIdRefId = 1116;
                break;
            case 3:
                needIdRefId = 1117;
                break;
            case 4:
                needIdRefId = 1118;
                break;
            case 5:
                needIdRefId = 1119;
                break;
            case 6:
                needIdRefId = 1120;
                break;
            default:
                break;
        }
        if (startNeedLab != null && needIdRefId != 0)
        {
            ParaConfigRef needCfg = ConfigMng.Instance.GetParaRef(needIdRefId);
            // The "#0#" placeholder in the config text is replaced with the entourage name. The
            // colour is green when CurStarNum reaches the required star, for example 4 against 3,
            // and red otherwise.
            startNeedLab.text = needCfg.des.Replace("#0#", _info.Name);
            startNeedLab.color = _info.CurStarNum >= _refData.star ? Color.green : Color.red;
        }

        if (heroNameLabel != null)
        {
            NewEntourageInfo targetInfo = GameCenter.newentourageMng.GetNewEntourageInfoById(_refData.targetEntourageId);
            // The colour shows whether the target entourage of this fetter has been activated.
            heroNameLabel.color = targetInfo.IsActive ? Color.green : Color.red;
        }


        if (_info.FettersDic.ContainsKey(_refData.id))
        {
            int lv = (int)_info.FettersDic[_refData.id].fetter_lev;
            // NGUI colour tags wrap the maximum. Example: level 2 of 5 gives
            // "[b]2[F7A043FF]/5[-]".
            levLab.text = "[b]" + lv + "[F7A043FF]/" + _refData.maxLevel + "[-]";

            NewEntourageInfo _herInfo = GameCenter.newentourageMng.GetNewEntourageInfoById(_refData.targetEntourageId);
            EquipmentInfo _herichInfo = new EquipmentInfo(_herInfo.itemId, EquipmentBelongTo.PREVIEW);
            // If the step config for the current level is missing, the method logs and returns
            // before the icon, bonus and red point are set, so those parts stay hidden from
            // SetAllFalse.
            FiliationLevelStepRef curLvStepRef = ConfigMng.Instance.GetFiliationLvRef( _refData.id, lv);
            if (curLvStepRef == null)
            {
                Debug.LogError("佣兵ID为：" + _refData.id + "的羁绊的配置数据有误！");
                return;
            }
            icon.spriteName = _herichInfo.IconName;
            icon.IsGray = UISpriteEx.ColorGray.normal;

            if (curAttrNameLab != null && curvalueLabel != null)
            {
                curAttrNameLab.gameObject.SetActive(true);
                curvalueLabel.gameObject.SetActive(true);
            }
            curAttrNameLab.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)curLvStepRef.propType);
            // propVal is stored in hundredths of a percent. Example: 250 is shown as "+2.5%".
            curvalueLabel.text = "+" + curLvStepRef.propVal / 100.0f + "%";

            FiliationLevelStepRef nextLvStepRef = ConfigMng.Instance.GetFiliationLvRef(_refData.id, lv + 1);

            //红点 是否升级
            if (_herInfo.CurLevel >= curLvStepRef.requireTargetLevel && _herInfo.CurStarNum >= curLvStepRef.requireTargetStarNum && redPointSpr != null)
            {
                if ((ulong)(long)curLvStepRef.itemNum > GameCenter.inventoryMng.GetNumberByID(curLvStepRef.upgradeItemType))//羁绊碎片不足
                {
                    redPointSpr.gameObject.SetActive(false);
                }
                else if(lv < refData.maxLevel)
                {
                    redPointSpr.gameObject.SetActive(true);
                }
            }

            if(curAddGO != null)
            {
                curAddGO.SetActive(true);
            }
        }
        else
        {
            // A fetter not yet in FettersDic is drawn as locked: grey icon, level 0 of maxLevel,
            // and the not-active group shown.
            NewEntourageInfo _herInfo = GameCenter.newentourageMng.GetNewEntourageInfoById(_refData.targetEntourageId);
            EntourageRef _herRef = ConfigMng.Instance.GetEntourageRef(_refData.targetEntourageId);
            if (_herRef != null)
            {
                EquipmentInfo _herichInfo = new EquipmentInfo(_herInfo.itemId, EquipmentBelongTo.PREVIEW);
                icon.spriteName = _herichInfo.IconName;
            }
            else
            {
                icon.spriteName = _herRef.headIcon;
            }
                
            if(icon != null)
            {
                icon.IsGray = UISpriteEx.ColorGray.Gray;
                icon.color = new Color(1f, 1f, 1f);
            } 
            if (levLab != null)
            {
                levLab.text = "[b]" + 0 + "[F7A043FF]/" + _refData.maxLevel + "[-]";
            }
            if(notActiveGO != null)
            {
                notActiveGO.SetActive(true);
            }
            if (heroNameLabel != null)
            {
                heroNameLabel.text = "[b]" + _herRef.petname;
            }
        }
    }

    //先把这个脚本维护的所有属性都设置为false,为统一化处理
    private void SetAllFalse()
    {
        if(curAttrNameLab != null)
        {
            curAttrNameLab.gameObject.SetActive(false);
        }
        if (curvalueLabel != null)
        {
            curvalueLabel.gameObject.SetActive(false);
        }
        if(redPointSpr != null)
        {
            redPointSpr.gameObject.SetActive(false);
        }
        if(curAddGO != null)
        {
            curAddGO.SetActive(false);
        }
        if(notActiveGO != null)
        {
            notActiveGO.SetActive(false);
        }
    }

    /// <summary>
    /// Loads the row prefab from GUI resources, puts it under _parent and resets its local position
    /// and scale so the grid can lay it out. If the prefab lacks the component, one is added.
    /// </summary>
    public static EntourageFetterItem CreateNew(Transform _parent)
    {
        GameObject _go = null;
        //新建模型
        Object _obj = exResources.GetResource(ResourceType.GUI, "Mercenary/Single_yokeme");
        _go = Object.Instantiate(_obj) as GameObject;
        _obj = null;

        _go.transform.parent = _parent;
        _go.SetActive(true);
        _go.transform.localPosition = Vector3.zero;
        _go.transform.localScale = Vector3.one;

        EntourageFetterItem _item = _go.GetComponent<EntourageFetterItem>();
        if (_item == null)
        {
            _item = _go.AddComponent<EntourageFetterItem>();
        }
        return _item;
    }
}



/// <summary>
/// Sub window holding the fetter rows and the level-up panel for the entourage selected in the
/// manager.
/// </summary>
public class EntourageFettersWnd : SubWnd
{

    //英雄列表相关--------------
    public UIScrollView view;
    public UIGrid itemFather;

    [Header("HasActive")]
    public GameObject hasActiveGO;

    public UIButton button_X;

    [Header("HasActive/weimanji")]
    public GameObject weimanjiGO;

    [Header("HasActive/weimanji/upNeed")]
    public GameObject upNeedGO;
    public UILabel needNameLabel;

    [Header("HasActive/weimanji/up")]
    public GameObject upGO;
    public UISprite costIcon;
    public UILabel costNum;
    public UIButton lvUpBtn;

    [Header("HasActive/weimanji/CurAdd")]
    public UILabel curAddNameLabel;
    public UILabel curAddValueLabel;

    [Header("HasActive/weimanji/nextAdd")]
    public UILabel nextAddNameLabel;
    public UILabel nextAddValueLabel;
    public GameObject maxTps;

    [Header("羁绊点数和兑换按钮")]
    public UILabel countLab;
    public UIButton exchangeFetterBtn; 

    [Header("羁绊点数兑换面板")]
    public GameObject exchangeFetterPanel;

    /// <summary>
    /// This is the entourage whose OnStateUpdata event currently drives Refresh. OnClose uses it to
    /// unsubscribe.
    /// </summary>
    private NewEntourageInfo curInfo;
    /// <summary>
    /// Holds the FiliationRef id whose detail panel is open, or 0 after ClickBtnX closes it.
    /// Refresh compares each row's ref id against it.
    /// </summary>
    private int showingEntourageID;

    //全部条目
    private Dictionary<int, EntourageFetterItem> allItems = new Dictionary<int, EntourageFetterItem>();


    private void Awake()
    {
        if(button_X != null)
        {
            UIEventListener.Get(button_X.gameObject).onClick = ClickBtnX;
        }
        if(exchangeFetterBtn != null)
        {
            UIEventListener.Get(exchangeFetterBtn.gameObject).onClick = ClickExchangeBtn;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();

        // Shows the count the inventory manager reports for ID 29. BaseUpdate refreshes the same
        // label later.
        if(countLab != null)
        {
            countLab.text = GameCenter.inventoryMng.GetNumberByID(29).ToString();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        if(curInfo != null)
        {
            curInfo.OnStateUpdata -= Refresh;
        }
    }

    public void ClickBtnX(GameObject go)
    {
        hasActiveGO.SetActive(false);
        // Clearing the id stops the next Refresh from reopening the panel.
        showingEntourageID = 0;
    }

    public void ClickExchangeBtn(GameObject go)
    {
        if(exchangeFetterPanel != null)
        {
            exchangeFetterPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Subscribes or unsubscribes both handlers together, depending on _bind.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if(_bind)
        {
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent += Refresh;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += BaseUpdate;
        }
        else
        {
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent -= Refresh;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= BaseUpdate;
        }
    }

    private void BaseUpdate(ActorBaseTag _tag, int _value, bool _state)
    {
        // Only the fetter-point tag matters. The label re-reads the inventory count rather than
        // using _value.
        if (_tag == ActorBaseTag.HeroFettersPoint)
        {
            if (countLab != null)
            {
                countLab.text = GameCenter.inventoryMng.GetNumberByID(29).ToString();
            }
        }            
    }

    /// <summary>
    /// Redraws every row for the currently selected entourage. With no selection, it returns and
    /// leaves the rows unchanged.
    /// </summary>
    private void Refresh()
    {
        curInfo = GameCenter.newentourageMng.CurSelectNewEntourageInfo;
        if (curInfo == null)
        {
            return;
        }
        if(curInfo != null)
        {
            // Removing the handler before adding it keeps repeated Refresh calls from subscribing
            // the same handler to this info more than once.
            curInfo.OnStateUpdata -= Refresh;
            curInfo.OnStateUpdata += Refresh;
        }
        //全部先隐藏，为统一处理
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
        List<FiliationRef> allRefList = ConfigMng.Instance.GetFiliationListRef(curInfo.ConfigID);

        for (int i = 0; i < allRefList.Count; i++)
        {
            // A row is created the first time an index is needed and reused after that, with
            // SetData overwriting its contents.
            if (!allItems.ContainsKey(i))
            {
                EntourageFetterItem item = EntourageFetterItem.CreateNew(itemFather.transform);
                item.SetData(allRefList[i],curInfo ,this);
                allItems[i] = item;
            }
            else
            {
                allItems[i].SetData(allRefList[i],curInfo,this);
            }
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(true);
            }

            //为升级详细面板增加刷新功能之前缓存下次点击的Id
            if(hasActiveGO != null && hasActiveGO.gameObject.activeInHierarchy && showingEntourageID == allRefList[i].id)
            {
                ShowLevelUpInfo(allRefList[i], curInfo);
            }
        }
        if (itemFather != null)
        {
            // The grid is repositioned after rows are shown or hidden, and the scroll view is
            // reset so the list starts at the top.
            itemFather.Reposition();
        }
        if (view != null)
        {
            view.ResetPosition();
        }
    }

    /// <summary>
    /// Records which fetter is open and shows the panel. The method then shows at most one of upGO
    /// and upNeedGO, both hidden first, before filling the current and next bonus labels.
    /// </summary>
    public void ShowLevelUpInfo(FiliationRef _refData, NewEntourageInfo _info)
    {
        showingEntourageID = _refData.id;
        hasActiveGO.SetActive(true);
        //level
        upNeedGO.SetActive(false);
        upGO.SetActive(false);
       
        int _curLv = 0;
        if (_info.FettersDic.ContainsKey(_refData.id))
        {
            _curLv = (int)_info.FettersDic[_refData.id].fetter_lev;
        }
        else
        {
            _curLv = 0;
        }

        NewEntourageInfo _herInfo = GameCenter.newentourageMng.GetNewEntourageInfoById(_refData.targetEntourageId);

        FiliationLevelStepRef lvstep =null;

        bool hasEnoughItem = false;
        // At level 0 neither group is shown. hasEnoughItem stays false when the step has no
        // upgrade item type above 0.
        if (_curLv > 0)
        {
            lvstep = ConfigMng.Instance.GetFiliationLvRef(_refData.id, _curLv);
            //比较碎片数量
            hasEnoughItem = lvstep.upgradeItemType > 0 ? GameCenter.inventoryMng.GetNumberByID(lvstep.upgradeItemType) >= (ulong)lvstep.itemNum : false;
            // When the target entourage meets the step's level and star requirements, the cost and
            // upgrade button are shown. Otherwise a text built from the required star count, level
            // and target name is shown.
            if (_herInfo.CurLevel >= lvstep.requireTargetLevel && _herInfo.CurStarNum >= lvstep.requireTargetStarNum)
            {
                //升到下一级所需	
                upGO.SetActive(true);
                EquipmentInfo _equipInfo = new EquipmentInfo(lvstep.upgradeItemType, EquipmentBelongTo.PREVIEW);
                costIcon.spriteName = _equipInfo.ImageMap;
                if ((ulong)lvstep.itemNum > GameCenter.inventoryMng.GetNumberByID(lvstep.upgradeItemType))//羁绊碎片不足
                {
                    // The text reads required over owned, with the owned count red when short.
                    // Example: needing 10 and holding 7 gives "[b]10/[FF0000FF]7"; holding 12 puts
                    // the 12 in green.
                    costNum.text = "[b]" + lvstep.itemNum + "/[FF0000FF]" + GameCenter.inventoryMng.GetNumberByID(lvstep.upgradeItemType);
                }
                else
                {
                    
                    costNum.text = "[b]" + lvstep.itemNum + "/[00FF5AFF]" + GameCenter.inventoryMng.GetNumberByID(lvstep.upgradeItemType);
                }
                //点击升级
                UIEventListener.Get(lvUpBtn.gameObject).onClick = x =>
                {           
                    if(hasEnoughItem == true)
                        GameCenter.newentourageMng.C2S_FetterUp(_refData.id);
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(553);
                    }
                };
            }
            else
            {
                upNeedGO.SetActive(true);
                needNameLabel.text = "[b]" + lvstep.requireTargetStarNum + ConfigMng.Instance.GetTextReplaceConfigRef(269).textReplace
                     + lvstep.requireTargetLevel + ConfigMng.Instance.GetTextReplaceConfigRef(270).textReplace + _herInfo.Name;
            }
        }
        ////下一级
        FiliationLevelStepRef curLevelStepRef = ConfigMng.Instance.GetFiliationLvRef(_refData.id, _curLv);
        FiliationLevelStepRef nextLvStepRef = ConfigMng.Instance.GetFiliationLvRef(_refData.id, _curLv + 1);

        if (curLevelStepRef != null)
        {
            //原属性效果
            curAddNameLabel.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)curLevelStepRef.propType);
            curAddValueLabel.text = "[b]+" + curLevelStepRef.propVal / 100.0f + "%";
        }
        else
        {
            curAddNameLabel.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)nextLvStepRef.propType);
            curAddValueLabel.text = "[b]+0";
        }
        

        //重置
        nextAddNameLabel.gameObject.SetActive(false);
        nextAddValueLabel.gameObject.SetActive(false);
        maxTps.SetActive(false);
        lvUpBtn.gameObject.SetActive(true);
        if (nextLvStepRef != null)
        {
            nextAddNameLabel.gameObject.SetActive(true);
            nextAddValueLabel.gameObject.SetActive(true);
            nextAddNameLabel.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)nextLvStepRef.propType);
            nextAddValueLabel.text = "[b]+" + nextLvStepRef.propVal / 100.0f + "%";
        }
        else
        {
            maxTps.SetActive(true);
            lvUpBtn.gameObject.SetActive(false);
            upNeedGO.SetActive(false);
        }
    }
}
