/*
 * Builds one row of the line list. CreateNew instantiates the row prefab under a parent, adds this
 * component if the prefab lacks it, and calls SetData. SetData shows the line number, shows either
 * the current-line marker or the player count, and wires the row's click to the caller's callback
 * with the line info attached.
 */
using UnityEngine;
using System;

/// <summary>
/// 切换线路UI
/// </summary>

public class ChangeLineUI : MonoBehaviour
{
    public UILabel line;             //当前线路
    public GameObject curLine;       //当前线路
    public UILabel peopleNum;        //人数
    public GameObject lineObj;       //本体
    
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_info"></param>
    public void SetData(ChangeLineInfo _info ,UIEventListener.VoidDelegate _callback)
    {
        line.text = "[b]" + _info.LineID.ToString();
        
        // A player count of exactly 9999 shows the curLine marker and hides the count label; any
        // other value shows the count.
        if (_info.LinePlayerNum == 9999)
        {
            curLine.SetActive(true);
            peopleNum.gameObject.SetActive(false);
        }
        else
        {
            curLine.SetActive(false);            
            peopleNum.gameObject.SetActive(true);
            peopleNum.text = "[b]" + _info.LinePlayerNum .ToString();
        }
        
        // Removing the callback before adding it keeps a single subscription when the same row is
        // refilled with the same callback.
        UIEventListener.Get(lineObj).onClick -= _callback;
        UIEventListener.Get(lineObj).onClick += _callback;
        // The click callback reads this parameter back to learn which line was clicked.
        UIEventListener.Get(lineObj).parameter = _info; 

    }  
  
    public static ChangeLineUI CreateNew(ChangeLineInfo _info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GameObject obj = null;        
        UnityEngine.Object resObj = exResources.GetResource(ResourceType.GUI, "Scene_map/Single_channel");
        obj = Instantiate(resObj) as GameObject;
        obj.transform.parent = _parent;
        resObj = null;
        obj.SetActive(true);
        // Local position and scale are reset after reparenting so the grid can place the row
        // itself.
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        ChangeLineUI item = obj.GetComponent<ChangeLineUI>();
        if (item == null)
        {
            item = obj.AddComponent<ChangeLineUI>();
        }
        item.SetData(_info, _callback);
        return item;
    }
}
