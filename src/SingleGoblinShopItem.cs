/*
 * Shows one exchange offer: the item gained and its name, the icon and count of the item to pay,
 * and a buy button that hands the offer back through a callback. Awake logs each unassigned
 * reference.
 */
using UnityEngine;
using System;

public class SingleGoblinShopItem : MonoBehaviour {

    public GameObject itemPoint;
    public UILabel itemName;
    public UISprite buyIcon;
    public UILabel costLab;
    public UIButton buyBtn;

    protected ItemUI ui;

    private void Awake()
    {
        if (itemPoint == null)
        {
            Debug.LogError("itemPoint空引用了！！！！");
        }
        if (itemName == null)
        {
            Debug.LogError("itemName空引用了！！！！");
        }
        if (buyIcon == null)
        {
            Debug.LogError("buyIcon空引用了！！！！");
        }
        if (costLab == null)
        {
            Debug.LogError("costLab空引用了！！！！");
        }
        if (buyBtn == null)
        {
            Debug.LogError("buyBtn空引用了！！！！");
        }
    }


    public void SetData(st.net.NetBase.treasure_exchange_des _info, Action<st.net.NetBase.treasure_exchange_des> _callback)
    {
        if (_info != null)
        {
            EquipmentInfo getEquip = new EquipmentInfo((int)_info.gain_item, (int)_info.gain_num, EquipmentBelongTo.PREVIEW, 0);
            EquipmentInfo costEquip = new EquipmentInfo((int)_info.need_item, (int)_info.need_num, EquipmentBelongTo.PREVIEW, 0);

            // The ItemUI is created once under itemPoint on the first call and refilled on later
            // calls.
            if (ui == null)
            {
                GameObject go = UIUtil.CreateItemUIGame(itemPoint.gameObject);
                go.SetActive(true);
                ui = go.GetComponent<ItemUI>();
            }
            ui.FillInfo(getEquip);

            // The name comes from the gained item, while the icon and count shown as cost come
            // from the needed item; both are built at level 0.
            itemName.text = getEquip.ItemName;
            buyIcon.spriteName = costEquip.ImageMap;
            costLab.text = costEquip.StackCurCount.ToString();
            if (buyBtn != null)
            {
                // The click handler is replaced on each call, so it passes the latest offer; a
                // null callback makes the click do nothing.
                UIEventListener.Get(buyBtn.gameObject).onClick =
                    delegate(GameObject x)
                    {
                        if (_callback != null)
                        {
                            _callback(_info);
                        }
                    };
            }
        }
        else
        {
            Debug.LogError("数据空的！！！！");
        }
    }
}
