/*
 * Challenge tab content whose toggles are wired to ClickWnd. Each open blanks the chapter,
 * progress and challenge count labels and hides the entry items, and ChallengeEnterItem is the
 * empty component used as the entry type.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeEnterItem : MonoBehaviour
{
	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
}


public class HeroChallengeSubWnd : SubWnd
{
	public UILabel chapterLab;
	public UILabel sliderLab;
	public UILabel challengeNumLab;

	public GameObject chapterPoint;
	public ChallengeEnterItem singleChapterPrefab;
	protected List<ChallengeEnterItem> enterColl = new List<ChallengeEnterItem>();

	public List<UIToggle> modelColl = new List<UIToggle>();

	void Awake()
	{
		for(int i=0;i<modelColl.Count;++i)
		{
			UIEventListener.Get(modelColl[i].gameObject).onClick = ClickWnd;
		}
	}
	
	protected override void OnOpen()
	{
		base.OnOpen();
		FillInfo ();
	}
	
	protected override void HandEvent( bool _bind)
	{
		base.HandEvent(_bind);
		if( _bind )
		{
		}
		else
		{ 	
		}
	}
	
	#region fun
	protected void ClickWnd(GameObject go)
	{
		if(modelColl[0].value)
		{
			
		}
		else if(modelColl[1].value)
		{

		}
	}
	#endregion

	void FillInfo()
	{

		if (chapterLab != null)
		{
			chapterLab.text = string.Empty;
		}

		if (sliderLab != null)
		{
			sliderLab.text = string.Empty;
		}
		
		if (challengeNumLab != null)
		{
			challengeNumLab.text = string.Empty;
		}
		
		if (chapterPoint != null)
		{
			// Entries are only hidden, not destroyed, and only when chapterPoint is assigned.
			for (int i = 0; i<enterColl.Count; ++i)
			{
				enterColl[i].gameObject.SetActive(false);
			}
		}


	}
}
