/*
 * Fills a buff row; the BuffInfo must not be null.
 */
using UnityEngine;

/// <summary>
/// buff详情列表中的一行：图标与名称，点击时把该buff作为参数交给点击处理
/// </summary>
public class BuffItem : MonoBehaviour
{
    public UISprite icon;
    public UILabel nameLab;

    public void FillBuff(BuffInfo _info, UIEventListener.VoidDelegate _onClick)
    {
        if (icon != null)
        {
            icon.spriteName = _info.IconName;
        }
        if (nameLab != null)
        {
            nameLab.text = _info.Name;
        }
        UIEventListener listener = UIEventListener.Get(gameObject);
        // The buff goes into the listener's parameter so the shared click handler can tell which
        // row was clicked. Assigning onClick replaces any earlier handler on a reused row.
        listener.parameter = _info;
        listener.onClick = _onClick;
    }
}
