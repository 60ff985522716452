/*
 * Shows the star-up state of one equipment piece and sends star-up requests. HandEvent subscribes
 * to backpack and selection events, and both routes end in RefreshStar. RefreshStar toggles the
 * full-level versus upgrade widgets, draws the star progress and the material and gold costs, and
 * plays an effect when the same piece gained a star. It then fills the stat comparison through
 * RefreshProperty and the whole-set star bonus through RefreshExtraAttr. The stored info is the
 * last piece shown, which OnClickStarUp uses for the request.
 */
using System.Collections.Generic ;
using UnityEngine ;

public class StarUp : SubWnd
{
	public GameObject noitem ;

	public GameObject curChooseItem ;

	protected ItemUI curChooseItemUi = null ;

	public UIButton StarUpBut ;

	public GameObject fullLev ;

	public UIProgressBar EquipmentStarPro ;

	public UISprite starPic ;

	public PropUpUIContainer ProContainer ;

	public GameObject StarNeedDes ;

	public GameObject starNeedItemFather ;

	protected ItemUI starNeedItem = null ;

	public UILabel EquipmentStarNum ;

	public GameObject mask ;

	public UILabel needsGold ;

	public GameObject StarEffect ;

	public UILabel allEQNeedLv;
	public UISprite allEQNeedStar;
	public UILabel curHaveEQ;
	public List<PropUpUI> extraPropUpUI;

	/// <summary>
	/// Last equipment passed to RefreshStar; compared against the next one to detect a star
	/// increase, and used by RefreshUpdate and JugeCostIsEnough.
	/// </summary>
	private EquipmentInfo info = null;
	
