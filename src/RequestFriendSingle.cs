/*
 * Fills one row of the friend-request list from a RequestFriendData and wires its agree button. A
 * click sends the add-friend request only while the friend list holds fewer than 50 entries (49
 * allows it, 50 does not), swapping the button for the finished marker; otherwise it shows client
 * message 80 instead.
 */
using UnityEngine;

/// <summary>
/// 一条好友申请：申请者的头像、名字、等级，同意后加为好友
/// </summary>
public class RequestFriendSingle : MonoBehaviour
{
    public UISpriteEx icon;
    public UILabel personname;
    public UILabel lv;
    public UIButton agreeBtn;
    public GameObject finishedAdd;

    /// <summary>
    /// Can be called again on a reused row: it resets the marker and button each time, and
    /// assigning onClick replaces the previous handler rather than adding another.
    /// </summary>
    public void SetData(RequestFriendData _info)
    {
        if (personname != null)
        {
            personname.text = _info.requestFriendsName;
        }
        if (lv != null)
        {
            lv.text = _info.requestFriendsLev.ToString();
        }
        if (icon != null)
        {
            PlayerHeadIconRef iconRef = ConfigMng.Instance.GetPlayerHeadIconRef(_info.headIconId);
            // A head icon id with no config entry gives an empty sprite name.
            icon.spriteName = iconRef != null ? iconRef.iconName : string.Empty;
        }
        if (finishedAdd != null)
        {
            finishedAdd.SetActive(false);
        }
        if (agreeBtn != null)
        {
            agreeBtn.gameObject.SetActive(true);
            UIEventListener.Get(agreeBtn.gameObject).onClick = (GameObject go) =>
            {
                if (GameCenter.newMyFriendMng.myFriendsList.Count < 50)
                {
                    agreeBtn.gameObject.SetActive(false);
                    if (finishedAdd != null)
                    {
                        finishedAdd.SetActive(true);
                    }
                    GameCenter.newMyFriendMng.C2S_RequestAddFriend(_info.requestFriendsID);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(80);
                }
            };
        }
    }
}
