/*
 * Shows one buff slot. With buff data it shows the icon in color, the bonus percentage and a
 * countdown that asks the server for buff state when it runs out. With null it grays the icon,
 * hides the timer and shows a tip. Clicking the tip uses item 7000 from the inventory, or opens
 * the equipment store purchase prompt for it if none is held.
 */
using UnityEngine;
using st.net.NetBase;


public class CharacterBuffItem : MonoBehaviour
{

    #region 变量
    public GameObject useTip;
    public UISpriteEx icon;
    public UILabel multipleLab;
    public UILabel nameLab;
    public UITimer timeCount;

    public buff_list data;
    #endregion

    #region 功能

    public void SetData(buff_list _info)
    {
        if (icon != null)
        {
            icon.IsGray = _info != null ? UISpriteEx.ColorGray.Normal : UISpriteEx.ColorGray.Gray;
        }
        if (timeCount != null)
        {
            timeCount.gameObject.SetActive(_info != null);
        }

        if (useTip != null)
        {
            useTip.SetActive(_info == null);
            // Plain assignment replaces any earlier handler, so repeated SetData calls do not
            // stack clicks.
            UIEventListener.Get(useTip).onClick = a =>
            {
                if (GameCenter.inventoryMng.GetNumberByType(7000) > 0)
                {
                    GameCenter.inventoryMng.C2S_UseItem(GameCenter.inventoryMng.GetEquipmentInfoByEid(7000));
                }else
                {
                    store_cell_info sci = GameCenter.mallMng.GetStoreCellInfoByItemID((int)EStoreType.EquipStoreType, 7000);//商城数据
                    GameCenter.messageMng.OpenDealConfirmWnd(sci, (int)EStoreType.EquipStoreType);
                }
            };
        }

       

        if (_info == null)
        {   
            // The data field keeps its previous value when the slot is empty.
            return;
        }
        this.data = _info;

        EquipmentRef buffData = ConfigMng.Instance.GetEquipmentRef((int) _info.id);

        if (icon != null)
        {
            icon.spriteName = buffData.projection;
        }
        if (multipleLab != null)
        {
            // The stored value is offset by 100, so an action_arg_two of 150 displays as
            // "[b]+50%".
            multipleLab.text = "[b]+" + (buffData.action_arg_two - 100) + "%";
        }

        if (timeCount != null)
        {
            timeCount.StartIntervalTimer((int)_info.end_time);
            timeCount.onTimeOut = a =>
            {
                GameCenter.buffTimeMng.C2S_AskBuffState();
            };
        }     
    }


    #endregion

}
