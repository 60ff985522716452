/*
 * One shop row holding three NormalMallItem slots. NomalMallUIContainer clones it per row and
 * fills the slots in order, and a null entry hides its slot.
 */
using UnityEngine;

public class SingleGoodsItem : MonoBehaviour
{
    public NormalMallItem oneMallItem;
    public NormalMallItem twoMallItem;
    public NormalMallItem threeMallItem;

    /// <summary>
    /// 设置公共的商城界面数据
    /// </summary>
    /// <param name="_discount">商店策表格的折扣总</param>
    /// <param name="_index">物品格子的序号</param>
    /// <param name="_callback">选中回调</param>
    public void SetData(st.net.NetBase.store_cell_info _mallData, st.net.NetBase.store_cell_info _mallData1, st.net.NetBase.store_cell_info _mallData2, int _discount, int _index, System.Action<st.net.NetBase.store_cell_info, int> _callback)
    {
        // Slots are updated only when a callback is given, so the container's blank calls with a
        // null callback leave them unchanged.
        if (_callback != null)
        {
            oneMallItem.SetData(_mallData, _discount, _index, _callback);
            twoMallItem.SetData(_mallData1, _discount, _index, _callback);
            threeMallItem.SetData(_mallData2, _discount, _index, _callback);
        }
    }
    /// <summary>
    /// 生成一个单独的商城格子，每行显示三个商城物品
    /// </summary>
    public SingleGoodsItem CreateNew(Transform _parent)
    {
        // Clones this instance, usually the prefab, and leaves the clone parented, at zero local
        // position, at unit scale and active.
        SingleGoodsItem newItem = Instantiate(this) as SingleGoodsItem;
        newItem.transform.parent = _parent;
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;
        newItem.gameObject.SetActive(true);
        return newItem;
    }//创建商城结束
}
