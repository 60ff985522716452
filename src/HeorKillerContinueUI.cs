/*
 * Popup shown between hero-killer stages. When enabled, it reads the entry for the current stage
 * and either offers continue and cancel with an auto-continue countdown, or shows only the back
 * button. The countdown is a self-restarting coroutine started by name, so OnDisable can stop it
 * by name and restore the confirm label's base text saved in OnEnable. Continue asks the server to
 * proceed, switches the UI to GUIType.NONE and hides the popup; cancel asks to quit the dungeon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeorKillerContinueUI : GUIBase {
    public ItemUIContainer container;
    public UILabel label;
    public UIButton continueBtn;
    public UIButton cancel;
    public UIButton back;
    public UILabel confirmLabel;

    //倒计时字段
    protected string timeLableContent;
    public int coldTime = 6;
    private int coldTimeStart;

    void Awake() {
        mutualExclusion = false;
        layer = GUIZLayer.TOPWINDOW;
        // Keeps the inspector's starting count so each showing can restart the countdown from it.
        coldTimeStart = coldTime;
    }

    void OnEnable() {
        // Saved before any countdown suffix is added. OnDisable restores it, so a later OnEnable
        // does not capture text that already carries a count.
        timeLableContent = confirmLabel.text;
        Refresh();
    }

    void OnDisable() {
        StopCoroutine("ChatColdTime");
        confirmLabel.text = timeLableContent;
    }
    void Refresh() {
        var dic = GameCenter.heroKillerMng.infoDic;
        List<EquipmentInfo> rewards = GameCenter.heroKillerMng.rewardList;

        int process = GameCenter.heroKillerMng.CurProcess;
        if (dic.ContainsKey(process)) {

            // A stage nobody has killed gets the lose text in end mode, and any other state offers
            // continuing with a countdown. With no entry for the stage, the complete text is shown
            // in end mode.
            if (dic[process].monsterState == HeroKillerInfo.MonsterState.NoOneKillMe) {
                TextReplaceConfigRef dbTextReplaceConfigRef1 = ConfigMng.Instance.GetTextReplaceConfigRef(HEROKILLER_TEXT_ID_LOSE);
                if (dbTextReplaceConfigRef1 != null)
                {
                    SetMode(dbTextReplaceConfigRef1.textReplace, false, true);
                }
            }
            else {
                TextReplaceConfigRef dbTextReplaceConfigRef1 = ConfigMng.Instance.GetTextReplaceConfigRef(HEROKILLER_TEXT_ID_COMPLETE);
                if (dbTextReplaceConfigRef1 != null)
                {
                    SetMode(dbTextReplaceConfigRef1.textReplace, true, false);
                    coldTime = coldTimeStart;
                    StartCoroutine("ChatColdTime");
                }
            }
        }
        else {
            TextReplaceConfigRef dbTextReplaceConfigRef1 = ConfigMng.Instance.GetTextReplaceConfigRef(HEROKILLER_TEXT_ID_COMPLETE);
            if (dbTextReplaceConfigRef1 != null)
            {
                SetMode(dbTextReplaceConfigRef1.textReplace, false, true);
            }
        }
        container.RefreshItems(rewards, 4, rewards.Count);
    }

    protected override void OnOpen() {
        base.OnOpen();
    }

    protected override void OnClose() {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if (_bind) {
        }
        else {
        }
    }

    public void ContinueKill() {
        GameCenter.heroKillerMng.C2S_AskContinueKill();
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        GameCenter.uIMng.HideGUI(GUIType.HEROKILLERCONTINUE);
    }

	#region consts
    const int HEROKILLER_TEXT_ID_LOSE = 37;
    const int HEROKILLER_TEXT_ID_COMPLETE = 38;
	#endregion 

    public void Cancel() {
        GameCenter.dungeonMng.C2S_RequestQuitDG();
        GameCenter.uIMng.HideGUI(GUIType.HEROKILLERCONTINUE);
    }

    protected void SetMode(string _tip, bool _continue, bool _isEnd) {
        label.text = _tip;
        continueBtn.gameObject.SetActive(_continue);
        cancel.gameObject.SetActive(_continue);
        back.gameObject.SetActive(_isEnd);
    }

    /// <summary>
    /// With coldTime 6, the label reads (5), (4) through (1) one second apart. On the sixth second
    /// coldTime reaches 0 and ContinueKill runs without player input.
    /// </summary>
    IEnumerator ChatColdTime() {
        yield return new WaitForSeconds(1);//彈出這個UI之后，等待一秒再開始減少
        --coldTime;
        if (coldTime > 0) {
            //下一秒
            confirmLabel.text = timeLableContent + "(" + coldTime + ")";
            StartCoroutine("ChatColdTime");
        }
        else {
            confirmLabel.text = timeLableContent;
            StopCoroutine("ChatColdTime");
            ContinueKill();
        }
    }
}
