/*
 * Guild browser window. On open it asks the server for the guild list and shows either a button
 * back to the player's own guild or the create-guild button. It rebuilds the list whenever the
 * guild manager raises OnGetGuildListEvent. A search sends the typed name and marks the next
 * refresh as a search result, which shows a back button that requests the full list again. A
 * create sub-panel offers random names, cuts typed names to a fixed width, and checks cost, bad
 * words and spaces before asking the server to create.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildWnd : GUIBase
{
    #region Public UI
    public UIButton closeBtn;
    public UIButton createGuildBtn;
    public UIButton backToMyGuild;
    public UIButton searchBtn;
    public UIInput searchGuild;

    public UIGrid uiFather;
    public UIButton backBtn;
    public GuildItem singleGuildItem;
    #endregion

    #region Private UI
    public GameObject createObj;
    public UIInput createName;
    public UIButton cancelCreateBtn;
    public UIButton createBtn;
    public UIScrollView view;
    public UIButton reNameBtn;
    public UILabel cost;
    #endregion

    #region  Private Params
    private Dictionary<int, GuildItem> allitems = new Dictionary<int, GuildItem>();
    private bool isSearch;
    #endregion

    #region Unity Functions
    void Awake()
    {

        mutualExclusion = true;                                                   // 互斥性
        layer = GUIZLayer.NORMALWINDOW;                                           // 窗口层
        // The back button starts hidden; Refresh shows it only for search results.
        backBtn.gameObject.SetActive(false);
        if (createGuildBtn != null)
        {
            UIEventListener.Get(createGuildBtn.gameObject).onClick = OpenCreate;
        }

        if (searchBtn != null)
        {
            UIEventListener.Get(searchBtn.gameObject).onClick = Search;
        }

        if (cancelCreateBtn != null)
        {
            UIEventListener.Get(cancelCreateBtn.gameObject).onClick = CancelCreate;
        }

        if (createBtn != null)
        {
            UIEventListener.Get(createBtn.gameObject).onClick = CreateGuild;
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }

        if (reNameBtn != null)
        {
            UIEventListener.Get(reNameBtn.gameObject).onClick = OnClickReNameBtn;
        }
        if(backBtn!=null)
        {
            UIEventListener.Get(backBtn.gameObject).onClick = BackToMain;
        }
        if(backToMyGuild!=null)
        {
            UIEventListener.Get(backToMyGuild.gameObject).onClick = (GameObject a) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
                GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, GUIType.HOME);
            };
        }
        EventDelegate.Set(createName.onSubmit, NewNameFieldInputChange);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.GUILDLIST);
        if(backToMyGuild!=null)
        {
            // A player counts as being in a guild only when MyGuildInfo exists and its guildId is
            // not 0; the create button then takes the opposite state, so the two buttons never
            // show together.
            backToMyGuild.gameObject.SetActive(GameCenter.guildMng.MyGuildInfo!=null && GameCenter.guildMng.MyGuildInfo.guildId!=0);
        }
        if(createGuildBtn!=null)
        {
            createGuildBtn.gameObject.SetActive(!backToMyGuild.gameObject.activeSelf);
        }
    }
  
    protected override void OnClose()
    {
        base.OnClose();
    }
    #endregion

    #region Private Functions
    /// <summary>
    /// 处理事件的回调函数
    /// </summary>
    /// <param name="_bind"></param>
    protected override void HandEvent(bool _bind)
    {
        // Refresh is hooked to the list event only while bound; the unbind path removes the same
        // handler, so an unbound window stops rebuilding rows.
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.guildMng.OnGetGuildListEvent += Refresh;
        }
        else
        {
            GameCenter.guildMng.OnGetGuildListEvent -= Refresh;
        }

    }

    protected void OnClickReNameBtn(GameObject _btn)
    {
        string name=string.Empty;
        int nameNumb = ConfigMng.Instance.NameNumb - 1;
        bool bGetName = true;
        // Random.Range with ints excludes its upper bound, so both picks fall in 0 to NameNumb-2.
        // The prefix and the male part come from independent rows, and the loop repeats until the
        // chosen row has a non-empty male part.
        while (bGetName)
        {
            System.Text.StringBuilder stbName = new System.Text.StringBuilder(ConfigMng.Instance.GetNameRef(UnityEngine.Random.Range(0, nameNumb)).prefix);
            string tempName = string.Empty;

          
            tempName = ConfigMng.Instance.GetNameRef(UnityEngine.Random.Range(0, nameNumb)).male;
            
            

            if (tempName != string.Empty)
            {
                name = stbName.Append(tempName).ToString();
                bGetName = false;
            }
        }
        createName.value = name;
    }

    public void NewNameFieldInputChange()
    {
        // Finds the first character at which the label would grow wider than 140 units. It writes
        // ever longer prefixes into the input, measures the label each time, and clears the input
        // after each prefix that fits. If the prefix ending at index i is too wide, the text is
        // cut to its first i characters. If nothing overflows, or it overflows at index 0, lenth
        // stays 0 and the text is kept whole. The result then goes through
        // BadWordChecker.CheckWordLenth with 24.
        string text = createName.value;
        string str=string.Empty;
        float width=0.0f;
        int lenth = 0;
        for (int i = 0; i < text.Length; ++i)
        {
            str += text[i];
            createName.value = str;
            width = NGUIMath.CalculateRelativeWidgetBounds(createName.label.gameObject.transform).size.x;
            if (width > 140f)
            {
                lenth = i;
                break;
            }
            createName.value = string.Empty;
        }
        lenth = Mathf.Min(lenth, text.Length);
        if (lenth > 0)
        {
            text = text.Remove(lenth);
        }
        createName.value = text;

        createName.value = BadWordChecker.CheckWordLenth(createName.value, 24);   
    }

    /// <summary>
    /// 刷新信息
    /// </summary>
    private void Refresh()
    { 
        backBtn.gameObject.SetActive(isSearch);
        // Every cached row is hidden first. Keys are only ever added as 0, 1, 2… in order, so
        // indexing 0 to Count-1 reaches each one. Rows past the new list's length stay hidden:
        // e.g. with 5 cached rows and 3 guilds, only rows 0 to 2 show.
        for (int i = 0; i < allitems.Count; i++)
        {
            if (allitems[i]!=null)
            {
                allitems[i].gameObject.SetActive(false);
            }
        }
        List<st.net.NetBase.guild_info_list > _guildList = GameCenter.guildMng.guildList;
        for (int i = 0; i < _guildList.Count; i++)
        {
            
            if (!allitems.ContainsKey(i))
            {
                // A row is created only when the list is longer than any earlier one; after that,
                // rows are reused by index.
                GuildItem newGuildItem = singleGuildItem.CreateNew(uiFather.transform);
                newGuildItem.SetData(_guildList[i]);
                allitems[i] = newGuildItem;
            }
            else
            {
                allitems[i].SetData(_guildList[i]);
            }
            allitems[i].gameObject.SetActive(true); 
        }
        if (uiFather != null)
        {
            uiFather.Reposition();
        }
        // After a search result the scroll view goes back to its start and gets a small drag
        // amount when it can scroll vertically. The flag is then cleared, so the next plain list
        // refresh hides the back button.
        if (isSearch)
        {
            backBtn.gameObject.SetActive(isSearch);
            view.ResetPosition();
            if (view.shouldMoveVertically)
            {
                view.SetDragAmount(0.01f, 0.001f, false);
            }
            isSearch = false;
        }
        if(cost!=null)
        {
            // The cost label shows parameter 1145, the same value CreateGuild compares with the
            // player's diamonds.
            cost.text = ConfigMng.Instance.GetParaRef(1145).val.ToString();
        }
    }
    /// <summary>
    /// 弹出创建帮会的窗口
    /// </summary>
    /// <param name="go"></param>
    private void OpenCreate(GameObject go)
    {
        createObj.SetActive(true);
    }

    /// <summary>
    /// 搜索帮会
    /// </summary>
    /// <param name="go"></param>
    private void Search(GameObject go)
    {
        // Input that is empty, only whitespace, or holds a space anywhere is rejected with message
        // 679; isSearch is set only when a request is actually sent.
        if (searchGuild.value.Trim().Equals(string.Empty) || searchGuild.value.IndexOf(" ")!=-1 || string.IsNullOrEmpty(searchGuild.value))
        {
            GameCenter.messageMng.AddClientMsg(679);  
        }
        else
        {
            GameCenter.guildMng.C2S_StringAsk(GuildAction.SEARCHGUILD, searchGuild.value);
            isSearch = true;
        }
    }

    public  void BackToMain(GameObject go)
    {
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.GUILDLIST);
    }


    /// <summary>
    /// 退出创建窗口
    /// </summary>
    /// <param name="go"></param>
    private void CancelCreate(GameObject go)
    {
        createObj.SetActive(false);
    }

    private void CreateGuild(GameObject go)
    {
        // Checks run in order: diamonds against parameter 1145 (message 678), then bad words
        // (649), then spaces in the name (268). The create request is sent only when all of them
        // pass.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < ConfigMng.Instance.GetParaRef(1145).val)
        {
            GameCenter.messageMng.AddClientMsg(678);
            return;
        }
        if (BadWordChecker.checkBadWord(createName.value) != null)
        {
            GameCenter.messageMng.AddClientMsg(649);
            return;
        }
        if (createName.value.Contains(" "))
        {
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }
        GameCenter.guildMng.C2S_StringAsk(GuildAction.CREATEGUILD, createName.value);
    }
    #endregion
}
