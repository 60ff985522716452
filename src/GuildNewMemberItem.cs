/*
 * Fills one row of the pending join applications and wires its agree and refuse buttons. Each
 * button sends a REPLY for the applicant's memberID to the guild manager and then passes that ID
 * to the caller's callback. Rows come from the Society/Single_applier GUI prefab through the
 * static CreateNew.
 */
using UnityEngine;

public class GuildNewMemberItem : MonoBehaviour {
	
    #region Public UI
    public UISpriteEx onlineCheck;
    public UISprite profIcon;
    public UISprite frameIcon;
    public UILabel nameLab;
    public UILabel lvLab;
    public UIButton agreeBtn;
    public UIButton refuseBtn;
    #endregion
    #region Public Functions
    public void SetData(GuildMemberData _data, System.Action<ulong> callback)
    {
        if (nameLab != null)
        {
            nameLab.text = "[b]" + _data.memberName;
        }
        if (lvLab != null)
        {
            lvLab.text = "[b]" + _data.memberLv;
        }
        if (profIcon != null)
        {
            profIcon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef(_data.headIconId).iconName;
        }
        if (frameIcon != null)
        {
            frameIcon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef(_data.headIconId).frameIcon;
        }
        if (onlineCheck != null)
        {
            onlineCheck.IsGray = _data.isOnline ? UISpriteEx.ColorGray.BLACK : UISpriteEx.ColorGray.GRAY;
        }
        // Handlers are assigned rather than added, so calling SetData again on the same row
        // replaces them and the applicant they captured.
        UIEventListener.Get(agreeBtn.gameObject).onClick = (GameObject x) => {
            // The third argument carries the decision, 1 here and 0 on the refuse button; the
            // callback gets only the memberID, not which choice was made.
            GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.REPLY, _data.memberID, 1);
            if (callback != null)
            {
                callback(_data.memberID);
            }
        };
        UIEventListener.Get(refuseBtn.gameObject).onClick = (GameObject x) =>
        {
            GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.REPLY, _data.memberID, 0);
            if (callback != null)
            {
                callback(_data.memberID);
            }
        };
    }

    public static GuildNewMemberItem CreateNew(Transform _parent)
    {
        GameObject go = null;

        // The prefab is fetched on every call and the local reference is dropped after
        // instantiating, so no template instance is needed, unlike GuildMemberItem.
        Object prefabs = exResources.GetResource(ResourceType.GUI, "Society/Single_applier");
        go = (GameObject)GameObject.Instantiate(prefabs);
       
        go.transform.parent = _parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        prefabs = null;
        GuildNewMemberItem item = go.GetComponent<GuildNewMemberItem>();
        if (item == null)
            item = go.AddComponent<GuildNewMemberItem>();
        return item;
    }
    #endregion
}
