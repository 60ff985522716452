/*
 * Shows the main player's current peak level: a preview model dressed for the player's profession,
 * the level icon, requirement rows for the next level, the gs gain of that next level, and whether
 * the box and point buttons are unlocked. The buttons open child panels or ask the server to raise
 * the level. OnOpen resets canUpLv, refreshes the red markers and requests exp exchange data. The
 * manager's exp-change and level events then call ShowData, and HandEvent binds and unbinds those
 * handlers. Every refresh rereads PeakLv and the config, so the view always reflects the current
 * manager state.
 */
using UnityEngine;

public class LegendarySubWnd : SubWnd
{
    public UITexture modelTex;

    public GameObject totalLvGo;
    public UISprite legendaryLvIcon;
    
    public UIButton legendaryBoxBtn;
    public UISpriteEx legendaryBoxIcon;
    public UILabel legendaryBoxLab;

    public UIButton legendaryPointBtn;
    public UISpriteEx legendaryPointIcon;
    public UILabel legendaryPointLab;
    
    public UIButton legendaryExpBtn;

    public LegendaryLevelLockyPanel boxPanelUI;
    public PeakednessSubWnd peadkAddPointUI;
    public LegendaryExpChangeUI legendaryExpChangeUI;
    public LegendaryUpShowUI legendaryUpShowUI;

    public GameObject legendaryAddPointRed;

    [Header("升阶")]
    public UIButton desBtn;
    public UIButton upLegendaryLvBtn;
    public UIGrid needGrid;
    public LegendaryUpNeedItem[] needItems;
    public UILabel addGsLab;
    public GameObject upGo;
    public GameObject maxGo;
    public GameObject redPoint;

    /// <summary>
    /// Cleared by CallBackFinish when any visible requirement row reports unmet, and set back to
    /// true on each OnOpen.
    /// </summary>
    private bool canUpLv = true;

    /// <summary>
    /// Handlers are assigned with "=", so each button gets exactly one click handler; any button
    /// left unassigned in the inspector is skipped.
    /// </summary>
    private void Awake()
    {
        if (legendaryBoxBtn != null)
        {
            UIEventListener.Get(legendaryBoxBtn.gameObject).onClick = OnClickBoxBtn;
        }

        if (legendaryPointBtn != null)
        {
            UIEventListener.Get(legendaryPointBtn.gameObject).onClick = OnClickPointBtn;
        }

        if (legendaryExpBtn != null)
        {
            UIEventListener.Get(legendaryExpBtn.gameObject).onClick = OnClickExpBtn;
        }

        if (desBtn != null)
        {
            UIEventListener.Get(desBtn.gameObject).onClick = OnClickDesBtn;
        }

        if (upLegendaryLvBtn != null)
        {
            UIEventListener.Get(upLegendaryLvBtn.gameObject).onClick = OnClickUpLvBtn;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // Reset before new data arrives so that an unmet row from an earlier opening does not
        // carry over.
        canUpLv = true;

        SetRedPoint();

        // ShowData is not called here; the view fills when the manager raises the events bound in
        // HandEvent after this request is answered.
        GameCenter.legendaryLevelMng.C2S_AskExChangeExpData();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Binds with true and unbinds with false using the same handlers, so repeated open/close
    /// cycles do not stack duplicate calls.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.mainPlayerMng.UpdateRedPointFun +=  SetRedPoint;

            GameCenter.legendaryLevelMng.OnGetLegendaryExpChangeEvent += ShowData;
            GameCenter.legendaryLevelMng.OnGetLegendaryLevelEvent += ShowData;
        }
        else
        {
            GameCenter.mainPlayerMng.UpdateRedPointFun -= SetRedPoint;

            GameCenter.legendaryLevelMng.OnGetLegendaryExpChangeEvent -= ShowData;
            GameCenter.legendaryLevelMng.OnGetLegendaryLevelEvent -= ShowData;
        }
    }

