/*
 * Lays out shop entries as rows of three, one SingleGoodsItem per row, kept in girdDic by row
 * number. NomalMallWnd sets MaxGridCount and hands over the entry list, discount source and buy
 * callback through the public RefreshItems. On every even frame, Update grows the row set by up to
 * five rows until it reaches MaxGridCount, and refills the rows after each change. Rows are only
 * hidden, never removed from girdDic, so their keys stay reusable.
 */
using UnityEngine;
using System.Collections.Generic;

public class NomalMallUIContainer: MonoBehaviour
{
    public UIGrid pointGrid;
    public SingleGoodsItem prefab;
    protected StoreRef mallref;

    /// <summary>
    /// This is a target row count, not an entry count. NomalMallWnd sets it to the entry count
    /// divided by three, rounded up.
    /// </summary>
    protected int maxGridCount = 10;//最大格子数

    /// <summary>
    /// Set while rows are being added, so one more RefreshItems runs on the first frame the row
    /// count settles.
    /// </summary>
    protected bool gridCountDirty = true;

    /// <summary>
    /// Stored by the public RefreshItems so the Update-driven refills pass the same callback to
    /// each row.
    /// </summary>
    protected System.Action<st.net.NetBase.store_cell_info, int> callback;

    protected List<st.net.NetBase.store_cell_info> storecellList = new List<st.net.NetBase.store_cell_info>();

    /// <summary>
    /// 放置商店格子的网格
    /// </summary>
    public Dictionary<int,SingleGoodsItem> girdDic = new Dictionary<int,SingleGoodsItem>();

    public int MaxGridCount
    {
        get
        {
            return maxGridCount;
        }
        set
        {
            maxGridCount = value;
        }
    }

    void Update()
    {
        // Work happens only on even frame counts, so at most five rows appear every second frame.
        if (Time.frameCount % 2 == 0)
        {
            if (girdDic.Count < maxGridCount)
            {
                gridCountDirty = true;
                RefreshGrid(5);//增加格子
                RefreshItems();//更新物品
            }
            else if (maxGridCount > girdDic.Count)
            {
                gridCountDirty = true;
                RefreshGrid(-5);//减少格子
                RefreshItems();
            }
            else
            {
                if (gridCountDirty)
                {
                    gridCountDirty = false;
                    RefreshItems();
                }
                
            }
        }
    }
    /// <summary>
    /// 动态的改变格子的数量
    /// </summary>
    protected void RefreshGrid(int _addNumPerFrame)
    {
        int gridCount = girdDic.Count;
        if (_addNumPerFrame > 0)
        {
            // Example: with 2 rows, a target of 10 and an argument of 5, rows keyed 2 to 6 are
            // added. With a target of 4, only keys 2 and 3 are added.
            int countDiff = maxGridCount - gridCount;
            //每帧格子数_addNumPerFrame大于需要添加的格子数，_addNumPerFrame =  需要添加的格子数
            _addNumPerFrame = Mathf.Min(_addNumPerFrame, countDiff);

            if (_addNumPerFrame > 0)
            {
                for (int i = 0; i < _addNumPerFrame; i++)
                {
                    AddOneGrid(gridCount);
                    gridCount++;
                }
            }

        }
        else
        {
            int countDiff = gridCount - maxGridCount;

            //计算格子数量
            int removeNum = Mathf.Min(Mathf.Abs(_addNumPerFrame), countDiff);

            if (removeNum > 0)
            {
                for (int i = 0; i < removeNum; i++)
                {
                    HideOneGrid(gridCount);
                    gridCount--;
                }
            }
        }//创建或隐藏格子结束
    }//方法结束

