/*
 * Popup for a successful star-up. Awake puts it on the top window layer, not mutually exclusive
 * with other windows, and binds the close button to hide GUIType.STARUP. ShowStarUpWnd then fills
 * the star labels, the property list and the effect.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 随从升星（觉醒）成功的弹窗：星级由几星到几星，属性由多少到多少
/// </summary>
public class StarUpUI : GUIBase
{
    public UILabel oldStarLab;
    public UILabel nowStarLab;
    public PropUpUIContainer propContainer;
    public GameObject effect;
    public GameObject closeBtn;

    void Awake()
    {
        mutualExclusion = false;
        Layer = GUIZLayer.TOPWINDOW;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = (GameObject go) => { GameCenter.uIMng.HideGUI(GUIType.STARUP); };
        }
    }

    /// <summary>
    /// Every widget is optional, and a null one is skipped.
    /// </summary>
    public void ShowStarUpWnd(List<ProperSinger> _propList, int _oldStar, int _nowStar, bool _showEffect)
    {
        if (oldStarLab != null)
        {
            oldStarLab.text = _oldStar.ToString();
        }
        if (nowStarLab != null)
        {
            nowStarLab.text = _nowStar.ToString();
        }
        if (propContainer != null)
        {
            propContainer.AddProperty(_propList);
        }
        if (effect != null)
        {
            effect.SetActive(_showEffect);
        }
    }
}
