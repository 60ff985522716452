using UnityEngine;
using st.net.NetBase;

/// <summary>
/// An item dropped on the ground (drop_des of pt_scene_drop_c011): who may pick it up, what it is
/// and where it lies.
/// </summary>
public class DropItemInfo
{
    protected drop_des data;
    protected EquipmentInfo itemInfo;

    public DropItemInfo(drop_des _data)
    {
        data = _data;
        itemInfo = new EquipmentInfo((int)_data.type, (int)_data.num, EquipmentBelongTo.PREVIEW);
    }

    public ulong ServerInstanceID
    {
        get { return data.id; }
    }

    /// <summary>
    /// The player the drop belongs to.
    /// </summary>
    public ulong OwnerID
    {
        get { return data.owner; }
    }

    public EquipmentInfo ItemInfo
    {
        get { return itemInfo; }
    }

    /// <summary>
    /// A currency or point (it goes to the player's values, not into the bag).
    /// </summary>
    public bool IsResource
    {
        get { return itemInfo.ServerResID != 0; }
    }

    public Vector3 Position
    {
        get { return new Vector3(data.x, data.y, data.z); }
    }
}
