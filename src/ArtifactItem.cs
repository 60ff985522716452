/*
 * Drives the button for the artifact currently in use. It shows the one of five progress bars that
 * matches the artifact's ConfigId, and while beCD is true it charges nowPower toward maxPower.
 * Charge comes from screen taps (only without the speed-up purchase) and, for artifacts that
 * auto-charge, from elapsed time. When charged, the collider is enabled and a click sends a use
 * request to the server. The ability manager's release event then makes Update drain the bars from
 * 1 to 0 over CDallTime, after which ChangeCDState puts the button back into cooldown. Artifact
 * manager events re-run SetActive and RefreshCD while the component is enabled.
 */
using UnityEngine;

/// <summary>
/// 神器条目
/// </summary>
public class ArtifactItem : MonoBehaviour {
    /// <summary>
    /// Only the bar whose index equals the artifact's ConfigId (1 to 5) is visible, but every value
    /// update writes all five bars together.
    /// </summary>
    public UISlider artifactProgressBar1;
    public UISlider artifactProgressBar2;
    public UISlider artifactProgressBar3;
    public UISlider artifactProgressBar4;
    public UISlider artifactProgressBar5;
    /// <summary>
    /// 冷却最大点击数
    /// </summary>
    public float maxPower = 30;
    /// <summary>
    /// 每次点击增加的冷却时间
    /// </summary>
    float addPowerEveryTouchSeconds = 0.1f;
    /// <summary>
    /// 最大点击次数
    /// </summary>
    public float maxTouchPerSecond = 4;
    /// <summary>
    /// 一秒钟增加的时间百分比
    /// </summary>
    float addPowerEverySeconds;
    /// <summary>
    /// 目前点击次数
    /// </summary>
    short touchCountInSecond;
    /// <summary>
    /// 刷新点击次数时间点
    /// </summary>
    float startTouchTimePoint;
    /// <summary>
    /// 目前增加的冷却值
    /// </summary>
    float nowPower;
    /// <summary>
    /// 神器的增加异步粒子。
    /// </summary>
    public GameObject[] artifactEffectGO;
    /// <summary>
    /// Cloned once for each tap that HandleTouch accepts, as a flying effect from the tap point.
    /// </summary>
    public GameObject effectPrefabGO;
    /// <summary>
    /// 目前的神器技能是否在冷却中
    /// </summary>
    bool beCD;
    /// <summary>
    /// Cached from CurUseArtifactInfo by SetActive; while null, clicks are ignored and RefreshCD
    /// does nothing.
    /// </summary>
    ArtifactInfo artifactInfo;

    public GameObject cdLab;
    public GameObject notCdLab;
    public GameObject fastLab;

    /// <summary>
    /// Seconds the bars take to drain from full to empty after the artifact is released.
    /// </summary>
    public float CDallTime = 1;//CD清零的时间
    /// <summary>
    /// Set by UsedArtifact and cleared by Update when the drain reaches zero; nowChangingTime is
    /// the elapsed drain time.
    /// </summary>
    bool changingCD;
    float nowChangingTime;

    void Start()
    {
        // SetActive must run before RefreshCD, because RefreshCD returns early until artifactInfo
        // has been cached.
        UIEventListener.Get(gameObject).onClick = TryUseArtifact;
        SetActive();
        RefreshCD();
    }

    void OnEnable()
    {
        // Subscriptions last only while enabled; OnDisable removes the same two handlers.
        GameCenter.artifactMng.OnArtifactUpdate += SetActive;
        GameCenter.artifactMng.OnArtifactFastEvent += RefreshCD;
    }

    void OnDisable()
    {
        GameCenter.artifactMng.OnArtifactUpdate -= SetActive;
        GameCenter.artifactMng.OnArtifactFastEvent -= RefreshCD;
    }

