/*
 * Builds and fills a row for a recommended player. Its add button sends a friend request only
 * while the player has fewer than 50 friends, and marks the row as added right away.
 */
using UnityEngine;

public class MyFriendSingle : MonoBehaviour
{
    public UISpriteEx icon;
    public UISpriteEx bgicon;
    public UISpriteEx stageicon;
    public UILabel personname;
    public UILabel lv;

    public UIButton addBtn;
    public GameObject finishedAdd;

    /// <summary>
    /// Loads the prefab and instantiates it under _parent with zero local position and unit scale.
    /// If the prefab lacks this component, the component is added, and then it is filled from info.
    /// </summary>
    public static MyFriendSingle CreateNewReconmend(RecommendData info, Transform _parent)
    {
        GameObject prefgameObject = null;
        var obj = exResources.GetResource(ResourceType.GUI, "AutoCraft/Single_RecommendAddFriend_Craft");
        prefgameObject = Instantiate(obj) as GameObject;
        obj = null;
        prefgameObject.transform.parent = _parent;
        prefgameObject.SetActive(true);
        prefgameObject.transform.localPosition = Vector3.zero;
        prefgameObject.transform.localScale = Vector3.one;
        
        MyFriendSingle creatItem = prefgameObject.GetComponent<MyFriendSingle>();
        if (creatItem == null)
        {
            creatItem = prefgameObject.AddComponent<MyFriendSingle>();
        }
        creatItem.ReconmendSetData(info);
        return creatItem;
    }

    public void ReconmendSetData(RecommendData info)
    {
        if (personname != null)
        {
            personname.text = "[b]"+info.recommendFriendsName;
        }

        if (lv != null)
        {
            lv.text = ConfigMng.Instance.GetTextReplaceConfigRef(274).textReplace+info.recommendFriendsLev;
        }

        if (GameCenter.reincarnationMng != null)
        {
            var reRef = ConfigMng.Instance.GetReincarnationRewardRef((int)info.recommendFriendsStage, info.recommendFriendsProp);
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

        // Each fill puts the row back in its not-yet-added state.
        if(addBtn!=null && finishedAdd!=null)
        {
            addBtn.gameObject.SetActive(true);
            finishedAdd.SetActive(false);
        }

        // Assigning with = replaces the handler from an earlier fill, and the lambda captures this
        // info. The row switches to added before the request is sent, without waiting for a reply.
        UIEventListener.Get(addBtn.gameObject).onClick = (x =>
        {
            if (GameCenter.newMyFriendMng.myFriendsList.Count < 50)
            {
                SetActive();
                GameCenter.newMyFriendMng.C2S_RequestAddFriend(info.recommendFriendsID);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(80);
            }
        });
    }

    /// <summary>
    /// Changes only the two child widgets, not this object's own active state.
    /// </summary>
    public void SetActive()
    {
        finishedAdd.SetActive(true);
        addBtn.gameObject.SetActive(false);
    }
}
