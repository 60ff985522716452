/*
 * Confirmation dialog for one item-for-item exchange row. SetBuyInfo shows the target item and the
 * cost item and works out how many exchanges the owned cost items afford. The plus and minus
 * buttons move buyNum within 1 to maxNum and update the total cost label. Confirm sends
 * C2S_GemExchange with the row id and the count.
 */
using UnityEngine;

public class ItemExchangeItemConfirmPanel : MonoBehaviour
{
    public ItemUI ui;

    public UILabel nameLab;
    public UILabel qualityLab;
    public UILabel itemDesLab;

    public UILabel buyNumLab;
    public UILabel totalPrizeLab;

    public UISprite uiCostIcon;
    public UILabel uiCostName;
    public UISprite uiCostQuality;

    public UIButton addNumBtn;
    public UIButton cutDownNumBtn;
    public UIButton confirmBtn;

    public GameObject closeBtn;

    protected int buyNum = 1;
    protected int maxNum;
    protected ItemExchangeItemRef curdate;

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
        if (addNumBtn != null)
        {
            UIEventListener.Get(addNumBtn.gameObject).onClick = AddBuyNum;
        }
        if (cutDownNumBtn != null)
        {
            UIEventListener.Get(cutDownNumBtn.gameObject).onClick = ReduceBuyNum;
        }
        if (confirmBtn != null)
        {
            UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
        }
    }

    void CloseWnd(GameObject _go)
    {
        this.gameObject.SetActive(false);
    }

    public void SetBuyInfo(ItemExchangeItemRef _data)
    {
        curdate = _data;
        if (curdate == null) { return; }
        // Each new row starts again at one exchange.
        buyNum = 1;
        // Integer (ulong) division before FloorToInt. Example: owning 25 with a cost of 4 gives
        // maxNum 6.
        maxNum = Mathf.FloorToInt(GameCenter.inventoryMng.GetNumberByID(curdate.costId.eid) / (ulong)curdate.costId.count);
        EquipmentInfo info = new EquipmentInfo(curdate.itemId.eid, curdate.itemId.count, EquipmentBelongTo.PREVIEW);
        EquipmentInfo costData = new EquipmentInfo(curdate.costId.eid, curdate.costId.count, EquipmentBelongTo.PREVIEW);
        if (ui != null)
        {
            ui.FillInfo(info);
        }

        if (uiCostIcon != null && uiCostName != null && uiCostQuality != null)
        {
            uiCostIcon.spriteName = costData.IconName;
            uiCostName.text = costData.ItemName;
            uiCostQuality.color = costData.ItemColor;
        }

        if (nameLab != null && qualityLab != null && itemDesLab != null)
        {
            nameLab.text = info.ItemName;
            qualityLab.text = "[b]" + info.QualityName + info.FamilyName;
            itemDesLab.text = info.Description.Replace("\\n", "\r\n");
        }

        if (buyNumLab != null && totalPrizeLab != null)
        {
            buyNumLab.text = "[b]" + buyNum.ToString();
            totalPrizeLab.text = "[b]" + curdate.costId.count * buyNum;
        }

    }

    /// <summary>
    /// When nothing is affordable, it shows message 124 and leaves the count. Below 10 it steps by
    /// 1. From 10 up it steps by 10 when that fits and by 1 otherwise; at maxNum it clamps and
    /// shows message 166. Example with maxNum 25: counts go 1 to 10, then 20, then 21 to 25.
    /// </summary>
    public void AddBuyNum(GameObject go)
    {
        if (maxNum <= 0) //道具不足
        {
            GameCenter.messageMng.AddClientMsg(124, delegate (object[] obj_args)
            {
                return;
            });
            return;
        }
        if (buyNum < maxNum)
        {
            if (buyNum >= 10)
            {
                if (buyNum + 10 <= maxNum) { buyNum = buyNum + 10; }
                else { buyNum = buyNum + 1; }
            }
            else
            {
                buyNum = buyNum + 1;
            }
        }
        else
        {
            if (maxNum == 0) { buyNum = 1; }
            else { buyNum = maxNum; }
            GameCenter.messageMng.AddClientMsg(166);
        }

        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (curdate.costId.count * buyNum).ToString();

    }

    public void ReduceBuyNum(GameObject go)
    {
        // One is the lower bound, so minus does nothing at 1.
        if (buyNum <= 1) { return; }
        buyNum = buyNum - 1;
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (curdate.costId.count * buyNum).ToString();
    }

    private void SureBuy(GameObject go)
    {
        if (buyNum > 0)
        {
            // Sends the row id and the count; the cost shown was count times buyNum.
            GameCenter.gemMng.C2S_GemExchange(curdate.id, buyNum);
        }
    }


}
