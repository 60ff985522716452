/*
 * One row of the guild feature list. SetData fills the icon, name and description from a
 * GuildFunctionRef, then decides which state objects and buttons to show. Hide first turns every
 * state object off, so each call starts clean and only the matching branch turns things back on.
 * That choice depends on guild membership, the function type, guild rank, reward and wage flags,
 * and player level or feature unlock. The open button passes sysId and sysIdTwo to
 * sevenTargetMng.ActionToUI, and the receive button sends a wage or rank-reward request. A click
 * anywhere on wholeObj goes to the caller's callback, with the ref attached as the listener's
 * parameter.
 */
using UnityEngine;
using System;

/// <summary>
/// 工会新功能预告ui
/// </summary>
public class GuildNewFunctionUI : MonoBehaviour 
{
    public UISprite icon;
    public UILabel functionName;
    public UILabel desLab;

    public GameObject wholeObj;
    public GameObject openBtn;
    public GameObject receiveBtn;
    public GameObject chairmanOpenObj;
    public GameObject systemNoOpenObj; //未达到系统开启condition
    public GameObject canNotReceiveObj; //未上榜
    public GameObject hasReceive;
    public GameObject noRankObj;
    public UILabel dungeonOpenLev;
    /// <summary>
    /// Last ref passed to SetData; both button handlers do nothing until it is set.
    /// </summary>
    protected GuildFunctionRef refData;