    //设置使用神器
    void SetActive()
    {
        // Re-read on every artifact update, so switching artifacts also switches bar, labels and
        // maxPower.
        artifactInfo = GameCenter.artifactMng.CurUseArtifactInfo;
        
        if (artifactInfo != null)
        {
            artifactProgressBar1.gameObject.SetActive(artifactInfo.ConfigId == 1);
            artifactProgressBar2.gameObject.SetActive(artifactInfo.ConfigId == 2);
            artifactProgressBar3.gameObject.SetActive(artifactInfo.ConfigId == 3);
            artifactProgressBar4.gameObject.SetActive(artifactInfo.ConfigId == 4);
            artifactProgressBar5.gameObject.SetActive(artifactInfo.ConfigId == 5);

            if (!GameCenter.artifactMng.IsBuyFast)
            {
                if (fastLab != null)
                {
                    fastLab.SetActive(false);
                }
                if (cdLab != null)
                {
                    cdLab.SetActive(beCD);
                }
                if (notCdLab != null)
                {
                    notCdLab.SetActive(!beCD);
                }
            }
            else
            {
                if (fastLab != null)
                {
                    fastLab.SetActive(true);
                }
                if (cdLab != null)
                {
                    cdLab.SetActive(false);
                }
                if (notCdLab != null)
                {
                    notCdLab.SetActive(false);
                }
            }
            //点击使用技能时的cd时间 - 增加的时间
            if (GameCenter.artifactMng.IsBuyFast)
            {
                maxPower = artifactInfo.MinCD;
            }
            else
            {
                maxPower = artifactInfo.MaxCD;
            }

            //先移除，后监听
            GameCenter.abilityMng.OnGodWeaponReleased -= UsedArtifact;
            // Removing the handler first keeps a single subscription even though SetActive runs on
            // every artifact update.
            GameCenter.abilityMng.OnGodWeaponReleased += UsedArtifact;
        }
        else
        {
            // With no artifact, all bars are hidden; the labels and maxPower keep their previous
            // values.
            artifactProgressBar1.gameObject.SetActive(false);
            artifactProgressBar2.gameObject.SetActive(false);
            artifactProgressBar3.gameObject.SetActive(false);
            artifactProgressBar4.gameObject.SetActive(false);
            artifactProgressBar5.gameObject.SetActive(false);
        }
    }


    void TryUseArtifact(GameObject go)
    {
        // The collider is also disabled during cooldown in Update, so this check covers clicks
        // that arrive some other way.
        if (!beCD && artifactInfo != null)
        {
            OnClickSkillBtnActon();
        }
    }

    void UsedArtifact()
    {
        // Only starts the drain; the change of state happens in Update when the bars reach zero.
        changingCD = true;
    }

    void RefreshCD()
    {

        // Nothing is refreshed while no artifact is in use. With the speed-up the button is ready at once;
        // otherwise charging restarts from zero through ChangeCDState.
        if (artifactInfo == null)
        {
            return;
        }
        if (GameCenter.artifactMng.IsBuyFast)
        {
            maxPower = artifactInfo.MinCD;
            beCD = false;
        }
        else
        {
            maxPower = artifactInfo.MaxCD;
            beCD = true;
        }
        ChangeCDState();

    }


	//cd时的状态
    public void ChangeCDState()
    {
        // Mirrors beCD onto the shared artifact info so that other code sees the same cooldown
        // state.
        if (GameCenter.artifactMng.CurUseArtifactInfo != null)
        {
            GameCenter.artifactMng.CurUseArtifactInfo.UpdateCDstate(beCD);
        }
        if (beCD)
        {
            // Entering cooldown zeroes the bars, tap count and power so charging starts over;
            // leaving it fills the bars.
            ResetTouchState();
        }
        else
        {
            artifactProgressBar1.value = 1;
            artifactProgressBar2.value = 1;
            artifactProgressBar3.value = 1;
            artifactProgressBar4.value = 1;
            artifactProgressBar5.value = 1;
        }
        // The ready effects are shown only when out of cooldown; every array element must be
        // assigned.
        for (int i = 0; i < artifactEffectGO.Length; i++)
        {
            artifactEffectGO[i].SetActive(!beCD);
        }
      

        if (!GameCenter.artifactMng.IsBuyFast)
        {
            if (fastLab != null)
            {
                fastLab.SetActive(false);
            }
            if (cdLab != null)
            {
                cdLab.SetActive(beCD);
            }
            if (notCdLab != null)
            {
                notCdLab.SetActive(!beCD);
            }
        }
        else
        {
            if (fastLab != null)
            {
                fastLab.SetActive(true);
            }
            if (cdLab != null)
            {
                cdLab.SetActive(false);
            }
            if (notCdLab != null)
            {
                notCdLab.SetActive(false);
            }
        }

    }
	//重置点击技能的状态
    void ResetTouchState()
    {
        artifactProgressBar1.value = 0;
        artifactProgressBar2.value = 0;
        artifactProgressBar3.value = 0;
        artifactProgressBar4.value = 0;
        artifactProgressBar5.value = 0;
        touchCountInSecond = 0;
        nowPower = 0;
    }

