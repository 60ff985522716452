/*
 * Shows the current maze game event and offers its choices. Refresh runs on the maze manager's
 * event signal while the window is bound. It looks up the affair config for the current event id
 * and picks a panel: type 401 uses the invasion part, and every other type uses the first part.
 * Within the first part, SetActiveAll shows the confirm group for types 1, 301 and 501, the
 * monster group for 101 and the box group for 201. Every accepting button sends the current event
 * id to the server and closes, and every refusing button only closes.
 */
using UnityEngine;
using st.net.NetBase;

public class MazeIncidentEventSubWnd : SubWnd
{
    public UIButton closeBtn;
    [Header("收益 背包 宝箱 打怪")]
    public GameObject partOne;
    public UILabel eventNameLab;
    public UISprite eventIconOne;
    public GameObject point;
    protected ItemUI itemui;
    public UILabel nameLabOne;
    public GameObject confimrObj;
    public UIButton confirmBagBtn;
    public GameObject boxObj;
    public UIButton buyBoxBtn;
    public UILabel costLab;
    public UIButton refuseBoxBtn;
    public GameObject challgeMonsterObj;
    public UIButton challgeMonsterBtn;
    public UIButton cancleBtn;
    public UIButton sweepMonsterBtn;

    [Header("入侵")]
    public GameObject partTwo;
    public UISprite eventIconTwo;
    public UILabel nameLabTwo;
    public UILabel serverLab;
    public UILabel playerLvLab;
    public UILabel playerFightLab;
    public UIButton refuseInvadeBtn;
    public UIButton invasionBtn;

    /// <summary>
    /// This holds the event data read by Refresh and by SetActiveAll for the monster buttons and
    /// the invader's details.
    /// </summary>
    protected SingleMazeGameEventData info;

    void Awake()
    {
        if (closeBtn != null)
        { UIEventListener.Get(closeBtn.gameObject).onClick = delegate { CloseUI(); }; }

        // The buy, challenge, sweep and invade buttons send a request, while the refuse and cancel
        // buttons only close the window.
        if (confirmBagBtn != null) { UIEventListener.Get(confirmBagBtn.gameObject).onClick = OnClickConfirm; }
        if (buyBoxBtn != null) { UIEventListener.Get(buyBoxBtn.gameObject).onClick = OnClickBuyBox; }
        if (refuseBoxBtn != null) { UIEventListener.Get(refuseBoxBtn.gameObject).onClick = OnClickRefuseBox; }

        if (challgeMonsterBtn != null) { UIEventListener.Get(challgeMonsterBtn.gameObject).onClick = OnClickChallgeMonster; }
        if (cancleBtn != null) { UIEventListener.Get(cancleBtn.gameObject).onClick = OnClickCancelChallgeMonster; }
        if (sweepMonsterBtn != null) { UIEventListener.Get(sweepMonsterBtn.gameObject).onClick = OnClickSweepMonster; }

        if (refuseInvadeBtn != null) { UIEventListener.Get(refuseInvadeBtn.gameObject).onClick = OnClickCancelInvasion; }
        if (invasionBtn != null) { UIEventListener.Get(invasionBtn.gameObject).onClick = OnClickInvasion; }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Refresh is tied only to this event, and OnOpen does not call it. The window therefore shows
    /// what the last event signal filled in.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        { GameCenter.mazeGameMng.OnMazeGameEvent += Refresh; }
        else
        { GameCenter.mazeGameMng.OnMazeGameEvent -= Refresh; }
    }

    /// <summary>
    /// 点击确定
    /// </summary>
    /// <param name="go"></param>
    void OnClickConfirm(GameObject go) {

        // Sends the manager's current event id, so the answer always refers to the event this
        // window displays.
        GameCenter.mazeGameMng.C2S_AskMazeGameEvent(GameCenter.mazeGameMng.CurMazeGameEventid);
        CloseUI();
    }

    /// <summary>
    /// 点击购买
    /// </summary>
    /// <param name="go"></param>
    void OnClickBuyBox(GameObject go) {
        GameCenter.mazeGameMng.C2S_AskMazeGameEvent(GameCenter.mazeGameMng.CurMazeGameEventid);
        CloseUI();
    }
    /// <summary>
    /// 拒绝购买
    /// </summary>
    /// <param name="go"></param>
    void OnClickRefuseBox(GameObject go) { CloseUI(); }

    /// <summary>
    /// 挑战怪物
    /// </summary>
    /// <param name="go"></param>
    void OnClickChallgeMonster(GameObject go)
    {
        GameCenter.mazeGameMng.C2S_AskMazeGameEvent(GameCenter.mazeGameMng.CurMazeGameEventid);
        CloseUI();
    }
    /// <summary>
    /// 取消打怪
    /// </summary>
    /// <param name="go"></param>
    void OnClickCancelChallgeMonster(GameObject go) { CloseUI(); }
    /// <summary>
    /// 扫荡怪物
    /// </summary>
    /// <param name="go"></param>
    void OnClickSweepMonster(GameObject go) {
        GameCenter.mazeGameMng.C2S_AskMazeGameEvent(GameCenter.mazeGameMng.CurMazeGameEventid);
        CloseUI();
    }

