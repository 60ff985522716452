/*
 * Shows a list of NGUI items under this object by pooling one instance per index. UpdateList hides
 * every item, then reuses or creates one per data entry, passes each to a caller callback and
 * repositions the container. AddItem fills the first hidden slot or grows the pool. The hide
 * methods restore the positions recorded in Start once nothing is active.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CommonListControl : MonoBehaviour
{
    public UIPanel ScrollPanel;
   
    UIGrid grid;
    /// <summary>
    /// Fetched lazily and then kept. A grid, when present, takes precedence over a table everywhere
    /// in this class.
    /// </summary>
    private UIGrid uiGrid
    {
        get
        {
            if (grid == null)
                grid = gameObject.GetComponent<UIGrid>();

            return grid;
        }	
    }
    Vector3 InitPanelPos;
    Vector3 InitPanelOffset;
    
    Vector3 InitGridPos;
    
    UITable table;
    
    private UITable uiTable
    {
        get
        {
            if (table == null)
                table = gameObject.GetComponent<UITable>();

            return table;
        }
    }

    public Action OnUpdateFinished;

    /// <summary>
    /// Pooled item objects keyed by creation index 0, 1, 2 and so on. Entries are only deactivated
    /// and reused, never removed.
    /// </summary>
    Dictionary<int, GameObject> ObjCache = new Dictionary<int, GameObject>();

    GameObject ObjPerfab;

    /// <summary>
    /// Records the starting panel position, clip offset and container position so ResetPanel can
    /// return to them when the list empties.
    /// </summary>
    void Start()
    {
        if (ScrollPanel != null)
        {
            InitPanelPos = ScrollPanel.transform.localPosition;
            InitPanelOffset = ScrollPanel.clipOffset; 
        }
        if (uiGrid != null)
        {
            InitGridPos = uiGrid.transform.localPosition;
        }
        else if (uiTable != null)
        {
            InitGridPos = uiTable.transform.localPosition;
        }
    }
    void ResetPanel()
    {
        if (ScrollPanel != null)
        {
           
            ScrollPanel.transform.localPosition = InitPanelPos;
            ScrollPanel.clipOffset = InitPanelOffset;
        }
        if (uiGrid != null)
        {
            uiGrid.transform.localPosition = InitGridPos;
          
        }
        else if (uiTable != null)
        {
            uiTable.transform.localPosition = InitGridPos;
          
        }
    }

    bool ListIsNull()
    {
        foreach (var item in ObjCache.Values)
        {
            if (item.activeSelf)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Returns the position of the first inactive object in the pool's enumeration, which AddItem
    /// then uses as a key. Returns -1 when every object is active or the pool is empty.
    /// </summary>
    int HideIndex()
    {
        int index = 0;
        foreach (var item in ObjCache.Values)
        {
            if (!item.activeSelf)
            {
                return index;
            }
            index++;
        }
        return -1;
    }

    public void HideAll()
    {
        foreach (var item in ObjCache.Values)
        {
            item.SetActive(false);
        }
    }


    public void UpdateList<T>(List<T> _datas, GameObject _Perfab, Action<GameObject, T> _OnUpdateEvent, bool ObjDataIsIndex = false, bool _forceRefreshPosition = true)
    {
        // Everything is hidden first, so pooled entries beyond the new data count stay inactive.
        // For example, 5 pooled objects and 3 data entries leave keys 3 and 4 hidden.
        HideAll();
        
        if (_datas == null) return;
        if (_Perfab == null) return;
       
       

        int index = 0;

        ObjPerfab = _Perfab;
        foreach (var info in _datas)
        {
            GameObject obj = null;
            if (ObjCache.ContainsKey(index))
            {
                obj = ObjCache[index];
                obj.SetActive(true);
            }
            else
            {
                obj = UIUtil.CreateGameObject(gameObject, _Perfab);
                obj.SetActive(true);
                ObjCache.Add(index, obj);
            }

            if (_OnUpdateEvent != null)
            {
                // With ObjDataIsIndex the listener parameter is the position, so HideItem must
                // then be given that int index instead of the data.
                if(ObjDataIsIndex)
                {
                    UIEventListener.Get(obj).parameter = index;
                }
                else
                {
                    UIEventListener.Get(obj).parameter = info;
                }
                
                _OnUpdateEvent(obj, info);
            }

            index++;
        }

        if (_forceRefreshPosition)
        {
            if (uiGrid != null)
                uiGrid.Reposition();
            else if (uiTable != null)
                uiTable.Reposition();
        }

        //List的第一个对象默认点击	
        if (ObjCache.Count > 0)
        {
            // The check is on the pool size, not on how many entries _datas held. The object at
            // key 0 is sent OnClick to select it.
            ObjCache[0].SendMessage("OnClick", ObjCache[0].gameObject, SendMessageOptions.DontRequireReceiver);
        }

        if (OnUpdateFinished != null)
            OnUpdateFinished();
    }


    public void AddItem<T>(T _data, Action<GameObject, T> _OnUpdateEvent, GameObject _perfab = null)
    {
        if (_perfab != null)
        {
            ObjPerfab = _perfab;
        }
        
        if (ObjPerfab == null) return;
        // A hidden slot is reused before a new object is created. After key 1 of three items is
        // hidden, the next AddItem refills key 1.
        int index = HideIndex();
        GameObject obj = null;
        if (index >= 0 )
        {
            if (ObjCache.ContainsKey(index))
            {
                obj = ObjCache[index];
                obj.SetActive(true);
            }
            else
            {
                Debug.LogWarning("State Error ,Index Is " + index);
            }
        }
        else
        {
            obj = UIUtil.CreateGameObject(gameObject, ObjPerfab);
            obj.SetActive(true);
            index = ObjCache.Count;
            ObjCache.Add(index, obj);

        }
        if (obj != null)
        {
            UIEventListener.Get(obj).parameter = _data;
            _OnUpdateEvent(obj, _data);
            if (uiGrid != null)
                uiGrid.Reposition();
            else if (uiTable != null)
                uiTable.Reposition();
        }
    }

    public void HideItem<T>(T _data)
    {
        foreach (var item in ObjCache.Values)
        {
            // Casts every stored parameter to T and compares it with Equals. Only the first match
            // is hidden.
            if (((T)UIEventListener.Get(item).parameter).Equals(_data))
            {
                item.SetActive(false);
                break;
            }
        }

        if (uiGrid != null)
            uiGrid.Reposition();
        else if (uiTable != null)
            uiTable.Reposition();
        // Once the last visible item is hidden, the panel and container go back to their recorded
        // starting positions.
        if (ListIsNull())
        {
            ResetPanel();
        }
    }

    public void HideItemByObj(GameObject obj)
    {
        obj.SetActive(false);
        if (uiGrid != null)
            uiGrid.Reposition();
        else if (uiTable != null)
            uiTable.Reposition();
        if (ListIsNull())
        {
            ResetPanel();
        }
    }
}