    void Update()
    {
        if (changingCD)
        {
            nowChangingTime += Time.deltaTime;
            // Lerp clamps its factor, so the value reaches exactly 0 once the elapsed time passes
            // CDallTime. With CDallTime 1 and deltaTime 0.25 the bars read 0.75, 0.5, 0.25 and
            // then 0, and that last frame re-enters cooldown.
            float value = Mathf.Lerp(1,0,nowChangingTime/CDallTime);
            artifactProgressBar5.value= value;
            artifactProgressBar4.value= value;
            artifactProgressBar3.value= value;
            artifactProgressBar2.value= value;
            artifactProgressBar1.value= value;
            if (value <= 0)
            {
                nowChangingTime = 0;
                changingCD = false;
                beCD = true;
                ChangeCDState();
            }
        }
           
        //cd时状态为不能点击, cd时间内状态为可以点击
        GetComponent<BoxCollider>().enabled = !beCD;

        if (beCD)
        {
            // Read every frame while in cooldown, replacing the inspector defaults.
            addPowerEveryTouchSeconds = ConfigMng.Instance.GetParaRef(1027).val;//每次点击加的cd时间
            maxTouchPerSecond = ConfigMng.Instance.GetParaRef(1028).val;//最大点击次数
            addPowerEverySeconds = ConfigMng.Instance.GetParaRef(1029).val;//每秒自动增加的值

            //获取时间cd缩短系数
            int vipLev = GameCenter.mainPlayerMng.MainPlayerInfo.VipLev;
            // The VIP row's shenqizdcn factor scales the automatic charge only when the speed-up
            // is not bought.
            VIPexpRef vipRef = ConfigMng.Instance.GetVipRef(vipLev);

            //如果没有，那就增加cd时间。
            if (!GameCenter.artifactMng.IsBuyFast)
            {
                // HandleTouch adds tap power to nowPower itself.
                HandleTouch();
            }
            if (artifactInfo != null && artifactInfo.IsCanAutomactic)
            {
                if (GameCenter.artifactMng.IsBuyFast)//如果购买了加速，则系数为1；
                {
                    // With the speed-up, charge grows one unit per second toward MinCD.
                    nowPower += Time.deltaTime;
                }
                else
                {
                    // Example: addPowerEverySeconds 1 and shenqizdcn 1.5 give 1.5 per second, so a
                    // maxPower of 30 fills in 20 seconds without taps.
                    nowPower += Time.deltaTime * addPowerEverySeconds * vipRef.shenqizdcn;
                }
            }

            //修改UI显示
            artifactProgressBar1.value = (nowPower / maxPower);
            artifactProgressBar2.value = (nowPower / maxPower);
            artifactProgressBar3.value = (nowPower / maxPower);
            artifactProgressBar4.value = (nowPower / maxPower);
            artifactProgressBar5.value = (nowPower / maxPower);
            //判断是否能点击
            beCD = nowPower < maxPower;
            if (!beCD)
            {
                ChangeCDState();
            }
        }
    }

    /// <summary>
    /// Accepts a single-finger touch in its Began phase, or a left mouse press in development mode.
    /// It returns false when there is no such input, when the UI camera hits a widget, or when this
    /// second's tap cap is used up.
    /// </summary>
    bool HandleTouch()
    {
        Vector3 pos = Input.mousePosition;
        bool isValidTouch = false;
        if (!GameCenter.instance.isDevelopmentPattern)
        {
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    pos = Input.GetTouch(0).position;
                    isValidTouch = true;
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                pos = Input.mousePosition;
                isValidTouch = true;
            }
        }
        // 当前鼠标点击在UI上时
        if (!isValidTouch || UICamera.Raycast(Input.mousePosition))
        {
            return false;
        }

        // The tap window restarts once more than one real-time second has passed since it began.
        if (Time.realtimeSinceStartup - startTouchTimePoint > 1)
        {
            startTouchTimePoint = Time.realtimeSinceStartup;
            touchCountInSecond = 0;
        }

        // Example: with maxTouchPerSecond 4 and addPowerEveryTouchSeconds 0.1, taps add at most
        // 0.4 power per window.
        if (touchCountInSecond < maxTouchPerSecond)
        {
            touchCountInSecond++;
            nowPower += addPowerEveryTouchSeconds;

            Vector3 worldPos = UICamera.currentCamera.ScreenToWorldPoint(pos);
            GameObject effectGo = (GameObject)Instantiate(effectPrefabGO);
            UIEffectFly effectFly = effectGo.GetComponent<UIEffectFly>();
            // The fly target is read from the new instance before it is reparented under this
            // button and moved to the tap point.
            effectFly.destLocalPos = effectGo.transform.localPosition;
            effectGo.SetActive(true);
            effectGo.transform.parent = gameObject.transform;
            effectGo.transform.position = worldPos;
            effectGo.transform.localScale = Vector3.one;
            return true;
        }
        return false;
    }

    public void OnClickSkillBtnActon()
    {
        // The checks run in order: input lock, then silence, then target. Each failure shows a
        // client message and returns; a request is sent only with a current target, and beCD is
        // not changed here.
        if (!GameCenter.curMainPlayer.inputListener.CheckLock())
        {
            GameCenter.messageMng.AddClientMsg(58);
            return;
        }

        if (GameCenter.curMainPlayer.IsSilent)
        {
            GameCenter.messageMng.AddClientMsg(59);
            return;
        }

        if (GameCenter.curMainPlayer.CurTarget != null)
        {
            GameCenter.curMainPlayer.abilityMng.C2S_UseGodWeapon(artifactInfo.ConfigId, GameCenter.curMainPlayer.CurTarget.id);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(45);
        }
    }
}
