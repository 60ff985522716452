/*
 * Information tab for another player: HP and experience bars and texts, class name, level, and a
 * sorted list of attribute rows. On OnGotCurAskOpcInfo, RefreshAll caches CurAskPlayerInfo, fills
 * the bars and labels, and then rebuilds the attribute rows from that player's PropertyValueDic.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpcInfoSub : SubWnd
{
	public UIProgressBar CurPlayerHp;
	public UIProgressBar CurPlayerExp;
	public UILabel HpLable;
	public UILabel ExpLable;

	public UILabel occupationLable;

	public UILabel lvLable;
    public UILabel lvTypeLable;

    public PropUpUI propSingle;

    public UIGrid propGrid;

    /// <summary>
    /// Set by RefreshAll and read by RefreshPropertyDate, so the rows can be built only after
    /// RefreshAll has stored a player.
    /// </summary>
    protected PlayerBaseInfo actorInfo;
    protected List<PropUpUI> propList = new List<PropUpUI>();
	// Use this for initialization
	void Awake () 
	{
	
	}

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo += RefreshAll;
        }
        else
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo -= RefreshAll;
        }

    }

	 void RefreshAll()
	{

        actorInfo = GameCenter.previewManager.CurAskPlayerInfo;

		if(CurPlayerHp!=null)
        {
			// Each bar shows current over maximum; for example, 300 of 1200 HP gives 0.25.
			CurPlayerHp.value=((float)actorInfo.CurHP /(float) actorInfo.MaxHP);
        }
        if(CurPlayerExp!=null)
        {
            CurPlayerExp.value = ((float)actorInfo.CurExp / (float)actorInfo.MaxExp);
        }
        if(HpLable!= null)
        {
			HpLable.text=actorInfo.CurHPText+"/"+actorInfo.MaxHPText;
        }
		
		if(ExpLable!=null)
        {
			// The experience text uses the raw numbers, while the HP text uses the info's
			// formatted HP strings.
			ExpLable.text=actorInfo.CurExp+"/"+actorInfo.MaxExp;
        }

        if (occupationLable != null) {
			PlayerConfig _playerConfig=ConfigMng.Instance.GetPlayerConfig(actorInfo.Prof);
			if(_playerConfig!=null)
            {
                occupationLable.text = _playerConfig.name;
            }
        }

        // Both level labels must be assigned; if either is missing, neither is written.
        if (lvLable != null&&lvTypeLable!=null)
        {
            lvLable.text = actorInfo.Level.ToString();
            lvTypeLable.text = ConfigMng.Instance.GetTextReplaceConfigRef(274).textReplace;
        }
        RefreshPropertyDate(ActorPropertyTag.TOTAL, 0, false);
    }

    /// <summary>
    /// Collects every property the player has, keeps those whose attribute config index is nonzero,
    /// and sorts them with AttributeTypeComparer. It then fills row i with entry i, cloning the
    /// propSingle template whenever fewer rows exist than entries.
    /// </summary>
    void RefreshPropertyDate(ActorPropertyTag tag, int value, bool _fromAbility)
    {
        Dictionary<ActorPropertyTag, int> valueDic = actorInfo.PropertyValueDic;

        List<AttributeTypeRef> listRef = new List<AttributeTypeRef>();
        foreach (ActorPropertyTag key in valueDic.Keys)
        {
            AttributeTypeRef attributeRef = ConfigMng.Instance.GetAttributeTypeRef(key);
            // An attribute whose config index is 0 is left out of the list.
            if (attributeRef.index != 0)
            {
                listRef.Add(attributeRef);
            }
           
        }

        listRef.Sort(AttributeTypeComparer.Instance);

        for (int i = 0; i < listRef.Count; i++)
        {
            // New rows are cloned only when the list has fewer rows than needed; existing rows are
            // reused in place.
            if (propList.Count <= i)
            {
                GameObject go = GameObject.Instantiate(propSingle.gameObject) as GameObject;
                PropUpUI ProfITem = go.GetComponent<PropUpUI>();

                go.transform.parent = propGrid.transform;
                go.transform.localPosition=Vector3.zero;
                go.transform.localScale = Vector3.one * 1f;

                propList.Add(ProfITem);
            }

            propList[i].gameObject.SetActive(true);
            // The config entry's id is cast back to a property tag to look up the player's value
            // for that row.
            ProperSinger singer = new ProperSinger((ActorPropertyTag)listRef[i].id, valueDic[(ActorPropertyTag)listRef[i].id], -1);
            propList[i].FillInfo(singer, 0);
        }

        if (propGrid != null)
        {
            propGrid.Reposition();
        }

    }
}
