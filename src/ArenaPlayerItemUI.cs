/*
 * Shows one arena opponent and decides what its challenge button does. SetData fills in the rank,
 * head icon and frame, fighting values, name and inspire count. It hides the button while the
 * opponent's safe_time is later than the current time, and also when the entry's id equals the
 * player's ServerInstanceID. The click handler captures _num, the challenge count at the time of
 * SetData.
 */
using UnityEngine;
using st.net.NetBase;

public class ArenaPlayerItemUI : MonoBehaviour {


    public UILabel rankLab;
    public UISprite headIcon;
    public UISprite headBgIcon;
    public UILabel fightLab;
    public UILabel entouragefightLab;
    public UILabel inspireNum;
    public UILabel nameLab;
    public UIButton challengeBtn;
    public GameObject tipsDes;

    public void SetData(challenge_list _info, int _num)
    {
        rankLab.text = "[b]" + _info.rank;
        // The head sprites are set only when GameCenter.reincarnationMng is set and the config has
        // an entry for headid; otherwise they keep the names from the previous SetData.
        if (GameCenter.reincarnationMng != null)
        {
            PlayerHeadIconRef refHead = ConfigMng.Instance.GetPlayerHeadIconRef((int)_info.headid);
            if (refHead != null)
            {
                if (headIcon != null) {
                    headIcon.spriteName = refHead.iconName;
                }
                if (headBgIcon != null) {
                    headBgIcon.spriteName = refHead.frameIcon;
                }
                
            }
        }
        // While safe_time is ahead of CurTime, the tips object replaces the button; once it
        // passes, the button shows unless this entry is the player.
        if ((long)_info.safe_time > GameCenter.mainPlayerMng.CurTime)
        {
            if (tipsDes != null)
            {
                tipsDes.SetActive(true);
            }
            if (challengeBtn != null)
            {
                challengeBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            if (tipsDes != null)
            {
                tipsDes.SetActive(false);
            }
            if(challengeBtn != null)
            {
                challengeBtn.gameObject.SetActive(true);
            }
            if(challengeBtn != null)
            {
                challengeBtn.gameObject.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID != _info.id);
            }

        }
        if (fightLab != null)
        {
            fightLab.text = "[b]" + _info.fighting;
        }
        if(entouragefightLab != null)
        {
            entouragefightLab.text = "[b]" + _info.efighting;
        }
        if(nameLab != null)
        {
            nameLab.text = "[b]" + _info.name;
        }
        if (inspireNum != null)
        {
            inspireNum.text = _info.inspire.ToString();
        }

        // With fewer than one challenge left, the click opens the same attempt-purchase prompt as
        // ArenaMainWnd.BuyArenaNum, reading buyNum from the manager. The price formula and cap
        // match that method, so a change to one should be made in both. Otherwise the click sends
        // the challenge request with the opponent's id and rank.
        UIEventListener.Get(challengeBtn.gameObject).onClick = x =>
        {
            if (_num < 1)
            {
                int curBuyNum = GameCenter.arenaMng.ArenaData.buyNum;
                float maxCost = ConfigMng.Instance.GetParaRef(1079).val;
                ulong cost = (ulong)(ConfigMng.Instance.GetParaRef(1042).val + curBuyNum * ConfigMng.Instance.GetParaRef(1043).val);
                GameCenter.messageMng.AddClientMsg(569, new string[] { curBuyNum.ToString(), ((float)cost > maxCost ? maxCost : (float)cost).ToString() }, _OnClickYesBackHandler =>
                {
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < ((float)cost > maxCost ? (ulong)maxCost : cost))
                    {
                        GameCenter.messageMng.AddClientMsg(137, _ =>
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);

                        }, _ =>
                        {
                        });
                    }
                    else
                    {
                        GameCenter.arenaMng.C2S_BuyArenaNum();
                    }

                }, _OnClickNoBackHandler =>
                {

                });
                return;
            }
            GameCenter.arenaMng.C2S_AskChallenge(_info.id, _info.rank);
        };
    }
}
