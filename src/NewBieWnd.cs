/*
 * Runs the newbie guide overlay. For each step pushed by the guide manager, it places a clickable
 * area over the target widget, shows an arrow or text tip with an optional masked highlight, and
 * then advances the manager. Manager events are attached in OnOpen and detached in OnClose.
 * ShowGuide reads the current step, and SetStyle lays out the overlay and starts delayed
 * coroutines. Finish, Update or SetSelayDisplay then hide the overlay through DisPlayAll and set
 * CurGuildInstanceID to the next step, or to zero. Update also ends a step on its own after the
 * step's delay plus seven seconds.
 */
using UnityEngine;
using System.Collections;

public class NewBieWnd : GUIBase 
{
    public GameObject clickObj;
    public GameObject lockObj;
    public NewBieArrowTip arrowAndText;
    public NewBieTip onlyText;
    public UIPanelEx circularPanel;
    public UIPanelEx rectPanel;
    public UIPanelEx cardPanel;
    public UISprite circular;
    public UISprite rect;
    public GameObject skipObj;

    public UIButton talkFullButton;
    /// <summary>
    /// Set by StartAutoFinish and cleared by StopAutoFinish. While it is set, Update adds frame
    /// time to autoFinishTime.
    /// </summary>
    private bool needAutoFinish;
    private float autoFinishTime;

    NewGuideRef curGuideRef;
    /// <summary>
    /// Id of the step after curGuideRef, copied when a step is shown. Zero makes the guide end
    /// after this step.
    /// </summary>
    int nextID;
    /// <summary>
    /// Handles of the delayed show and delayed dismiss coroutines, kept so that a new step can stop
    /// the pending one first.
    /// </summary>
    Coroutine showCoroutine;
    Coroutine displayCoroutine;
    void Awake()
    {
        mutualExclusion = false;
        Layer = GUIZLayer.MAXWINDOW;
        transform.localPosition = Vector3.zero;

        if (clickObj != null)
        {
            // A click on the highlighted area and a click on the full-screen talk button both
            // complete the current step.
            UIEventListener.Get(clickObj).onClick = Finish;
           
        }

        if (skipObj != null)
        {
            UIEventListener.Get(skipObj).onClick = SkipAll;
        }

        if(talkFullButton != null)
        {
            UIEventListener.Get(talkFullButton.gameObject).onClick = Finish;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Every subscription made here is removed in OnClose.
        GameCenter.newbieGuideMng.DoGuide += ShowGuide;
        GameCenter.newbieGuideMng.SkipGuideEvent += SkipAllEvent;
        GameCenter.newbieGuideMng.SetTaskTeamToggle += SetStyle;
        GameCenter.newbieGuideMng.OnFinisdeNewBie += FinishNewBie;
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.newbieGuideMng.DoGuide -= ShowGuide;
        GameCenter.newbieGuideMng.SetTaskTeamToggle -= SetStyle;
        GameCenter.newbieGuideMng.SkipGuideEvent -= SkipAllEvent;
        GameCenter.newbieGuideMng.OnFinisdeNewBie -= FinishNewBie;
    }

    private void StartAutoFinish()
    {
        autoFinishTime = 0;
        needAutoFinish = true;
    }

    private void StopAutoFinish()
    {
        needAutoFinish = false;
    }
    protected void ShowGuide(int ID)
    {
        curGuideRef = GameCenter.newbieGuideMng.CurGuide;
        if (curGuideRef == null)
        {
            DisPlayAll();
            return;
        }

        nextID = curGuideRef.nextId;

        // The auto-finish timer starts before the checks below, so it also runs for steps that
        // return early.
        StartAutoFinish();

        bool find = GameCenter.newbieGuideMng.NewGuideWidget.ContainsKey(GameCenter.newbieGuideMng.CurGuide.widgetID);
        // The overlay is hidden when no guide instance is active, or when the target widget is not
        // registered and the step's expression is not 2.
        if (GameCenter.newbieGuideMng.CurGuildInstanceID == 0 || (curGuideRef.expression != 2 && !find))
        {
            DisPlayAll();
            return;
        }

        // A step with guildstep 1 first clears the open windows and releases the box reward
        // window.
        if(curGuideRef.guildstep == 1)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
            GameCenter.uIMng.ReleaseGUI( GUIType.BOXREWARD);
        }

        GameCenter.curMainPlayer.StopMovingTowards();

        SetStyle();

        if (GameCenter.newbieGuideMng.OpenLittleMap != null)
        {
            GameCenter.newbieGuideMng.OpenLittleMap();
        }
    }

