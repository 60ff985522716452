/*
 * Fills two rows of the rune panel. HeroRuneAttrItem shows one attribute with its current value
 * and the gain the next level would add, using the level and quality of the entourage selected in
 * the entourage manager. HeroRuneMatrielItem shows one upgrade material with the owned count
 * against the needed count.
 */
using UnityEngine;
public class HeroRuneAttrItem : MonoBehaviour
{
    public UILabel attrNameLab;
    public UILabel attrCurValLab;
    public UILabel attrNextValLab;
    public GameObject openObj;
    public GameObject unOpenObj;
    /// <summary>
    /// isOpen switches between the open and unopened overlays, and both must be assigned for either
    /// one to change.
    /// </summary>
    public void SetData(AttributePair _attr,bool isOpen = false)
    {
        int addPro = 0;
        float proAdd = 0;
        AttributeTypeRef nameTemp = ConfigMng.Instance.GetAttributeTypeRef(_attr.tag);
        HeroRuneUpGradeOneRef curruneOne = ConfigMng.Instance.GetHeroRuneUpGradeOneRef(GameCenter.newentourageMng.CurSelectNewEntourageInfo.GetLv);
        HeroRuneOpenRef openData = ConfigMng.Instance.GetHeroRuneOpenRef(GameCenter.newentourageMng.CurSelectNewEntourageInfo.quility);
        // The per-level rate step is only computed below upgradelimitOne for this quality. At or
        // above that limit proAdd stays 0, so the next value shows 0.
        if (GameCenter.newentourageMng.CurSelectNewEntourageInfo.GetLv < openData.upgradelimitOne)
        {
            HeroRuneUpGradeOneRef curruneOneTemp = ConfigMng.Instance.GetHeroRuneUpGradeOneRef(GameCenter.newentourageMng.CurSelectNewEntourageInfo.GetLv + 1);
            proAdd = curruneOneTemp.propRate - curruneOne.propRate;
        }
        // If several entries share the tag, the last matching one wins.
        for (int i = 0; i < openData.atrrList.Count; i++)
        {
            if (openData.atrrList[i].tag == _attr.tag)
            {
                addPro = openData.atrrList[i].value;
            }
        }
        if (attrNameLab != null)
        {
            attrNameLab.text = nameTemp.stats + ":";
        }
        if (attrCurValLab != null)
        {
            attrCurValLab.text = _attr.value.ToString();
        }
        // Example: an entry value of 200 with rates 0.1 and 0.15 gives about 200 × 0.05 = 10. When
        // no entry matches, addPro stays 0 and this label is not written.
        if (attrNextValLab != null && addPro != 0)
        {
            attrNextValLab.text = (addPro*proAdd).ToString();
        }
        if (openObj != null && unOpenObj != null)
        {
            unOpenObj.SetActive(isOpen == false);
            openObj.SetActive(isOpen);
        }
    }
}
public class HeroRuneMatrielItem : MonoBehaviour
{
    public ItemUI matrielitem;
    public UILabel countNumLab;
    public void SetData(ItemValue _data)
    {
        if (matrielitem != null)
        {
            EquipmentInfo itemInfo = new EquipmentInfo(_data.eid, EquipmentBelongTo.PREVIEW, 0);
            matrielitem.FillInfo(itemInfo);
        }
        if (countNumLab != null)
        {
            // The label is green when the owned count covers the need. For example, 3 owned of 5
            // needed shows 3/5 in red.
            countNumLab.color = _data.count <= GameCenter.inventoryMng.GetNumberByType(_data.eid) ? Color.green : Color.red;
            countNumLab.text = GameCenter.inventoryMng.GetNumberByType(_data.eid) + "/" + _data.count;
        }
    }
}
