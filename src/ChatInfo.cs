/*
 * Holds one chat message and turns raw server packets into color-tagged display text such as
 * "[ff0000]...[-]". Each constructor sets the channel first, then the sender name and horn type.
 * It then passes the packet's content list through Process and hands the result to the ChatContent
 * setter. That setter scans for a bracketed link and may rewrite the text as an equipment, voice
 * or team form, filling equipmentInfo, urlPath or teamMessageList and even switching the channel
 * to ReleaseTeam. The display getters rebuild their strings on every read from these fields plus
 * config and manager lookups, and ContentIsLegal decides whether a channel may be used for
 * sending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class ChatInfo
{
    /// <summary>
    /// Values are stored as int in chatTypeID and cast back for ChatTypeColor, ChatContent and
    /// ContentIsLegal, so the numbers must match what the server sends in the packet's channel
    /// field.
    /// </summary>
    public enum Type
    {
        None = 0,
        World = 1,
        Team = 2,
        Camp = 3,
        Guild = 4,
        Private = 5,
        Horn = 6,
        System = 7,
        All = 8,
        PrivateSystem = 9,
        ReleaseTeam = 10,
        Current = 11,
        GMSystem = 12,
        //大厅聊天
        Home = 13,
    }

    public enum ChatHornType
    {
        None = 0,
        PlayerHorn = 1,
        SystemHorn = 2,
    }

    public enum OperaterType
    {
        None = 0,
        GiveMeFive = 1,
    }

    /// <summary>
    /// Holds a Type value as an int; ProcessingChatContent can overwrite it with ReleaseTeam when
    /// the content carries a team link.
    /// </summary>
    public int chatTypeID;
    public ulong receiveID;
    public ulong senderID;
    public int sendNameServerid = 0;
    public string sendNameServerName = string.Empty;
    public string senderName = string.Empty;
    public int sendVipLv;
    public int sendMilitaryLv;
    public int camp;
    public bool isLookPlayer = true;
    public int recieveVipLv;
    public string receiveName = string.Empty;
    /// <summary>
    /// Set to 9999999999 minus the current timestamp, so a later message gets a smaller value: at
    /// timestamp 1,000,000,000 it is 8,999,999,999.
    /// </summary>
    public long receiveTime;
    /// <summary>
    /// Processed text without the channel prefix or color; the ChatContent getter wraps it on each
    /// read.
    /// </summary>
    public string chatContent;
    public bool isContinEquipment;
    public bool isContinVoice;
    public bool isContinTeamMessage;
    /// <summary>
    /// Filled by SetTeamMessageList with three integers for each "&lt;a|b|c&gt;" group in a team
    /// link.
    /// </summary>
    public List<int> teamMessageList = new List<int>();
    public int isOnclickMeet = 0;
    public UILabel.Overflow curTextOverFlow = UILabel.Overflow.ClampContent;
    public ulong guildId = 0;
    /// <summary>
    /// CurCampName only produces a name for 0 and 1; any other value, such as the -1 set by the
    /// derived constructor, gives an empty string.
    /// </summary>
    public int isCampLeard = 0;

    protected ChatHornType chatHornType;
    protected OperaterType operaterType;
    /// <summary>
    /// Substituted for "#1#" in the PrivateSystem message template when ChatContent is read.
    /// </summary>
    protected int itemNum;
    protected EquipmentInfo equipmentInfo;
    protected string urlPath = string.Empty;

    public ChatInfo()
    {
        
    }

    /// <summary>
    /// chatTypeID must be set before SenderName and ChatContent, because both setters and Process
    /// branch on the channel.
    /// </summary>
    public ChatInfo( pt_chat_d208 _pt )
    {
        chatTypeID = (int)_pt.chanle;

        // Channel 5 is Type.Private, the only channel whose receiver ID is kept.
        if(chatTypeID == 5)
        {
            receiveID = _pt.rec_uid;
        }
        else
        {
            receiveID = 0;
        }
           
        senderID = _pt.pid;
        // The server name is wrapped in square brackets, so "S1" is stored as "[S1]".
        SendNameServerName = "[" + _pt.servre_name + "]";
        SendNameServerId = (int)_pt.server_id;
        SenderName = _pt.name;
        // Assigned after SenderName because the horn type is computed from the current SenderName,
        // not from the value passed in.
        HornType = ChatHornType.None;
        // Stored one below the packet value; SendMilitaryLevel shows only values above zero, so a
        // packet value of 0 or 1 displays nothing.
        sendMilitaryLv = (int)_pt.sender_military-1;
        camp = (int)_pt.sender_camp;
        isCampLeard = (int)_pt.is_camp_leader;
        guildId = _pt.guild_id;
        isOnclickMeet = (int)_pt.click_type;
        sendVipLv = (int)_pt.vip_lev;
        receiveName = _pt.rec_name;
        // Runs after the channel, sender name and horn type are set, since Process reads all three
        // to choose between plain and system-template content.
        ChatContent = Process(_pt.content);
        Operater = OperaterType.None;
        receiveTime = 9999999999 - TimeStamp.TimeNowToInt();
    }

    /// <summary>
    /// Same mapping as the live-packet constructor, but receiveID and isOnclickMeet keep their
    /// defaults because this packet's fields are not read for them.
    /// </summary>
    public ChatInfo(recent_chat_msg _pt)
    {
        chatTypeID = (int)_pt.chanle;

        senderID = _pt.pid;
        SenderName = _pt.name;
        HornType = ChatHornType.None;
        sendMilitaryLv = (int)_pt.sender_military - 1;
        camp = (int)_pt.sender_camp;
        isCampLeard = (int)_pt.is_camp_leader;
        sendVipLv = (int)_pt.vip_lev;
        receiveName = _pt.rec_name;
        ChatContent = Process(_pt.content);
        Operater = OperaterType.None;
        receiveTime = 9999999999 - TimeStamp.TimeNowToInt();

        SendNameServerName = "[" + _pt.server_name + "]";
        SendNameServerId = (int)_pt.server_id;
        guildId = _pt.guild_id;
    }

    /// <summary>
    /// Builds a sender-less message on the same channel from another message's already processed
    /// chatContent, which becomes the single list element given to Process. _itemNum is kept for
    /// the "#1#" slot of the PrivateSystem text.
    /// </summary>
    public ChatInfo(ChatInfo _info, int _itemNum)
    {
        chatTypeID = _info.chatTypeID;
        senderID = 0;
        SenderName = string.Empty;
        HornType = ChatHornType.None;
        sendMilitaryLv = 0;
        camp = -1;
        isCampLeard = -1;
        sendVipLv = -1;
        receiveName = string.Empty;

        List<string> list = new List<string>();
        list.Add(_info.chatContent);
        ChatContent = Process(list);

        Operater = OperaterType.None;
        itemNum = _itemNum;
        receiveTime = 9999999999 - TimeStamp.TimeNowToInt();      
    }

    /// <summary>
    /// Assigns fields directly and skips both the SenderName setter and content processing, so the
    /// text stays exactly as given and the horn type stays None.
    /// </summary>
    public ChatInfo( int _chatType, string _content, string _recieveName )
    {
        chatTypeID = _chatType;
        senderName = GameCenter.mainPlayerMng.MainPlayerInfo.Name;
        receiveName = _recieveName;
        chatContent = _content;
    }

    //装备信息
    public EquipmentInfo EquipInfo
    {
        // Set only when ProcessingChatContent finds an equipment link; otherwise null.
        get
        {
            return equipmentInfo;
        }
    }

    //喇叭类型
    public ChatHornType HornType
    {
        get
        {
            return chatHornType;
        }
        protected set
        {
            string system = "SYSTEM";
            chatHornType = string.Equals(SenderName, system) ? ChatHornType.SystemHorn : ChatHornType.PlayerHorn;
        }
    }

    //对话操作
    public OperaterType Operater
    {
        get
        {
            return operaterType;
        }
        protected set
        {
            operaterType = OperaterType.GiveMeFive;
        }
    }

    /// <summary>
    /// Looks up the channel label from the chat manager using the channel and horn type, trims it
    /// and wraps it as color + "[label]" + "[-]".
    /// </summary>
    public string ChatType
    {
        get
        {
            string chatTypeText = GameCenter.chatMng.ChatType(chatTypeID,(int) HornType);
            chatTypeText = chatTypeText.Trim();
            return ChatTypeColor((Type)chatTypeID) + "[" + chatTypeText +"]" + "[-]";
        }
    }


    /// <summary>
    /// Returns only the opening color tag; every caller appends its own "[-]" to close it. Unlisted
    /// values, including None, fall back to red.
    /// </summary>
    public string ChatTypeColor( Type _chatType )
    {
        switch( _chatType )
        {
            case Type.World:
                return "[ffffff]";
            case Type.Camp:
                return "[ffe25b]";
            case Type.Guild:
                return "[a4e66f]";
            case Type.Team:
                return "[76f2f3]";
            case Type.Private:
                return "[cf70e0]";
            case Type.Horn:
                return "[ff0000]";
            case Type.System:
                return "[ff0000]";
            case Type.All:
                return "[ffffff]";
            case Type.PrivateSystem:
                return "[A4E66F]";
            case Type.ReleaseTeam:
                return "[76f2f3]";
            case Type.Current:
                return "[ffffff]";
            case Type.GMSystem:
                return "[ff0000]";
            case Type.Home:
                return "[ffffff]";
            default:
                return "[ff0000]";

        }    
    }

    public string SendVipLv
    {
        get
        {
            // Zero or negative levels, including the -1 set by the derived constructor, show no
            // VIP tag; level 3 gives "[ff0000]VIP3[-]".
            if(sendVipLv <= 0)
            {
                return string.Empty;
            }
            else
            {
                return "[ff0000]VIP"+sendVipLv+"[-]";
            }
        }
    }

    public string SendMilitaryLevel
    {
        get
        {
            // The level is printed as at least one lowercase hex digit after a camp prefix: camp 2
            // with level 11 gives "/ab", and level 17 gives "/a11". Other camps give an empty
            // string.
            if(sendMilitaryLv>0)
            {
                if(camp == 2)
                {
                    return "/a" + sendMilitaryLv.ToString("X1").ToLower();
                }
                else if(camp == 3)
                {
                    return "/t" + sendMilitaryLv.ToString("X1").ToLower();
                }
            }
            return string.Empty;
        }
    }

    public bool IsSelfContent
    {
        get
        {
            // A message counts as the player's own when its sender ID equals the main player's
            // ServerInstanceID.
            return senderID == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        }
    }

    public string ChatContent
    {
        get
        {
            // System messages and system horn messages show only the colored template text, with
            // no ":" separator.
            if( chatTypeID == (int)Type.System || (chatTypeID == (int)Type.Horn && chatHornType == ChatHornType.SystemHorn) )
            {
                return ChatTypeColor((Type)chatTypeID) + chatContent + "[-]";
            }
            else if(chatTypeID == (int)Type.Private)
            {
                // Private text uses configured phrases 30 and 31 around the receiver name in cyan
                // when the player sent it, and phrase 32 when someone else sent it.
                if(IsSelfContent)
                {
                    return ChatTypeColor((Type)chatTypeID) + ConfigMng.Instance.GetTextReplaceConfigRef(30).textReplace + "[00eaff][" + receiveName + "][-]" + ConfigMng.Instance.GetTextReplaceConfigRef(31).textReplace + chatContent +"[-]";
                }
                else
                {
                    return ChatTypeColor((Type)chatTypeID) + ConfigMng.Instance.GetTextReplaceConfigRef(32).textReplace + chatContent +"[-]";
                }
            }     
            else if(chatTypeID == (int)Type.PrivateSystem)
            {
                // PrivateSystem text comes from server message 34, with "#0#" replaced by the
                // content and "#1#" by itemNum.
                string content = ConfigMng.Instance.GetServerMSGRef(34).refData.messStr;
                content = content.Replace("#0#",chatContent);
                content = content.Replace("#1#",this.itemNum.ToString());
                return ChatTypeColor((Type)chatTypeID) + ":" + content + "[-]";
            }
            else if(chatTypeID == (int)Type.Guild)
            {
                // Guild messages use a fixed green tag instead of the guild color from
                // ChatTypeColor; Home messages are returned with no markup.
                return "[00ff00]" + chatContent + "[-]";
            }
            else if(chatTypeID == (int)Type.Home)
            {
                return chatContent;
            }
            return ChatTypeColor((Type)chatTypeID) + ":" + chatContent + "[-]";
        }
        protected set
        {
            // The value is not stored as given; it is parsed for bracketed links, which may
            // replace chatContent and change other fields.
            ProcessingChatContent(value);
        }
    }

    public string CurCampName
    {
        get
        {
            string campName = string.Empty;
            // Ordinary senders show the camp name from the camp table. For 1, camps 2 and 3 use
            // parameter texts 848 and 849, and other camps show nothing. A non-empty name is
            // framed as color + "【name】" + "[-]".
            if(isCampLeard == 0)
            {
                if(camp > 0 && ConfigMng.Instance.GetCampRef(camp)!=null)
                {
                    campName = ConfigMng.Instance.GetCampRef(camp).campName;
                }
            }
            else if(isCampLeard == 1)
            {
                if(camp > 0 && ConfigMng.Instance.GetCampRef(camp)!=null)
                {
                    if(camp == 2)
                    {
                        campName = ConfigMng.Instance.GetParaRef(848).des;
                    }
                    else if(camp == 3)
                    {
                        campName = ConfigMng.Instance.GetParaRef(849).des;
                    }
                }
            }
            return string.IsNullOrEmpty(campName) ? string.Empty : ChatTypeColor((Type)chatTypeID) + "【" + campName + "】" +"[-]";
        }
    }

    public string SenderName
    {
        get
        {
            return senderName;
        }
        set
        {
            // On the System channel any assigned name is replaced by "SYSTEM", which the horn type
            // and Process compare against.
            if(chatTypeID == (int)Type.System)
            {
                senderName = "SYSTEM";
                return;
            }
            else
            {
                senderName = value;
            }
        }
    }

    public string SendNameServerName
    {
        get
        {
            return sendNameServerName;
        }
        set
        {
            sendNameServerName = value;
        }
    }

    public int SendNameServerId
    {
        get
        {
            return sendNameServerid;
        }
        set
        {
            sendNameServerid = value;
        }
    }

    /// <summary>
    /// Chooses how to turn the packet's content list into one string before link parsing. GMSystem
    /// and ordinary messages take the first element as plain text. System messages, system horn
    /// messages and guild messages from "SYSTEM" treat the list as a message ID plus arguments.
    /// </summary>
    protected string Process( List<string> _content)
    {
        string processMessage = string.Empty;
        if(chatTypeID == (int)Type.GMSystem)
        {
            // Reads the first element without checking the count, unlike the fallback below.
            return processMessage = _content[0];
        }

        if(chatTypeID == (int)Type.System || (chatTypeID == (int)Type.Horn && chatHornType == ChatHornType.SystemHorn) )
        {
            return SystemContent(_content);
        }

        if(chatTypeID == (int)Type.Guild && string.Equals(SenderName,"SYSTEM"))
        {
            // The "SYSTEM" guild sender is renamed to configured parameter text 713 before the
            // template is filled.
            SenderName = ConfigMng.Instance.GetParaRef(713).des;
            return SystemContent(_content);
        }

        // An empty list gives an empty string.
        if(_content.Count > 0)
        {
            processMessage = _content[0];
        }
        
        return processMessage;
    }

    /// <summary>
    /// Builds a message from a template: element 0 is a server message ID and each later element i
    /// replaces the placeholder "#(i-1)#". For ["12", "5", "7"] and template "#0# of #1#", the
    /// result is "5 of 7". A missing template returns an empty string.
    /// </summary>
    protected string SystemContent( List<string> _content )
    {
        var text = _content;
        ServerMSGRef msgRef = null;
        string msg = string.Empty;
        string message = string.Empty;

        for( int i = 0; i < text.Count; ++i )
        {
            int index = 0;
            if( i == 0 )
            {
                int.TryParse( text[i], out index);
                // The same parsed number, 0 if element 0 is not an integer, is also assigned to
                // Operater.
                Operater = (OperaterType)index;

                msgRef = ConfigMng.Instance.GetServerMSGRef(index);
                if(msgRef!=null)
                {
                    msg = msgRef.refData.messStr;
                }
               
            }
            else
            {
                
                // Replace substitutes every occurrence of the placeholder. Placeholders with no
                // matching element stay in the text.
                msg = msg.Replace("#"+(i-1)+"#",text[i]);

            }
        }

        if( !string.Equals( string.Empty, msg ) )
        {
            return msg;
        }

        return message;
    }

    /// <summary>
    /// Finds the first "[...]" whose comma-separated parts number at least three and start with an
    /// integer. The first part selects the link kind: 0 for equipment, 1 for voice, 2 for team.
    /// Brackets that don't fit are skipped and scanning continues; with no match, the raw text is
    /// kept.
    /// </summary>
    protected void ProcessingChatContent( string _text)
    {
        for(int i = 0; i < _text.Length; ++i)
        {
            string specialSymbol = _text.Substring(i,1);
            if(specialSymbol == "[")
            {
                int rightBracket = _text.IndexOf("]",i);
                // An opening bracket with no closing bracket anywhere after it stops the scan and
                // keeps the raw text.
                if(rightBracket < 0)
                {
                    break;
                }
                string infoStr = _text.Substring(i+1,rightBracket-i-1);

                string[] info = infoStr.Split(',');
                int type;
                if(info.Length > 2 && int.TryParse(info[0], out type))
                {
                    // Equipment link "[0,quality,itemId]": for "[0,3,1001]", a preview
                    // EquipmentInfo for item 1001 at quality 3 is stored and the content becomes
                    // its name in the quality-3 color.
                    if(type == 0)
                    {
                        int item = int.Parse(info[2]);
                        int quality = int.Parse(info[1]);
                        EquipmentInfo ei = new EquipmentInfo(item, quality, 1, EquipmentBelongTo.PREVIEW);
                        equipmentInfo = ei;
                        string processStr = GetItemShowText(ei);
                        isContinEquipment = true;
                        chatContent = processStr;
                    }                          
                    else if(type == 1 )
                    {
                        // Voice link "[1,text,path]": the text becomes the content and the path is
                        // kept in VoiceUrlPath.
                        string path = info[2];
                        string voice = info[1];
                        VoiceUrlPath = path;
                        chatContent = voice;
                        isContinVoice = true;
                    }
                    else if(type == 2)
                    {
                        // Team link "[2,captain,<min|max|n>]": for "<10|50|3>", min is "10" and
                        // max is "50", so the content becomes the captain plus configured phrases
                        // 33 to 35 around the two levels.
                        string captin = info[1];
                        string teamInfo = info[2];
                        string[] teamSplite = teamInfo.Split('<');


                        string[] teamList = teamSplite.Length > 1 ? teamSplite[1].Split('|') : new string[0];
                        // Without at least two "|"-separated values after "<", the raw text is
                        // kept and no team data is stored.
                        if(teamList.Length < 2)
                        {
                            chatContent = _text;
                            return;
                        }
                        string minLv =teamList[0];
                        string maxLv = teamList[1];

                        chatContent = "[ffe25b]["+ captin +"]" + "[-]," + ConfigMng.Instance.GetTextReplaceConfigRef(33).textReplace + "[ffe25b]" + minLv + "[-]," + ConfigMng.Instance.GetTextReplaceConfigRef(34).textReplace  + "[ffe25b]" + maxLv + "[-]," + ConfigMng.Instance.GetTextReplaceConfigRef(35).textReplace;

                        SetTeamMessageList(teamInfo);
               
                        chatTypeID = (int)Type.ReleaseTeam;
                        isContinTeamMessage = true;

                    }
                    // After the first well-formed link, the method returns. A leading number other
                    // than 0, 1 or 2 also returns, leaving chatContent unchanged.
                    return;
                }
               
            }
          
        }
        chatContent = _text;

    }

    /// <summary>
    /// Walks each "&lt;...&gt;" group and adds its first three "|"-separated values as integers;
    /// "&lt;10|50|3&gt;" adds 10, 50 and 3, and groups with fewer than three values are skipped.
    /// </summary>
    protected void SetTeamMessageList(string _teamContent)
    {
        if(string.IsNullOrEmpty(_teamContent ))
        {
            Debug.LogError("IsNullOrEmpty");
            return;
        }

        for(int i = 0; i < _teamContent.Length; ++i)
        {
            string specialSymbol = _teamContent.Substring(i,1);
            if(specialSymbol == "<")
            {
                int rightBracket = _teamContent.IndexOf(">",i);
                string infoStr = _teamContent.Substring(i+1,rightBracket-i-1);

                string[] info = infoStr.Split('|');
                if(info.Length > 2)
                {
                    teamMessageList.Add(Convert.ToInt32(info[0]));
                    teamMessageList.Add(Convert.ToInt32(info[1]));
                    teamMessageList.Add(Convert.ToInt32(info[2]));
                    
                }
            }
        }
    }

    public string VoiceUrlPath
    {
        get
        {
            return urlPath;
        }
        protected set
        {
            urlPath = value;
        }
    }

    protected string GetItemShowText( EquipmentInfo _info )
    {
        // "{0}" is later replaced by a color for quality 1 to 7, with white for any other quality,
        // giving for example "[00eaff][ItemName][-]" for quality 3.
        string infoStr = "[{0}]" + "[" +_info.ItemName + "][-]";
        switch (_info.Quality)
        {
            case 1:
                infoStr = string.Format(infoStr, "fbf1bb");
                break;
            case 2:
                infoStr = string.Format(infoStr, "a6d554");
                break;
            case 3:
                infoStr = string.Format(infoStr, "00eaff");
                break;
            case 4:
                infoStr = string.Format(infoStr, "8515ba");
                break;
            case 5:
                infoStr = string.Format(infoStr, "f66e0f");
                break;
            case 6:
                infoStr = string.Format(infoStr, "d30d0c");
                break;
            case 7:
                infoStr = string.Format(infoStr, "f75486");
                break;
            default:
                infoStr = string.Format(infoStr, "ffffff");
                break;
        }
        return infoStr;
    }

    //聊天类型合法性判断
    public bool ContentIsLegal
    {
        get
        {
            // Team and Guild are allowed only when the player is in a team or guild; otherwise
            // client message 356 or 358 is queued as a side effect.
            Type type = (Type)chatTypeID;
            switch(type)
            {
                case Type.World:
                    return true;
                case Type.Team:
                    bool inTeam = GameCenter.teamMng.isInTeam;
                    
                    if(!inTeam)
                    {
                        GameCenter.messageMng.AddClientMsg(356);
                    }

                    return inTeam;

                case Type.Guild:
                    bool playerGuild = GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild;
                    if(!playerGuild)
                    {
                        GameCenter.messageMng.AddClientMsg(358);
                    }
                    return playerGuild;
                case Type.Private:
                    return true;
                case Type.Horn:
                    return true;
                case Type.All:
                    return true;
                case Type.PrivateSystem:
                    return true;
                case Type.ReleaseTeam:
                    return true;
                case Type.Current:
                    return true;
                // None, Camp, System, GMSystem, Home and any unlisted number are rejected.
                default:
                    return false;
            }
        }
    }

    protected bool JugementTeamContent()
    {
        return true;
    }

    protected bool JugementCampContent()
    {
        return true;
    }

    protected bool JugementGuildContent()
    {
        return true;
    }
}
