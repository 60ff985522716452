/*
 * One row in the arena challenge list. SetData fills the rank, head icon, frame, fighting power
 * and name from a challenge_list entry and wires the challenge button. The button either starts a
 * challenge or, when no challenges remain, offers to buy one at a capped price. The purchase flow
 * sends the player to recharge if they lack diamonds.
 */
using UnityEngine;
using st.net.NetBase;

public class ArenaItem : MonoBehaviour {

    public UILabel rankLab;

    public UISprite headIcon;

    public UISprite headBgIcon;

    public UILabel fightLab;

    public UILabel nameLab;

    public UIButton challengeBtn;
    public GameObject tipsDes;

    public void SetData(challenge_list _info, int _num)
    {
        this.rankLab.text = "[b]" + _info.rank;
        if (GameCenter.reincarnationMng != null)
        {
            ReincarnationRewardRef r = ConfigMng.Instance.GetReincarnationRewardRef((int)_info.id, (int)_info.prof);
            if (headIcon != null)
            {
                headIcon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef((int)_info.headid).iconName;
            }
            if (headBgIcon != null)
            {
                headBgIcon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef((int)_info.headid).frameIcon;
            }
        }

        // Ids strictly between these two bounds show the tipsDes marker. All other ids hide it.
        if (_info.id > 1000000000 && _info.id < 10000000000)
        {
            tipsDes.SetActive(true);
        }
        else
        {
            tipsDes.SetActive(false);
        }
        if (fightLab != null)
        {
            this.fightLab.text = "[b]" + _info.fighting;
        }
        if (nameLab != null)
        {
            this.nameLab.text = "[b]" + _info.name;
        }
        // The lambda keeps the _num passed to this SetData call. The button acts on that count
        // until SetData runs again.
        UIEventListener.Get(challengeBtn.gameObject).onClick = x =>
        {

            // With fewer than one challenge left, a click leads to the purchase confirmation and
            // never sends a challenge.
            if (_num < 1)
            {
                int num = GameCenter.arenaMng.ArenaData.buyNum;
                float maxCost = ConfigMng.Instance.GetParaRef(1079).val;
                // The price is parameter 1042 plus one step of 1043 per purchase already made,
                // capped by 1079. For example, a base of 20, a step of 10 and 2 purchases give 40.
                // With a cap of 30, the message shows 30.
                ulong cost = (ulong)(ConfigMng.Instance.GetParaRef(1042).val + num * ConfigMng.Instance.GetParaRef(1043).val);
                GameCenter.messageMng.AddClientMsg(569, new string[] { num.ToString(),(cost>maxCost?maxCost:cost).ToString()}, a =>
                {
                    // The diamond check compares against the same capped price that the message shows.
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < (cost > maxCost ? maxCost : cost))
                    {
                        // On confirm, this second message switches to the recharge page.
                        // Cancelling it does nothing.
                        GameCenter.messageMng.AddClientMsg(137,y=>
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE,GUIType.NONE);
                        },g=> { });

                        return;
                    }
                    GameCenter.arenaMng.C2S_BuyArenaNum();
                }, b =>
                {

                });
                return;
            }
          
            // Sends both the opponent's id and rank with the challenge request.
            GameCenter.arenaMng.C2S_AskChallenge( _info.id, _info.rank);
        };

    }
}
