/*
 * Flies one item icon from a start transform to a target position using a TweenPosition, and can
 * destroy its own object.
 */
using UnityEngine;

public class ShowItem : MonoBehaviour 
{
    public UISprite icon;

    public TweenPosition postion;
    //移动动画时长
    public float durationTime = 2.0f;

    /// <summary>
    /// 填充信息
    /// </summary>
    /// <param name="_info">转盘上的物品信息</param>
    /// <param name="_begin">转盘转圈结束位置</param>
    /// <param name="_end">出现的最终位置</param>
    public void FillInfo(EquipmentInfo _info,Transform _begin,Vector3 _end)
    {
        // A null item or start transform logs an error and leaves both the icon and the tween
        // untouched.
        if(_info == null)
        {
            Debug.LogError("_info为空");
            return;
        }
        if(_begin == null)
        {
            Debug.LogError("_begin为空");
            return;
        }
        if(icon != null)
        icon.spriteName = _info.IconName;
        if(postion != null)
        {
            // The tween is reset before from and to are set, so each call replays from the start.
            // Both ends are in the tween's local space, and delay 0 starts the tween at once.
            postion.ResetToBeginning();
            postion.from = _begin.transform.localPosition;
            postion.to = _end;
            postion.delay = 0;
            postion.duration = durationTime;
            postion.PlayForward();
        }
    }

    /// <summary>
    /// 销毁自己物体
    /// </summary>
    public void DestorySelf()
    {
        Destroy(this.gameObject);
    }
}
