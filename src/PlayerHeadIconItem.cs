/*
 * Displays one head icon cell for a PlayerHeadIconRef: icon, frame, level, use or in-use state,
 * and the level-up red point. SetData stores the data that the use button sends as a change
 * request. Each call also rebinds the cell click to the callback it was given.
 */
using UnityEngine;

public class PlayerHeadIconItem : MonoBehaviour {

    public UILabel lev;
    public UISpriteEx iconSp;//头像
    public UISprite frameIconSp;//框
    public UIButton useBtn;
    public GameObject useing;
    public UILabel openCondition;
    private PlayerHeadIconRef curPlayerHeadIconRef;
    public GameObject red;

	void Awake() 
	{
        if (useBtn != null)
        {
            UIEventListener.Get(useBtn.gameObject).onClick = delegate(GameObject a)
            {
                if (curPlayerHeadIconRef != null)
                {
                    GameCenter.mainPlayerMng.C2S_AskChangeHeadIcon(curPlayerHeadIconRef.id);
                }
            };
        }
	}

    void Update() { }

    public void SetData(PlayerHeadIconRef _data, System.Action<PlayerHeadIconRef> _callBack)
    {
        curPlayerHeadIconRef = _data;
        bool isOwn = GameCenter.mainPlayerMng.IsOwnThisHead(_data.id);
        if (iconSp != null)
        {
            iconSp.spriteName = _data.iconName;
            // Grey when the player does not own the head.
            iconSp.IsGray = isOwn ? UISpriteEx.ColorGray.ok : UISpriteEx.ColorGray.gray;
            if (frameIconSp != null)
            {
                frameIconSp.spriteName = _data.frameIcon;
            }
        }
        if (useBtn != null)
        {
            // The use button appears only for an owned head that is not the one in use; the in-use
            // marker below marks that one.
            useBtn.gameObject.SetActive(isOwn && _data.id != GameCenter.mainPlayerMng.curUseHeadIconId);
        }
        if (useing!=null)
        {
            useing.SetActive(_data.id == GameCenter.mainPlayerMng.curUseHeadIconId);
        }
        if (openCondition!=null)
        {
            openCondition.text = _data.des;
        }
        // Level from the server head list, 0 if the head is absent.
        lev.text = GameCenter.headSysMng.GetHeadLv(_data.id).ToString();
        if (red!=null)
        {
            // Same test as the head red point in HeadSysMng: owned, below max level, and cost
            // covered.
            if (GameCenter.headSysMng.UpdateHeadUpRed(_data.id))
            {
                red.SetActive(true);
            }
            else {
                red.SetActive(false);
            }
        }
        // Replaces the previous click handler, so a reused cell calls only its latest callback. A
        // null callback makes the click do nothing.
        UIEventListener.Get(gameObject).onClick = delegate(GameObject a) {
            if (_callBack != null)
                _callBack(_data);
        };
    }
}
