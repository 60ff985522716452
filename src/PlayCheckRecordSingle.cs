/*
 * Fills one draw-record row with the player name and the reward as item name, X and count; for
 * example, Sword and 3 give SwordX3.
 */
using UnityEngine;

public class PlayCheckRecordSingle : MonoBehaviour {

    public UILabel nameLab;
    public UILabel rewardLab;

    public void SetData(st.net.NetBase.gamble_record _info)
    {
        string _equipName = string.Empty;
        EquipmentRef _refTemp = ConfigMng.Instance.GetEquipmentRef(_info.item);
        if (_refTemp != null)
        {
            _equipName = _refTemp.name;
        }
        else
        {
            // A missing config leaves the name empty, so the label reads only X and the count.
            Debug.LogError("物品表中找不到id为：" + _info.item + " 的配置。");
            _equipName = string.Empty;
        }
        nameLab.text = _info.name;
        rewardLab.text = _equipName + "X" + _info.num;
    }
}
