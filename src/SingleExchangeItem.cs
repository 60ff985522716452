/*
 * Holds one row of two points-shop entries. SetData shows each side only when its entry is
 * non-null and passes the entry and the shared callback on. CreateNew clones the row under a
 * parent.
 */
using UnityEngine;

/// <summary>
/// 积分子条目
/// </summary>
public class SingleExchangeItem : MonoBehaviour
{
    /// <summary> 左边的条目 </summary>
    public SingleLeftExchangeItem leftObj;
    /// <summary> 右边的条目 </summary>
    public SingleLeftExchangeItem rightObj;

    /// <summary>
    /// A side given null is hidden, and its own SetData returns early, so it keeps its previous
    /// click handler.
    /// </summary>
    public void SetData(st.net.NetBase.jifen_shop _data1, st.net.NetBase.jifen_shop _data2, System.Action<st.net.NetBase.jifen_shop> _callback)
    {
        if (leftObj != null)
        {
            leftObj.gameObject.SetActive(_data1 != null);
            leftObj.SetData(_data1,_callback);
        }
        if (rightObj != null)
        {
            rightObj.gameObject.SetActive(_data2 != null);
            rightObj.SetData(_data2, _callback);
        }
    }

    public SingleExchangeItem CreateNew(Transform _parent)
    {
        SingleExchangeItem item = GameObject.Instantiate(this) as SingleExchangeItem;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }
}
