/*
 * Fills one arena shop row from an ArenaShopRef: the preview and name from the first item, the
 * price and icon from the first cost, the remaining purchase count, a rank lock label and the buy
 * button. The click handler is rebound on every FillInfo and passes the entry and its remaining
 * count to the callback supplied by ArenaMallUI.
 */
using System;
using UnityEngine;
public class ArenaMallItemUI : MonoBehaviour {

    public ItemUI ui;
    public UILabel nameLab;
    public UILabel shopNum;
    public UILabel levLab;
    public UILabel prizeLabel;
    public UISprite costIcon;
    public UIButton BuyBtn;
    public UISpriteEx buyIcon;
    public void FillInfo(ArenaShopRef _data,Action<ArenaShopRef, int> _callback)
    {
        if(_data != null)
        {
            st.net.NetBase.arena_store_info_list curdata = GameCenter.arenaMng.ArenaMallDicById(_data.id);
            EquipmentInfo info = new EquipmentInfo(_data.itemList[0].eid, _data.itemList[0].count, EquipmentBelongTo.PREVIEW, 0);


            if (ui != null && nameLab != null)
            {
                ui.FillInfo(info);
                nameLab.text = info.ItemName;
            }
            if (prizeLabel != null && costIcon != null)
            {
                prizeLabel.text = _data.costList[0].count.ToString();
                costIcon.spriteName = _data.icon;
            }
            int num = 0;
            int canBuyNum = 0;
            if (curdata != null)
            {
                // Without a server record for this id, the bought count stays 0 and the whole
                // dayRestrict is available; with dayRestrict 5 and num 2, canBuyNum is 3.
                num = (int)curdata.num;
            }

            canBuyNum = _data.dayRestrict - num;
            if(shopNum != null)
            {
                shopNum.text = canBuyNum.ToString();
            }

            // A level of 0 means there is no rank requirement; otherwise the player's arena rank
            // must be at or below it, so with level 100, rank 50 is open and rank 150 is locked.
            bool isOpen = _data.level == 0 || (_data.level != 0 && GameCenter.arenaMng.ArenaData.rank <= _data.level);

            if(levLab != null)
            {
                levLab.gameObject.SetActive(!isOpen);
                levLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(279).textReplace.Replace("#0#", _data.level.ToString());
            }

            if(BuyBtn != null)
            {
                // The button is enabled only when the inventory holds at least the first cost's
                // count of its item, purchases remain and the rank lock is open; otherwise the
                // sprite is grayed.
                bool state = GameCenter.inventoryMng.GetNumberByID(_data.costList[0].eid) >= (ulong)_data.costList[0].count && canBuyNum > 0 && isOpen;
                BuyBtn.isEnabled = state;
                buyIcon.IsGray = (UISpriteEx.ColorGray)(state ? 0 : 1);
                UIEventListener.Get(BuyBtn.gameObject).onClick = x=> {
                        if (_callback != null)
                        {
                            _callback(_data, canBuyNum);
                        }
                };
            }
        }
    }
}