    void AddOneGrid(int _index)
    {
        //如果之前有网格，则显示格子即可
        if (girdDic.ContainsKey(_index))
        {
            girdDic[_index].SetData(null,null,null, 0,0, null);
            girdDic[_index].gameObject.SetActive(true);
            return;
        }

        SingleGoodsItem newItem = prefab.CreateNew(pointGrid.transform);
        if (newItem != null)
        {
            // Rows are first placed 210 units apart on y (key 2 at 420) and then rearranged by the
            // grid's Reposition.
            newItem.transform.localPosition = new Vector3(0, 210 * _index, 0);
            girdDic[_index] = newItem;
            girdDic[_index].SetData(null, null, null, 0,0, null);
            girdDic[_index].gameObject.SetActive(true);
        }
        if (pointGrid != null)
        {
            pointGrid.Reposition();
        }
    }
    /// <summary>
    /// 隐藏一个物品格子,数据置空
    /// </summary>
    void HideOneGrid(int _index)
    {
        if(!girdDic.ContainsKey(_index))
        {
            Debug.LogError("试图隐藏的格子位置已经不存在！");
            return;
        }
        SingleGoodsItem item = girdDic[_index];
        if (item != null)
        {
            // The row stays in girdDic so AddOneGrid can reuse it.
            item.gameObject.SetActive(false);
            item.SetData(null, null, null, 0,0, null);
        }
        if (pointGrid != null)
        {
             pointGrid.Reposition();
        }
    }

    /// <summary>
    /// 刷新格子内的物品
    /// </summary>
    public void RefreshItems(List<st.net.NetBase.store_cell_info> _eqList,StoreRef _mallref, System.Action<st.net.NetBase.store_cell_info,int> _callback)
    {
        // Copies the incoming references into its own list, so later changes to the caller's list
        // do not alter what is shown. A null list empties the shop.
        storecellList.Clear();
        mallref = _mallref;
        callback = _callback;
        if(_eqList!=null)
        {
            foreach(var _t in _eqList)
            {
                storecellList.Add(_t);
            }
        }

        RefreshItems();
    }

    /// <summary>
    /// 刷新格子物品
    /// </summary>
    protected void RefreshItems()
    {
        // Every row is hidden first, so rows beyond the last one needed stay hidden after the
        // loop.
        foreach (var item in girdDic.Values)
        {
            item.gameObject.SetActive(false);
        }
    
        // Stops if this component has been destroyed, since Unity's equality check treats a
        // destroyed object as null.
        if (this == null) return;

        int num = 0;//显示的格子数量
        // Steps three entries at a time. With 7 entries, row 0 gets entries 0–2, row 1 gets 3–5,
        // and row 2 gets entry 6 plus two nulls; a null slot hides itself.
        for (int index = 0; index<storecellList.Count; index = index + 3)
        {
            //先创建格子
            if (girdDic.Count <= num)
            {
                //当不存在网格时，创建网格
                if (prefab != null)
                {
                    SingleGoodsItem newItem = prefab.CreateNew(pointGrid.transform);
                    if (storecellList.Count > index + 2)
                    {
                        // mallref.discountLimit is the shop-wide discount passed to each item, and
                        // num becomes the index reported by every item in this row.
                        newItem.SetData(storecellList[index], storecellList[index+1], storecellList[index+2], mallref.discountLimit, num, callback);
                    }
                    else if(storecellList.Count>index+1)
                    {
                        newItem.SetData(storecellList[index], storecellList[index + 1],null, mallref.discountLimit, num, callback);
                    }
                    else
                    {
                        newItem.SetData(storecellList[index], null,null, mallref.discountLimit, num, callback);
                    }
                    //添加item到网格
                    girdDic.Add(num, newItem);
                }
            }
            else
            {
                //每个面板显示三个物品item
                if (storecellList.Count > index + 2)
                {
                    girdDic[num].SetData(storecellList[index], storecellList[index+1], storecellList[index+2], mallref.discountLimit, num, callback);
                }
                else if (storecellList.Count > index + 1)
                {
                    girdDic[num].SetData(storecellList[index], storecellList[index + 1],null, mallref.discountLimit, num, callback);
                }
                else
                {
                    girdDic[num].SetData(storecellList[index], null,null, mallref.discountLimit, num, callback);
                }
                
            }

            girdDic[num].gameObject.SetActive(true);

            num++;
        }//end for

        //重新刷新网格的位置
        if (pointGrid != null)
        {
            pointGrid.Reposition();
        }
    }

}
