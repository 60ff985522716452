/*
 * Opens the item tooltip window that matches an item. Each open first closes every listed tooltip
 * window, so these calls leave at most one of them open. Windows are found and generated through
 * UIMng by their class names.
 */
using UnityEngine;

/// <summary>
/// 物品提示：按物品选提示界面（按类名生成），关闭全部提示
/// </summary>
public static class ToolTipMng
{
    /// <summary>
    /// These must match the names UIMng stores windows under, because CloseAllTooltip finds windows
    /// by these keys.
    /// </summary>
    static readonly string[] tooltipNames = { "EquipmentDetailsWnd", "EquipmentChangeWnd", "GodEquipmentTooltip", "SynthesisTooltip" };

    /// <summary>
    /// 显示物品提示：仙灵装备、装备、其它物品各用各的提示界面
    /// </summary>
    public static void ShowEquipmentTooltip(EquipmentInfo _info)
    {
        CloseAllTooltip();
        // Checked before IsEquip, so an item flagged as both gets the god equipment tooltip.
        if (_info.IsGodEquip)
        {
            GodEquipmentTooltip tip = GameCenter.uIMng.GenGUI("GodEquipmentTooltip", false) as GodEquipmentTooltip;
            if (tip != null)
            {
                tip.EquipmentInfo = _info;
                tip.OpenUI();
            }
        }
        else if (_info.IsEquip)
        {
            EquipmentDetailsWnd tip = GameCenter.uIMng.GenGUI("EquipmentDetailsWnd", false) as EquipmentDetailsWnd;
            if (tip != null)
            {
                tip.CurEquipmentInfo = _info;
                tip.OpenUI();
            }
        }
        else
        {
            SynthesisTooltip tip = GameCenter.uIMng.GenGUI("SynthesisTooltip", false) as SynthesisTooltip;
            if (tip != null)
            {
                tip.EquipmentInfo = _info;
                tip.OpenUI();
            }
        }
    }

    /// <summary>
    /// 显示某部位可更换的装备列表
    /// </summary>
    public static void ShowEquipChangeTooltip(EquipSlot _slot, GameObject _from = null)
    {
        CloseAllTooltip();
        EquipmentChangeWnd wnd = GameCenter.uIMng.GenGUI("EquipmentChangeWnd", false) as EquipmentChangeWnd;
        // A window that fails to generate is skipped with no further action here.
        if (wnd != null)
        {
            wnd.CurEquipSlot = _slot;
            wnd.OpenUI();
        }
    }

    public static void CloseAllTooltip()
    {
        for (int i = 0; i < tooltipNames.Length; i++)
        {
            // Only windows already generated are found; a name never generated yields null and is
            // skipped.
            GUIBase tip = GameCenter.uIMng.GetGui<GUIBase>(tooltipNames[i]);
            if (tip != null)
            {
                tip.CloseUI();
            }
        }
    }
}
