using UnityEngine;
using System;

/// <summary>
/// 专属技能（符文）列表中的一个符文：图标，未获得时置灰，正在使用时显示标记；点击时选中
/// </summary>
public class RuneUI : MonoBehaviour
{
    public UISprite icon;
    public GameObject notGotObj;
    public GameObject usingObj;
    public GameObject selectObj;

    protected RuneInfo curRuneInfo;
    public RuneInfo CurRuneInfo
    {
        get { return curRuneInfo; }
    }

    /// <summary>
    /// 未获得且达到解锁条件
    /// </summary>
    public bool Canlock
    {
        get { return curRuneInfo != null && curRuneInfo.Canlock; }
    }

    public Action<RuneUI> OnClickItem;

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = (GameObject go) =>
        {
            if (OnClickItem != null)
            {
                OnClickItem(this);
            }
        };
    }

    public void FillInfo(RuneInfo _info, bool _using)
    {
        curRuneInfo = _info;
        if (icon != null)
        {
            icon.spriteName = _info.RuneIcon;
        }
        if (notGotObj != null)
        {
            notGotObj.SetActive(!_info.HaveGot);
        }
        if (usingObj != null)
        {
            usingObj.SetActive(_using);
        }
    }

    public void SetSelect(bool _select)
    {
        if (selectObj != null)
        {
            selectObj.SetActive(_select);
        }
    }
}