    /// <summary>
    /// Each marker shows only when the function is open and the manager reports the matching tip
    /// tag: LegendaryLevel for the add-point marker, LegendaryCanUp for the upgrade marker.
    /// </summary>
    private void SetRedPoint()
    {
        if(legendaryAddPointRed != null)
        {
            legendaryAddPointRed.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.LEGENDARYLEVEL) && 
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LegendaryLevel));
        }
        if(redPoint != null)
        {
            redPoint.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.LEGENDARYLEVEL) && 
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LegendaryCanUp));
        }
    }

    private void OnClickBoxBtn(GameObject _go)
    {
        if (boxPanelUI != null)
        {
            boxPanelUI.gameObject.SetActive(true);
        }
    }

    private void OnClickPointBtn(GameObject _go)
    {
        if (peadkAddPointUI != null)
        {
            peadkAddPointUI.gameObject.SetActive(true);
        }
    }

    private void OnClickExpBtn(GameObject _go)
    {
        if (legendaryExpChangeUI != null)
        {
            legendaryExpChangeUI.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reads config for PeakLv and PeakLv+1. At the top level nextData is null, and SetShowUI turns
    /// that into "Max" texts. The panel opens only when config exists for the current level.
    /// </summary>
    private void OnClickDesBtn(GameObject _go)
    {
        if (legendaryUpShowUI != null)
        {
            LegendaryLevelRef curData = ConfigMng.Instance.GetLegendaryLevelRef(GameCenter.mainPlayerMng.MainPlayerInfo.PeakLv);
            LegendaryLevelRef nextData = ConfigMng.Instance.GetLegendaryLevelRef(GameCenter.mainPlayerMng.MainPlayerInfo.PeakLv + 1);
            if (curData != null)
            {
                legendaryUpShowUI.gameObject.SetActive(true);

                legendaryUpShowUI.SetShowUI(curData, nextData);
            }
        }
    }

    /// <summary>
    /// Only sends the request; the view updates when the level event arrives.
    /// </summary>
    private void OnClickUpLvBtn(GameObject _go)
    {
        GameCenter.legendaryLevelMng.C2S_AskUpPeakLv();
    }

    /// <summary>
    /// The model, icon and requirement rows refresh only when config exists for the current level,
    /// while the next-level part below always runs.
    /// </summary>
    private void ShowData()
    {
        LegendaryLevelRef curData = ConfigMng.Instance.GetLegendaryLevelRef(GameCenter.mainPlayerMng.MainPlayerInfo.PeakLv);
        if (curData != null)
        {
            // Profession values 3, 6 and 9 pick dressId entries 0, 1 and 2. Any other profession,
            // or a list too short, leaves dressId at 0. Example: Prof 6 with a two-entry list uses
            // entry [1].
            int dressId = 0;
            if (GameCenter.mainPlayerMng.MainPlayerInfo.Prof == 3)
            {
                dressId = curData.dressId.Count > 0 ? curData.dressId[0] : 0;
            }
            else if (GameCenter.mainPlayerMng.MainPlayerInfo.Prof == 6)
            {
                dressId = curData.dressId.Count > 1 ? curData.dressId[1] : 0;
            }
            else if (GameCenter.mainPlayerMng.MainPlayerInfo.Prof == 9)
            {
                dressId = curData.dressId.Count > 2 ? curData.dressId[2] : 0;
            }

            if (modelTex != null)
            {
                GameCenter.previewManager.TryPreviewSinglePlayer(GameCenter.mainPlayerMng.MainPlayerInfo, modelTex, dressId);
            }

            if (legendaryLvIcon != null)
            {
                legendaryLvIcon.spriteName = curData.peakPic;
            }

            if (totalLvGo != null)
            {
                // The total-level object is hidden when the level's picture name is empty.
                totalLvGo.SetActive(curData.peakPic != string.Empty);
            }

            // needItems must be assigned; each row sets its own visibility and reports back
            // through CallBackFinish.
            for (int i = 0; i < needItems.Length; i++)
            {
                if (needItems[i] != null)
                {
                    needItems[i].SetLegendaryUpNeedItemData(curData, CallBackFinish);
                }
            }
        }

        // Repositioning runs after the rows have toggled themselves, so the grid closes the gaps
        // left by hidden rows.
        if (needGrid != null)
        {
            needGrid.Reposition();
        }

        // A null next level means the cap is reached: upGo hides, maxGo shows, and addGsLab keeps
        // its previous text.
        LegendaryLevelRef nextData = ConfigMng.Instance.GetLegendaryLevelRef(GameCenter.mainPlayerMng.MainPlayerInfo.PeakLv + 1);
        if (addGsLab != null && nextData != null)
        {
            addGsLab.text = nextData.gs.ToString();
        }

        if (upGo != null)
        {
            upGo.SetActive(nextData != null);
        }

        if (maxGo != null)
        {
            maxGo.SetActive(nextData == null);
        }

        //升阶点开启
        bool isOpen = GameCenter.mainPlayerMng.MainPlayerInfo.PeakLv >= ConfigMng.Instance.GetParaRef(1235).val;
        // isOpen compares PeakLv with the value of parameter 1235. For example, with a value of 5,
        // level 4 locks both buttons (collider off, icon gray, hint label shown) and level 5
        // unlocks them.
        if (legendaryBoxIcon != null && legendaryBoxLab != null && legendaryBoxBtn != null)
        {
            legendaryBoxBtn.GetComponent<BoxCollider>().enabled = isOpen;
            legendaryBoxIcon.IsGray = isOpen ? UISpriteEx.ColorGray.colorfull : UISpriteEx.ColorGray.gray;
            legendaryBoxLab.gameObject.SetActive(!isOpen);
        }

        if (legendaryPointIcon != null && legendaryPointLab != null && legendaryPointBtn != null)
        {
            legendaryPointBtn.GetComponent<BoxCollider>().enabled = isOpen;
            legendaryPointIcon.IsGray = isOpen ? UISpriteEx.ColorGray.colorfull : UISpriteEx.ColorGray.gray;
            legendaryPointLab.gameObject.SetActive(!isOpen);
        }
    }

    /// <summary>
    /// Receives the result of each visible row; once any row reports unmet, canUpLv stays false
    /// until the next OnOpen.
    /// </summary>
    private void CallBackFinish(bool isFinish)
    {
        if (!isFinish && canUpLv)
        {
            canUpLv = false;
        }
    }
}
