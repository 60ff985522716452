/*
 * Drives the install sub window: twelve slot toggles, the selected piece's details, suit progress,
 * the stage label and the buttons that open the replace and strengthening panels. FillInfo runs on
 * open, on backpack updates and on god-installed info events. It binds each toggle to its position
 * config and equipped piece, then simulates a click on the selected toggle, or on the first one,
 * so the selection goes through the normal path. SelectGodEquipInfo runs on the manager's
 * selection event and draws the detail side. The selection lives in
 * godInstalledMng.GetCurSelectInfo and is shared with the panels this window opens.
 */
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledSubWnd : SubWnd {

    /// <summary>
    /// 神装安装：神装Icon父节点
    /// </summary>
    public UIToggle[] togColl = new UIToggle[12];

    /// <summary>
    /// 神装安装：空无缺失Object
    /// </summary>
    public GameObject emptyObj;

    /// <summary>
    /// 神装安装：装备存在Object
    /// </summary>
    public GameObject unEmptyObj;

    /// <summary>
    /// 神装安装：神装名称
    /// </summary>
    public UILabel godEquipNameLab;

    /// <summary>
    /// 神装安装：装备单一选中的神装Icon
    /// </summary>
    public UITexture godEquipIcon;

    /// <summary>
    /// 神装安装：装备单一选中的神装闪光特效
    /// </summary>
    public UISpriteAnimation aniIcon;

    /// <summary>
    /// 神装安装：替换按钮
    /// </summary>
    public CanDisButton textReplaceBtn;

    /// <summary>
    /// 神装安装：替换面板
    /// </summary>
    public GodInstalledReplacePanel replacePanel;

    /// <summary>
    /// 神装安装：神装单一属性预制体
    /// </summary>
    public PropUpUI singleAttrPrefab;

    /// <summary>
    /// 神装安装：神装属性func
    /// </summary>
    public UIGrid attrPoint;

    /// <summary>
    /// 神装安装：当前强化数量
    /// </summary>
    public UILabel curStrengThenLab;

    /// <summary>
    /// 神装安装：当前套装名称
    /// </summary>
    public UILabel curEquipSuitNameLab;

    /// <summary>
    /// 神装安装：当前套装收集数量
    /// </summary>
    public UILabel curEquipSuitNumLab;

    /// <summary>
    /// 神装安装：当前套装属性效果
    /// </summary>
    public UILabel curEquipSuitEffectLab;

    /// <summary>
    /// 神装强化：当前阶段
    /// </summary>
    public UILabel curStageLvLab;

    /// <summary>
    /// 神装强化：激活过关按钮
    /// </summary>
    public UIButton unStrengThenEffectBtn;

    /// <summary>
    /// 神装强化：过关面板
    /// </summary>
    public GodInstalledStrengtheningPanel strengThenPanel;

    /// <summary>
    /// 神装安装：打开过关面板
    /// </summary>
    public UIButton strengThenEffectBtn;

    /// <summary>
    /// 神装安装：过关红点
    /// </summary>
    public GameObject strengThenRed;

    /// <summary>
    /// 神装安装：打开神装图鉴
    /// </summary>
    public UIButton godInstalledBagBtn;

    /// <summary>
    /// 神装安装：神装背包面板
    /// </summary>
    public GameObject godInstalledBagPanel;

    /// <summary>
    /// 神装安装：当前选中的神装信息
    /// </summary>
    protected EquipmentInfo curSelectInfo;

    /// <summary>
    /// 神装安装：当前列表
    /// </summary>
    protected List<PropUpUI> curlist = new List<PropUpUI>();

    /// <summary>
    /// Each button is bound once, and any button left unassigned is skipped.
    /// </summary>
    private void Awake() {
        if (unStrengThenEffectBtn != null) {
            UIEventListener.Get(unStrengThenEffectBtn.gameObject).onClick = OnClickUnStrengThenEffect;
        }
        if (strengThenEffectBtn != null) {
            UIEventListener.Get(strengThenEffectBtn.gameObject).onClick = OnClickStrengThenEffect;
        }
        if (textReplaceBtn != null) {
            UIEventListener.Get(textReplaceBtn.gameObject).onClick = OnClickReplaceGod;
        }

        if (godInstalledBagBtn != null) {
            UIEventListener.Get(godInstalledBagBtn.gameObject).onClick = OnClickOpenGodInstalledPanel;
        }
    }

    /// <summary>
    /// Passing true adds all four subscriptions and passing false removes the same four. Both
    /// branches must stay symmetric, or handlers would pile up or outlive the window.
    /// </summary>
    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += FillInfo;
            GameCenter.godInstalledMng.OnGodInstalledInfoEvent += FillInfo;
            GameCenter.godInstalledMng.OnGodInstalledCurSelectInfoEvent += SelectGodEquipInfo;
            GameCenter.mainPlayerMng.UpdateRedPointFun += UpdateRedPoint;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= FillInfo;
            GameCenter.godInstalledMng.OnGodInstalledInfoEvent -= FillInfo;
            GameCenter.godInstalledMng.OnGodInstalledCurSelectInfoEvent -= SelectGodEquipInfo;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= UpdateRedPoint;
        }
    }

    /// <summary>
    /// Draws immediately on open, because the subscribed events fire only when something changes.
    /// </summary>
    protected override void OnOpen() {
        base.OnOpen();
        FillInfo();
        UpdateRedPoint();
    }

    protected override void OnClose() {
        base.OnClose();
    }

    #region 打开神装图鉴
    /// <summary>
    /// Only activates the bag panel object. No data is passed to it here.
    /// </summary>
    private void OnClickOpenGodInstalledPanel(GameObject go) {
        if (godInstalledBagPanel != null) {
            godInstalledBagPanel.SetActive(true);
        }
    }
    #endregion 打开神装图鉴



    #region 神装红点
    /// <summary>
    /// Mirrors the GodInstalledStageRed tip flag. This runs on open and again whenever
    /// UpdateRedPointFun fires.
    /// </summary>
    private void UpdateRedPoint() {
        if (strengThenRed != null) {
            strengThenRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledStageRed));
        }
    }
    #endregion 神装红点

    #region 神装安装：信息
    /// <summary>
    /// 神装安装：神装信息
    /// </summary>
    private void FillInfo() {
        /// <summary>
        /// 神装安装：神装列表位置
        /// </summary>
        List<GodInstalledPositionRef> godInstalledPositionRef = new List<GodInstalledPositionRef>();

        /// <summary>
        /// 神装安装：神装列表信息上信息
        /// </summary>
        Dictionary<EquipSlot, EquipmentInfo> godEquipInfoList = GameCenter.inventoryMng.GodEquipDictionary;

        /// <summary>
        /// 当前选中的装备信息
        /// </summary>
        curSelectInfo = GameCenter.godInstalledMng.GetCurSelectInfo;

        // One GodInstalledEquipItem reference is reused for each toggle in turn.
        GodInstalledEquipItem go = null;
        // The config table's enumeration order is taken as slot order: entry i pairs with
        // togColl[i] and with position 20001 + i.
        foreach (GodInstalledPositionRef item in ConfigMng.Instance.GetGodInstalledPositionRefTable().Values) {
            godInstalledPositionRef.Add(item);
        }
        
        // Slots are bound only when the table size matches the toggle count. Example: i = 3 gives
        // pos 20004, and any equipped piece whose Postion is 20004 becomes that toggle's current
        // data. When nothing matches, SetCurData is not called for that toggle.
        if (godInstalledPositionRef.Count == togColl.Length) {
            for (int i = 0; i < togColl.Length; ++i) {
                int pos = 20001 + i;
                go = togColl[i].GetComponent<GodInstalledEquipItem>();
                go.SetInitData(godInstalledPositionRef[i], pos, OnClickReplaceGod);
                foreach (EquipmentInfo info in godEquipInfoList.Values) {
                    if(info.Postion == pos) {
                        go.SetCurData(info);
                    }
                }
            }
        }


        // SendMessage triggers the toggle's own OnClick handlers, and DontRequireReceiver
        // suppresses the error if none exist. With no selection, the first slot is clicked.
        // Otherwise the index is Postion − 20001, so Postion 20005 clicks togColl[4].
        if(curSelectInfo == null) {
            if(togColl.Length > 0) {
                togColl[0].SendMessage("OnClick", togColl[0].gameObject, SendMessageOptions.DontRequireReceiver);
            }
        } else {
            if (togColl.Length > 0) {
                togColl[curSelectInfo.Postion - 20001].SendMessage("OnClick", togColl[curSelectInfo.Postion - 20001].gameObject, SendMessageOptions.DontRequireReceiver);
            }
        }

        // A stage_lev of 0 shows the activation button. Any other value shows the button that
        // opens the strengthening panel.
        if (unStrengThenEffectBtn != null && strengThenEffectBtn != null) {

            //神装强化：激活过关
            strengThenEffectBtn.gameObject.SetActive(GameCenter.godInstalledMng.GetCurGodInstalldeInfo.stage_lev != 0);
            unStrengThenEffectBtn.gameObject.SetActive(GameCenter.godInstalledMng.GetCurGodInstalldeInfo.stage_lev == 0);
        }

        // The empty and filled detail views follow whether a piece is selected.
        if (emptyObj != null && unEmptyObj != null) {
            //神装安装：数据显示或者消失Object
            emptyObj.SetActive(curSelectInfo == null);
            unEmptyObj.SetActive(curSelectInfo != null);
        }

        // Everything below depends on a selected piece.
        if (curSelectInfo == null) {
            return;
        }

        // The sparkle animation is shown only when the strengthening config has a non-empty eff,
        // which is also used as the sprite name prefix.
        if (aniIcon != null) {
            //当前特效
            GodInstalledStrengThenRef curStrengThenConfifData = ConfigMng.Instance.GetGodInstalledStrengThenRef(curSelectInfo.EID, curSelectInfo.LV);
            aniIcon.gameObject.SetActive(!string.IsNullOrEmpty(curStrengThenConfifData.eff));
            aniIcon.namePrefix = curStrengThenConfifData.eff;
        }

        //神装强化：神装强化过关数量
        if(curStageLvLab != null) {
            curStageLvLab.text = GameCenter.godInstalledMng.GetCurGodInstalldeInfo.stage_lev.ToString();
        }

        //替换处理
        if (textReplaceBtn != null)
        {
            // The replace button gets a red point when any god piece has the same EID as the
            // selection and a higher LV. Example: selected EID 5 at LV 2 with an EID 5 LV 3 piece
            // available gives true. SelectGodEquipInfo repeats this check, and the two copies
            // should stay in sync.
            bool isReplace = false;

            List<EquipmentInfo> godEquipList = GameCenter.inventoryMng.GetGodEquipList();
            for (int i = 0; i < godEquipList.Count; ++i)
            {
                if (godEquipList[i].EID == curSelectInfo.EID && godEquipList[i].LV > curSelectInfo.LV)
                {
                    isReplace = true;
                    break;
                }
            }

            textReplaceBtn.SetRedPoint(isReplace);
        }
    }

    #region 神装宝物：选中神装信息获取
    /// <summary>
    /// 神装宝物：选中神装信息获取
    /// </summary>
    private void SelectGodEquipInfo() {
        // The selection is read from the manager, not from an argument, so the event carries no
        // data.
        curSelectInfo = GameCenter.godInstalledMng.GetCurSelectInfo;

        if (emptyObj != null && unEmptyObj != null) {
            //神装安装：数据显示或者消失Object
            emptyObj.SetActive(curSelectInfo == null);
            unEmptyObj.SetActive(curSelectInfo != null);
        }

        if (curSelectInfo == null) {
            return;
        }

        /// <summary>
        /// 神装安装：神装强化配置表数据
        /// </summary>
        GodInstalledStrengThenRef strengThenRef = ConfigMng.Instance.GetGodInstalledStrengThenRef(curSelectInfo.EID, curSelectInfo.LV);

        /// <summary>
        /// 神装安装：神装配置表数据
        /// </summary>
        GodInstalledArmConfigRef godArmConfigRef = ConfigMng.Instance.GetGodInstalledArmConfigRef(curSelectInfo.EID); 

        /// <summary>
        /// 神装安装：神装套装配置表数据
        /// </summary>
        GodInstalledSuitRef godSuitArmConfigRef = godArmConfigRef == null ? null : ConfigMng.Instance.GetGodInstalledSuitConfigRef(godArmConfigRef.ascription);

        // If any of the three configs is missing, only the empty/filled toggle is applied and the
        // detail widgets keep their previous content. The ternary above avoids reading ascription
        // from a null arm config.
        if(strengThenRef == null || godArmConfigRef == null || godSuitArmConfigRef == null) {
            return;
        }

        if(godEquipNameLab != null){
            godEquipNameLab.text = curSelectInfo.ItemName;
        }

        if(curStrengThenLab != null) {
            curStrengThenLab.text = curSelectInfo.LV.ToString();
        }

        if(godEquipIcon != null) {
            // The icon texture is loaded by the arm config's icon name through exResources.
            Texture tex = exResources.GetResource(ResourceType.TEXTURE, godArmConfigRef.icon) as Texture;
            godEquipIcon.mainTexture = tex;
        }

        if (aniIcon != null) {
            //当前特效
            aniIcon.gameObject.SetActive(!string.IsNullOrEmpty(strengThenRef.eff));
            aniIcon.namePrefix = strengThenRef.eff;
        }

        if (attrPoint != null)
        {
            //神装强化：显示属性
            for (int i = 0; i < curlist.Count; ++i)
            {
                curlist[i].gameObject.SetActive(false);
            }
            // Uses the same pool pattern as the strengthening panel: hide all rows, reuse or
            // create row i, then lay out again.
            for (int i = 0; i < strengThenRef.attribute.Count; ++i)
            {
                if (curlist.Count <= i)
                {
                    PropUpUI go = Instantiate(singleAttrPrefab) as PropUpUI;
                    go.transform.parent = attrPoint.transform;
                    go.transform.localScale = Vector3.one;
                    curlist.Add(go);
                }
                curlist[i].gameObject.SetActive(true);
                ProperSinger info = new ProperSinger(strengThenRef.attribute[i].tag, strengThenRef.attribute[i].value);
                curlist[i].FillInfo(info,0);
            }
            attrPoint.Reposition();
        }

        if (curEquipSuitNameLab != null && curEquipSuitNumLab != null && curEquipSuitEffectLab != null)
        {
            //神装安装：套装名称、数量与属性
            curEquipSuitNameLab.text = godSuitArmConfigRef.name + ":";
            // Collected pieces of this suit are compared against the configured total for the
            // suit. The effect text is green only when they are equal. Example: 3/6 is gray and
            // 6/6 is green.
            int curSuitCount = GameCenter.godInstalledMng.GetCurTypeCount(godArmConfigRef.ascription);
            int maxSuitCount = ConfigMng.Instance.GetGodInstalledSuitTypeCount(godArmConfigRef.ascription);
            curEquipSuitNumLab.text = curSuitCount + "/" + maxSuitCount;

            string suitEffect = string.Empty;
            for (int i = 0; i < godSuitArmConfigRef.attribute.Count; ++i)
            {
                // Each suit attribute becomes a line of the form "name:  +value" followed by a
                // newline.
                suitEffect = suitEffect + ConfigMng.Instance.GetAttributeTypeName(godSuitArmConfigRef.attribute[i].tag) + ":  +" + godSuitArmConfigRef.attribute[i].value + "\n";
            }
            curEquipSuitEffectLab.text = suitEffect;
            curEquipSuitEffectLab.color = curSuitCount == maxSuitCount ? Color.green : Color.gray;
        }

        if (textReplaceBtn != null)
        {
            bool isReplace = false;

            List<EquipmentInfo> godEquipList = GameCenter.inventoryMng.GetGodEquipList();
            for (int i = 0; i < godEquipList.Count; ++i)
            {
                if(godEquipList[i].EID == curSelectInfo.EID && godEquipList[i].LV > curSelectInfo.LV)
                {
                    isReplace = true;
                    break;
                }
            }
            
            textReplaceBtn.SetRedPoint(isReplace);
        }
    }
    #endregion 神装宝物：选中神装信息获取

    /// <summary>
    /// This handler is also passed to every toggle through SetInitData. It opens the replace panel
    /// for the manager's current selection and ignores the go argument.
    /// </summary>
    private void OnClickReplaceGod(GameObject go)
    {
        if (replacePanel != null)
        {
            replacePanel.gameObject.SetActive(true);
            replacePanel.SetAttribute(GameCenter.godInstalledMng.GetCurSelectInfo);
        }
    }

    #region 打开过关面板
    //打开神装强化面板
    private void OnClickStrengThenEffect(GameObject go) {

        // The panel is activated first and then filled directly, because its OnEnable only
        // subscribes and does not draw.
        if (strengThenPanel != null) {
            strengThenPanel.gameObject.SetActive(true);
            strengThenPanel.SetAttribute();
        }
    }

    //打开神装安装并新激活1-1
    private void OnClickUnStrengThenEffect(GameObject go) {
        // isHave becomes false as soon as any equipped god piece has LV 0 or below.
        bool isHave = true;

        foreach (EquipmentInfo info in GameCenter.inventoryMng.GodEquipDictionary.Values) {
            if(info.LV <= 0) {
                isHave = false;
                break;
            }
        }

        // The upgrade request is sent only with at least 12 equipped pieces, all above LV 0.
        // Otherwise client message 822 is shown. An empty dictionary leaves isHave true, but 0 <
        // 12 still shows the message.
        if (GameCenter.inventoryMng.GodEquipDictionary.Count >= 12 && isHave) {
            //神装安装：选中激活神装激活过关
            GameCenter.godInstalledMng.C2S_AskGodInstalledUpGrade();
        } else {
            //神装安装：提示信息
            GameCenter.messageMng.AddClientMsg(822);
        }
    }
    #endregion 打开过关面板
    #endregion
}
