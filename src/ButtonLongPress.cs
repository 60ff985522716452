/*
 * Repeats OnPressEvent while a button is held: OnLongPressBtn fires it once and starts a coroutine
 * that restarts itself after each wait, and StopPress ends that chain and resets the timing.
 */
using UnityEngine;
using System.Collections;

public class ButtonLongPress : MonoBehaviour
{
    public System.Action OnPressEvent;
    protected bool isPressed;
    protected float nowTime;
    protected float onPressTime;
    public float delayTime = 0.5f;
    public float howLongDoOnce = 0.5f;
    protected float doOnceTime;

    void Awake()
    {
        
    }

  
    public void OnLongPressBtn()
    {
        if (OnPressEvent != null)
            OnPressEvent();

        nowTime = Time.time;
        onPressTime = Time.time;
        doOnceTime = howLongDoOnce;
        StartCoroutine(LongPressDo());
    }
    public void StopPress()
    {
        StopAllCoroutines();
        nowTime = 0;
        onPressTime = 0;
        doOnceTime = howLongDoOnce;
    }
    IEnumerator LongPressDo()
    {
        //我在长按
       
        nowTime = Time.time;
        // nowTime is read before this wait, so the first pass sees zero elapsed time and never
        // fires. After 2 seconds the interval halves, for example from 0.5 to 0.25.
        yield return new WaitForSeconds(doOnceTime);
        
        //长按后开始重复计数
        if (nowTime - onPressTime > delayTime)
        {
            if (nowTime - onPressTime > 2f)
            {
                doOnceTime = howLongDoOnce / 2;
            }
            if (OnPressEvent != null)
                OnPressEvent();
        }
        
        StartCoroutine(LongPressDo());
    }
}
