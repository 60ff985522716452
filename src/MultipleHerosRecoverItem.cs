/*
 * Shows a dead fighting hero's icon and revive countdown. SetData looks the hero up by the entry's
 * etype in the manager's in-use dictionary and starts the timer from revive_time. On timeout it
 * hides the block and calls back. If the hero is not in use, the block is hidden at once.
 */
using System;
using UnityEngine;
using st.net.NetBase;

public class MultipleHerosRecoverItem : MonoBehaviour
{
    public GameObject recoverObj;
    public UISprite heroIcon;
    public UITimer heroRecoverLab;

    protected NewEntourageInfo curinfo;

    public void SetData(dead_entourage_list _info, Action _callBack)
    {
        // A null entry leaves the item unchanged.
        if (_info != null)
        {
            // etype is cast to ulong to match the dictionary lookup.
            if (GameCenter.newentourageMng.CurUsingNewEntourageInfoDic.ContainsKey((ulong)_info.etype))
            {
                curinfo = GameCenter.newentourageMng.CurUsingNewEntourageInfoDic[(ulong)_info.etype];
                if (heroIcon != null)
                {
                    heroIcon.spriteName = curinfo.HeadIcon;
                }
                if (heroRecoverLab != null)
                {
                    heroRecoverLab.StartIntervalTimer((int)_info.revive_time);

                    // Assigning replaces any earlier timeout handler on this timer.
                    heroRecoverLab.onTimeOut = delegate (GameObject x)
                    {
                        recoverObj.gameObject.SetActive(false);
                        if (_callBack != null) { _callBack(); }
                    };
                }

            }
            else
            {
                recoverObj.gameObject.SetActive(false);
            }

        }
    }

    public MultipleHerosRecoverItem CreatNew(Transform _parent)
    {
        MultipleHerosRecoverItem _new = Instantiate(this);
        _new.transform.parent = _parent;
        _new.transform.localPosition = Vector3.zero;
        _new.transform.localScale = Vector3.one;
        // Unlike the other CreatNew helpers here, this clone is activated before it is returned.
        _new.gameObject.SetActive(true);
        return _new;
    }
}
