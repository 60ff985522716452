/*
 * Shows a countdown when opened, and hides the timer when the time runs out or is already zero or
 * less.
 */
using UnityEngine;

public class GuildRankSubWnd : SubWnd {

    public UITimer timerLab;

    private void Awake()
    {
       
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefTimes();
     
    }

    protected override void OnClose()
    {
        base.OnClose();
        

    }


    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    private void RefTimes()
    {
        if (timerLab != null)
        {
            timerLab.gameObject.SetActive(true);
            // Uses OpenServiceWholeTimes, not the OpenServiceTimes used by the other rank panels.
            if (GameCenter.openServiceMng.OpenServiceWholeTimes > 0)
            {
                timerLab.StartIntervalTimer(GameCenter.openServiceMng.OpenServiceWholeTimes);
                timerLab.onTimeOut = (go) =>
                {
                    timerLab.gameObject.SetActive(false);
                };
            }
            else
            {
                timerLab.gameObject.SetActive(false);
            }
        }
    }
   
 
}
