/*
 * Queue panel that shows the player's queue position and polls the login manager for an update
 * after a delay that grows with the position. RefreshQueuePos sets the label, picks the delay and
 * starts StartAskQueue. Unbinding or disabling stops any pending poll. The cancel button tells the
 * server, runs OnClickClose and closes the panel.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 排队界面
/// </summary>
public class QueueSubWnd : SubWnd 
{
    public UILabel queuePos;
    public GameObject cancelQueue;

    private int queueIndex = 1;

    public Action OnClickClose;

    void Awake()
    {
        if (cancelQueue != null)
        {
            UIEventListener.Get(cancelQueue).onClick = OnClickCancelQueue;
        }
    }

    protected override void HandEvent(bool _bind) 
    {
        base.HandEvent(_bind);
        if(_bind)
        {
        }
        else
        {
            StopAllCoroutines();
        }
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    public void RefreshQueuePos(int curQueue)
    {
        queuePos.text = curQueue.ToString();

        // Farther back means slower polling: position 30 waits 3 seconds, 200 waits 7.
        if (curQueue < 10)
        {
            queueIndex = 1;
        }
        else if (curQueue < 50)
        {
            queueIndex = 3;
        }
        else if (curQueue < 150)
        {
            queueIndex = 5;
        }
        else
        {
            queueIndex = 7;
        }
        StartCoroutine("StartAskQueue");
    }


    protected void OnClickCancelQueue(GameObject obj)
    {
        GameCenter.loginMng.C2S_CancelQueue();
        if (OnClickClose != null)
        {
            OnClickClose();
        }
        CloseUI();
    }

    protected IEnumerator StartAskQueue()
    {
        yield return new WaitForSeconds(queueIndex);

        GameCenter.loginMng.C2S_AskQueueIndex();
    }
}