	void Awake () 
    {
        // Button handlers are bound once here; SetData only toggles whether the buttons are
        // visible.
        if (openBtn != null)
        { 
            UIEventListener.Get(openBtn.gameObject).onClick = OnClickOpenWnd;
        }

        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn.gameObject).onClick = OnClickReceive;
        }
	}

    public void SetData(GuildFunctionRef _refData, UIEventListener.VoidDelegate _callback) 
    {
        // If the ref is null it is still stored, but nothing else happens: the old visuals and
        // wholeObj's handler stay as they were.
        refData = _refData;

        //设置data信息
        if (refData != null)
        {
            if(icon != null)
            {
                icon.spriteName = refData.pic;
            }

            if (functionName != null)
            {
                functionName.text = refData.functionName;
            }

            // Every state object is hidden before the branches below turn the right ones on.
            Hide();
            if (refData.type == GuildFunctionType.Receive)//领取奖励类型
            {
                //紫玉ui且未上榜(不显示领取奖励按钮)
                if (desLab != null)
                {
                    // A ranking of 0 hides the description and shows noRankObj. Any other ranking
                    // replaces "#0#" in the text with that number; rank 4, for example, puts "4"
                    // there.
                    if (GameCenter.guildMng.GuildRanking == 0)
                    {
                        desLab.gameObject.SetActive(false);
                        if (noRankObj != null)
                        {
                            noRankObj.SetActive(true);
                        }
                    }
                    else
                    {
                        desLab.gameObject.SetActive(true);
                        desLab.text = refData.text.Replace("#0#", GameCenter.guildMng.GuildRanking.ToString());

                        if (noRankObj != null)
                        {
                            noRankObj.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                if (desLab != null)
                {
                    desLab.text = refData.text;
                }
            }
            
            // Players outside a guild see only systemNoOpenObj, whatever the type.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild)
            {
                switch (refData.type)
                {
                    case GuildFunctionType.Chairman:
                        if (chairmanOpenObj != null)
                        {
                            // Shown only when the player's position in MyGuildInfo is CHAIRMAN.
                            chairmanOpenObj.SetActive(GameCenter.guildMng.MyGuildInfo.myPosition == GuildMemPosition.CHAIRMAN);
                        }
                        break;
                    case GuildFunctionType.GetWage:
                        //"工资已领取" -- 显示"工资已领取"--无按钮
                        //"领取工资" -- 显示"领取工资"按钮

                        //领取状态
                        if (hasReceive != null)
                        {
                            // HasSendWages true shows the received mark; false shows the receive
                            // button instead.
                            hasReceive.SetActive(GameCenter.guildMng.HasSendWages);
                        }
                        if (receiveBtn != null)
                        {
                            receiveBtn.SetActive(!GameCenter.guildMng.HasSendWages);
                        }
                        break;
                    case GuildFunctionType.OpenWnd:
                        if (openBtn != null)
                        {
                            openBtn.SetActive(true);
                        }
                        break;
                    case GuildFunctionType.Receive:
                        //"已上榜未领取" -- 显示领取按钮
                        //"未上榜" -- 显示“未上榜”
                        //"已上榜已领取" -- 显示“已领取”

                        if (GameCenter.guildMng.GuildRanking == 0)
                        {
                            if (canNotReceiveObj != null)
                            {
                                canNotReceiveObj.SetActive(true);
                            }
                        }
                        else
                        {
                            if (GameCenter.guildMng.HasGuildRankReward) //已领取
                            {
                                if (hasReceive != null)
                                {
                                    hasReceive.SetActive(true);
                                }
                            }
                            else //未领取
                            {
                                if (receiveBtn != null)
                                {
                                    receiveBtn.SetActive(true);
                                }
                            }
                        }
                        break;
                    case GuildFunctionType.OpenHero: //Condition check
                        // Whether HeroSpirits can be opened decides between the open button and
                        // the not-open notice; only one of them is shown.
                        if (GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.HeroSpirits))
                        {
                            if (openBtn != null)
                            {
                                openBtn.SetActive(true);
                            }
                            if (systemNoOpenObj != null)
                            {
                                systemNoOpenObj.SetActive(false);
                            }
                        }
                        else
                        {
                            if (openBtn != null)
                            {
                                openBtn.SetActive(false);
                            }
                            if (systemNoOpenObj != null)
                            {
                                systemNoOpenObj.SetActive(true);
                            }
                        }
                        break;
                    case GuildFunctionType.OpenTask: //Condition check
                        // Level 31 or higher shows the open button; below that, the not-open
                        // notice is shown.
                        if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 31)
                        {
                            if(openBtn != null)
                            {
                                openBtn.SetActive(true);
                            }
                            if (systemNoOpenObj != null)
                            {
                                systemNoOpenObj.SetActive(false);
                            }
                        }
                        else
                        {
                            if(openBtn != null)
                            {
                                openBtn.SetActive(false);
                            }
                            if (systemNoOpenObj != null)
                            {
                                systemNoOpenObj.SetActive(true);
                            }
                        }
                        break;
                    // Types without a case keep everything hidden by Hide.
                    default:
                        break;
                }
            }
            else
            {
                if (systemNoOpenObj != null)
                {
                    systemNoOpenObj.SetActive(true);
                }
            }

            // Removing the callback before adding it keeps repeated SetData calls on the same row
            // from stacking it.
            UIEventListener.Get(wholeObj).onClick -= _callback;
            UIEventListener.Get(wholeObj).onClick+= _callback;
            // The ref is stored as the listener parameter so the callback can read it back from
            // the clicked object.
            UIEventListener.Get(wholeObj).parameter = _refData;
        }
    }

    public void OnClickOpenWnd(GameObject _obj)
    {
        if (refData == null)
            return;

        // sysId is cast to FunctionType and passed along with sysIdTwo.
        GameCenter.sevenTargetMng.ActionToUI((FunctionType)refData.sysId, refData.sysIdTwo);
    }

    public void OnClickReceive(GameObject _obj) 
    {
        if (refData == null)
            return;

        // Only GetWage and Receive send a request; other types do nothing here.
        if (refData.type == GuildFunctionType.GetWage) //领工资
        {
            GameCenter.guildMng.C2S_RequestGotWageReward();
        }
        else if (refData.type == GuildFunctionType.Receive) //领紫玉
        {
            GameCenter.guildMng.C2S_RequestGotRankReward();
        }
    }

    /// <summary>
    /// Turns off every optional state object, including dungeonOpenLev, which SetData never turns
    /// back on.
    /// </summary>
    void Hide()
    {
        if (openBtn != null)
        {
            openBtn.SetActive(false);
        }
        if (receiveBtn != null)
        {
            receiveBtn.SetActive(false);
        }
        if (chairmanOpenObj != null)
        {
            chairmanOpenObj.SetActive(false);
        }
        if (systemNoOpenObj != null)
        {
            systemNoOpenObj.SetActive(false);
        }
        if (canNotReceiveObj != null)
        {
            canNotReceiveObj.SetActive(false);
        }
        if (hasReceive != null)
        {
            hasReceive.SetActive(false);
        }
        if (noRankObj != null)
        {
            noRankObj.SetActive(false);
        }
        if (dungeonOpenLev != null)
        {
            dungeonOpenLev.gameObject.SetActive(false);
        }
    }
}
