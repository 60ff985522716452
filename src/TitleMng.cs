/*
 * Keeps the client's record of player titles, the title in use and the title level, fed by four
 * server messages and by requests sent through NetMsgMng. A title request first fills the
 * dictionary with every configured title, then the e10b reply removes or replaces entries and sets
 * the title in use. The e10c message changes only the title in use, and e10a adds or replaces one
 * unlocked title. Listeners hear of changes through RefreshState and OnTitleLevUpdate, and the
 * title red point is recomputed after each unlock.
 */
using UnityEngine;
using System.Collections.Generic;

using st.net.NetBase;
using st.net;

public class TitleMng
{
    /// <summary>
    /// Stays false until the first level packet is handled, so the level-up window is not opened
    /// for the initial level value.
    /// </summary>
    private bool isInite = false;
    protected int curlev = 1;
    public System.Action OnTitleLevUpdate;
    /// <summary>
    /// Keyed by title ID; after C2S_AskTitle it holds every configured title, and server entries
    /// replace them as they arrive.
    /// </summary>
    private Dictionary<int, TitleInfo> titleDictionary = new Dictionary<int, TitleInfo>();
    /// <summary>
    /// Per-property changes from the latest level packet, rebuilt on each one.
    /// </summary>
    public List<ProperSinger> TitleUpLevProperList = new List<ProperSinger>();
    public int titleExp;
    public int titleLev{
        get { return curlev; }
        set {
            if (curlev != value) {
                curlev = value;
                if (isInite) {
                    GameCenter.uIMng.GenGUI(GUIType.TITLEUPLEV, true);
                }
            }
        }
    }
    /// <summary>
    /// Builds a new list from the dictionary values on each access, so adding to or removing from
    /// it leaves the stored titles unchanged.
    /// </summary>
    public List<TitleInfo> TitleList {
        get {
            return new List<TitleInfo>(titleDictionary.Values);
        }
    }

    private TitleInfo curUseTitle;
    public TitleInfo CurUseTitle {
        get { return curUseTitle; }
        set 
        {
            // Only a change of reference reaches the player info, and null is sent as title ID 0.
            if (this.curUseTitle != value) {
                this.curUseTitle = value;
                if (curUseTitle != null) {
                    GameCenter.mainPlayerMng.MainPlayerInfo.UpdateTitle(curUseTitle.ID);
                }
                else {
                    GameCenter.mainPlayerMng.MainPlayerInfo.UpdateTitle(0);
                }                
            }
        }
    }   

    public System.Action<TitleInfo> UpdateTitle;

    public System.Action RefreshState;

    /// <summary>
    /// An existing instance has its handlers unregistered before Init registers them again, so no
    /// handler is registered twice. The ref argument is never reassigned, so callers must keep the
    /// returned instance.
    /// </summary>
    public static TitleMng CreateNew(ref TitleMng _titleMng)
    {
        if (_titleMng == null) {
            TitleMng titleMng = new TitleMng();
            titleMng.Init();
            return titleMng;
        }
        else
        {
            _titleMng.UnRegist();
            _titleMng.Init();
            return _titleMng;
        }                   
    }

    /// <summary>
    /// 页面数据初始化
    /// </summary>
    protected virtual void Init()
    {
        MsgHander.Regist(0xE10B, S2C_GetTitleList);
        MsgHander.Regist(0xE10C, S2C_GetUseTitle);
        MsgHander.Regist(0xE10A, S2C_UnlockTitle);
        MsgHander.Regist(0xE10F, S2C_GetTitleUpLevInfo);
    }

    protected virtual void UnRegist()
    {
        MsgHander.UnRegist(0xE10B, S2C_GetTitleList);
        MsgHander.UnRegist(0xE10C, S2C_GetUseTitle);
        MsgHander.UnRegist(0xE10A, S2C_UnlockTitle);
        MsgHander.UnRegist(0xE10F, S2C_GetTitleUpLevInfo);
    }

