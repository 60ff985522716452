/*
 * One shop entry view. SetData turns a store cell and its StoreCellRef config into price, name,
 * icon, buy-limit state, authority tags and a discount badge, and wires the buy button to the
 * caller's callback. A null cell hides the view. CreateNew builds a standalone instance from a GUI
 * resource.
 */
using UnityEngine;

public class NormalMallItem : MonoBehaviour
{
    public UILabel prizeLabel;//价格
    public UIExGrid uiFather;
    public UISprite costIcon;//图标
    public GameObject vipObj;//VIP显示
    public GameObject militaryObj;//军衔显示
    public GameObject legendaryObj;//专属显示

    public UILabel vipLvLab;//VIP名字
    public UILabel militaryLab;//军衔等级
    public UILabel legendaryLab;//专属（巅峰）名字
    public UILabel nameLab;//物品名字
    public GameObject discountObj;//折扣显示
    public UILabel discountNum;//折扣数字
    public GameObject BuyBtn;//购买按钮

    /// <summary>
    /// Created on the first SetData under uiFather and reused for every later fill.
    /// </summary>
    private ItemUI itemUI;

    public GameObject purchasing; //正在购买butten
    public GameObject sellAll; //已售罄butten
    public UILabel limitNum; //正在购买限制次数
    public UISpriteEx bgEx;
    
