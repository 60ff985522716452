/*
 * Fills one row of the previous season's ranking with a player's wins, dan, head icon, name,
 * level, honor, server and worship state, and lets the viewer worship that player. The row keeps
 * the data it was given, so the worship button can send that player's uid and server id. Worship
 * is requested only while the current player's season_state is 0; otherwise a client message is
 * shown.
 */
using UnityEngine;
using st.net.NetBase;
public class StrideArenaHistoryRankingItem : MonoBehaviour {
    public UILabel winNumLab;
    public UILabel danNumLab;
    public UISprite danIcon;
    public UISprite headIcon;
    public UILabel playerNameLab;
    public UILabel playerLevLab;
    public UILabel vipLab;
    public UILabel progressValLab;
    public UILabel serverLab;
    public UILabel worshipNumLab;
    public UIButton worShipBtn;
    /// <summary>
    /// The last data passed to SetData, read by the worship click.
    /// </summary>
    protected global_arena_last_ranklist_info curdata;
	// Use this for initialization
	void Awake () {
        if(worShipBtn != null)
        {
            UIEventListener.Get(worShipBtn.gameObject).onClick = OnClickWorShip;
        }
    }

    void OnClickWorShip(GameObject go)
    {
        if(GameCenter.strideArenaMng.GetCurSinglePlayerStrideArenaInfo.season_state == 0)
        {
            // curdata is set only in SetData, so the request carries the ids of the entry the row
            // was last filled with.
            GameCenter.strideArenaMng.C2S_AskStrideArenaWorShip(curdata.uid,curdata.server_id);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(723);
        }
    }
    public void SetData(global_arena_last_ranklist_info _data)
    {
        if (_data == null)
            return;
        curdata = _data;
        if (winNumLab != null)
        {
            winNumLab.text = _data.win_time.ToString();
        }
        // The rank field is the dan level key; if no config exists, the dan label and icon are
        // left unchanged.
        StrideArenadanlevelRef dan = ConfigMng.Instance.GetStrideArenadanlevelRef((int)_data.rank);
        if (danNumLab != null && dan != null)
        {
            danNumLab.text = dan.name;
        }
        if (danIcon != null && dan != null)
        {
            danIcon.spriteName = dan.item;
        }
        if (headIcon != null)
        {
            PlayerHeadIconRef headConfig = ConfigMng.Instance.GetPlayerHeadIconRef((int)_data.head_id);
            headIcon.spriteName = headConfig.iconName;
        }
        if (playerNameLab != null)
        {
            playerNameLab.text = _data.name;
        }
        if(playerLevLab != null)
        {
            playerLevLab.text = _data.lev.ToString();
        }
        if(vipLab != null)
        {
            // Text config 274 supplies the prefix placed before the number.
            vipLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(274).textReplace + _data.lev;
        }
        if (progressValLab != null)
        {
            progressValLab.text = _data.honor.ToString();
        }
        if (serverLab != null)
        {
            serverLab.text = _data.server_name;
        }
        if(worshipNumLab != null)
        {
            // can_worship decides what is shown: nonzero shows the worship count label and zero
            // shows the button, so exactly one of the two is visible when both are assigned.
            worshipNumLab.gameObject.SetActive(_data.can_worship != 0);
            worshipNumLab.text = _data.be_worship_time.ToString();
        }
        if(worShipBtn != null)
        {
            worShipBtn.gameObject.SetActive(_data.can_worship == 0);
        }
    }
}
