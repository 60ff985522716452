/*
 * Shows the rmb privilege bag: a description, a date range, a top grid of reward items and a
 * bottom grid of item entries. Depending on the entry's status it also shows a claim button, a
 * recharge button or a finished marker. On open it requests data from the manager and draws the
 * cached info immediately; OnPrerogativeBagEvent, bound in HandEvent, triggers later redraws.
 * Claiming sends the current entry's id. Recharging sends a recharge request and disables the
 * recharge button's collider for three seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class PrerogativeBagSubWnd : SubWnd
{
    public UILabel activeDes;
    public UILabel activeTime;

    public UIGrid topPoint;
    public UIScrollView topScorll;
    public UIGrid bottomPoint;
    public UIScrollView bottomScorll;

    public UIButton bottomGetBtn;
    public GameObject bottomGetFinishedObj;

    public UILabel rmbRechargeNumLab;
    public UIButton rmbRechargeBtn;

    /// <summary>
    /// Its visibility is set on open from the manager's IsFirstRed flag, which OnClose clears.
    /// </summary>
    public GameObject redPoint;

    protected PrerogativeBagInfo curinfo;
    /// <summary>
    /// Set only by a Refresh that finds exactly one entry. Until then, clicking the claim button
    /// does nothing.
    /// </summary>
    protected act_rmb_package_des curdata;
    protected List<ItemUI> topItemColl = new List<ItemUI>();
    protected List<ItemUI> bottomItemColl = new List<ItemUI>();

    /// <summary>
    /// The handlers are assigned with =, which replaces any earlier click handler on these buttons.
    /// </summary>
    private void Awake()
    {
        if (bottomGetBtn != null)
        {
            UIEventListener.Get(bottomGetBtn.gameObject).onClick = OnClickGetReward;
        }
        if (rmbRechargeBtn != null)
        {
            UIEventListener.Get(rmbRechargeBtn.gameObject).onClick = OnClickRecharge;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Refresh runs right after the request, using whatever info the manager already holds.
        GameCenter.goblinTreasureMng.C2S_RequestPrerogativeBagData();
        Refresh();
        if (redPoint != null)
        {
            redPoint.SetActive(GameCenter.goblinTreasureMng.IsFirstRed);
        }
    }

    protected override void OnClose()
    {
        // The flag is cleared on close, so the next open shows the red point only if the manager
        // sets the flag again.
        GameCenter.goblinTreasureMng.IsFirstRed = false;
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.goblinTreasureMng.OnPrerogativeBagEvent += Refresh;
        }
        else
        {
            GameCenter.goblinTreasureMng.OnPrerogativeBagEvent -= Refresh;
        }
    }

    /// <summary>
    /// 领取返利
    /// </summary>
    /// <param name="go"></param>
    private void OnClickGetReward(GameObject go)
    {
        if (curdata != null)
        {
            GameCenter.goblinTreasureMng.C2S_GetPrerogativeBagReward(curdata.id);
        }
    }

    private void Refresh()
    {
        curinfo = GameCenter.goblinTreasureMng.GetCurPrerogativeBagInfo;
        if (curinfo == null)
        {
            return;
        }
        if (activeDes != null)
        {
            activeDes.text = curinfo.DesLab;
        }
        if (activeTime != null)
        {
            activeTime.text = curinfo.StartTime + "~" + curinfo.EndTime;
        }
        // The layout handles exactly one entry. With none or with several, only the labels are
        // updated and curdata keeps its old value.
        if (curinfo.PrerogativeBagDataList.Count != 1)
        {
            return;
        }
        curdata = curinfo.PrerogativeBagDataList[0];

        if (topPoint != null)
        {
            for (int i = 0; i < topItemColl.Count; i++)
            {
                topItemColl[i].gameObject.SetActive(false);
            }
            // Counts are multiplied by multi before the int cast. For example, item_num 5 with
            // multi 2 shows 10.
            for (int i = 0; i < curdata.reward.Count; i++)
            {
                if (topItemColl.Count <= i)
                {
                    ItemUI go = ItemUI.CreatNew(topPoint.transform, Vector3.zero, Vector3.one, true);
                    topItemColl.Add(go);
                }

                topItemColl[i].gameObject.SetActive(true);
                topItemColl[i].FillInfo(new EquipmentInfo((int)curdata.reward[i].item_id, (int)(curdata.reward[i].item_num * curdata.multi), EquipmentBelongTo.PREVIEW, (int)curdata.reward[i].item_lev));
            }

            topPoint.Reposition();
        }

        if (bottomPoint != null)
        {
            for (int i = 0; i < bottomItemColl.Count; i++)
            {
                bottomItemColl[i].gameObject.SetActive(false);
            }
            // The same pooled fill as the top grid, but built from curdata.item.
            for (int i = 0; i < curdata.item.Count; i++)
            {
                if (bottomItemColl.Count <= i)
                {
                    ItemUI go = ItemUI.CreatNew(bottomPoint.transform, Vector3.zero, Vector3.one, true);
                    bottomItemColl.Add(go);
                }

                bottomItemColl[i].gameObject.SetActive(true);
                bottomItemColl[i].FillInfo(new EquipmentInfo((int)curdata.item[i].item_id, (int)(curdata.item[i].item_num * curdata.multi), EquipmentBelongTo.PREVIEW, (int)curdata.item[i].item_lev));
            }

            bottomPoint.Reposition();
        }

        if (bottomGetBtn != null && bottomGetFinishedObj != null)
        {
            // Status 0 shows the claim button, 1 the recharge button and 2 the finished marker.
            // Any other value hides all three.
            bottomGetBtn.gameObject.SetActive(curdata.status == 0);
            rmbRechargeBtn.gameObject.SetActive(curdata.status == 1);
            bottomGetFinishedObj.SetActive(curdata.status == 2);
        }

        if (rmbRechargeNumLab != null)
        {
            // The charge config is looked up by the entry's own id. Its amount replaces the #0#
            // placeholder in text template 285.
            ChargeRef tempChargeRef = ConfigMng.Instance.GetChargeRef((int)curdata.id);
            RechargeInfo tempRechargeInfo = new RechargeInfo(tempChargeRef);
            rmbRechargeNumLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(285).textReplace.Replace("#0#", tempRechargeInfo.ChargeAmount.ToString());
        }
    }

    private void OnClickRecharge(GameObject go)
    {
        GameCenter.rechargeMng.C2S_RequestRecharge(301);
        ForbidContinueClick();
    }

    /// <summary>
    /// If the button has no BoxCollider, nothing is disabled and no re-enable is scheduled.
    /// </summary>
    private void ForbidContinueClick()
    {
        BoxCollider bc = rmbRechargeBtn.GetComponent<BoxCollider>();
        if (bc != null)
        {
            bc.enabled = false;
            // Invoke finds the method by its name string, so renaming delay would quietly stop the
            // collider from being turned back on.
            Invoke("delay", 3f);
        }
    }

    /// <summary>
    /// Runs three seconds after ForbidContinueClick and turns the recharge button's collider back
    /// on.
    /// </summary>
    private void delay()
    {
        BoxCollider bc = rmbRechargeBtn.GetComponent<BoxCollider>();
        if (bc != null)
        {
            bc.enabled = true;
        }
    }
}
