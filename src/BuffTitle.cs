/*
 * Sets one top-bar icon from a buff's configured sprite; the BuffInfo must not be null.
 */
using UnityEngine;

/// <summary>
/// 顶部buff栏中的一个buff图标
/// </summary>
public class BuffTitle : MonoBehaviour
{
    public UISprite icon;

    public void FillBuff(BuffInfo _info)
    {
        if (icon != null)
        {
            icon.spriteName = _info.IconName;
        }
    }
}
