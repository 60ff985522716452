/*
 * Shows the stage strengthening panel for god equipment. SetAttribute is called directly by the
 * opening window and again on every god-installed info event while the panel is enabled. It reads
 * the stage reward config for the current stage_lev and for stage_lev + 1, then fills the current
 * attributes, the preview model, the unlock text, the next-stage attributes, the progress count,
 * the cost items and the upgrade button state. Attribute rows and cost items are pooled in lists
 * and reused on each refresh. Clicking upgrade only sends a request, and the info event that
 * follows redraws the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledStrengtheningPanel : MonoBehaviour {

    /// <summary>
    /// 神装强化：当前模型
    /// </summary>
    public UITexture model;

    /// <summary>
    /// 神装强化：过关对象
    /// </summary>
    public UILabel unLockLab;

    public GameObject lockObj;

    /// <summary>
    /// 神装强化：当前阶级强化等级
    /// </summary>
    public UILabel curStrengthenNumLab;

    /// <summary>
    /// 神装强化：神装当前加成属性
    /// </summary>
    public UIGrid curPoint;

    /// <summary>
    /// 神装强化：下一阶段对象
    /// </summary>
    public GameObject nextPart;

    /// <summary>
    /// 神装强化：提示框
    /// </summary>
    public GameObject maxObj;

    /// <summary>
    /// 神装强化：下一等阶
    /// </summary>
    public UILabel nextStrengthenNumLab;

    /// <summary>
    /// 神装强化：下一阶段神装强化消耗
    /// </summary>
    public UILabel nextStrengthenNumNeed;

    /// <summary>
    /// 神装强化：下一阶段神装强化属性
    /// </summary>
    public UIGrid nextPoint;

    /// <summary>
    /// 神装强化：属性预制体
    /// </summary>
    public PropUpUI singlePrefab;

    /// <summary>
    /// 神装强化：升级按钮
    /// </summary>
    public CanDisButton upBtn;

    /// <summary>
    /// 神装强化：升级消耗
    /// </summary>
    public UIGrid costPoint;

    /// <summary>
    /// 神装强化：升级消耗预制件
    /// </summary>
    public GodStrengThenCostItem singleCostPrefabs;


    /// <summary>
    /// 神装强化当前阶段属性列表
    /// </summary>
    protected List<PropUpUI> curPropList = new List<PropUpUI>();

    /// <summary>
    /// 神装强化下阶段属性列表
    /// </summary>
    protected List<PropUpUI> nextPropList = new List<PropUpUI>();

    /// <summary>
    /// 神装强化过关数据列表
    /// </summary>
    protected List<GodStrengThenCostItem> CostList = new List<GodStrengThenCostItem>();

    /// <summary>
    /// Binds the click handler once for the object's lifetime, and skips it if no button is
    /// assigned.
    /// </summary>
    private void Awake() {
        if (upBtn != null) {
            UIEventListener.Get(upBtn.gameObject).onClick = OnClickUp;
        }
    }

    /// <summary>
    /// The panel subscribes only while enabled, so a hidden panel does not redraw. OnDisable
    /// removes the same handler, which keeps repeated enable/disable cycles from stacking duplicate
    /// subscriptions.
    /// </summary>
    private void OnEnable() {
        GameCenter.godInstalledMng.OnGodInstalledInfoEvent += SetAttribute;
    }

    private void OnDisable() {
        GameCenter.godInstalledMng.OnGodInstalledInfoEvent -= SetAttribute;
    }

    /// <summary>
    /// 设置相应数据
    /// </summary>
    public void SetAttribute()
    {
        /// <summary>
        /// 当前数据
        /// </summary>
        GodInstalledStageRewardRef curData = ConfigMng.Instance.GetGodInstalledStageRewardRef((int)GameCenter.godInstalledMng.GetCurGodInstalldeInfo.stage_lev);
        
        /// <summary>
        /// 写入数据
        /// </summary>
        if (curStrengthenNumLab != null)
        {
            //神装强化：显示当前阶级属性
            curStrengthenNumLab.text = "+" + curData.lv;
        }

        // Pool refresh: every existing row is hidden, then row i is reused or instantiated when
        // the pool is too short, and rows past the attribute count stay hidden. Example: 5 pooled
        // rows and 3 attributes show rows 0–2 and leave rows 3–4 hidden.
        if (curPoint != null)
        {
            //神装强化：显示属性
            for (int i = 0; i < curPropList.Count; ++i)
            {
                curPropList[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < curData.attribute.Count; ++i)
            {
                if (curPropList.Count <= i)
                {
                    PropUpUI go = Instantiate(singlePrefab) as PropUpUI;
                    // The scale is reset after reparenting so the clone takes the grid's scale,
                    // not the one it had when created.
                    go.transform.parent = curPoint.transform;
                    go.transform.localScale = Vector3.one;
                    curPropList.Add(go);
                }
                curPropList[i].gameObject.SetActive(true);
                ProperSinger info = new ProperSinger();
                info.tag = curData.attribute[i].tag;
                info.before = curData.attribute[i].value;
                curPropList[i].FillInfo(info, 0);
            }
            // The grid is laid out again after rows were toggled, so positions follow the current
            // set of rows.
            curPoint.Reposition();
        }

        // The preview uses nexteff when it is non-zero and falls back to eff otherwise. Example:
        // nexteff 0 previews eff.
        if (model != null && unLockLab != null && lockObj != null) {

            //神装强化：显示2D模型
            if (curData.nexteff != 0) {
                EquipmentInfo suitStrengthenModelInfo = new EquipmentInfo(curData.nexteff, EquipmentBelongTo.PREVIEW);
                GameCenter.previewManager.TryPreviewSingleEquipment(suitStrengthenModelInfo, model);
            } else {
                EquipmentInfo suitStrengthenModelInfo = new EquipmentInfo(curData.eff, EquipmentBelongTo.PREVIEW);
                GameCenter.previewManager.TryPreviewSingleEquipment(suitStrengthenModelInfo, model);
            }

            //神装强化：过关描述
            lockObj.SetActive(string.IsNullOrEmpty(curData.test));
            // lockObj and the unlock label are mutually exclusive. An empty test string shows
            // lockObj; otherwise the label is shown and given the test text.
            unLockLab.gameObject.SetActive(!string.IsNullOrEmpty(curData.test));

            if (!string.IsNullOrEmpty(curData.test)) {
                unLockLab.text = curData.test;
            }
        }

        /// <summary>
        /// 神装强化：下一阶属性是否存在
        /// </summary>
        GodInstalledStageRewardRef nextData = ConfigMng.Instance.GetGodInstalledStageRewardRef((int)GameCenter.godInstalledMng.GetCurGodInstalldeInfo.stage_lev + 1);

        /// <summary>
        /// 神装强化：下一阶是否显示
        /// </summary>
        if (nextPart != null && maxObj != null)
        {
            // A null nextData means there is no stage above the current one. The next section is
            // hidden and maxObj is shown.
            nextPart.SetActive(nextData != null);
            maxObj.SetActive(nextData == null);
        }

        if(nextData == null)
        {
            // Returning here skips the progress count, the next attributes, the button state and
            // the costs, so those widgets keep their last drawn state.
            return;
        }

        /// <summary>
        /// 神装强化：进度条满足数量
        /// </summary>
        int count = 0;

        /// <summary>
        /// 神装强化：神装列表
        /// </summary>
        List<EquipmentInfo> godEquipList = new List<EquipmentInfo>(GameCenter.inventoryMng.GodEquipDictionary.Values);

        /// <summary>
        /// 神装强化：下一阶文字
        /// </summary>
        if (nextStrengthenNumLab != null && nextStrengthenNumNeed != null)
        {
            nextStrengthenNumLab.text = "+" + nextData.lv;

            // count is the number of god equipment pieces whose LV exceeds the current stage_lev.
            // Example: stage_lev 2 with pieces at LV 3, 2 and 5 gives count 2, shown as "2/3".
            for (int i = 0; i < godEquipList.Count; ++i)
            {
                if (godEquipList[i].LV > GameCenter.godInstalledMng.GetCurGodInstalldeInfo.stage_lev)
                {
                    count++;
                }
            }

            // If either label is unassigned, this block is skipped and count stays 0. The button
            // checks below still use that 0.
            nextStrengthenNumNeed.text = count.ToString() + "/" + godEquipList.Count;
        }

        if (nextPoint != null)
        {
            //神装强化：下一阶段属性
            for (int i = 0; i < nextPropList.Count; ++i)
            {
                nextPropList[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < nextData.attribute.Count; ++i)
            {
                if (nextPropList.Count <= i)
                {
                    PropUpUI go = Instantiate(singlePrefab) as PropUpUI;
                    go.transform.parent = nextPoint.transform;
                    go.transform.localScale = Vector3.one;
                    nextPropList.Add(go);
                }
                nextPropList[i].gameObject.SetActive(true);
                ProperSinger info = new ProperSinger();
                info.tag = nextData.attribute[i].tag;
                info.before = nextData.attribute[i].value;
                nextPropList[i].FillInfo(info, 0);
            }
            nextPoint.Reposition();
        }


        if (upBtn != null)
        {
            //神装强化：最大方法
            bool countIsMore = true;

            // countIsMore becomes false if any entry of curData.consume (the current stage's cost)
            // needs more than GetNumberByID reports as held. The loop does not break early, but
            // the result is the same.
            for (int i = 0; i < curData.consume.Count; ++i) {
                if (GameCenter.inventoryMng.GetNumberByID(curData.consume[i].eid) < (ulong)curData.consume[i].count) {
                    countIsMore = false;
                }
            }

            // The open state and the collider require count to reach the list size, meaning every
            // piece is above the stage. The red point also requires the cost to be affordable.
            // Example: 12 of 12 pieces above the stage but one item short gives a clickable button
            // with no red point.
            upBtn.SetOpenState(count >= godEquipList.Count);
            upBtn.SetRedPoint(count >= godEquipList.Count && countIsMore);
            upBtn.GetComponent<BoxCollider>().enabled = count >= godEquipList.Count ? true : false;
        }

        
        if (costPoint != null)
        {
            //神装强化：神装消耗道具
            for (int i = 0; i < CostList.Count; ++i)
            {
                CostList[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < curData.consume.Count; ++i)
            {
                if (CostList.Count <= i)
                {
                    // The cost prefab clones itself under costPoint. Each pooled item is then
                    // filled from one consume entry.
                    GodStrengThenCostItem go = singleCostPrefabs.CreateNew(costPoint.transform);
                    CostList.Add(go);
                }
                CostList[i].gameObject.SetActive(true);
                CostList[i].CostList(curData.consume[i]);
            }
            costPoint.Reposition();
        }
    }

    private void OnClickUp(GameObject go) {
        // Only sends the request. The refresh arrives later through OnGodInstalledInfoEvent.
        GameCenter.godInstalledMng.C2S_AskGodInstalledUpGrade();
    }
}
