/*
 * Fills one friend-list row from a FriendsData record and wires its buttons. FriendsSetData must
 * run before any click, because it stores the friend id that the coin, send and portrait handlers
 * pass to the managers. Online state decides the grey tint and whether the scene name or an
 * offline-time label shows. Coin flags decide which of the take/taken and send/sent widgets are
 * visible. A click on the row goes to the caller's callback, with the record attached as the
 * listener parameter.
 */
using UnityEngine;

public class MyFriendItem : MonoBehaviour
{
    public UISpriteEx icon;
    public UISpriteEx bgicon;
    public UISpriteEx stageicon;
    public UISpriteEx nameBase;
    public UILabel personname;
    public UILabel lv;
    public UILabel vip;
    public UILabel prop;

    public GameObject unline;
    //离线时间
    public UILabel unlineTime;

    public GameObject friendsObj;

    public UIButton getCoinBtn;
    public GameObject geted;

    public UIButton sendCoinBtn;
    /// <summary>
    /// 已赠送
    /// </summary>
    public GameObject sended;

    /// <summary>
    /// Set by FriendsSetData and zero until the row is first filled; every click handler sends this
    /// id.
    /// </summary>
    protected ulong curFriendId;

    /// <summary>
    /// Each handler is wired only if its widget is assigned, so a prefab without coin buttons still
    /// gets the portrait click.
    /// </summary>
    private void Awake()
    {
        if (getCoinBtn != null)
        {
            UIEventListener.Get(getCoinBtn.gameObject).onClick = GetFriendCoin;
        }
        if (sendCoinBtn != null)
        {
            UIEventListener.Get(sendCoinBtn.gameObject).onClick = SendFriendCoin;
        }
        if(icon!=null)
            UIEventListener.Get(icon.gameObject).onClick = ClickCheckData;
    }

    /// <summary>
    /// Opens the preview window first, then asks the server for this friend's preview data by id.
    /// </summary>
    private void ClickCheckData(GameObject _obj)
    {
        GameCenter.uIMng.GenGUI(GUIType.PREVIEWOTHERS, true);
        GameCenter.previewManager.C2S_AskOPCPreview(curFriendId);
    }

        /// <summary>
        /// 领取好友赠送的金币
        /// </summary>
        private void GetFriendCoin(GameObject go)
        {
            // The manager's remaining take count gates the request; at zero the server is not
            // contacted and client message 382 is shown instead.
            if (GameCenter.newMyFriendMng.canTakeCoinTime > 0)
            {
                GameCenter.newMyFriendMng.C2S_RequestTakeFriendCoin(curFriendId);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(382);
            }
        }

        private void SendFriendCoin(GameObject go)
        {
            // Same gate for sending: once restSendCoinTime reaches zero no request goes out and
            // message 485 is shown.
            if (GameCenter.newMyFriendMng.restSendCoinTime > 0)
            {
                GameCenter.newMyFriendMng.C2S_RequestSendFriendCoin(curFriendId);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(485);
            }
        }
    public void FriendsSetData(FriendsData info, UIEventListener.VoidDelegate _callback)
    {
        // A null record leaves the row showing whatever it held before.
        if (info == null)
            return;

        curFriendId = info.friendsID;

        if (info.friendsState)
        {
            icon.IsGray = UISpriteEx.ColorGray.normal;
            nameBase.IsGray = UISpriteEx.ColorGray.normal;
            if (prop != null)
            {
                prop.gameObject.SetActive(true);
            }
            if (unline != null)
            {
                unline.SetActive(false);
            }
            if (unlineTime != null)
            {
                unlineTime.gameObject.SetActive(false);
            }

        }
        else
        {
            icon.IsGray = UISpriteEx.ColorGray.Gray;
            nameBase.IsGray = UISpriteEx.ColorGray.Gray;
            if (prop != null)
            {
                prop.gameObject.SetActive(false);
            }
            if (unline != null)
            {
                unline.SetActive(true);
            }
            if (unlineTime != null)
            {
                unlineTime.gameObject.SetActive(true);
            }
            if (unlineTime != null)
            {
                int time = 0;
                // dt is handled as seconds. Whole days get the suffix from parameter 1047, and
                // anything under a day gets whole hours with parameter 1046. Both round down and
                // never go below 1. E.g. dt 90000 is 25 h, so 1 day; 7200 gives 2 hours; 3600 or
                // 1800 gives 1 hour.
                int dt = GameCenter.mainPlayerMng.CurTime - info.lastLoginTime;
                if (dt / 3600f >= 24)
                {
                    time = (int)(dt / 3600f / 24);
                    unlineTime.text = time + ConfigMng.Instance.GetParaRef(1047).des;
                }
                else
                {
                    if ((dt / 3600f) > 1)
                    {
                        time = (int)(dt / 3600f);
                    }
                    else
                    {
                        time = 1;
                    }
                    unlineTime.text = time + ConfigMng.Instance.GetParaRef(1046).des;
                }

            }

        }
        if (personname != null)
        {
            personname.text = "[b]" + info.friendsName;
        }

        if (lv != null)
        {
            lv.text = ConfigMng.Instance.GetTextReplaceConfigRef(274).textReplace + info.friendsLev;
        }

        if (vip != null)
        {
            vip.text = "[b]" + info.vip.ToString();
        }



        // isReceiveCoin 1 shows the take button and 2 shows the taken mark; any other value hides
        // both.
        if (getCoinBtn != null)
        {
            getCoinBtn.gameObject.SetActive(info.isReceiveCoin == 1);
        }

        if (geted != null)
        {
            geted.SetActive(info.isReceiveCoin == 2);
        }
        //已赠送
        if (sended != null)
        {
            // The sent mark and the send button always show opposite states, both driven by
            // isCanSendCoin.
            sended.SetActive(!info.isCanSendCoin);
        }
        //赠送好友体力
        if (sendCoinBtn != null)
        {
            sendCoinBtn.gameObject.SetActive(info.isCanSendCoin);
        }
        // Head icon, frame and stage badge change only when the reincarnation manager exists; the
        // badge is looked up from the stage and prop pair.
        if (GameCenter.reincarnationMng != null)
        {
            var reRef = ConfigMng.Instance.GetReincarnationRewardRef(info.stage, info.friendsProp);
            if (icon != null)
            {
                icon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef(info.headIconId).iconName;
            }

            if (bgicon != null)
            {
                bgicon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef(info.headIconId).frameIcon;
            }

            if (stageicon != null)
            {
                stageicon.spriteName = reRef.badge;
            }
        }

        // prop keeps its old text when no dungeon entry matches the scene id.
        var dungeonInfo = ConfigMng.Instance.GetDungeonRef(info.friendsSceneID);
        if (dungeonInfo != null && prop != null)
        {
            prop.text = "[b]" + dungeonInfo.dungenName;
        }

        // Removing before adding keeps a single subscription when the row is filled again with the
        // same callback; the parameter hands the current record to that callback.
        UIEventListener.Get(friendsObj).onClick -= _callback;
        UIEventListener.Get(friendsObj).onClick += _callback;
        UIEventListener.Get(friendsObj).parameter = info;

    }


}
