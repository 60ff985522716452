/*
 * Base class for the home screen entry buttons of each building. SetData draws the locked look
 * from an unlock table row, while RefreshData draws the unlocked look from the live building info
 * held in curinfo. The button handlers store curinfo as the home manager's selected info, then
 * switch to the building's window on its operation or upgrade tab, or ask the player to confirm a
 * quick upgrade. Subclasses call Init from their own setup and assign curinfo before calling
 * base.RefreshData.
 */
using UnityEngine;

public class HomeEnterBaseItem : MonoBehaviour
{
    public HomeBulidType homeFunctionType;
    public UISprite Icon;
    public UILabel titleDesName;//标题描述
    public UILabel titleName;//标题名
    public UILabel isOpen;

    [Header("功能按钮部分")]
    public UIButton bulidBtn;//功能按钮

    [Header("建筑状态部分")]
    public GameObject statePartObj;//状态根物体
    public GameObject upLevObj;//升级按钮
    public GameObject upLevingObj;//正在升级中的状态
    public UIProgressBar timeSlider;//升级中的时间条

    public UITimer timeCount;//升级剩余时间计数器

    protected NewHomePlayInfo curinfo;

    /// <summary>
    /// 事件绑定
    /// </summary>
    protected void Init()
    {
        if (bulidBtn != null)
        {
            // The function button's handler is appended with +=, while the upgrade and upgrading
            // handlers replace any earlier one with =.
            UIEventListener.Get(bulidBtn.gameObject).onClick += OpenOperationWnd;
        }
        if (upLevObj != null)
        {
            UIEventListener.Get(upLevObj).onClick = OpenUpLevSubWnd;//打开升级界面
        }
        if (upLevingObj != null)
        {
            UIEventListener.Get(upLevingObj).onClick = OnClickQuickUpLv;//快速升级
        }
    }

    //开启功能模块界面
    protected void OpenOperationWnd(GameObject go)
    {
        // Stored first because the opened window reads the selected info in its OnOpen.
        GameCenter.newhomePlayMng.GetCurSelectInfo = curinfo;
        GUIType openType = GUIType.NONE;
        // Maps the entry's building type to its window; a type outside these four leaves
        // GUIType.NONE.
        switch (homeFunctionType)
        {
            case HomeBulidType.RULING:
                openType = GUIType.RULINGHALL;
                break;
            case HomeBulidType.QUARTS:
                openType = GUIType.QUARTS;
                break;
            case HomeBulidType.FARM:
                openType = GUIType.FARM;
                break;
            case HomeBulidType.TACTICAL:
                openType = GUIType.TACTICAL;
                break;
        }

        // Opens on the operation tab with GUIType.HOME as the third argument, whereas the upgrade
        // path passes GUIType.NONE.
        GameCenter.uIMng.SwitchToUI(openType, SubGUIType.OPERATION, GUIType.HOME);
    }
    //打开升级界面
    protected void OpenUpLevSubWnd(GameObject go)
    {
        GameCenter.newhomePlayMng.GetCurSelectInfo = curinfo;
        GUIType openType = GUIType.NONE;
        switch (homeFunctionType)
        {
            case HomeBulidType.RULING:
                openType = GUIType.RULINGHALL;
                break;
            case HomeBulidType.QUARTS:
                openType = GUIType.QUARTS;
                break;
            case HomeBulidType.FARM:
                openType = GUIType.FARM;
                break;
            case HomeBulidType.TACTICAL:
                openType = GUIType.TACTICAL;
                break;
        }
        GameCenter.uIMng.SwitchToUI(openType, SubGUIType.BULIDUPLEV, GUIType.NONE);
    }
    //快速升级
    protected void OnClickQuickUpLv(GameObject go)
    {
        // Shows client message 592 with the quick-finish cost filled in. Only the confirm callback
        // sends the quick upgrade request; the cancel callback does nothing.
        GameCenter.messageMng.AddClientMsg(592,new string[] {curinfo.NeedNum.ToString() }, delegate(object[] obj)
        {
            GameCenter.newhomePlayMng.C2S_AskHomeQuickUpLev(curinfo.ServerceId);
        }, delegate (object[] obj)
        {
        });
    }

    public virtual void SetData(HomeBuildingUnlockRef _data)
    {
        // Locked look: the button is disabled, the unlock name and description are shown, and the
        // real title and status area are hidden.
        if (bulidBtn != null)
        {
            bulidBtn.isEnabled = false;
        }
        if (titleDesName != null)
        {
            titleDesName.gameObject.SetActive(true);
            titleDesName.text = _data.name;
        }
        if (titleName != null)
        {
            titleName.gameObject.SetActive(false);
        }
        if (isOpen != null)
        {
            isOpen.text = _data.des;
            isOpen.gameObject.SetActive(true);
        }
        if (statePartObj != null)
        {
            statePartObj.SetActive(false);
        }
    }


    public virtual void RefreshData(NewHomePlayInfo _data)
    {
        if (bulidBtn != null)
        {
            bulidBtn.isEnabled = true;
        }
        if (isOpen != null)
        {
            isOpen.gameObject.SetActive(false);
        }
        if (titleDesName != null)
        {
            titleDesName.gameObject.SetActive(false);
        }
        if (titleName != null)
        {
            titleName.gameObject.SetActive(true);
            // Reads curinfo rather than _data, so it draws whatever the subclass stored before
            // calling here. The title joins the building name, the text of parameter 1061 and the
            // level.
            titleName.text = curinfo.HomeName + ConfigMng.Instance.GetParaRef(1061).des + curinfo.HomeLev;
        }
        if (Icon != null)
        {
            Icon.spriteName = curinfo.HomeEnterIcon;
            Icon.MakePixelPerfect();
        }
        if (statePartObj != null)
        {
            statePartObj.SetActive(true);
        }
    }
}
