/*
 * Drives the character-creation screen. Three body buttons set CurPlayID to 3, 6 or 9, and its
 * setter ties that value to a sound effect, a description panel, the role shown on the creation
 * stage and a fresh random name. The name field is trimmed to a pixel width on submit and checked
 * on Enter before the create request goes out with CurPlayID, the name and the camp. Login-manager
 * events move the window to its queue sub-window while the server queues the new character.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
public class CreateCharWnd : GUIBase
{
    public QueueSubWnd queueSubWnd;
    public UnityEngine.GameObject createManBtn;
    public UnityEngine.GameObject createWomanBtn;
    public UnityEngine.GameObject createOtherBtn;
    public UnityEngine.GameObject enterBtn;
    public UIInput newNameField;

    public UnityEngine.GameObject cancelBtn;
    public UnityEngine.GameObject reNameBtn;
    //职业描述
    public UnityEngine.GameObject[] charDesRootGO;
    protected int curPlayID = -1;
    protected int curCampID = -1;

    public TweenScale[] tweenScale;

    protected int CurPlayID
    {
        get
        {
            return curPlayID;
        }
        set
        {
            if (curPlayID != value)
            {
                curPlayID = value;
                // IDs 3, 6 and 9 map to offsets 0, 1 and 2 through curPlayID / 3 - 1. For example,
                // 6 plays SELECTMAN + 1.
                int startID = (int)SoundMng.SoundEffectType.SELECTMAN + (curPlayID / 3 - 1);
                GameCenter.soundMng.PlaySoundEffect((SoundMng.SoundEffectType)startID);
                RefreshDesState(curPlayID);


                // The info dictionary is filled lazily, on the first selection that finds it
                // empty.
                if (GameCenter.loginMng.createPlayerInfoDic.Count == 0)
                {
                    GameCenter.loginMng.InitCreatePlayerInfo();
                }
                if (GameCenter.loginMng.createPlayerInfoDic.ContainsKey(curPlayID))
                {
                    PlayerBaseInfo info = GameCenter.loginMng.createPlayerInfoDic[curPlayID] as PlayerBaseInfo;
                    if (info != null)
                    {
                        CharacterCreateStage stage = GameCenter.curGameStage as CharacterCreateStage;
                        if (stage)
                        {
                            stage.CurSelectRole = info;
                        }
                    }
                }

                // Every body change replaces the name field with a new random name, so a typed
                // name is lost.
                OnClickReNameBtn(reNameBtn);
            }
        }
    }
    protected int CurCampID
    {
        get
        {
            return curCampID;
        }
        set
        {
            if (curCampID != value)
            {
                curCampID = value;
                RefreshDes();
            }
        }
    }
    private void RefreshDesState(int curPlayID)
    {
        for (int i = 0; i < 3; ++i)
        {
            // Uses the same index as the sound: exactly one of the three description roots is
            // active.
            charDesRootGO[i].SetActive(i == (curPlayID / 3 - 1));
        }
    }

    protected bool isStartConnect = false;
    protected float startConnectTime = 0.0f;

    void Awake()
    {
        mutualExclusion = false;
        Layer = GUIZLayer.BASE;

        if (null != createManBtn)
        {
            UIEventListener.Get(createManBtn.gameObject).onClick = OnClickCreateManBtn;
        }
        if (null != createWomanBtn)
        {
            UIEventListener.Get(createWomanBtn.gameObject).onClick = OnClickCreateWomanBtn;
        }
        if (null != createOtherBtn)
        {
            UIEventListener.Get(createOtherBtn.gameObject).onClick = OnClickCreateOtherBtn;
        }
        if (null != enterBtn)
        {
            UIEventListener.Get(enterBtn.gameObject).onClick = OnClickEnterBtn;
        }
        if (null != cancelBtn)
        {
            UIEventListener.Get(cancelBtn.gameObject).onClick = OnClickCancelBtn;
        }
        if (null != reNameBtn)
        {
            UIEventListener.Get(reNameBtn.gameObject).onClick = OnClickReNameBtn;
        }
        if (null != queueSubWnd)
        {
            queueSubWnd.OnClickClose = GotoSelectChar;
        }

        // curPlayID starts at -1, so setting 3 here is a change and runs the whole setter,
        // including the stage role and the first random name.
        UIToggle btnToggle = createManBtn.GetComponent<UIToggle>();
        if (null != btnToggle)
        {
            btnToggle.value = true;
            CurPlayID = 3;
        }

        CurCampID = GameCenter.loginMng.DefaultCamp;

        // Trimming runs only when the field is submitted, not on each keystroke.
        EventDelegate.Set(newNameField.onSubmit, NewNameFieldInputChange);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // The two subscriptions are undone in the unbind branch below, so the handlers leave
            // with the window.
            GameCenter.loginMng.OnQueueChange += RefreshQueue;
            GameCenter.loginMng.OnReCreateCharResult += AskQueue;
        }
        else
        {
            GameCenter.loginMng.OnQueueChange -= RefreshQueue;
            GameCenter.loginMng.OnReCreateCharResult -= AskQueue;
        }
    }

    protected void AskQueue(ulong creatCharID)
    {
        GameCenter.loginMng.C2S_AskQueue(creatCharID);
    }


    protected void GotoSelectChar()
    {
        GameCenter.instance.GoSelectChar();
    }
    protected void Refresh()
    {
    }
    protected void RefreshQueue(int queueIndex)
    {
        // Any queue update switches to the queue sub-window before showing the position.
        curSubGUIType = SwitchToSubWnd(SubGUIType.QUEUE);
        if (null != queueSubWnd)
        {
            queueSubWnd.RefreshQueuePos(queueIndex);
        }
    }

    protected void RefreshDes()
    {
        CampRef campRef = ConfigMng.Instance.GetCampRef(curCampID);
    }

    protected void OnClickCreateManBtn(GameObject _btn)
    {
        CurPlayID = 3;
    }
    protected void OnClickCreateWomanBtn(GameObject _btn)
    {
        CurPlayID = 6;
    }
    protected void OnClickCreateOtherBtn(GameObject _btn)
    {
        CurPlayID = 9;
    }

    protected void OnClickCampRed(GameObject _obj)
    {
        // Camp IDs 3 and 2 are passed unchanged to the create request through curCampID.
        CurCampID = 3;
    }
    protected void OnClickCampBlue(GameObject _obj)
    {
        CurCampID = 2;
    }

    public void NewNameFieldInputChange()
    {
        string name = newNameField.value;
        string showName = string.Empty;
        float length = 0;
        int sub = 0;
        // Writes the name into the field one character longer each pass and measures the label.
        // The first index at which the width passes 140 becomes the cut point. For example, if the
        // 10th character (i = 9) crosses the limit, only the first 9 characters are kept.
        for (int i = 0; i < name.Length; i++)
        {
            showName += name[i];
            newNameField.value = showName;
            length = NGUIMath.CalculateRelativeWidgetBounds(newNameField.label.gameObject.transform).size.x;
            // If even the first character is too wide, i is 0, sub stays 0 and nothing is removed.
            // If the width never passes 140, sub also stays 0 and the name is kept whole.
            if (length > 140.0f)
            {
                sub = i;
                break;
            }
            else
            {
                newNameField.value = string.Empty;
            }
        }
        sub = UnityEngine.Mathf.Min(sub,name.Length);
        if (sub >  0)
        {
            name = name.Remove(sub);
        }
        newNameField.value = name;

        // After the width cut, the name is limited again to a length of 12 through BadWordChecker.
        newNameField.value = BadWordChecker.CheckWordLenth(newNameField.value, 12);
    }

    protected void OnClickEnterBtn(GameObject _btn)
    {
        string newNameText = this.newNameField.value;

        // Rejections run in this order: a name with both brackets, then bad words or a space, then
        // an empty name, then ActorNameChecker. Each one shows a client message instead of
        // sending.
        if (newNameText.Contains("[") && newNameText.Contains("]"))//名字里面包含中括号
        {
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }

        if (BadWordChecker.checkBadWord(newNameText) != null ||
            newNameText.Contains(" "))
        {
            GameCenter.messageMng.AddClientMsg(268);
        }
        else
        {
            if (newNameText != string.Empty)
            {
                //检测名字合法性
                if (ActorNameChecker.CheckActorName(newNameText))
                {
                    // curCampID is read directly here, while the body comes through the CurPlayID
                    // property.
                    GameCenter.loginMng.C2S_ReqCreateChar(CurPlayID, newNameText, curCampID);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(268);
                }
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(11);
            }
        }

    }

    protected void OnClickCancelBtn(GameObject _btn)
    {
        GameCenter.instance.GoSelectChar();
    }

    protected void OnClickReNameBtn(GameObject _btn)
    {
        string tmpNewName = string.Empty;
        while (true)
        {
            string tempName = string.Empty;
            // Random.Range with integers excludes its upper bound, so rows 0 to NameNumb - 2 can
            // be drawn.
            int namenum = ConfigMng.Instance.NameNumb-1;
            // The prefix and the given name come from separate random rows. Only the given name is
            // tested for emptiness.
            System.Text.StringBuilder pre = new System.Text.StringBuilder(ConfigMng.Instance.GetNameRef(UnityEngine.Random.Range(0, namenum)).prefix);
            // Body 9 takes the female column; 3 and 6 take the male one.
            if (CurPlayID == 9)
            {
                tempName = ConfigMng.Instance.GetNameRef(UnityEngine.Random.Range(0, namenum)).female;
            }
            else
            {
                tempName = ConfigMng.Instance.GetNameRef(UnityEngine.Random.Range(0, namenum)).male;
            }
            // The loop repeats with new random rows until a non-empty given name is drawn.
            if (tempName != string.Empty)
            {
                tmpNewName = pre.Append(tempName).ToString();
                break;
            }
        }
        newNameField.value = tmpNewName;
    }

    /// <summary>
    /// 刷新缩放特效
    /// </summary>
    /// <param name="_toggle"></param>
    /// <param name="_TweenScale"></param>
    public void OnClickRefrshScale(UIToggle _toggle, TweenScale _TweenScale)
    {
        // The clicked tween toggles. Every other tween toggles only if its x scale is exactly 1,
        // which sends it back so at most the clicked one stays changed.
        for (int i = 0; i < tweenScale.Length; i++)
        {
            if (!object.Equals(_TweenScale.gameObject, tweenScale[i].gameObject))
            {
                if (tweenScale[i].transform.localScale.x  == 1)
                {
                    tweenScale[i].Toggle();
                }
            }
            else
            {
                _TweenScale.Toggle();
            }
        }
    }
}
