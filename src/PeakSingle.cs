/*
 * Shows one attribute's allocated points and the bonus they give, and turns a press on the add
 * button into add-point requests to the server for that attribute. FillAttribute must run before
 * any press, because the request reads the attribute it stored in curTag.
 */
using UnityEngine;

/// <summary>
/// 个性点控制脚本
/// </summary>
public class PeakSingle : MonoBehaviour
{
    /// <summary>
    /// 属性名称
    /// </summary>
    public UILabel tagName;
    /// <summary>
    /// 添加点
    /// </summary>
    public UILabel addValue;
    /// <summary>
    /// 添加按钮
    /// </summary>
    public GameObject addPoint;
    /// <summary>
    /// 个性点添加控制脚本
    /// </summary>
    public ButtonLongPress btnLongPress;
    /// <summary>
    /// 属性ID
    /// </summary>
    AttributeTypeRef curTag;
    void Awake()
    {
        UIEventListener.Get(addPoint).onPress += AddPeakPoint;
    }
    /// <summary>
    ///  更新属性类型
    /// </summary>
    public void FillAttribute(AttributeTypeRef tag, int value,int sumValue,bool enough)
    {
        curTag = tag;
        if (tagName != null)
            tagName.text = curTag.stats +"+"+  (curTag.weight * value).ToString();
        if (addValue != null)
            addValue.text = value.ToString() + "/" + sumValue.ToString();

        // The add button is visible only while points remain below the cap and the caller passes
        // enough as true.
        addPoint.SetActive(value < sumValue && enough);
    }
    /// <summary>
    /// 属性点添加
    /// </summary>
    protected void AddPeakPoint(GameObject obj, bool _state)
    {
        if (_state)
        {
            if (btnLongPress != null)
            {
                // The delegate reads curTag when it fires, so each long-press repeat requests the
                // attribute most recently filled in.
                btnLongPress.OnPressEvent = delegate()
                {
                    GameCenter.peakLevelMng.C2S_AddPeakPoint(curTag.id);
                };
                btnLongPress.OnLongPressBtn();
            }
        }
        else
        {
            // Releasing the button ends the repeating requests that OnLongPressBtn started.
            btnLongPress.StopPress();
        }
    }
}
