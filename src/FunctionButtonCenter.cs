/*
 * Maps each FunctionType to the button that controls it, then refreshes buttons when MainPlayerMng
 * reports a function opening or a red point change. When two buttons list the same type, the later
 * one in functionBtns holds it in the map. Register removes the two subscriptions that Init adds.
 */
using UnityEngine;
using System.Collections.Generic;

public class FunctionButtonCenter : MonoBehaviour
{
    public FunctionButton[] functionBtns;

    protected Dictionary<FunctionType, FunctionButton> functionBtnDic = new Dictionary<FunctionType, FunctionButton>();

    void Init()
    {
        for (int i = 0, count = functionBtns.Length; i < count; ++i)
        {
            FunctionButton btn = functionBtns[i];
            if (btn != null)
            {
                for (int j = 0; j < btn.curFunctionType.Count; ++j)
                {
                    functionBtnDic[btn.curFunctionType[j]] = btn;
                }
            }
        }

        //监听功能开启,功能红点事件
        GameCenter.mainPlayerMng.UpdateRedPointFun += RefreshRedTipState;
        GameCenter.mainPlayerMng.UpdateOpenFun += RefreshOpenState; 
    }

    //取消监听
    void Register()
    {
        GameCenter.mainPlayerMng.UpdateRedPointFun -= RefreshRedTipState;
        GameCenter.mainPlayerMng.UpdateOpenFun -= RefreshOpenState; 
    }

    //刷新功能开启状态
    void RefreshOpenState(int _funcID)
    {
        // Converts the function id to its sysId through SysOpenRef, then refreshes only the button
        // mapped to that type.
        FunctionType funcType = (FunctionType)ConfigMng.Instance.GetSysOpenRef(_funcID).sysId;
        if (functionBtnDic.ContainsKey(funcType))
        {
            functionBtnDic[funcType].InitOpenState();
        }
    }

    //刷新功能红点状态
    void RefreshRedTipState()
    {
        // A red point change refreshes every button, since it carries no type.
        if (functionBtns != null)
        {
            for (int j = 0, count = functionBtns.Length; j < count; j++)
            {
                FunctionButton btn = functionBtns[j];
                if (btn != null)
                {
                    btn.InitRedTipState();
                }
            }
        }
    }
}