    private void S2C_GetTitleList(Pt _pt)
    {
        pt_ret_titles_e10b rs = _pt as pt_ret_titles_e10b;
        if (rs != null)
        {
            List<title_obj> titles = rs.titles;
            for (int i = 0; i < titles.Count; i++)
            {
                // An entry already present with a negative lasttime is removed. Any other entry,
                // including a new ID with a negative lasttime, is stored as a fresh TitleInfo. For
                // example, title 5 present with lasttime -1 is dropped, while absent title 7 with
                // lasttime -1 is added.
                if (titleDictionary.ContainsKey((int)titles[i].title) && titles[i].lasttime < 0)
                {
                    titleDictionary.Remove((int)titles[i].title);
                }
                else
                {
                    TitleInfo titleInfo = new TitleInfo(titles[i]);
                    if (titleInfo != null)
                    {
                        titleDictionary[titleInfo.ID] = titleInfo;
                    }
                }
            }
            // A used value of 0 means no title. Any other value must already be a dictionary key,
            // or the indexer throws.
            if (rs.used == 0)
            {
                CurUseTitle = null;
                
            }
            else
            {
                CurUseTitle = titleDictionary[(int)rs.used];
                
            }

            if (RefreshState != null)
            {
                RefreshState();
            }
        }  
    }


    private void S2C_GetUseTitle(Pt _pt)
    {
        pt_use_someone_title_e10c rs = _pt as pt_use_someone_title_e10c;
        if (rs!=null)//返回玩家当前使用的称号
        {
            if (rs.title == 0)
            {
                CurUseTitle = null;
                
            }
            else
            {
                // Same rule as the list reply: 0 clears the title, and any other ID must already
                // be a key.
                CurUseTitle = titleDictionary[(int)rs.title];
                
            }

            if (RefreshState != null)
            {
                RefreshState();
            }
          
        }
    }

    private void S2C_GetTitleUpLevInfo(Pt _pt)
    {
        pt_usr_title_e10f rs = _pt as pt_usr_title_e10f;
        if (rs != null) {
            TitleUpLevProperList.Clear();
            for (int i = 0, iMax = rs.chgProp.Count; i < iMax; i++) {
                TitleUpLevProperList.Add(new ProperSinger((ActorPropertyTag)rs.chgProp[i].type, (int)rs.chgProp[i].curnum, (int)rs.chgProp[i].addnum));
            }
            // The level is assigned before isInite is set. The first packet therefore stores the
            // level silently, and only later level changes open the level-up window.
            titleLev = (int)rs.titlelev;
            titleExp = (int)rs.titleexp;
            isInite = true;
            if (OnTitleLevUpdate != null) {
                OnTitleLevUpdate();
            }
        }
    }

    protected void ChangeTitle(TitleInfo _info)
    {
        if (_info != null) {
            GameCenter.curMainPlayer.headTextCtrl.SetTitleSprite(_info.IconName);
        }
        else
        {
            // An empty sprite name is passed when there is no title.
            GameCenter.curMainPlayer.headTextCtrl.SetTitleSprite(string.Empty);
        }
       
    }
    private void S2C_UnlockTitle(Pt _pt)
    {
        pt_acquire_new_title_e10a rs = _pt as pt_acquire_new_title_e10a;
        if (rs != null)
        {
            TitleInfo info = new TitleInfo(rs);
            // Client message 145, with the title's name, is shown only for IDs not yet in the
            // dictionary. The entry is stored either way.
            if (!titleDictionary.ContainsKey((int)rs.title))
            {
                GameCenter.messageMng.AddClientMsg(145, new string[] { info.TitleRef.name });
            }   
            if (info != null)
            {
                titleDictionary[(int)rs.title] = info;               
            }
            
            if (RefreshState != null)
            {
                RefreshState();
            }
            RefreshRedPoint();
        }

    }
    public void C2S_AskTitle() 
    {
        // The dictionary is cleared and refilled from the config table before action 8002 is sent,
        // so the reply updates a full set of configured titles.
        GetAllTitle();//把静态id给加进去
        NetMsgMng.SendMsg(new pt_action_d002() { action = 8002 });
    }
    public void C2S_AskTitleLev()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 9003 });
    }
    public void C2S_UseTitle(int _titleID) 
    {
        // The title ID travels as the ulong data field with action 8001.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 8001, data = (ulong)_titleID});
    }

    private void GetAllTitle()
    {
        titleDictionary.Clear();
        FDictionary dic = ConfigMng.Instance.GetTitlesRefTable();
        foreach (TitlesRef d in dic.Values)
        {
            TitleInfo t = new TitleInfo(d.id);
            titleDictionary[t.ID] = t;
        }
    }

    public void RefreshRedPoint()
    {
        bool isTip = false;

        // The loop stops at the first title flagged IsRedPoint. The TITLE tip is added if one is
        // found and deleted otherwise.
        for (int i = 0,iMax = TitleList.Count; i < iMax; i++) {
            if (TitleList[i].IsRedPoint) {
                isTip = true;
                break;
            }
        }

        if (isTip) {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.TITLE);
        }
        else {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.TITLE);
        }
    }
}
