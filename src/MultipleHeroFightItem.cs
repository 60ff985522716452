/*
 * One of the top fighting-hero slots, unlocked by reincarnation count: its type value is the
 * number of reincarnations it needs. SetData shows one of three states: locked with a hint text,
 * filled with a hero and a remove button, or open and empty.
 */
using System;
using UnityEngine;

public class MultipleHeroFightItem : MonoBehaviour
{
    public enum SelectHeroReLifeType
    {
        ZeroReLife = 0,
        OneReLife = 1,
        TwoReLife = 2,
    }

    public SelectHeroReLifeType type;
    public UIButton closeBtn;
    public MultipleHeroSingleItem curMulHeroItem;
    public GameObject unOpenObj;
    public GameObject OpenObj;
    public UILabel desLab;
    public void SetData(NewEntourageInfo _info, Action<NewEntourageInfo, bool> _callBack)
    {
        // Locked while the reincarnation count is below the slot type; for example, TwoReLife
        // stays locked at 1 reincarnation and opens at 2.
        unOpenObj.SetActive(GameCenter.reincarnationMng.GetTime < (int)type);
        if (GameCenter.reincarnationMng.GetTime < (int)type)
        {
            OpenObj.SetActive(false);
            closeBtn.gameObject.SetActive(false);
            curMulHeroItem.gameObject.SetActive(false);
            switch (type)
            {
                case SelectHeroReLifeType.ZeroReLife:
                    desLab.text = string.Empty;
                    break;
                case SelectHeroReLifeType.OneReLife:
                    // Locked slots take their hint text from para entries, one per slot type.
                    desLab.text = ConfigMng.Instance.GetParaRef(1128).des;
                    break;
                case SelectHeroReLifeType.TwoReLife:
                    desLab.text = ConfigMng.Instance.GetParaRef(1127).des;
                    break;
                default:
                    break;
            }
        }
        else if (_info != null)
        {
            closeBtn.gameObject.SetActive(true);
            curMulHeroItem.gameObject.SetActive(true);
            OpenObj.SetActive(false);
            if (curMulHeroItem != null)
            {
                curMulHeroItem.SetData(_info);
            }
            // The remove button reports the shown hero with false, so the owner drops it from the
            // fighting list. The handler is replaced on each SetData.
            UIEventListener.Get(closeBtn.gameObject).onClick = delegate (GameObject x)
            {
                if (_callBack != null)
                {
                    _callBack(_info, false);
                }
            };
        }
        else
        {
            // Unlocked with no hero: only the open marker shows.
            OpenObj.SetActive(true);
            closeBtn.gameObject.SetActive(false);
            curMulHeroItem.gameObject.SetActive(false);
        }
    }
}
