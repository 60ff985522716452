/*
 * Wraps one server buff and looks up the item config of the same id. The config supplies its name,
 * icon and description. A buff with no config gives empty strings and ClientShow is false.
 */
using st.net.NetBase;

/// <summary>
/// 主角身上的一个buff：服务器的buff（id即物品id）对应的物品配置（名称、图标、说明）
/// </summary>
public class BuffInfo
{
    protected EquipmentRef refData;

    public BuffInfo(buff_list _data)
    {
        // The lookup runs once here, so a config change later is not seen by an existing instance.
        refData = ConfigMng.Instance.GetEquipmentRef((int)_data.id);
    }

    /// <summary>
    /// 有配置的buff才在客户端显示
    /// </summary>
    public bool ClientShow
    {
        get { return refData != null; }
    }

    public string Name
    {
        get { return refData == null ? string.Empty : refData.name; }
    }

    public string IconName
    {
        get { return refData == null ? string.Empty : refData.projection; }
    }

    public string BuffDes
    {
        get { return refData == null ? string.Empty : refData.des; }
    }
}
