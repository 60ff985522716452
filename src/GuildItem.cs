using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 公会列表中的一个公会
/// </summary>
public class GuildItem : MonoBehaviour
{
    protected guild_info_list curData;

    /// <summary>
    /// guild_info_list 在协议中没有字段，这一行只记下它
    /// </summary>
    public void SetData(guild_info_list _data)
    {
        curData = _data;
    }

    public GuildItem CreateNew(Transform _parent)
    {
        GuildItem item = Instantiate(this) as GuildItem;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        return item;
    }
}