    /// <summary>
    /// 设置公共的商城界面数据
    /// </summary>
    /// <param name="_mallData">商城格子数据</param>
    /// <param name="_discount">商店策表格的折扣总</param>
    /// <param name="_index">物品格子的序号</param>
    /// <param name="_callback">选中回调</param>
    public void SetData(st.net.NetBase.store_cell_info _mallData, int _discount,int _index, System.Action<st.net.NetBase.store_cell_info, int> _callback)
    {
        if (_mallData == null)
        {
            gameObject.SetActive(false);
            return;
        }

        if(_mallData != null)
        {
            gameObject.SetActive(true);

            //是否显示限制数量
            StoreCellRef storeCellRef = ConfigMng.Instance.GetStoreCellRef((int)_mallData.config_id);
            if (storeCellRef != null)
            {
                if (storeCellRef.buyLimits != 0)
                {
                    // With a limit set, the remainder is buyLimits minus buy_num. A limit of 5
                    // with 2 bought shows 3; with 5 bought, the sold-out object appears, the
                    // background is grayed and the button collider is disabled.
                    if (storeCellRef.buyLimits - _mallData.buy_num != 0)
                    {
                        purchasing.SetActive(true);
                        sellAll.SetActive(false);
                        limitNum.text = (storeCellRef.buyLimits - _mallData.buy_num).ToString();

                        bgEx.IsGray = UISpriteEx.ColorGray.normal;
                        BuyBtn.transform.GetComponent<BoxCollider>().enabled = true;
                    }
                    else
                    {
                        purchasing.SetActive(false);
                        sellAll.SetActive(true);

                        bgEx.IsGray = UISpriteEx.ColorGray.Gray;
                        BuyBtn.transform.GetComponent<BoxCollider>().enabled = false;
                    }
                }
                else
                {
                    // Without a limit, neither tag is shown and the button stays clickable.
                    bgEx.IsGray = UISpriteEx.ColorGray.normal;
                    BuyBtn.transform.GetComponent<BoxCollider>().enabled = true;
                    sellAll.SetActive(false);
                    purchasing.SetActive(false);
                }
            }


            //价格
            if (prizeLabel != null)
            {
                prizeLabel.text = "[b]" + _mallData.buy_price;
            }
            // The config is looked up again. If it is missing, the method returns after the price,
            // leaving name, icon, tags, discount and button from any earlier fill.
            StoreCellRef cellRef = ConfigMng.Instance.GetStoreCellRef((int)_mallData.config_id);
            if(cellRef== null)
            {
                Utils.DebugLog("-商店格子表没有找到这个_mallData.cell_id---" + _mallData.config_id + "  数据为空");
                return;
            }
            int itemSum = 0;
            // A group size above 1 is passed to the preview item; 1 or less passes 0.
            itemSum = cellRef.groupNum > 1 ? cellRef.groupNum : 0;
            EquipmentInfo tempInfo = new EquipmentInfo(cellRef.itemId, itemSum, EquipmentBelongTo.PREVIEW);
            //名字
            if (nameLab != null)
            {
                nameLab.text = "[b]" + tempInfo.ItemName;
            }

            //UI
            if (itemUI != null)
            {
                itemUI.FillInfo(tempInfo);
            }
            else if(uiFather!=null)
            {
                ItemUI temp = ItemUI.CreatNew(uiFather, 1);
                temp.FillInfo(tempInfo);
                itemUI = temp;
            }
            itemUI.GetComponent<BoxCollider>().enabled = true;
            // All three authority tags are hidden before the switch, so at most one is shown.
            if (vipObj != null) vipObj.SetActive(false);
            if (militaryObj != null) militaryObj.SetActive(false);
            if (legendaryObj != null) legendaryObj.SetActive(false);
            switch (cellRef.authorityType)
            {
                case AuthorityType.NO:
                    break;
                case AuthorityType.VIP:
                    // The VIP and LEGENDARY tags appear only when the player's VipLev or PeakLv is
                    // below the required level. The MILITARY tag appears for any nonzero level
                    // without a player check.
                    if (cellRef.authorityLevel != 0 && GameCenter.mainPlayerMng.MainPlayerInfo.VipLev < cellRef.authorityLevel)
                    {
                        if (vipObj != null) vipObj.SetActive(true);
                        if (vipLvLab != null) vipLvLab.text = "[b]" + cellRef.authorityLevel.ToString();
                    }
                    break;
                case AuthorityType.MILITARY:
                    if (cellRef.authorityLevel != 0)
                    {
                        if (militaryObj!=null) militaryObj.SetActive(true);
                        if (militaryLab != null) militaryLab.text = "[b]" + cellRef.authorityLevel.ToString();
                    }
                    break;
                case AuthorityType.LEGENDARY:
                    if (cellRef.authorityLevel != 0 && GameCenter.mainPlayerMng.MainPlayerInfo.PeakLv < cellRef.authorityLevel)
                    {
                        if (legendaryObj != null) legendaryObj.SetActive(true);
                        if (legendaryLab != null) legendaryLab.text = "[b]" + cellRef.authorityLevel.ToString();
                    }
                    break;
                default:
                    break;
            }

            //购买材料图片
            if (costIcon != null)
            {
                costIcon.spriteName = cellRef.icon;
            }

            //折扣
            if (discountObj != null)
            {
                // Uses integer math. A shop discount of 100 and a rate of 80 give 8000 / 1000 = 8,
                // shown on the badge. A rate of 100 gives exactly 10, which hides the badge;
                // fractions are dropped.
                int finalDis = _discount * cellRef.discountRate / 1000;
                if (finalDis == 10)
                {
                    discountObj.SetActive(false);
                }
                else
                {
                    discountObj.SetActive(true);
                    if (discountNum != null) discountNum.text = "[b]" + finalDis.ToString();
                }
               
                
            }

            //按钮选中回调
            if (BuyBtn != null)
            {
                // Assigned with =, so each SetData replaces the previous handler. The lambda
                // captures this call's cell and index.
                UIEventListener.Get(BuyBtn).onClick = (GameObject x) =>
                {
                    if (_callback != null)
                    {
                        // _index is the row number from NomalMallUIContainer, so the three items
                        // in one row report the same index.
                        _callback(_mallData, _index);
                    }

                    if (GameCenter.mallMng.openBuyWndUpdate != null)
                    {
                        // Raises the buy-window flag with true. MainMallWnd and NomalMallWnd raise
                        // it with false when disabled.
                        GameCenter.mallMng.openBuyWndUpdate(true);
                    }
                };
            }
        }
    }
    /// <summary>
    /// 生成一个单独的商城item
    /// </summary>
    public static  NormalMallItem CreateNew(st.net.NetBase.store_cell_info _data, Transform _parent)
    {
        GameObject go = null;
        // Loads the GUI prefab by path and instantiates it under _parent with zero local position
        // and unit scale. NormalMallItem is added if the prefab lacks it.
        Object obj = exResources.GetResource(ResourceType.GUI, "Force/Single_bill(c)");
        go = Object.Instantiate(obj) as GameObject;
        obj = null;

        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(1, 1, 1);
        NormalMallItem script = go.GetComponent<NormalMallItem>();
        if (script == null)
        {
            script = go.AddComponent<NormalMallItem>();
        }
        return script;
    }//创建商城结束
}
