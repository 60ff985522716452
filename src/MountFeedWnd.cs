/*
 * Feeding sub-window for the current mount. It shows the mount's properties, experience bar and
 * text, level, name, and the feed item with its held count, and the feed button sends a request
 * for ten feeds. While bound it redraws on the mount's OnBeFeeded event and plays the crit effect
 * on OnFeedCritEvent; OnDisable removes both handlers as well. Isfirst keeps the feed sound silent
 * for the redraw done on open, so it plays only on event-driven redraws. A level at or above
 * parameter config 943 hides the feed button and shows the max-level marker.
 */
using UnityEngine;

//坐骑喂养
public class MountFeedWnd : SubWnd
{
    public PropUpUIContainer propFather;
    public UIButton feedTenBtn;

    public GameObject maxLevObj;

    public UISliderChange expSlider;
    public UILabel expLab;

    public UILabel levelLab;

    public GameObject mask;
    public ItemUI itemui;
    public UILabel foodNum;
    public UILabel nameLab;

    public GameObject critObj;

    protected ItemUI itemUI;

    /// <summary>
    /// Captured once in Awake and used for event binding, so if the manager later holds another
    /// MountInfo this window keeps the old one.
    /// </summary>
    protected MountInfo curMountInfo;

    protected int changeId;

    /// <summary>
    /// Set true on open; the first Refresh clears it without playing the sound.
    /// </summary>
    private bool Isfirst = true;

    #region
    protected void Awake()
    {
        if (propFather == null)
        {
            Debug.LogError("propFather 预制引用为空");
        }

        if(feedTenBtn == null)
        {
            Debug.LogError("feedTenBtn 预制引用为空");
        }

        if (expSlider == null)
        {
            Debug.LogError("expSlider 预制引用为空");
        }

        if (expLab == null)
        {
            Debug.LogError("expLab 预制引用为空");
        }

        if (levelLab == null)
        {
            Debug.LogError("levelLab 预制引用为空");
        }

        if (itemui == null)
        {
            Debug.LogError("itemui 预制引用为空");
        }

        if (foodNum == null)
        {
            Debug.LogError("foodNum 预制引用为空");
        }

        if (nameLab == null)
        {
            Debug.LogError("nameLab 预制引用为空");
        }

        if (critObj == null)
        {
            Debug.LogError("critObj 预制引用为空");
        }

        curMountInfo = GameCenter.mountMng.CurMountInfo;

        if (curMountInfo == null)
        {
            Debug.LogError("当前curMountInfo数据引用为空");
        }

        if (feedTenBtn != null)
        {
            UIEventListener.Get(feedTenBtn.gameObject).onClick = ClickFeedTen;
        }

        if (critObj != null)
        {
            critObj.SetActive(false);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Isfirst = true;
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    #endregion

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            if (curMountInfo != null)
            {
                curMountInfo.OnBeFeeded += Refresh;
                curMountInfo.OnFeedCritEvent += ShowCritObj;
            }
        }
        else
        {
            if (curMountInfo != null)
            {
                curMountInfo.OnBeFeeded -= Refresh;
                curMountInfo.OnFeedCritEvent -= ShowCritObj;
            }
        }
    }

    /// <summary>
    /// Removes the same handlers HandEvent removes; removing a handler that is not attached has no
    /// effect on a C# event.
    /// </summary>
    private void OnDisable()
    {
        if (curMountInfo != null)
        {
            curMountInfo.OnBeFeeded -= Refresh;
            curMountInfo.OnFeedCritEvent -= ShowCritObj;
        }
    }

    void Refresh()
    {
        if (curMountInfo != null)
        {
            if (!Isfirst)
            {
                GameCenter.soundMng.PlaySoundEffect(SoundMng.SoundEffectType.FeedPet);
            }
            else
            {
                Isfirst = false;
            }

            if (propFather != null)
            {
                propFather.AddProperty(curMountInfo.PropDic);
            }

            if (expSlider != null)
            {
                // Fill ratio is current over required experience: 150 of 600 gives 0.25.
                expSlider.SetSliderValue((float)curMountInfo.curExp/(float)curMountInfo.CurLevelNeedExp,false);
                expSlider.MoveTime = 0.2f;
            }

            if (expLab != null)
            {
                expLab.text = "[b]"+curMountInfo.curExp + "/" + curMountInfo.CurLevelNeedExp;
            }

            SetBaseMount();
        }
    }

    void SetBaseMount()
    {
        // The feed item comes from the mount's FeedID, and the held count is looked up by its EID.
        var eqInfo = new EquipmentInfo(curMountInfo.FeedID, EquipmentBelongTo.PREVIEW);
        int count =  GameCenter.inventoryMng.GetNumberByType(eqInfo.EID);

        if (itemui != null)
        {
            itemui.FillInfo(eqInfo);
        }

        if (mask != null && foodNum != null)
        {
            // The mask covers the item when none is held; the label reads held/1, colored by
            // whether at least one is held.
            if (count > 0)
            {
                mask.SetActive(false);
                foodNum.text = "[b][00FF5AFF]" +count+"[-]"+ "/1";
            }
            else
            {
                mask.SetActive(true);
                foodNum.text = "[b][FF0000FF]" + count + "[-]" + "/1";
            }
        }

        if (nameLab != null)
        {
            nameLab.text = "[b]"+curMountInfo.Name;
        }

        if (levelLab != null)
        {
            levelLab.text = "[b]" + curMountInfo.Level;
        }
        // When this parameter entry is missing, the button and the marker are left as they were.
        ParaConfigRef LvMax = ConfigMng.Instance.GetParaRef(943);
        if (LvMax != null)
        {
            // With a cap of 100, level 100 hides the feed button and level 99 shows it.
            if (curMountInfo.Level >= LvMax.val)
            {
                if (maxLevObj != null)
                {
                    maxLevObj.SetActive(true);
                }

                if (feedTenBtn != null)
                {
                    feedTenBtn.gameObject.SetActive(false);
                }
            }
            else
            {
                if (maxLevObj != null)
                {
                    maxLevObj.SetActive(false);
                }

                if (feedTenBtn != null)
                {
                    feedTenBtn.gameObject.SetActive(true);
                }
            }
        }
    }

    private void ClickFeedTen(GameObject go)
    {
        if (curMountInfo != null)
        {
            // Feeding is refused unless the player's level is above the mount's: player 50 with
            // mount 50 gives client message 554, and mount 49 sends the request.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.Level <= curMountInfo.Level)
            {
                GameCenter.messageMng.AddClientMsg(554);
            }
            else
            {
                GameCenter.soundMng.StopPlaySoundEffect();
                // Requests ten feeds; the redraw comes through OnBeFeeded.
                GameCenter.mountMng.C2S_FeedMount(10);
            }
        }
    }

    void ShowCritObj()
    {
        // Shows the crit object and plays its UIPlayTween forward, adding a tween when the object
        // lacks one; CloseCritObj hides it again.
        if (critObj != null)
        {
            critObj.SetActive(true);
            UIPlayTween twe = critObj.GetComponent<UIPlayTween>();
            if (twe == null)
            {
                twe = critObj.AddComponent<UIPlayTween>();
            }
            twe.Play(true);
        }
    }

    private void ClickChange(GameObject go)
    {
        // Sends a change request with changeId.
        GameCenter.mountMng.C2S_ChangeMount(changeId);
    }

    public void CancelChange()
    {
        // Id 0 requests the default skin.
        GameCenter.mountMng.C2S_ChangeMount(0);
    }

    public void CloseCritObj()
    {
        if (critObj != null)
        {
            critObj.SetActive(false);
        }
    }
}
