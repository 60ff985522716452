/*
 * Plays the announcement for a newly opened system. SetTipID looks up its config, shows the icon,
 * title and background effect, halts auto pathing and starts ShowEffect. ShowEffect waits
 * delayTime, hides the title and tweens pos toward the widget that the newbie guide maps to the
 * config's position. It then waits effectTime, hides the window, resets the tweens and tells the
 * main player manager the system is finished.
 */
using UnityEngine;
using System.Collections;

public class SysFunctionWnd : MonoBehaviour
{
    public UISprite sysFunIcon;
    public UISprite title;
    public UILabel titleName;
    public GameObject pos;
    public GameObject directionPos;
    public GameObject dragEffect;

    public GameObject backEffect;
    protected GameObject effect;

    public float delayTime = 2;
    public float effectTime = 1;
    SysOpenRef refInfo;

    public void SetTipID(int ID)
    {
        refInfo = ConfigMng.Instance.GetSysOpenRef(ID);
        if(refInfo != null)
        {
            if(backEffect != null)
            {
                // The background effect is cloned only once and reused, then placed over the
                // template on every call.
                if(effect == null)
                {
                    effect = GameObject.Instantiate(backEffect) as GameObject;
                }
                effect.transform.parent = backEffect.transform.parent;
                effect.transform.position = backEffect.transform.position;
                effect.transform.localScale = backEffect.transform.localScale;
                effect.SetActive(true);
            }

            GameCenter.curMainPlayer.StopForCheckMsg();  //抢先中断已经开启的自动寻路

            if (sysFunIcon != null)
            {
                sysFunIcon.spriteName = refInfo.icon;
                sysFunIcon.MakePixelPerfect();
            }

            if(title != null)
            {
                title.gameObject.SetActive(true);
                title.MakePixelPerfect();
            }

            if(titleName != null)
            {
                titleName.text = refInfo.sysName;
            }

            StartCoroutine(ShowEffect());
                    
        }
    }

    IEnumerator ShowEffect()
    {
        yield return new WaitForSeconds(delayTime);
        if (title != null)
        {
            title.gameObject.SetActive(false);
        }
        if(dragEffect != null)
        {
            dragEffect.SetActive(true);
        }

        if (pos != null)
        {
            TweenPosition tPos = pos.GetComponent<TweenPosition>();
            if (tPos != null)
            {
                tPos.ResetToBeginning();
                // Placing directionPos at the widget's world position and then reading its
                // localPosition turns that point into a local position, which becomes the tween
                // target.
                directionPos.transform.position = GameCenter.newbieGuideMng.GetPosByWidgetID(refInfo.position);
                tPos.to = directionPos.transform.localPosition;
                tPos.PlayForward();
            }
            TweenRotation rPos = pos.GetComponent<TweenRotation>();
            if (rPos != null)
            {
                rPos.ResetToBeginning();
                rPos.PlayForward();
            }
        }
        yield return new WaitForSeconds(effectTime);
        this.gameObject.SetActive(false);
        if (pos != null)
        {
            TweenPosition tPos = pos.GetComponent<TweenPosition>();
            if (tPos != null)
            {
                tPos.ResetToBeginning();
                // Setting to back to from leaves the tween pointing at its start until the next
                // SetTipID gives it a fresh target.
                tPos.to = tPos.from;
            }
            TweenRotation rPos = pos.GetComponent<TweenRotation>();
            if (rPos != null)
            {
                rPos.ResetToBeginning();
            }
        }
        GameCenter.mainPlayerMng.FinishCurSysID();
        // A non-zero guildId from the config hands control to that guide instance; zero leaves the
        // current one unchanged.
        if(refInfo.guildId != 0)
        {
            GameCenter.newbieGuideMng.CurGuildInstanceID = refInfo.guildId;
        }
    }
}