    /// <summary>
    /// 邀请入侵
    /// </summary>
    /// <param name="go"></param>
    void OnClickInvasion(GameObject go) {
        GameCenter.mazeGameMng.C2S_AskMazeGameEvent(GameCenter.mazeGameMng.CurMazeGameEventid);
        CloseUI();
    }
    /// <summary>
    /// 拒绝入侵
    /// </summary>
    /// <param name="go"></param>
    void OnClickCancelInvasion(GameObject go) { CloseUI(); }

    /// <summary>
    /// 刷新界面
    /// </summary>
    void Refresh() {

        MazeGameAffairRef curMazeRef = ConfigMng.Instance.GetMazeGameAffairRef(GameCenter.mazeGameMng.CurMazeGameEventid);
        // The data is stored before the config check and before SetActiveAll, because SetActiveAll
        // reads it for type 101.
        info = GameCenter.mazeGameMng.CurMazeGameEventData;

        if (curMazeRef == null) { return; }

        //控制入侵与下面的部分是不同的
        if (partTwo != null && partOne != null)
        {
            // Type 401 shows only the second part, and any other type shows only the first part.
            partOne.SetActive((curMazeRef.type != 401));
            partTwo.SetActive(curMazeRef.type == 401);
        }

        if (curMazeRef.type != 401)
        {
            SetActiveAll(curMazeRef.type);

            if (eventNameLab != null)
            { eventNameLab.text = curMazeRef.desOne; }

            if (point != null)
            {
                point.SetActive((curMazeRef.type == 201));
                if (curMazeRef.type == 201)
                {
                    // The item preview is created once under the point object and reused on later
                    // refreshes.
                    if (itemui == null) { itemui = ItemUI.CreatNew(point.transform, Vector3.zero, Vector3.one, true); }
                    itemui.gameObject.SetActive(true);
                    // For type 201 the icon field is read as an item id. int.Parse throws if that
                    // text is not a number.
                    itemui.FillInfo(new EquipmentInfo(int.Parse(curMazeRef.icon), EquipmentBelongTo.PREVIEW, 0));
                }
            }

            if (eventIconOne != null)
            {
                // For type 201 the sprite is hidden because the item preview stands in its place,
                // though its sprite name is still assigned.
                eventIconOne.gameObject.SetActive(!(curMazeRef.type == 201));
                eventIconOne.spriteName = curMazeRef.icon;
            }

            // The config text marks line breaks with the two characters "/n", which are turned
            // into real newlines here.
            if (nameLabOne != null)
            { nameLabOne.text = curMazeRef.desTwo.Replace("/n", "\n"); }

            // Only the box event shows a price; the cost label is hidden for every other type.
            if (curMazeRef.type == 201)
            {
                if (costLab != null)
                {
                    costLab.gameObject.SetActive(true);
                    costLab.text = curMazeRef.price.count.ToString();
                }
            }
            else
            {
                if (costLab != null) { costLab.gameObject.SetActive(false); }
            }
        }
        else
        {
            // Without event data the invader fields keep whatever they showed before.
            if (info == null) { return; }

            // The head icon name is looked up in the player head config by the event's head_id.
            if (eventIconTwo != null)
            { eventIconTwo.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef(info.head_id).iconName; }
            if (nameLabTwo != null) { nameLabTwo.text = info.name; }
            if (serverLab != null) { serverLab.text = info.servername; }
            // The level label is text replace entry 274 followed by the level number.
            if (playerLvLab != null) { playerLvLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(274).textReplace + info.lev; }
            if (playerFightLab != null) { playerFightLab.text = info.fighting.ToString(); }
        }
    }

    /// <summary>
    /// Hides all three action groups first and then shows the one for the type, so an unlisted type
    /// leaves all three hidden.
    /// </summary>
    void SetActiveAll(int _type) {

        if (confimrObj != null) { confimrObj.SetActive(false); }
        if (boxObj != null) { boxObj.SetActive(false); }
        if (challgeMonsterObj != null) { challgeMonsterObj.SetActive(false); }

        switch (_type) {

            case 1:
            case 301:
            case 501:
                {
                    if (confimrObj != null) { confimrObj.SetActive(true); }
                    break;
                }
            case 101:
                {
                    if (challgeMonsterObj != null) { challgeMonsterObj.SetActive(true); }
                    // monster_type 1 shows only the sweep button, and any other value shows
                    // challenge and cancel. With no event data the buttons keep their previous
                    // state.
                    if (info != null) {

                        if (sweepMonsterBtn != null) { sweepMonsterBtn.gameObject.SetActive((info.monster_type == 1)); }
                        if (cancleBtn != null) { cancleBtn.gameObject.SetActive(!(info.monster_type == 1)); }
                        if (challgeMonsterBtn != null) { challgeMonsterBtn.gameObject.SetActive(!(info.monster_type == 1)); }
                    }

                    break;
                }
            case 201:
                {
                    if (boxObj != null) { boxObj.SetActive(true); }
                    break;
                }
        }
    }
}
