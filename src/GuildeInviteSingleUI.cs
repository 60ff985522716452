/*
 * Shows one guild invitation, with the inviter's name and the guild's name, and answers it.
 * Refresh keeps the last non-null data, which Agree and Rejecte then use. Agreeing asks to join
 * that guild and clears all stored invitations, while rejecting hands this one invitation to
 * UpdateInvitedData. CreatNew builds an entry from the Society/Single_Invitator prefab.
 */
using UnityEngine;

public class GuildeInviteSingleUI : MonoBehaviour {

    protected static Object prefab = null;

    public UILabel peopleName;
    public UILabel guildeName;

    protected GuildeInvitedData curData;

    void Awake()
    {

    }

    void OnEnable()
    {

    }


    void OnDisable()
    {

    }

    public void Refresh(GuildeInvitedData _data)
    {
        // A null _data leaves both labels and curData as they were.
        if (_data != null)
        {
            curData = _data;
            peopleName.text = _data.UserName;
            guildeName.text = _data.GuildeName;
        }
    }

    public void Agree()
    {
        // Before any Refresh with data, the join request carries an empty guild name.
        GameCenter.guildMng.C2S_RequireJoinUs(GuildAction.RequireJoinGuilde, curData != null ? curData.GuildeName : string.Empty);
        GameCenter.guildMng.RemoveAllInvitedData();
    }

    public void Rejecte()
    {
        GameCenter.guildMng.UpdateInvitedData(curData);
      
    }

    public static GuildeInviteSingleUI CreatNew(GameObject _parent, int _index = 0)
    {
        // Each failure below logs an error and returns null: missing parent, negative index,
        // prefab not found, or no GuildeInviteSingleUI on it.
        if (_parent == null)
        {
            Debug.LogError("父组件为空！如果没有父控件，请使用合适的重载方法！");
            return null;
        }
        if (_index < 0)
        {
            Debug.LogError("位置序数不能为负数！");
            return null;
        }

        //加载时尽可能精确路径，路径加“/”可进行相对路径加载，路径末尾不加“/”,可进行绝对路径加载
        if (prefab == null)
        {
            prefab = exResources.GetResource(ResourceType.GUI, "Society/Single_Invitator");
        }

        if (prefab == null)
        {
            Debug.LogError("找不到预制：Society/Single_Invitator");
            return null;
        }

        GameObject go = (GameObject)GameObject.Instantiate(prefab);
        // The static reference is cleared right after instantiating, so the null check above loads
        // the prefab again on every call instead of caching it.
        prefab = null;

        Transform tParentTransform = _parent.gameObject.transform;

        go.transform.parent = tParentTransform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        GuildeInviteSingleUI item = go.GetComponent<GuildeInviteSingleUI>();

        if (item == null)
        {
            Debug.LogError("预制上找不到组件：<GuildeInviteSingleUI>");
            return null;
        }

        return item;
    }
}
