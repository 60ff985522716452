/*
 * Cell showing one mount appearance of the player being previewed, judged against the preview
 * manager's current mount info. Given an illusion record, FillInfo shows its name, icon, gs value
 * and property rows. It greys the icon unless that skin is in the owned skin list, and it marks
 * the cell in use when the skin matches the current change id. Given null, it shows the base mount
 * instead: owned when a mount id is set and in use when no change id is set. In that case the
 * no-property marker replaces the gs and the rows. Property rows are cloned from the
 * mountChangePropItem template and kept in propItems by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class MountItemSingle : MonoBehaviour
{
    public UISpriteEx icon;

    public GameObject isUsing;

    public UILabel mountName;

    public GameObject noPropObj;

	public UILabel gsLab;

    public UIGrid propGrid;

    public MountChangePropItem mountChangePropItem;

    /// <summary>
    /// Whether the shown appearance is owned; it decides between a grey and a normal icon.
    /// </summary>
    protected bool haveSkin = false;

    /// <summary>
    /// Whether the shown appearance is the one currently applied; it drives the isUsing marker.
    /// </summary>
    protected bool isThisSkin = false;

    private Dictionary<int, MountChangePropItem> propItems = new Dictionary<int, MountChangePropItem>();

    /// <summary>
    /// Read on each access, so every FillInfo sees whatever mount info the preview manager holds at
    /// that moment.
    /// </summary>
    protected MountInfo CurOpcMountInfo
    {
        get
        {
            return GameCenter.previewManager.CurOpcMountInfo;
        }
    }

    public void FillInfo(MountIllusionRef _refData)
    {
        // Every existing row is hidden first. Rows from a longer earlier list therefore stay
        // hidden, and the null branch brings none back.
        foreach (MountChangePropItem propItem in propItems.Values)
        {
            propItem.gameObject.SetActive(false);
        }
        if (_refData != null)
        {
            // Both flags are reset on each fill because the same cell is refilled for different
            // appearances.
            haveSkin = false;
            isThisSkin = false;

            if (mountName != null)
            {
              mountName.text = _refData.illusionName;
            }
            if (icon != null)
            {
                EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(_refData.illusionltem);
                if (equipmentRef != null)
                {
                    icon.spriteName = equipmentRef.item_res;
                }
            }

            // Each owned skin is compared after its id is converted to long; any single match
            // marks the skin as owned.
            for (int i = 0; i < CurOpcMountInfo.OpcSkinChangeList.Count; i++)
            {
                if ((long)(ulong)(CurOpcMountInfo.OpcSkinChangeList[i].illusion_id) == _refData.id)
                {
                    haveSkin = true;
                }
            }
            if (icon != null)
            {
                if (haveSkin)
                {
                    icon.IsGray = UISpriteEx.ColorGray.normal;
                }
                else
                {
                    icon.IsGray = UISpriteEx.ColorGray.Gray;
                }
            }

            // A current change id equal to this record's id means this skin is the one applied.
            if(CurOpcMountInfo.CurChangeID == _refData.id)
            {
                isThisSkin = true;
            }
            if (isUsing != null)
            {
                isUsing.SetActive(isThisSkin);
            }

            if (noPropObj != null)
            {
                noPropObj.SetActive(false);
            }

			if(gsLab != null)
			{
				gsLab.gameObject.SetActive(true);
				gsLab.text = _refData.gs.ToString();
			}

            //加载属性
            for(int i = 0;i < _refData.propertyList.Count;i++)
            {
                // Property rows are kept by index and reused; rows past the current list length
                // stay hidden.
                if(!propItems.ContainsKey(i))
                {
                    // CreateMountChangePropItem already activates the new row, so this branch
                    // needs only SetData.
                    MountChangePropItem item = CreateMountChangePropItem(_refData.propertyList[i], propGrid.transform);
                    item.SetData(_refData.propertyList[i].tag, _refData.propertyList[i].growsValue);
                    propItems.Add(i, item);
                }
                else
                {
                    propItems[i].SetData(_refData.propertyList[i].tag, _refData.propertyList[i].growsValue);
                    propItems[i].gameObject.SetActive(true);
                }
            }
            if (propGrid != null)
            {
                // Lays the rows out again after their number or visibility changed.
                propGrid.Reposition();
            }
        }
        else
        {
            haveSkin = false;
            isThisSkin = false;

            // A null record stands for the base mount, whose config is found through OpcMountID.
            MountRef mountRef = ConfigMng.Instance.GetMountRef(CurOpcMountInfo.OpcMountID);
            if (mountRef != null)
            {
                if (mountName != null)
                {
                    mountName.text = mountRef.mountName;
                }
                if (icon != null)
                {
                    EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(mountRef.itemID);
                    if (equipmentRef != null)
                    {
                        icon.spriteName = equipmentRef.item_res;
                    }
                }
            }

            // A mount id of 0 means no base mount, which leaves haveSkin false and the icon grey.
            if (CurOpcMountInfo.OpcMountID != 0)
            {
                haveSkin = true;
            }
            if (icon != null)
            {
                if (haveSkin)
                {
                    icon.IsGray = UISpriteEx.ColorGray.normal;
                }
                else
                {
                    icon.IsGray = UISpriteEx.ColorGray.Gray;
                }
            }
            
            // A change id of 0 means no skin is applied, so the base mount is the one in use.
            if(CurOpcMountInfo.CurChangeID == 0)
            {
                isThisSkin = true;
            }
            if (isUsing != null)
            {
                isUsing.SetActive(isThisSkin);
            }

            if (noPropObj != null)
            {
                // The base mount has no illusion properties, so the marker is shown and the gs
                // label is hidden.
                noPropObj.SetActive(true);
            }

			if(gsLab != null)
			{
				gsLab.gameObject.SetActive(false);
			}
        }
    }

    /// <summary>
    /// Clones the template under _parent at zero local position and unit scale, then activates the
    /// clone before returning it.
    /// </summary>
    public MountChangePropItem CreateMountChangePropItem(EntourageProp _list, Transform _parent)
    {
        MountChangePropItem item = GameObject.Instantiate(mountChangePropItem) as MountChangePropItem;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }
}
