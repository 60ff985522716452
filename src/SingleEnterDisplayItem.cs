/*
 * Fills one helper-hero slot of the selected home. SetData either shows an empty slot with an add
 * button or the hero's soul item, name and a countdown to leave_time. curinfo is taken from the
 * manager's selection in Awake. The add button runs the callback only when the viewed home is not
 * the main player's own; on their own home it posts client message 589.
 */
using UnityEngine;
using st.net.NetBase;
using System;
public class SingleEnterDisplayItem : MonoBehaviour
{
    [Header("英雄已经入驻")]
    public GameObject enterHero;
    public ItemUI uiItem;
    public UILabel heroNameLab;
    public UITimer timerCount;
    [Header("英雄尚未入驻")]
    public GameObject unEnterHero;
    public UIButton addHeroBtn;

    protected NewHomePlayInfo curinfo;

    void Awake()
    {
        curinfo = GameCenter.newhomePlayMng.GetCurSelectInfo;
    }

    public void SetData(help_work_list _info,Action _callback)
    {
        // The click handler is replaced on each SetData call, so only the latest callback is used.
        UIEventListener.Get(addHeroBtn.gameObject).onClick = (guide) => 
        {
            if (curinfo.OwnId != GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
            {
                if (_callback != null)
                    _callback();
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(589);
            }     
        };

        if (_info == null)
        {
            if(enterHero != null && unEnterHero != null)
            {
                enterHero.SetActive(false);
                unEnterHero.SetActive(true);
            }
            return;
        }
        EntourageRef ref1 = ConfigMng.Instance.GetEntourageRef((int)_info.hero_id);
        if (enterHero != null && unEnterHero != null)
        {
            enterHero.SetActive(true);
            unEnterHero.SetActive(false);
        }
        // The shown item is the hero config's needSoulId, looked up by hero_id.
        EquipmentInfo item = new EquipmentInfo(ref1.needSoulId, EquipmentBelongTo.PREVIEW);
        if (uiItem != null)
        {
            uiItem.FillInfo(item);
        }
        if (heroNameLab != null)
        {
            heroNameLab.text = _info.name;
        }
        if (timerCount != null)
        {
            // Seconds until leave_time, e.g. 8000 − 7900 = 100. On time-out the main player's own
            // home info is requested.
            int TotalTime = (int)_info.leave_time - GameCenter.mainPlayerMng.CurTime;
            timerCount.StartIntervalTimer(TotalTime);
            timerCount.onTimeOut = (temp) =>
            {
                GameCenter.newhomePlayMng.C2S_AskHomeInfoList(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID);
            };
        }
    }
}
