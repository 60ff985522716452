/*
 * Shows up to props.Length random attributes of a piece of equipment for reforging, one row per
 * PropSinger with its current value and, when rerolled, the new attribute's name and value. Each
 * row's lock toggle is matched to the list entry at the same index, so GetHadLockProp reports the
 * IDs of the locked entries from the list last passed to AddProperty. Clicking any lock raises
 * OnProtectEvent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 重铸界面的随机属性列表：每条属性一行（当前值，重铸后的值），每行可锁定（锁定的属性重铸时保留）
/// </summary>
public class PropUIContainer : MonoBehaviour
{
    public PropUpUI[] props;
    public UIToggle[] locks;

    /// <summary>
    /// 锁定状态改变时
    /// </summary>
    public Action OnProtectEvent;

    protected List<PropSinger> curList = new List<PropSinger>();

    void Awake()
    {
        for (int i = 0; i < locks.Length; i++)
        {
            if (locks[i] != null)
            {
                UIEventListener.Get(locks[i].gameObject).onClick = OnClickLock;
            }
        }
    }

    public void AddProperty(List<PropSinger> _list)
    {
        // The caller's list is kept by reference, not copied, and later lock queries read it.
        curList = _list;
        for (int i = 0; i < props.Length; i++)
        {
            bool show = i < _list.Count;
            props[i].gameObject.SetActive(show);
            if (i < locks.Length && locks[i] != null)
            {
                locks[i].gameObject.SetActive(show);
            }
            if (!show)
            {
                continue;
            }
            RandPropRef cur = ConfigMng.Instance.GetRandPropRef(_list[i].ID);
            // The rerolled line carries its own attribute name because ReID points to a separate
            // config entry, and the current entry's rate scales it too.
            RandPropRef next = _list[i].ReID != 0 ? ConfigMng.Instance.GetRandPropRef(_list[i].ReID) : null;
            props[i].FillInfo(cur != null ? (ActorPropertyTag)cur.propType : ActorPropertyTag.AT_NULL,
                cur != null ? PropValue(cur, _list[i].rate).ToString() : string.Empty,
                next != null ? ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)next.propType) + " " + PropValue(next, _list[i].rate) : string.Empty);
        }
    }

    /// <summary>
    /// 已锁定属性的id
    /// </summary>
    public List<int> GetHadLockProp()
    {
        List<int> list = new List<int>();
        for (int i = 0; i < curList.Count && i < locks.Length; i++)
        {
            if (locks[i] != null && locks[i].value)
            {
                list.Add(curList[i].ID);
            }
        }
        return list;
    }

    /// <summary>
    /// 属性值按星级系数加成，如100、系数0.5得150
    /// </summary>
    protected int PropValue(RandPropRef _ref, float _rate)
    {
        // The result is truncated toward zero, so 7 with a rate of 0.3 gives 9.1 and is shown as
        // 9.
        return (int)(_ref.propVal * _rate + _ref.propVal);
    }

    protected void OnClickLock(GameObject _go)
    {
        if (OnProtectEvent != null)
        {
            OnProtectEvent();
        }
    }
}
