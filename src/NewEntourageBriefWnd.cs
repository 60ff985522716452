/*
 * Hero detail sub-window. It shows the selected hero's name, type, level, experience, stars, three
 * base attributes, fight value and settle markers. Its buttons lead to the exchange panels, the
 * hero dungeon, level-up item use, fight selection, inheritance and a detailed attribute list.
 * Refresh reads the current selection from GameCenter.newentourageMng, hooks that hero's state and
 * level events, and draws it through RefreshInfo. HandEvent adds manager, player and backpack
 * handlers on bind and removes the same ones on unbind, so selection, fight cooldown, coin,
 * backpack and attribute-reply changes redraw the affected parts. OnOpen runs Refresh and then
 * SetFight each time the window opens.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class NewEntourageBriefWnd : SubWnd
{
    #region 变量
    [Header("英雄名字")]
    public UILabel nameLab;
    [Header("英雄的类型")]
    public UISprite typeSpr;
    /// <summary>
    /// 副本获取按钮
    /// </summary>
    [Header("副本获取按钮")]
    public UIButton gotoDungeonBtn;
    /// <summary>
    /// 经验兑换按钮
    /// </summary>
    [Header("经验兑换按钮")]
    public UIButton exchangeBtn;
    /// <summary>
    /// 经验兑换面板
    /// </summary>
    [Header("经验兑换面板")]
    public GameObject exchangeObj;
    [Header("经验兑换类别按钮")]
    public UIToggle[] togColl = new UIToggle[2];

    [Header("经验兑换面板")]
    public EntourageExchangeUi exchangeUi;
    [Header("符文材料兑换面板")]
    public EntourageRuneExchangeUi exchangeRuneUi;
    /// <summary>
    /// 经验兑换面板关闭按钮
    /// </summary>
    [Header("经验兑换面板关闭按钮")]
    public UIButton exchangeCloseBtn;
    /// <summary>
    /// 成长值增长特效
    /// </summary>
    [Header("成长值增长特效")]
    public GameObject effect;
    /// <summary>
    /// 星级进度条
    /// </summary>
    [Header("星级进度条")]
    public UISlider starSlider;
    /// <summary>
    /// 英雄等级
    /// </summary>
    [Header("英雄等级")]
    public UILabel levelLab;
    /// <summary>
    /// 经验进度条
    /// </summary>
    [Header("经验进度条")]
    public UISlider expSlider;
    /// <summary>
    /// 经验进度值比例
    /// </summary>
    [Header("经验进度值比例")]
    public UILabel sliderNum;
    /// <summary>
    /// 提升英雄等级按钮
    /// </summary>
    [Header("提升英雄等级按钮")]
    public UIButton addExpBtn;
    /// <summary>
    /// Red-point marker, shown while the current hero's CanLevel is true.
    /// </summary>
    public GameObject redObj;

    /// <summary>
    /// 喂养按钮开启的关卡条件对象
    /// </summary>
    [Header("喂养按钮开启的关卡条件对象")]
    public GameObject NoOpenUpgrade;

    /// <summary>
    /// 升级所需物品
    /// </summary>
    [Header("升级所需物品")]
    public UILabel needNumLabel;
    /// <summary>
    /// 未激活标志
    /// </summary>
    [Header("未激活标志")]
    public UILabel notActiveLabel;
    /// <summary>
    /// 出战按钮
    /// </summary>
    [Header("出战按钮")]
    public UIButton fightBtn;
    /// <summary>
    /// Sprite of the fight button, grayed during the fight cooldown.
    /// </summary>
    public UISpriteEx fightSpr;
    /// <summary>
    /// Pane opened by the fight button and hidden again on each open.
    /// </summary>
    public GameObject selectHeroPane;
    /// <summary>
    /// Shown while fewer heroes are in use than the reincarnation config allows.
    /// </summary>
    public GameObject heroFightRedPoint;
    /// <summary>
    /// 出战提示特效
    /// </summary>
    [Header("出战提示特效")]
    public GameObject effct;
    /// <summary>
    /// 继承按钮
    /// </summary>
    [Header("继承按钮")]
    public UIButton inHeritBtn;
    /// <summary>
    /// cd
    /// </summary>
    [Header("冷却cd")]
    public UITimer timer;
    /// <summary>
    /// 战斗数值
    /// </summary>
    [Header("战斗数值")]
    public UILabel fightLab;
    /// <summary>
    /// 战神殿
    /// </summary>
    [Header("战神殿标识")]
    public GameObject hommeEnterGold;
    /// <summary>
    /// 农场
    /// </summary>
    [Header("农场标识")]
    public GameObject hommeEnterFarm;
    /// <summary>
    /// 已激活
    /// </summary>
    [Header("英雄激活标识")]
    public GameObject activeObj;

    /// <summary>
    /// Hero being shown. Refresh sets it, and UpdateRedPointFun sets it when it is still null.
    /// UseItemOne, EntourageInHerit and the attribute button read it without a null check.
    /// </summary>
    protected NewEntourageInfo curNewEntourageInfo;

    protected EquipmentInfo addExpEqOne;//经验物品
    protected EquipmentInfo addExpEqTwo;
    protected EquipmentInfo addExpEqThree;
    /// <summary>
    /// Backpack count of item type 5015, refreshed by updateVal and UseItemOne.
    /// </summary>
    protected int eqOneNum; //拥有经验物品
    /// <summary>
    /// Fight cooldown end read from the manager, compared against Time.time in whole seconds.
    /// </summary>
    protected int curCD = 0;

    #region 属性按钮
    [Header("英雄属性")]
    public UIButton lookAttributeInfo;
    public UIButton closeAttributeBtn;
    public GameObject propObj;
    public UIGrid propGrid;
    public PropUpUI propSingle;
    [Header(" 三个属性组")]
    public UILabel[] propNameLab = new UILabel[3];
    public UILabel[] propValueLab = new UILabel[3];
    public UILabel[] propAddLab = new UILabel[3];
    /// <summary>
    /// Pool of attribute rows, grown on demand in RefreshPropertyDate.
    /// </summary>
    protected List<PropUpUI> propList = new List<PropUpUI>();

    #endregion

    #endregion

    #region 方法
    protected void Awake()
    {
        if (addExpBtn != null)
        {
            UIEventListener.Get(addExpBtn.gameObject).onClick = OpenAddExpWnd;
        }
        for (int i = 0; i < togColl.Length; i++)
        {
            // Added with += rather than =, so this handler joins any other click handler already
            // on the tab.
            UIEventListener.Get(togColl[i].gameObject).onClick += SetActivePanel;
        }

        if (exchangeUi != null)
        {
            exchangeUi.gameObject.SetActive(false);
        }

        if (exchangeBtn != null)
        {
            UIEventListener.Get(exchangeBtn.gameObject).onClick = go =>
            {
                exchangeObj.SetActive(true);
                if (togColl.Length > 0)
                {
                    // Simulates a click on the first tab. Every OnClick receiver on that object
                    // reacts, including the listener that calls SetActivePanel, so the first panel
                    // shows each time the exchange opens. RequireReceiver logs an error if nothing
                    // handles the message.
                    togColl[0].SendMessage("OnClick", togColl[0].gameObject, SendMessageOptions.RequireReceiver);
                }
            };
        }

        if (exchangeCloseBtn != null)
        {
            UIEventListener.Get(exchangeCloseBtn.gameObject).onClick = go =>
            {
                exchangeObj.SetActive(false);
            };
        }

        if (gotoDungeonBtn != null)
        {
            UIEventListener.Get(gotoDungeonBtn.gameObject).onClick = go =>
            {
                GameCenter.dungeonMng.OpenDungeonWndByType(DungeonsType.HERO, GUIType.ENTOURAGE_MAIN);
            };
        }
        if (fightBtn != null)
        {
            UIEventListener.Get(fightBtn.gameObject).onClick = EntourageUsing;
        }
        if (inHeritBtn != null)
        {
            UIEventListener.Get(inHeritBtn.gameObject).onClick = EntourageInHerit;
        }

        if (lookAttributeInfo != null)
        {
            UIEventListener.Get(lookAttributeInfo.gameObject).onClick = a =>
            {
                // This only sends the request. The panel opens later, in RefreshPropertyDate, when
                // the attribute event fires.
                GameCenter.newentourageMng.C2S_AskAttributeInfo(curNewEntourageInfo.ConfigID);                
            };
        }
        if (closeAttributeBtn != null)
        {
            UIEventListener.Get(closeAttributeBtn.gameObject).onClick = a =>
            {
                propObj.SetActive(false);
            };
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        if (selectHeroPane != null)
        {
            // The selection pane is closed on each open so it never shows stale content.
            selectHeroPane.SetActive(false);
        }
        Refresh();
        SetFight();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);


        // Each handler added here has a matching removal in the else branch; a missing removal
        // would keep calling into a closed window.
        if (_bind)
        {
            GameCenter.newentourageMng.OnEntourageFightCDEvent += SetFight;
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent += Refresh;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += BaseUpdate;
            GameCenter.mainPlayerMng.UpdateRedPointFun += UpdateRedPointFun;
            // A selection change runs both Refresh and the red-point update, in the order they
            // were added.
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent += UpdateRedPointFun;
            GameCenter.inventoryMng.OnBackpackUpdate += updateVal;
            GameCenter.newentourageMng.OnEntrouageAttributeUpdate += RefreshPropertyDate;
        }
        else {
            GameCenter.newentourageMng.OnEntourageFightCDEvent -= SetFight;
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent -= Refresh;
            GameCenter.inventoryMng.OnBackpackUpdate -= updateVal;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= BaseUpdate;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= UpdateRedPointFun;
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent -= UpdateRedPointFun;
            GameCenter.newentourageMng.OnEntrouageAttributeUpdate -= RefreshPropertyDate;
        }

    }
    //检测金币改变
    protected void BaseUpdate(ActorBaseTag tag, int _value, bool _state)
    {
        switch (tag)
        {
            // Only coin changes refresh the red point; other tags are ignored.
            case ActorBaseTag.Coin:
                UpdateRedPointFun();
                break;
        }
    }

    /// <summary>
    /// 更新红点提示
    /// </summary>
    protected void UpdateRedPointFun()
    {
        if (redObj != null)
        {
            // Falls back to the manager's selection when Refresh has not set a hero yet.
            if (curNewEntourageInfo == null)
            {
                curNewEntourageInfo = GameCenter.newentourageMng.CurSelectNewEntourageInfo;
            }
            if (curNewEntourageInfo != null)
            {
                redObj.SetActive(curNewEntourageInfo.CanLevel);
            }
        }
    }

    protected void SetFight()
    {
        if (timer != null)
        {
            curCD = GameCenter.newentourageMng.FightCD;
            // The timer is visible only while the cooldown end is still ahead of Time.time.
            timer.gameObject.SetActive(curCD > (int)Time.time);
            if (effct != null)
            {
                effct.gameObject.SetActive(true);
            }
            if (curCD > (int)Time.time)
            {



                // Converts the remaining seconds to Time.realtimeSinceStartup's clock for the
                // timer. With curCD 130, Time.time 100 and realtimeSinceStartup 105, it passes
                // 135, which is thirty seconds past the real-time clock.
                timer.StartTimer(curCD - (int)Time.time + (int)Time.realtimeSinceStartup);
                if (fightBtn != null)
                {
                    fightBtn.isEnabled = false;
                }
                if (fightSpr != null)
                {
                    fightSpr.IsGray = UISpriteEx.ColorGray.Gray;
                    fightSpr.color = Color.white;

                }
                // When the countdown ends, the button is re-enabled and ungrayed and the timer is
                // hidden.
                timer.onTimeOut = (a) =>
                {
                    if (fightBtn != null)
                    {
                        fightBtn.isEnabled = true;
                    }
                    if (fightSpr != null)
                    {
                        fightSpr.IsGray = UISpriteEx.ColorGray.normal;
                        if (effct != null)
                        {
                            effct.gameObject.SetActive(true);
                        }
                    }
                    timer.gameObject.SetActive(false);
                };

            }
            else
            {
                if (fightBtn != null)
                {
                    fightBtn.isEnabled = true;
                }
                if (fightSpr != null)
                {
                    fightSpr.IsGray = UISpriteEx.ColorGray.normal;
                }
                if (effct != null)
                {
                    effct.gameObject.SetActive(true);
                }
            }

        }
    }
    private void Refresh()
    {
        curNewEntourageInfo = GameCenter.newentourageMng.CurSelectNewEntourageInfo;
        if (curNewEntourageInfo != null)
        {
            // Removing before adding keeps repeated Refresh calls on the same hero from stacking
            // handlers.
            curNewEntourageInfo.OnStateUpdata -= RefreshInfo;
            curNewEntourageInfo.OnLevelUpdata -= UpdateLevel;

            curNewEntourageInfo.OnStateUpdata += RefreshInfo;
            curNewEntourageInfo.OnLevelUpdata += UpdateLevel;


        }
        RefreshInfo();
    }
    /// <summary>
    /// 刷新信息
    /// </summary>
    private void RefreshInfo()
    {
        
        if (curNewEntourageInfo != null)
        {
            // The fight limit comes from the reincarnation config, looked up by the player's
            // reincarnation count and profession.
            int _maxFightNum = ConfigMng.Instance.GetReincarnationNumRef(GameCenter.reincarnationMng.GetTime,GameCenter.curMainPlayer.Prof).heronum;
            if (heroFightRedPoint != null) heroFightRedPoint.SetActive(GameCenter.newentourageMng.CurUsingNewEntourageInfoDic.Count < _maxFightNum);
            if (activeObj != null)
            {
                activeObj.SetActive(curNewEntourageInfo.IsActive);
            }
            if (notActiveLabel != null)
            {
                notActiveLabel.gameObject.SetActive(!curNewEntourageInfo.IsActive);
            }
            if (hommeEnterGold != null)
            {
                hommeEnterGold.SetActive(curNewEntourageInfo.IsSettleType == 2);
            }
            if (hommeEnterFarm != null)
            {

                hommeEnterFarm.SetActive(curNewEntourageInfo.IsSettleType == 3);
            }
            if (levelLab != null)
            {
                levelLab.text = "[b]" + curNewEntourageInfo.CurLevel.ToString();
            }
            if (expSlider != null)
            {
                // Progress is the fraction of the next level's experience: 300 of 1200 gives 0.25.
                expSlider.value = (float)curNewEntourageInfo.CurExp / curNewEntourageInfo.NextLvExp;
            }
            if (sliderNum != null)
            {
                // Both values are cast to int before numberToPrettyStr, so counts of 10000 or more
                // show as thousands, for example "12.3K/20K".
                sliderNum.text = "[b]" + numberToPrettyStr((int)curNewEntourageInfo.CurExp) + "/" + numberToPrettyStr((int)curNewEntourageInfo.NextLvExp);
            }
            if (starSlider != null)
            {
                // The star count is divided by 6, so 3 stars fill half the bar and 6 fill all of
                // it.
                starSlider.value = curNewEntourageInfo.CurStarNum / 6f;
                
            }
            if (NoOpenUpgrade != null)
            {
                // The overlay shows while the HeroUpgrade function is not open for the player.
                NoOpenUpgrade.SetActive(!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.HeroUpgrade));

            }
            updateVal();
            // The three property tags are paired by position with hpLimitInc, atkInc and defInc
            // from the hero's profession config. All three label arrays need at least three
            // entries.
            int[] _indexAry = new int[] { 104, 101, 102 };
            EntourageRef _eRef = ConfigMng.Instance.GetEntourageRef(curNewEntourageInfo.Prof);
            int[] _value = new int[] { _eRef.hpLimitInc, _eRef.atkInc, _eRef.defInc };
            for (int i = 0; i < 3; i++)
            {
                propNameLab[i].text = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)_indexAry[i]);
                propValueLab[i].text = "[b]" + numberToPrettyStr(curNewEntourageInfo.PropList[(ActorPropertyTag)_indexAry[i]]);
                propAddLab[i].text = "[b]" + _value[i].ToString();

            }
            if (nameLab != null)
            {
                nameLab.text = "[b]" + curNewEntourageInfo.Name;
            }
            if (fightLab != null)
            {
                fightLab.text = "[b]" + curNewEntourageInfo.FightValue.ToString();
            }
            if (typeSpr != null)
            {
                // Config types 1 to 3 pick a sprite; any other type clears it.
                switch (curNewEntourageInfo.GetEntourageRef.type)
                {

                    case 1:
                        typeSpr.spriteName = "Font_Combat";
                        break;
                    case 2:
                        typeSpr.spriteName = "Font_Assassination";
                        break;
                    case 3:
                        typeSpr.spriteName = "Font_Auxiliary";
                        break;
                    default:
                        typeSpr.spriteName = string.Empty;
                        break;
                }
            }

        }
    }


    private void updateVal()
    {
        if (needNumLabel != null)
        {
            // Counts the same item type that UseItemOne spends on a level-up.
            eqOneNum = GameCenter.inventoryMng.GetNumberByType(5015);
            string _numStr = string.Empty;
            // A positive count gets one colour tag; otherwise a literal 0 gets the other.
            if (eqOneNum >= 1)
            {
                _numStr = "[b][0DB300FF]" + eqOneNum;
            }
            else _numStr = "[b][FF0000FF]0";
            needNumLabel.text = _numStr;
        }
    }

    private void UpdateLevel()
    {
        if (effect != null)
        {
            GameCenter.soundMng.PlaySoundEffect(SoundMng.SoundEffectType.HeroLevelUp);
            // Switching the effect off and then on restarts it even if it is still playing.
            effect.gameObject.SetActive(false);
            effect.gameObject.SetActive(true);
            // Cancelling first means a second level-up within 1.1 s resets the hide delay instead
            // of hiding the new effect early.
            CancelInvoke("NoSeeThisEffct");
            Invoke("NoSeeThisEffct", 1.1f);
        }
    }
    //播完动画才使得不可见；
    private void NoSeeThisEffct()
    {
        effect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Values of 10000 or more become thousands rounded to one decimal: 12345 gives "12.3K" and
    /// 10000 gives "10K". 9999 stays "9999".
    /// </summary>
    public static string numberToPrettyStr(int num)
    {
        if (num >= 10000)
        {
            float _f = num / 1000f;
            return Math.Round(_f, 1).ToString() + "K";
        }
        return num.ToString();
    }
    /// <summary>
    /// 点击使用增加等级
    /// </summary>
    /// <param name="go"></param>
    protected void OpenAddExpWnd(GameObject go)
    {
        if (curNewEntourageInfo != null)
        {
            // Below the max level, one item is spent; at the max, message 375 is shown instead.
            if (curNewEntourageInfo.CurLevel < curNewEntourageInfo.MaxLevel)
            {
                UseItemOne();
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(375);
            }
        }
    }
    /// <summary>
    /// /使用1级药水
    /// </summary>
    protected void UseItemOne()
    {
        eqOneNum = GameCenter.inventoryMng.GetNumberByType(5015);
        // A preview info is built only to get the item's name for the message and its EID for the
        // request.
        addExpEqOne = new EquipmentInfo(5015, eqOneNum, EquipmentBelongTo.PREVIEW);
        if (eqOneNum <= 0)
        {
            // Message 12 gets the item name when none is held, and nothing is sent.
            GameCenter.messageMng.AddClientMsg(12, addExpEqOne.ItemName);
            return;
        }
        GameCenter.newentourageMng.C2S_EntourageAddExp(addExpEqOne.EID, curNewEntourageInfo.ConfigID);

    }

    /// <summary>
    /// 出战按钮
    /// </summary>
    protected void EntourageUsing(GameObject go)
    {
        // The selection pane opens only while the main player is alive; otherwise message 645 is
        // shown.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.IsAlive)
        {
            if (selectHeroPane != null)
            {
                selectHeroPane.SetActive(true);
            }
        }
        else
            GameCenter.messageMng.AddClientMsg(645);
    }
    /// <summary>
    /// 继承按钮
    /// </summary>
    protected void EntourageInHerit(GameObject go)
    {
        // In-use is checked before settled, so a hero that is both gets message 639.
        if (curNewEntourageInfo.IsUsing)
        {
            GameCenter.messageMng.AddClientMsg(639);

        }
        else if (curNewEntourageInfo.IsSettled)
        {
            GameCenter.messageMng.AddClientMsg(640);
        }
        else
        {
            GameCenter.newentourageMng.OpenInheritWnd(curNewEntourageInfo);
        }
    }
    /// <summary>
    /// 切换兑换英雄面板
    /// </summary>
    protected void SetActivePanel(GameObject go)
    {
        // Acts only when exactly two tabs exist. Tab 0 shows the experience panel and tab 1 the
        // rune panel.
        if (togColl.Length == 2)
        {
            if (togColl[0].value)
            {
                exchangeUi.gameObject.SetActive(true);
                exchangeRuneUi.gameObject.SetActive(false);
                // Refresh is called directly, so the list reloads even when the panel was already
                // active and enabling it again raises no OnEnable. The rune panel instead
                // refreshes from its own OnEnable and from backpack updates.
                exchangeUi.Refresh();
            }
            else if (togColl[1].value)
            {
                exchangeRuneUi.gameObject.SetActive(true);
                exchangeUi.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 刷新面属性
    /// </summary>
    private void RefreshPropertyDate()
    {
        {
            propObj.SetActive(true);
            // Values the manager holds for the hero whose attributes were requested.
            Dictionary<ActorPropertyTag, int> _Dic = GameCenter.newentourageMng.CurEntouragePropertyValueDic;
            List<AttributeTypeRef> _typeRef = new List<AttributeTypeRef>();
            foreach (ActorPropertyTag key in _Dic.Keys)
            {
                AttributeTypeRef _attRef = ConfigMng.Instance.GetAttributeTypeRef(key);
                // Attribute types whose config index is 0 are left out of the list.
                if (_attRef.index != 0)
                {
                    _typeRef.Add(_attRef);
                }
            }
            // Sorting by the comparer fixes the row order whatever order the dictionary keys come
            // in.
            _typeRef.Sort(AttributeTypeComparer.Instance);
            for (int i = 0; i < _typeRef.Count; i++)
            {
                // The pool grows only when more attributes exist than rows were made before;
                // otherwise row i is reused.
                if (propList.Count <= i)
                {

                    GameObject _go = (GameObject)Instantiate(propSingle.gameObject);
                    PropUpUI _pro = _go.GetComponent<PropUpUI>();
                    _go.transform.parent = propGrid.transform;
                    _go.transform.localPosition = Vector3.zero;
                    // Local position and scale are reset after parenting, so new rows start at the
                    // grid origin at unit scale before Reposition.
                    _go.transform.localScale = Vector3.one * 1f;
                    propList.Add(_pro);
                }
                propList[i].gameObject.SetActive(true);
                // The value is read back from the dictionary by casting the config id to the
                // property tag.
                ProperSinger _proper = new ProperSinger((ActorPropertyTag)(_typeRef[i].id), _Dic[(ActorPropertyTag)_typeRef[i].id]);
                propList[i].FillInfo(_proper);
            }

            propGrid.Reposition();
        }
    }
    #endregion
}