    protected void SetStyle()
    {
        Vector3 sonPos = new Vector3();
        if (curGuideRef == null)
        {
            return;
        }
        Vector3 range = GameCenter.newbieGuideMng.GetSizeByWidgetID(curGuideRef.widgetID);
        // The click area is moved to the widget's world position and then shifted in local space
        // by the widget's collider offset. The resulting sonPos places the tips, the mask and the
        // highlight.
        clickObj.transform.position = GameCenter.newbieGuideMng.GetPosByWidgetID(curGuideRef.widgetID);
        Vector3 son = clickObj.transform.localPosition;

        Vector3 colliderOffset = GameCenter.newbieGuideMng.GetBoxColliderByWidgetID(curGuideRef.widgetID);
        clickObj.transform.localPosition = new Vector3(son.x + colliderOffset.x, son.y + colliderOffset.y, son.z);
        sonPos = clickObj.transform.localPosition;

        // islock 1 shows the blocker and waits for a click. Other values drop the blocker and
        // restart SetSelayDisplay, which dismisses islock 2 steps after a delay.
        if (curGuideRef.islock == 1)
        {
            lockObj.SetActive(true);
            clickObj.SetActive(true);
        }
        else
        {
            lockObj.SetActive(false);
            if (displayCoroutine != null)
            {
                StopCoroutine(displayCoroutine);
            }
            displayCoroutine = StartCoroutine(SetSelayDisplay());
        }

        BoxCollider bc = clickObj.GetComponent<BoxCollider>();
        if (bc != null)
        {
            // The collider takes the widget's size, so the click area matches the target.
            bc.size = range;
        }

         if (curGuideRef != null)
         {
             // Tips are laid out now but stay hidden until SetSelayShow enables them. ARROW and
             // SLIDE need no layout here.
             switch ((GuideTipType)curGuideRef.expression)
             {
                 case GuideTipType.ARROW:
                     break;
                 case GuideTipType.TEXT:
                     onlyText.FillInfo(curGuideRef, sonPos, range);
                     break;
                 case GuideTipType.ARROWANDTEXT:
                     arrowAndText.FillInfo(curGuideRef, sonPos, range);
                     break;
                 case GuideTipType.SLIDE:
                     break;
             }
             if (curGuideRef.islock == 1)
             {
                 SetBackShadow(sonPos, range);
             }
         }



        rect.gameObject.SetActive(false);
        circular.gameObject.SetActive(false);

        if (showCoroutine != null)
        {
            StopCoroutine(showCoroutine);
        }
        // Any earlier pending show is stopped, so only the latest step appears.
        showCoroutine = StartCoroutine(SetSelayShow(sonPos, range));

    }

    void AutoFinish()
    {
        Finish(null);
    }

