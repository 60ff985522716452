/*
 * Checks at start-up that each name in layerNames resolves through LayerMask.NameToLayer, logging
 * an error for each missing one; nothing is stored.
 */
using UnityEngine;

/// <summary>
/// 层管理：启动时登记程序用到的层，使其序号在整个运行中固定
/// </summary>
public static class LayerMng
{
    /// <summary>
    /// 程序用到的层名（内置层之外）
    /// </summary>
    static readonly string[] layerNames = { "Pet" };

    public static void Init()
    {
        for (int i = 0; i < layerNames.Length; i++)
        {
            if (LayerMask.NameToLayer(layerNames[i]) < 0)
            {
                Debug.LogError("层 " + layerNames[i] + " 无法登记！");
            }
        }
    }
}
