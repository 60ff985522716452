/*
 * Lays out one row of up to three exchange slots, passing each its own record and a shared buy
 * callback. CreateNew clones the row under a parent, resets its local transform and activates it.
 */
using UnityEngine;
using System;

public class SingleGoblinShopCollection : MonoBehaviour {

    public SingleGoblinShopItem oneMallItem;
    public SingleGoblinShopItem twoMallItem;
    public SingleGoblinShopItem threeMallItem;
    
    public void SetData(st.net.NetBase.treasure_exchange_des _mallData, st.net.NetBase.treasure_exchange_des _mallData1, 
        st.net.NetBase.treasure_exchange_des _mallData2, Action<st.net.NetBase.treasure_exchange_des> _callback)
    {
        // All three slots must be assigned, or the row is left untouched. A null record hides its
        // slot, yet the slot's SetData still runs and logs an error, keeping its previous
        // contents.
        if (oneMallItem != null && twoMallItem != null && threeMallItem != null)
        {
            oneMallItem.gameObject.SetActive(_mallData != null);
            twoMallItem.gameObject.SetActive(_mallData1 != null);
            threeMallItem.gameObject.SetActive(_mallData2 != null);
            oneMallItem.SetData(_mallData, _callback);
            twoMallItem.SetData(_mallData1, _callback);
            threeMallItem.SetData(_mallData2, _callback);
        }
    }

    public SingleGoblinShopCollection CreateNew(Transform _parent)
    {
        SingleGoblinShopCollection singleGoblinShopCollection = Instantiate<SingleGoblinShopCollection>(this);
        singleGoblinShopCollection.transform.parent = _parent;
        singleGoblinShopCollection.transform.localPosition = Vector3.zero;
        singleGoblinShopCollection.transform.localScale = Vector3.one;
        singleGoblinShopCollection.gameObject.SetActive(true);
        return singleGoblinShopCollection;
    }

}
