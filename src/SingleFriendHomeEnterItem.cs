/*
 * Fills one friend row with VIP, head icon, reincarnation badge, level and name, and wires a
 * button to visit that friend's home. The badge comes from the reincarnation config for the
 * friend's stage and friendsProp.
 */
using UnityEngine;
using System;
public class SingleFriendHomeEnterItem : MonoBehaviour
{
    public UILabel vipLab;
    public UISprite headIcon;
    public UISprite headTag;
    public UILabel playerLevLab;
    public UILabel playerNameLab;
    public UIButton goHomeBtn;

    protected ulong curFriendId;
    public void SetData(FriendsData _data,Action _callback)
    {
        if (_data == null)
            return;
        // Kept so the click closure can compare it with the home currently being viewed.
        curFriendId = _data.friendsID;
        ReincarnationRewardRef ref1 = ConfigMng.Instance.GetReincarnationRewardRef(_data.stage, _data.friendsProp);
        if (vipLab != null)
        {
            vipLab.text = _data.vip.ToString();
        }
        if (headIcon != null)
        {
            headIcon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef(_data.headIconId).iconName;
        }
        if (GameCenter.reincarnationMng != null && headTag != null)
        {
            // The badge is set only while reincarnationMng exists.
            headTag.spriteName = ref1.badge;
        }
        if (playerLevLab != null)
        {
            playerLevLab.text = "[b]" + _data.friendsLev.ToString();
        }
        if (playerNameLab != null)
        {
            playerNameLab.text = _data.friendsName;
        }
        if (goHomeBtn != null)
        {
            UIEventListener.Get(goHomeBtn.gameObject).onClick = (go)=> 
            {
                // Clicking does nothing when this friend's home is already shown, and posts
                // message 600 when curChackHomeOwnerId is 0. Otherwise the callback runs and the
                // friend's home info is requested; both are skipped when no callback was given.
                if (curFriendId != GameCenter.newhomePlayMng.curChackHomeOwnerId)
                {
                    if (GameCenter.newhomePlayMng.curChackHomeOwnerId != 0)
                    {
                        if (_callback != null)
                        {
                            _callback();
                            GameCenter.newhomePlayMng.C2S_AskHomeInfoList(curFriendId);
                        }
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(600);
                    } 
                }
            };
        }
    }
}
