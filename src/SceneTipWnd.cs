/*
 * Fills a scene tip window, when it opens, with the current dungeon's id and its offline
 * experience and money rewards, each multiplied by the dungeon's drop multiplier. Arena, complex
 * arena, global arena and mining-grab scenes skip the filling. Amounts under 1000 go into text
 * template 114 as plain numbers, and larger ones into template 115 as thousands with one decimal.
 * CloseThis hides the window through the UI manager.
 */
using System;

public class SceneTipWnd : GUIBase
{

    public UILabel curChapetrName;

    public UILabel moneyNum;

    public UILabel expNum;

    protected override void OnOpen()
    {
        base.OnOpen();
		SceneType curSceneType = GameCenter.sceneMng.GetSceneType();
        // In these scenes the method returns before touching any label, so the labels keep their
        // previous text.
        if (curSceneType == SceneType.COMPLEXARENA||curSceneType == SceneType.ARENA||curSceneType == SceneType.GLOBALARENA || curSceneType == SceneType.MINING_GRAB)
            return;

        DungeonRef dungeonInfo = ConfigMng.Instance.GetDungeonRef(GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID);
      
        // A missing dungeon config leaves every label unchanged, since each label is checked
        // separately.
        if (curChapetrName != null&&dungeonInfo!=null)
            curChapetrName.text = dungeonInfo.id.ToString();
        if (expNum != null && dungeonInfo != null)
        {
            // Example: a reward of 800 with multiplier 1.5 gives 1200, which takes the else branch
            // and shows "1.2".
            float num = dungeonInfo.offLineExpReward * dungeonInfo.dropmulti;
            if (num < 1000)
            {
                TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(114);
                expNum.text = textRef.textReplace.Replace("#0#", num.ToString());
            }
            else
            {
                TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(115);
                // The "f1" format keeps one decimal place, so 1250 becomes "1.3" after rounding.
                expNum.text = textRef.textReplace.Replace("#0#", (num / 1000f).ToString("f1"));
            }
        }
        if (moneyNum != null && dungeonInfo != null)
        {
            float num = dungeonInfo.offLineMoneyReward * dungeonInfo.dropmulti;
            if (num < 1000)
            {
                TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(114);
                moneyNum.text = textRef.textReplace.Replace("#0#", num.ToString());
            }
            else
            {
                TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(115);
                moneyNum.text = textRef.textReplace.Replace("#0#", (num / 1000f).ToString("f1"));
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public void CloseThis()
    {
        GameCenter.uIMng.HideGUI(GUIType.SCENETIP);
    }
}