	void Start()
	{
		if (StarUpBut != null)
		{
			UIEventListener.Get(StarUpBut.gameObject).onClick = OnClickStarUp;
		}

		// RefreshStar repeats these lazy creations, so whichever runs first builds the item slots.
		if (starNeedItemFather != null && starNeedItem == null) 
		{
			starNeedItem = ItemUI.CreatNew(starNeedItemFather.transform, Vector3.zero, Vector3.one, true);
		}

		if (curChooseItemUi == null) 
		{
			curChooseItemUi = ItemUI.CreatNew(curChooseItem.transform, Vector3.zero, Vector3.one, true);
		}

	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			GameCenter.inventoryMng.OnBackpackUpdate += RefreshUpdate ;
			GameCenter.inventoryMng.OnSelectEquip    += RefreshStar;
			// Refreshes at once with the current selection so the panel is filled on bind, not
			// only on the next event.
			RefreshStar(GameCenter.inventoryMng.CurSelectEquip); 
		}
		else
		{
			GameCenter.inventoryMng.OnBackpackUpdate -= RefreshUpdate ;
			GameCenter.inventoryMng.OnSelectEquip    -= RefreshStar;
		}

	}

	public void RefreshUpdate()
	{

		if(info != null)
		{
			// Re-fetches the shown piece by instance id so the view follows the same equipment
			// after a backpack change rather than jumping to the selection.
			RefreshStar(GameCenter.inventoryMng.GetEquipInfoByID(info.InstanceID));
		}else
		{
			RefreshStar(GameCenter.inventoryMng.CurSelectEquip);
		}
	}

	public void RefreshStar(EquipmentInfo curInfo)
	{
		if (noitem != null) 
		{
			noitem.SetActive(curInfo != null);
		}

		if (curInfo == null) 
		{
			return;
		}
		
		if(starNeedItemFather != null)
		{
			// A StarUpNeedItem of 0 is treated as no further star-up: the cost item, gold and
			// button are hidden and fullLev is shown.
			starNeedItemFather.SetActive(curInfo.StarUpNeedItem != 0);
		}

		if(needsGold != null)
		{
			needsGold.gameObject.SetActive(curInfo.StarUpNeedItem != 0);
		}

        if (fullLev != null)
        {
			fullLev.SetActive(curInfo.StarUpNeedItem == 0);
        }

		if(StarUpBut != null)
		{
			StarUpBut.gameObject.SetActive(curInfo.StarUpNeedItem != 0);
		}

		if (curChooseItemUi == null) 
		{
			curChooseItemUi = ItemUI.CreatNew(curChooseItem.transform, Vector3.zero, Vector3.one, true);
		}

		curChooseItemUi.FillInfo(curInfo);

		

		int num = curInfo.Star;
		if (starPic != null)
		{
			starPic.spriteName = curInfo.StarPic;
		}

		if (EquipmentStarPro != null)
		{
			// Progress within a block of ten stars: star 13 gives 0.3, star 20 gives 1.0 instead
			// of 0, and star 0 gives 0.
			float Process = (num % 10  == 0 && num != 0)? 1.0f: (num % 10) / 10.0f;
			if (EquipmentStarPro != null)
			{
				EquipmentStarPro.value = Process;
				EquipmentStarPro.backgroundWidget.gameObject.SetActive(true);
			}
		}
		// 1.播放星星特效
		if (info != null && info.InstanceID == curInfo.InstanceID && info.Star < curInfo.Star)
		{
			//播放升星音效
			GameCenter.soundMng.PlaySoundEffect(SoundMng.SoundEffectType.AddStar);
			GameObject obj = GameObject.Instantiate(StarEffect) as GameObject;
			if (obj != null)
			{
				obj.transform.parent = StarEffect.transform.parent;
				obj.transform.position = StarEffect.transform.position;
				obj.transform.localScale = StarEffect.transform.localScale;
				obj.SetActive(true);
			}
		}
		info = curInfo;

		if (curInfo.CanStarUp)
		{
			if (starNeedItem == null)
			{
				starNeedItem = ItemUI.CreatNew(starNeedItemFather.transform, Vector3.zero, Vector3.one, true);
			}

			if (StarNeedDes != null) 
			{
				StarNeedDes.SetActive(true);
			}
			EquipmentInfo item = new EquipmentInfo(curInfo.StarUpNeedItem, EquipmentBelongTo.PREVIEW, 0);
			starNeedItem.FillInfo(item);

			if (EquipmentStarNum != null && mask != null) 
			{
				int clickNo = curInfo.StarUpNeedItem;
				int needNumber = curInfo.StarUpNeedNumb;
				string color = ((GameCenter.inventoryMng.GetNumberByType(clickNo) >= needNumber) ? "[00FF5AFF]" : "[FF0000FF]");
				// The "[-]" closes the colour tag, so when short only the held count is coloured;
				// when enough, the whole text keeps the first colour.
				string slash = ((GameCenter.inventoryMng.GetNumberByType(clickNo) >= needNumber) ? "/" : "[-]/");
				EquipmentStarNum.text = color + GameCenter.inventoryMng.GetNumberByType(clickNo) + slash + needNumber;
				mask.SetActive(GameCenter.inventoryMng.GetNumberByType(clickNo) < needNumber);
			}


			//绑定升星消耗游戏币
			if (needsGold != null)
			{
				string costColor = "[00FF5AFF]";
				// The same first colour is used when gold covers the cost, the second when it does
				// not.
				if ((ulong)curInfo.StarUpCost <= GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount)
				{
					costColor = "[00FF5AFF]";
				}
				else
				{
					 costColor = "[FF0000FF]";
				}

				needsGold.text = costColor + curInfo.StarUpCost.ToString();
			}
		}
		else
		{
			if (StarNeedDes != null) 
			{
				StarNeedDes.SetActive(false);
			}
		}

		RefreshProperty(curInfo);

		RefreshExtraAttr();
	}

	public void RefreshProperty(EquipmentInfo curInfo)
	{
		List<ProperSinger> proList = new List<ProperSinger>();
		float curRate = 0.0f;
		float nextRate = 0.0f;
		if (curInfo == null)
		{
			Debug.LogError("curInfo=null");
			return;
		}

		ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(128);
		float starMax = 0;
		if (paraRef != null)
		{
			// The parameter's val serves as the star cap; if the entry is missing it stays 0, so
			// every piece is treated as capped.
			starMax = paraRef.val;
		}
		if (curInfo.Star < starMax)
		{
			curRate = ConfigMng.Instance.GetStarLevelRef(curInfo.Star) != null ? ConfigMng.Instance.GetStarLevelRef(curInfo.Star).propRate : 0.0f;
			nextRate = ConfigMng.Instance.GetStarLevelRef(curInfo.Star + 1) != null ? ConfigMng.Instance.GetStarLevelRef(curInfo.Star + 1).propRate : 0.0f;
		}
		else
		{
			curRate = ConfigMng.Instance.GetStarLevelRef(curInfo.Star) != null ? ConfigMng.Instance.GetStarLevelRef(curInfo.Star).propRate : 0.0f;
			nextRate = 0.0f;
		}

		//计算当前装备防守信息
		if (curInfo.Star < starMax) 
		{
			// Uses the first attribute pair's tag; -1 as the after-value marks that no next value
			// exists at the cap.
			ProperSinger singleInfo = new ProperSinger(curInfo.AttributePairList[0].tag, curInfo.ValueBefare, curInfo.ValueAfter);
			proList.Add(singleInfo);
		}
		else
		{
			ProperSinger singleInfo = new ProperSinger(curInfo.AttributePairList[0].tag, curInfo.ValueBefare, -1);
			proList.Add(singleInfo);
		}
	
		
		// Each secondary attribute id is looked up separately and appended only if it resolves.
		EqupmentAttriFigure(curInfo, curInfo.EquOne, proList, curRate, nextRate);
		EqupmentAttriFigure(curInfo, curInfo.EquTwo, proList, curRate, nextRate);
		EqupmentAttriFigure(curInfo, curInfo.EquThree, proList, curRate, nextRate);
		EqupmentAttriFigure(curInfo, curInfo.EquFour, proList, curRate, nextRate);
		//攻守加成界面
		if (ProContainer != null)
		{
			ProContainer.AddProperty(proList, (int)curInfo.Slot);
		}
	}

	/// <summary>
	/// 计算装备辅属性详细
	/// </summary>
	protected void EqupmentAttriFigure(EquipmentInfo _curInfo ,int _star , List<ProperSinger> _proList,float _curRate,float _nextRate)
	{
		if (_curInfo == null)
		{
		   Debug.LogError("_curInfo = null");
			return;
		}
		RandPropRef refOne = null;
		if (_star > 0)
		{
			// Only positive ids are looked up; 0 or a missing entry leaves refOne null and adds
			// nothing.
			refOne = ConfigMng.Instance.GetRandPropRef(_star);
		}

		if (refOne == null) 
		{
			return;
		}
		if (_star != 0)
		{
			int type_ = refOne.propType;
			int value_ = refOne.propVal;

			ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(128);
			float starMax = 0;
			if (paraRef != null)
			{
				starMax = paraRef.val;
			}

			if (_curInfo.Star < starMax)
			{
				// The base value is scaled by one plus the rate and rounded up: value 100 with
				// rates 0.25 and 0.5 gives 125 now and 150 next.
				ProperSinger singleInfo = new ProperSinger((ActorPropertyTag)type_, Mathf.CeilToInt(value_ * _curRate + value_), Mathf.CeilToInt(value_ * _nextRate + value_));
				_proList.Add(singleInfo);
			}
			else
			{
				ProperSinger singleInfo = new ProperSinger((ActorPropertyTag)type_, Mathf.CeilToInt(value_ * _curRate + value_), -1);
				_proList.Add(singleInfo);
			}
		
		}

	}



	private void RefreshExtraAttr()
	{
		//获取当前的等級
		EquipmentStarUpExtraAttrRef refOne = ConfigMng.Instance.GetEquipmentStarUpExtra();
		EquipmentStarUpExtraAttrRef refNext = null;
		if (refOne != null)
		{
			// refNext is the entry with the preceding id; when no current entry exists, the entry
			// at the table's length is used as both, making every shown increase 0.
			refNext = ConfigMng.Instance.GetEquipmentStarUpExtraAttrRef(refOne.id - 1);
		}else{
			refOne = ConfigMng.Instance.GetEquipmentStarUpExtraAttrRef(ConfigMng.Instance.GetEquipmentStarUpExtraAttrRefTableLenth);
			refNext = refOne;
		}


		//检查当前非过星数量
		int num = 0;
		foreach(EquipmentInfo info in GameCenter.inventoryMng.EquipDictionary.Values )
		{
			// Counts pieces in EquipDictionary whose star already reaches the tier's required
			// level.
			if(info.Star >= refOne.lev)
			{
				num ++;
			}
		}

		if(allEQNeedStar != null)
		{
			allEQNeedStar.spriteName = EquipmentInfo.GetStarPic(refOne.lev);
		}
		if(allEQNeedLv != null)
		{
			// Shows the level within a block of ten: lev 13 gives +3, lev 10 gives +10.
			allEQNeedLv.text = "+" + (((refOne.lev-1) % 10) + 1);
		}

		if(curHaveEQ != null)
		{
			curHaveEQ.text = num.ToString();
		}

		//先隐藏所有额外属性UI
		int len = extraPropUpUI.Count;
		for(int i= 0 ; i < len ;i ++ )
		{
			extraPropUpUI[i].gameObject.SetActive(false);
		}

		//显示 UI
		int count = refOne.extrAttr.Count;
		for(int i= 0 ; i < count ; i ++)
		{
			if(extraPropUpUI.Count > i)
			{
				// The old value is the previous tier's value, or 0, and the second value is the
				// increase over it; attributes beyond the available UI slots are not shown.
				ProperSinger singleInfo = new ProperSinger(refOne.extrAttr[i].tag, 
					refNext == null? 0:refNext.extrAttr[i].value, 
					refNext == null? refOne.extrAttr[i].value: refOne.extrAttr[i].value - refNext.extrAttr[i].value);

				extraPropUpUI[i].FillInfo(singleInfo,0);
				extraPropUpUI[i].gameObject.SetActive(true);

			}

		}


	}


	private void OnClickStarUp(GameObject obj)
	{
		JugeCostIsEnough();
	}

    protected bool JugeCostIsEnough()
    {
		bool flag = true ;
		// Only the material count is checked here; when short, the purchase confirm window opens
		// for the matching store entry instead of sending the request.
		int needItemId = info.StarUpNeedItem;
		int needNum = info.StarUpNeedNumb;
		int numberByType = GameCenter.inventoryMng.GetNumberByType(needItemId);
		st.net.NetBase.store_cell_info storeCellInfoByItemID = GameCenter.mallMng.GetStoreCellInfoByItemID(4, needItemId);
		if (needNum > numberByType)
		{
			GameCenter.messageMng.OpenDealConfirmWnd(storeCellInfoByItemID, 4);
			flag = false;
		}else
		{
				GameCenter.inventoryMng.C2S_UpStar(info.InstanceID); 
		}
		
		return flag;
	}

}
