/*
 * Shows the player's maze game inspire level, the bonus at this level and the next, and the cost
 * of the next step. Refresh runs when the window opens and on each maze info event while it is
 * bound. It looks up the config for the current and next level and switches between the upgrade
 * view and the maxed view, depending on whether a next level exists.
 */
using UnityEngine;

public class MazeInspiringDetailsSubWnd : SubWnd
{
    public UIButton closeBtn;
    public UILabel inspiringLevLab;
    public UILabel curDesLab;
    public UILabel nextDesLab;
    public GameObject fullMaxObj;
    public UIButton inspiringBtn;
    public UISprite costIcon;

    public UILabel costLab;

    void Awake()
    {
        if (closeBtn != null)
        { UIEventListener.Get(closeBtn.gameObject).onClick = delegate { this.gameObject.SetActive(false); }; }
        if (inspiringBtn != null) { UIEventListener.Get(inspiringBtn.gameObject).onClick = OnClickInspiring; }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        { GameCenter.mazeGameMng.OnMazeGameInfoEvent += Refresh; }
        else
        { GameCenter.mazeGameMng.OnMazeGameInfoEvent -= Refresh; }
    }

    void Refresh()
    {
        if (GameCenter.mazeGameMng.CurMazeGameInfo == null) return;
        int curLv = GameCenter.mazeGameMng.CurMazeGameInfo.CurInspareLv;
        if (inspiringLevLab != null)
        { inspiringLevLab.text = curLv.ToString(); }

        // Both lookups pass the same second argument, 3, so the current and next entries come from
        // the same set.
        DungeonInspireRef _curInspareRef = ConfigMng.Instance.GetDungeonInspireRef(curLv, 3);
        DungeonInspireRef _nextInspareRef = ConfigMng.Instance.GetDungeonInspireRef(curLv + 1, 3);

        if (curDesLab != null)
        { curDesLab.text = _curInspareRef.addGs; }

        // A missing next-level entry means the level is at its maximum. In that case the max
        // marker shows and the button and next-level text hide.
        if (_nextInspareRef != null)
        {
            if (nextDesLab != null)
            { nextDesLab.text = _nextInspareRef.addGs; }
            if (fullMaxObj != null) { fullMaxObj.SetActive(false); }
            if (inspiringBtn != null) { inspiringBtn.gameObject.SetActive(true); }
            if (nextDesLab != null) { nextDesLab.gameObject.SetActive(true); }
            // The cost comes from the current level's entry, and a preview item built from its id
            // supplies the icon name.
            EquipmentInfo _info = new EquipmentInfo(_curInspareRef.cost.eid, EquipmentBelongTo.PREVIEW, 0);

            if (_info != null)
            {
                if (costIcon != null) { costIcon.spriteName = _info.ImageMap; }
                if (costLab != null) { costLab.text = _curInspareRef.cost.count.ToString(); }
            }
        }
        else
        {
            if (fullMaxObj != null) { fullMaxObj.SetActive(true); }
            if (nextDesLab != null) { nextDesLab.gameObject.SetActive(false); }
            if(inspiringBtn!=null)inspiringBtn.gameObject.SetActive(false);
        }
    }

    void OnClickInspiring(GameObject go) {
        // Only sends the request; the labels change when the manager raises the info event and
        // Refresh runs.
        GameCenter.mazeGameMng.C2S_AskMazeGameEncouraged();    
    }





}
