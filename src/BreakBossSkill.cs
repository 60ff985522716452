/*
 * Boss skill cast bar. ChangeShowState with isAdd shows the bar, fills the slider over the buff
 * time and counts the label down in whole seconds. When it runs out uninterrupted, NormalDelayHide
 * swaps the markers and hides the object a second later. A removal that arrives before the slider
 * is full counts as a break and hides it after one second.
 */
using UnityEngine;
using System.Collections;

public class BreakBossSkill : MonoBehaviour {

    public GameObject yidaduanGO;
    public GameObject weidaduanGO;
    public UILabel nameLabel;
    public UILabel timeLabel;
    public UISlider progressbarSlider;

    /// <summary>
    /// Total display time in seconds; hasShowTime is how far the slider has filled.
    /// </summary>
    private float allShowTime;
    private float timeLabelShowNum;
    private float hasShowTime;

    public void OnEnable()
    {
        progressbarSlider.value = 0;
    }

    public void OnDisable()
    {
        // Coroutines are stopped by name, which works because they were started by name.
        StopCoroutine("RefreshSlider");
        CancelInvoke("RefreshTime");
        StopCoroutine("NormalDelayHide");
    }

    public void ChangeShowState(bool isAdd, float buffTime,SkillBuffRef skillBuffRef)
    {
        if(isAdd)
        {
            gameObject.SetActive(isAdd);
            // Stops a pending break hide from an earlier cast so it cannot hide this new bar.
            StopCoroutine("BreakDelayHide");
            yidaduanGO.SetActive(false);
            weidaduanGO.SetActive(true);
            hasShowTime = 0;
            // buffTime is in milliseconds, so 3000 gives 3 seconds.
            allShowTime = buffTime/1000;
            timeLabelShowNum = allShowTime;
            nameLabel.text = skillBuffRef.name;
            StartCoroutine("RefreshSlider");
            InvokeRepeating("RefreshTime",0,1);
            StartCoroutine("NormalDelayHide");
        }
        else
        {
            // A removal after the bar is full does nothing here; NormalDelayHide finishes that
            // case.
            if (hasShowTime < allShowTime)//如果没进度条没有到最大值，那么表示打断了
            {
                Break();
            }
        }
    }


    void Break()
    {
        yidaduanGO.SetActive(true);
        weidaduanGO.SetActive(false);
        StopCoroutine("RefreshSlider");
        StopCoroutine("NormalDelayHide");
        CancelInvoke("RefreshTime");
        // StartCoroutine needs an active object, so an inactive bar is only left showing the
        // yidaduanGO state.
        if (gameObject.activeSelf)
        {
            StartCoroutine("BreakDelayHide");
        }
    }

    IEnumerator NormalDelayHide()
    {
        yield return new WaitForSeconds(allShowTime+0.1f);
        yidaduanGO.SetActive(true);
        weidaduanGO.SetActive(false);
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }

    IEnumerator BreakDelayHide()
    {
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }

    void RefreshTime()
    {
        // The label is written before the decrement, so allShowTime 3 shows 3, 2, 1, 0 at
        // one-second intervals.
        if (timeLabelShowNum < 0)
        {
            CancelInvoke("RefreshTime");
        }
        timeLabel.text = timeLabelShowNum.ToString();
        timeLabelShowNum -= 1;
    }

    IEnumerator RefreshSlider()
    {
        // Grows by deltaTime each frame until just past allShowTime.
        while (hasShowTime <= allShowTime)
        {
            hasShowTime += Time.deltaTime;
            progressbarSlider.value = hasShowTime / allShowTime;
            yield return new WaitForEndOfFrame();
        }
    }

}