    IEnumerator SetSelayShow(Vector3 sonPos, Vector3 range)
    {
        // Waits the step's times plus 0.2 s; with times of 1.5, the skip button and tips appear
        // after 1.7 s.
        yield return new WaitForSeconds(curGuideRef.times + 0.2f);
        skipObj.SetActive(true);

        if(curGuideRef != null)
        {
            GameCenter.soundMng.PlaySound(curGuideRef.sound, 0.5f);
            switch ((GuideTipType)curGuideRef.expression)
            {
                case GuideTipType.ARROW:
                    break;
                case GuideTipType.TEXT:
                    onlyText.gameObject.SetActive(true);
                    break;
                case GuideTipType.ARROWANDTEXT:
                    arrowAndText.gameObject.SetActive(true);
                    break;
                case GuideTipType.SLIDE:
                    break;
            }

            // The mask and highlight appear only for blocking steps whose expression is not 2.
            // RECT and CARD both use the rect sprite and CIRCULAR uses the circular one, and the
            // panel's alpha tween is replayed from its start.
            if(curGuideRef.islock == 1 && curGuideRef.expression != 2)
            {
                GameObject panel = null;
                switch ((GuideEffectType)curGuideRef.eType)
                {
                    case GuideEffectType.RECT:
                        panel = rectPanel.gameObject;
                        rect.gameObject.SetActive(true);
                        break;
                    case GuideEffectType.CARD:
                        panel = cardPanel.gameObject;
                        rect.gameObject.SetActive(true);
                        break;
                    case GuideEffectType.CIRCULAR:
                        panel = circularPanel.gameObject;
                        circular.gameObject.SetActive(true);
                        break;
                }
                panel.gameObject.SetActive(true);
                TweenAlpha ta = panel.GetComponent<TweenAlpha>();
                if(ta != null)
                {
                    ta.ResetToBeginning();
                    ta.PlayForward();
                }
            }
        }
        StopCoroutine("SetSelayShow");
    }

    void SetBackShadow(Vector3 sonPos, Vector3 range)
    {
        if(curGuideRef != null)
        {
            switch ((GuideEffectType)curGuideRef.eType)
            {
                case GuideEffectType.RECT:
                    // The clip region is centred on sonPos with the widget's size, and the
                    // highlight sprite takes the same width and height, truncated to whole units.
                    rectPanel.baseClipRegion = new Vector4(sonPos.x, sonPos.y, range.x, range.y);
                    rect.width = (int)range.x;
                    rect.height = (int)range.y;
                    break;
                case GuideEffectType.CARD:
                    cardPanel.baseClipRegion = new Vector4(sonPos.x, sonPos.y, range.x, range.y);
                    rect.width = (int)range.x;
                    rect.height = (int)range.y;
                    break;
                case GuideEffectType.CIRCULAR:
                    circularPanel.baseClipRegion = new Vector4(sonPos.x, sonPos.y, range.x, range.y);
                    circular.width = (int)range.x;
                    circular.height = (int)range.y;
                    break;
            }
        }
    }

    void Update()
    {
        if (needAutoFinish)
        {
            autoFinishTime += Time.deltaTime;
            // The limit is the step's times plus 7 s, or 7 s when there is no step. For example,
            // times of 3 ends the step through Finish after 10 s.
            float autoFinishBorderValue = curGuideRef == null ? 7f : curGuideRef.times + 7f;
            if (autoFinishTime >= autoFinishBorderValue)
            {
                Finish(null);
            }
        }

        // On islock 2 steps, any left mouse press ends the step at once. It cancels the delayed
        // dismissal and moves to the next step or ends the guide.
        if (curGuideRef != null &&
            (Input.GetMouseButtonDown(0)) &&
            curGuideRef.islock == 2)
        {
            DisPlayAll();
            if (displayCoroutine != null)
            {
                StopCoroutine(displayCoroutine);
                displayCoroutine = null;
            }
            if(nextID != 0)
            {
                GameCenter.newbieGuideMng.CurGuildInstanceID = curGuideRef.nextId;
            }
            else
            {
                lockObj.SetActive(false);
                GameCenter.newbieGuideMng.CurGuildInstanceID = 0;
            }
        }
    }

