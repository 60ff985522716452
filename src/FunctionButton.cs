/*
 * Button standing for one or more FunctionType values. It shows as open when any of them is open
 * and shows its red tip when any has a red point. The open-condition label comes from the first
 * type's config.
 */
using UnityEngine;
using System.Collections.Generic;

public class FunctionButton : MonoBehaviour
{
    public UISpriteEx background;
    public GameObject lockGo;
    public UILabel labOpenCondition;
    public GameObject redTipGo;

    //此按钮控制的功能列表  
    public List<FunctionType> curFunctionType = new List<FunctionType>();

    //初始化按钮的解锁状态
    public void InitOpenState()
    {
        // The label is set only for index 0. The loop stops at the first open type, so one open
        // type is enough to unlock the button.
        bool isOpen = false;
        for (int i = 0, count = curFunctionType.Count; i < count; ++i)
        {
            FunctionType type = curFunctionType[i];

            if (i == 0)
            {
                ShowButtonDes(type);
            }

            bool _isOpen = GameCenter.mainPlayerMng.IsOpenFun(type);
            if (_isOpen)
            {
                isOpen = true;
                break;
            }
        }

        if (background != null)
        {
            // Open buttons use the primary colour and locked ones grey; the lock icon is the
            // reverse.
            background.IsGray = isOpen ? UISpriteEx.ColorGray.colorPrimary : UISpriteEx.ColorGray.colorGray;
        }

        if (lockGo != null)
        {
            lockGo.SetActive(!isOpen);
        } 
    }

    //初始化功能红点状态
    public void InitRedTipState()
    {
        bool isTip = false;
        for (int i = 0, count = curFunctionType.Count; i < count; ++i)
        {
            FunctionType type = curFunctionType[i];
            bool _isTip = GameCenter.mainPlayerMng.HaveRedPoint(type);
            if (_isTip)
            {
                isTip = _isTip;
                break;
            }
        }

        if (redTipGo != null)
        {
            redTipGo.SetActive(isTip);
        }
    }

    private void ShowButtonDes(FunctionType _type)
    {
        if (labOpenCondition != null)
        {
            SysOpenRef sys = ConfigMng.Instance.GetSysOpenRefBySysID((int)_type);

            if (sys != null)
            {
                // The opening level followed by text entry 132 from config.
                labOpenCondition.text = sys.openLvl + ConfigMng.Instance.GetTextReplaceConfigRef(132).textReplace;
            }
        }
    }
}
