/*
 * Holds one row of two growth-plan rewards side by side. SetData shows each side only when its
 * reward is non-null and passes the reward on. CreateNew clones the row under a parent.
 */
using UnityEngine;

/// <summary>
/// 成长计划子条目收集者
/// </summary>
public class ChargeGrowWndItemCollection : MonoBehaviour
{
    /// <summary> 左边子条目 </summary>
    public ChargeGrowWndItem oneMallItem;
    /// <summary> 右边子条目 </summary>
    public ChargeGrowWndItem twoMallItem;
    public void SetData(ChargeGrowRewardRef _mallData, ChargeGrowRewardRef _mallData1)
    {
        oneMallItem.gameObject.SetActive(_mallData != null);
        twoMallItem.gameObject.SetActive(_mallData1 != null);

        oneMallItem.SetData(_mallData);
        twoMallItem.SetData(_mallData1);
    }

    /// <summary> 创建 </summary>
    /// <param name="_parent"> 父节点 </param>
    /// <returns></returns>
    public ChargeGrowWndItemCollection CreateNew(Transform _parent)
    {
        // Clones this very row, so the instance that ChargeGrowWnd holds as prefab acts as the
        // template. The clone is reset to zero local position and unit scale, and activated.
        ChargeGrowWndItemCollection item = GameObject.Instantiate(this) as ChargeGrowWndItemCollection;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }
}