    protected void Finish(GameObject obj)
    {
        StopAutoFinish();
        NewGuideRef curRef = GameCenter.newbieGuideMng.GetGuideRef(nextID);

        // The overlay stays up only when both this step and the next one have expression 2;
        // otherwise it is hidden.
        if (!(curGuideRef != null && curRef != null && curGuideRef.expression == 2 && curRef.expression == 2))
        {
            DisPlayAll();
        }
        
        if(curGuideRef == null)
        {
            return;
        }

        ParaConfigRef reward = ConfigMng.Instance.GetParaRef(1045);
        // When the finished step matches the id stored in a parameter entry, the artifact guide
        // window opens.
        if(reward != null && reward.val == curGuideRef.id)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.ARTIFACTGUIDSHOW, GUIType.NONE);
        }

        // A main-window step forwards a real click to its widget, passing the slide setting. Other
        // steps switch to their sub-window instead. Both happen only when tureClick is set.
        if (curGuideRef.subWndType == GuideSonWndType.MAIN)
        {
            if (curGuideRef.widgetID != 0 && curGuideRef.tureClick)
            {
                GameCenter.newbieGuideMng.OnClickWidget(curGuideRef.widgetID, curGuideRef.slide);
            }
        }
        else
        {
            if (curGuideRef.tureClick == true)
            {
                GameCenter.uIMng.SwitchToSubUI(curGuideRef.subWndType, GUIType.NONE);
            }
        }

        // Setting the instance id is what advances the manager. Zero ends the guide and drops the
        // blocker.
        if (nextID != 0)
        {
            GameCenter.newbieGuideMng.CurGuildInstanceID = nextID;
        }
        else
        {
            lockObj.SetActive(false);
            GameCenter.newbieGuideMng.CurGuildInstanceID = 0;
          
        }
    }
    IEnumerator SetSelayDisplay()
    {
        // Waits times plus 2 s; with times of 1, an unclicked islock 2 step is dismissed after 3
        // s.
        yield return new WaitForSeconds(2f + curGuideRef.times);
        
        if(curGuideRef != null && curGuideRef.islock == 2)
        {
            DisPlayAll();
            if(nextID != 0)
            {
                GameCenter.newbieGuideMng.CurGuildInstanceID = curGuideRef.nextId;
            }
            else
            {
                lockObj.SetActive(false);
                GameCenter.newbieGuideMng.CurGuildInstanceID = 0;
            }
            StopCoroutine("SetSelayDisplay");
        }
    }

    /// <summary>
    /// Hides every tip, mask, highlight, the click area and the skip button, and stops a pending
    /// show. lockObj and the manager state are left alone.
    /// </summary>
    protected void DisPlayAll()
    {
        arrowAndText.gameObject.SetActive(false);
        onlyText.gameObject.SetActive(false);
        circularPanel.gameObject.SetActive(false);
        cardPanel.gameObject.SetActive(false);
        rectPanel.gameObject.SetActive(false);
        clickObj.SetActive(false);
        circular.gameObject.SetActive(false);
        rect.gameObject.SetActive(false);
        skipObj.SetActive(false);
        if (showCoroutine != null)
        {
            StopCoroutine(showCoroutine);
            showCoroutine = null;
        }
        
    }

    /// <summary>
    /// Two overloads serve manager events with and without a flag; the flagged one skips only when
    /// the flag is true.
    /// </summary>
    protected void SkipAllEvent(bool _flag)
    {
        if (_flag)
        {
            SkipAll(gameObject);
        }
    }

    protected void SkipAllEvent()
    {
        SkipAll(gameObject);
    }


    protected void SkipAll(GameObject obj)
    {
        FinishNewBie();
    }

    /// <summary>
    /// Ends the whole guide: stops the timer, hides the overlay and the blocker, and clears the
    /// instance id.
    /// </summary>
    public void FinishNewBie()
    {
        StopAutoFinish();
        DisPlayAll();
        lockObj.SetActive(false);
        GameCenter.newbieGuideMng.CurGuildInstanceID = 0;
    }
}
