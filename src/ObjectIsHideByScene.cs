/*
 * Activates the object only when the given scene type is in showSceneTypes, then runs the show or
 * hide callback to match; an empty list keeps it hidden in every scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 只在所列类型的场景中显示的物体；刷新时按场景类型显示或隐藏，并回调对应的处理
/// </summary>
public class ObjectIsHideByScene : MonoBehaviour
{
    /// <summary>
    /// 显示该物体的场景类型（预制上设置）
    /// </summary>
    public List<SceneType> showSceneTypes = new List<SceneType>();

    public void Refresh(SceneType _sceneType, Action _onShow, Action _onHide)
    {
        bool show = showSceneTypes.Contains(_sceneType);
        gameObject.SetActive(show);
        Action callback = show ? _onShow : _onHide;
        if (callback != null)
        {
            callback();
        }
    }
}
