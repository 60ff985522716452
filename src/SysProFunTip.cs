/*
 * Detail popup for a system. SetTipID fills the picture, description, name and opening level from
 * a SysOpenRef, then plays a move tween starting at the given position together with a scale
 * tween. The close button hides the popup.
 */
using UnityEngine;

public class SysProFunTip : MonoBehaviour
{
    public GameObject closeBtn;

    public UILabel funLv;
    public UISprite funPic;
    public UILabel funDes;
    public UILabel funName;

    public TweenPosition tweenPos;
    public TweenScale tweenScale;

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick += ClickCloseTip;
        }
    }

    public void SetTipID(SysOpenRef _info, Vector3 _pos)
    {
        if (_info != null)
        {
            if(funPic != null)
            {
                funPic.spriteName = _info.icon;
            }
            if(funDes != null)
            {
                funDes.text = _info.text;
            }
            if(funName != null)
            {
                funName.text = "[b]" + _info.sysName;
            }
            if(funLv != null)
            {
                // An opening level of 0 hides the level label and blanks its text, rather than
                // showing 0.
                if(_info.openLvl != 0)
                {
                    funLv.text = "[b]" + _info.openLvl.ToString();
                    funLv.gameObject.SetActive(true);
                }
                else
                {
                    funLv.text = string.Empty;
                    funLv.gameObject.SetActive(false);
                }
            }
            if(tweenPos != null)
            {
                // from is set before ResetToBeginning so the tween restarts at the new position on
                // each call.
                tweenPos.from = _pos;
                tweenPos.ResetToBeginning();
                tweenPos.PlayForward();
            }
            if(tweenScale != null)
            {
                tweenScale.ResetToBeginning();
                tweenScale.PlayForward();
            }
        }
    }
    public void ClickCloseTip(GameObject obj)
    {
        gameObject.SetActive(false);
    }
    
}
