/*
 * Revive window shown after death. On open, and whenever the reborn manager reports new reborn
 * times, Refresh loads the cost config for the next revive and the VIP revive allowance. It then
 * either shows a max-reached state or, after a short delay, the cost and remaining count via
 * RefreshInfo. A countdown runs in parallel, and a settlement request is sent if it expires or the
 * window is closed. Clicking revive rechecks allowance and cost, cancels the pending settlement
 * and asks the server to revive.
 */
using UnityEngine;

public class TheResurrectionWnd : GUIBase
{
    public UIButton closeBtn;
    public UIButton resurrectionBtn;
    public UISpriteEx resurrectionIcon;
    public UISprite diamondIcon;
    public UILabel diamondLab;
    public UILabel numCountLab;
    public UITimer resurrectionTimeLab;
    public GameObject maxObj;
    public GameObject resurrectionObj;
    public UITimer timecountObj;
    private VIPexpRef vip;
    private TheResurrectionRef data;
    private bool IsNum;
    private bool IsMoney;

    void Awake()
    {
        mutualExclusion = false;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OnCloseWnd;
        }
        if (resurrectionBtn != null && resurrectionBtn != null)
        {
            UIEventListener.Get(resurrectionBtn.gameObject).onClick = OnResurrectionClick;
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.rebornMng.OnGetRebornTimesEvent += Refresh;
        }
        else
        {
            GameCenter.rebornMng.OnGetRebornTimesEvent -= Refresh;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    private void Refresh()
    {
        // Config is keyed by the next revive number: after one revive, entry 2 is looked up; null
        // means no further revive is configured.
        data = ConfigMng.Instance.GetTheResurrectionRef(GameCenter.rebornMng.RebornTimes + 1);
        vip = ConfigMng.Instance.GetVipRef(GameCenter.mainPlayerMng.MainPlayerInfo.VipLev);
        resurrectionObj.SetActive(false);
        timecountObj.gameObject.SetActive(false);
        if (data != null)
        {
            // Remaining revives from the VIP level: an allowance of 3 with 1 used gives 2, so
            // IsNum is true.
            IsNum = vip.theResurrection - GameCenter.rebornMng.RebornTimes > 0;
            if (IsNum)
            {
                timecountObj.gameObject.SetActive(true);
                // With revives left, the cost panel appears only after a 3-second timer; otherwise
                // it shows at once with the button grayed.
                timecountObj.StartIntervalTimer(3);
                timecountObj.onTimeOut = (go) =>
                    {
                        timecountObj.gameObject.SetActive(false);
                        resurrectionObj.SetActive(true);
                        RefreshInfo();
                    };
            }
            else
            {
                resurrectionObj.SetActive(true);
                RefreshInfo();
            }
        }
        else
        {
            resurrectionObj.SetActive(true);
            if (maxObj != null)
            {
                maxObj.SetActive(true);
            }
            if (resurrectionBtn != null)
            {
                resurrectionBtn.gameObject.SetActive(false);
            }
            if (numCountLab != null)
            {
                numCountLab.text ="0";
            }
        }
        resurrectionIcon.color = Color.white;
        if (resurrectionTimeLab != null)
        {
            resurrectionTimeLab.StartIntervalTimer(GameCenter.rebornMng.CountDown);
            // Cancelling before rescheduling keeps a single pending settlement when Refresh runs
            // again on the reborn-times event.
            CancelInvoke("AskDGSettlement");
            Invoke("AskDGSettlement", GameCenter.rebornMng.CountDown);
        }
    }

    private void RefreshInfo()
    {
        // IsMoney holds when the inventory has at least the configured count of the cost item.
        IsMoney = GameCenter.inventoryMng.GetNumberByID(data.consumption.eid) >= (ulong)data.consumption.count;
        if (maxObj != null)
        {
            maxObj.SetActive(false);
        }
        if (resurrectionBtn != null && resurrectionIcon != null)
        {
            // The button only takes clicks and shows normal color when a revive is left and the
            // cost is affordable.
            resurrectionBtn.GetComponent<BoxCollider>().enabled = IsMoney && IsNum;
            resurrectionIcon.IsGray = (IsMoney && IsNum) ? UISpriteEx.ColorGray.Normal : UISpriteEx.ColorGray.Gray;
            resurrectionBtn.gameObject.SetActive(true);
        }
        if (diamondLab != null && diamondIcon != null)
        {
            EquipmentInfo _info = new EquipmentInfo(data.consumption.eid, data.consumption.count, EquipmentBelongTo.PREVIEW, 0);
            if (IsMoney)
            {
                diamondLab.color = Color.green;
            }
            else
            {
                diamondLab.color = Color.red;
            }
            diamondIcon.spriteName = _info.ImageMap;
            diamondLab.text = data.consumption.count.ToString();
        }
        if (numCountLab != null)
        {
            // Same remaining-count formula as IsNum, shown as a number.
            numCountLab.text = (vip.theResurrection - GameCenter.rebornMng.RebornTimes).ToString();
        }
    }

    private void AskDGSettlement()
    {
        GameCenter.settlementMng.C2S_AskDGSettlement();
        TryClose();
    }

    private void OnResurrectionClick(GameObject go)
    {
        if (vip.theResurrection - GameCenter.rebornMng.RebornTimes > 0)
        {
            ulong _number = GameCenter.inventoryMng.GetNumberByID(data.consumption.eid);
            if (_number >= (ulong)data.consumption.count)
            {
                // Cancels the scheduled settlement so it does not fire after the revive request.
                CancelInvoke("AskDGSettlement");
                GameCenter.rebornMng.C2S_AskReborn();
                TryClose();
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(624);
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(623);
        }
    }

    private void OnCloseWnd(GameObject go)
    {
        // Cancels the scheduled call first, then requests settlement immediately, so the request
        // goes out once.
        CancelInvoke("AskDGSettlement");
        GameCenter.settlementMng.C2S_AskDGSettlement();
        TryClose();
    }
}
