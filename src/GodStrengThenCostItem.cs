/*
 * Shows one requirement row in the god equipment upgrade view: an icon, a name, a held/needed
 * count and a select button. SetCostDisPlayOne and SetCostDisPlayTwo read how many instance IDs
 * the manager has stored for the row's index in the main or common cost dictionary. Their buttons
 * call back with the requirement and index. CostList shows a plain item cost using the inventory
 * count, and CreateNew clones a row under a parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 神装强化条件条目
/// </summary>
public class GodStrengThenCostItem : MonoBehaviour
{
    public UISpriteEx costIcon;   // 条件icon
    public UILabel costNum;  // 条件数字
    public UILabel nameDes; // 名字
    public UIButton selectBtn; // 按钮
    public GameObject addTipsObj;
    /// <summary>
    /// 神装附灵改造条件显示格式
    /// </summary>
    /// <param name="_data">条件数据</param>
    /// <param name="_index">整理放置位置</param>
    /// <param name="_callBack">回调</param>
    public void SetCostDisPlayOne(UpLvNeedOne _data, int _index, Action<UpLvNeedOne, int> _callBack)
    {
        // An index with no stored list counts as 0 picks; for example, needNum 3 shows "0/3".
        List<int> checkCostlist = new List<int>();
        if (GameCenter.godInstalledMng.GetMainCostList.ContainsKey(_index))
        {
            checkCostlist = GameCenter.godInstalledMng.GetMainCostList[_index];
        }
        EquipmentInfo info = new EquipmentInfo(_data.itemId, EquipmentBelongTo.PREVIEW); ;
        if (costIcon != null)
        {
            costIcon.spriteName = info.IconName; // 读图集名
            // Enum value 0 is chosen only when needNum is positive and exactly that many IDs are
            // stored. For example, 3 of 3 gives 0, while 2 of 3 or 0 of 0 gives 1.
            costIcon.IsGray = (UISpriteEx.ColorGray)((_data.needNum > 0 && checkCostlist.Count == _data.needNum) ? 0 : 1);
        }
        if (costNum != null)
            costNum.text = (checkCostlist.Count > 0 ? checkCostlist.Count.ToString() : "0") + "/" + _data.needNum;
        
        if (addTipsObj != null)
            addTipsObj.SetActive(checkCostlist.Count < _data.needNum);
        if (nameDes != null)
            nameDes.text = info.ItemName + " +" + _data.needLv;
        if (selectBtn != null)
            UIEventListener.Get(selectBtn.gameObject).onClick = (a) => { _callBack(_data, _index); };
    }
    /// <summary>
    /// 神装等级转换改造条件显示格式
    /// </summary>
    /// <param name="_data">条件数据</param>
    /// <param name="_index">整理放置位置</param>
    /// <param name="_callBack">回调</param>
    public void SetCostDisPlayTwo(UpLvNeedTwo _data, int _index, Action<UpLvNeedTwo, int> _callBack)
    {
        List<int> checkCostlist = new List<int>();
        if (GameCenter.godInstalledMng.GetCommonCostList.ContainsKey(_index))
        {
            checkCostlist = GameCenter.godInstalledMng.GetCommonCostList[_index];
        }
        // The slot's icon row supplies the sprite and, for a nonzero slot, the slot name.
        GodInstalledIconRef godInstalledIconRef = ConfigMng.Instance.GetGodInstalledIconRefTable(_data.slot);
        if (costIcon != null)
        {
            costIcon.spriteName = godInstalledIconRef.icon; // 读图集名
            costIcon.IsGray = (UISpriteEx.ColorGray)((_data.needNum > 0 && checkCostlist.Count == _data.needNum) ? 0 : 1);
        }
        if (costNum != null)
            costNum.text = (checkCostlist.Count > 0 ? checkCostlist.Count.ToString() : "0") + "/" + _data.needNum;

        if (addTipsObj != null)
            addTipsObj.SetActive(checkCostlist.Count < _data.needNum);
        if (nameDes != null)
        {
            // An ascription or slot of 0, which the common picker treats as any, is labelled with
            // replacement text 276 or 277 instead of a suit or slot name. For example, ascription
            // 0, slot 2 and needLv 4 show text 276, then slot 2's name, then " +4".
            string ascriptionStr = _data.ascription == 0 ? ConfigMng.Instance.GetTextReplaceConfigRef(276).textReplace : ConfigMng.Instance.GetGodInstalledSuitConfigRef(_data.ascription).name;
            string slotStr = (_data.slot == 0 ? ConfigMng.Instance.GetTextReplaceConfigRef(277).textReplace : godInstalledIconRef.name);
            nameDes.text = ascriptionStr + slotStr + " +" + _data.needLv;
        }
        if (selectBtn != null)
            UIEventListener.Get(selectBtn.gameObject).onClick = (a) => { _callBack(_data, _index); };
    }

    /// <summary>
    /// 所需要物品条件  (非媒介物)
    /// </summary>
    public void CostList(ItemValue _data)
    {
        EquipmentInfo info = new EquipmentInfo(_data.eid, EquipmentBelongTo.PREVIEW);
        if (costIcon != null)
            costIcon.spriteName = info.IconName; // 读图集名
        if (nameDes != null)
            nameDes.text = info.ItemName;
        if (costNum != null)
            costNum.text = GameCenter.inventoryMng.GetNumberByID(_data.eid) +"/"+ _data.count;
    }
    /// <summary>
    /// 生成一个Item
    /// </summary>
    public GodStrengThenCostItem CreateNew(Transform _parent)
    {
        GameObject _obj = GameObject.Instantiate(gameObject) as GameObject;
        // Reset after parenting so the clone sits at the parent's origin at unit scale.
        _obj.transform.parent = _parent;
        _obj.transform.localPosition = Vector3.zero;
        _obj.transform.localScale = Vector3.one;
        GodStrengThenCostItem strengtheningCostItem = _obj.GetComponent<GodStrengThenCostItem>();
        if (strengtheningCostItem == null) strengtheningCostItem = _obj.AddComponent<GodStrengThenCostItem>();
        return strengtheningCostItem;
    }
}
