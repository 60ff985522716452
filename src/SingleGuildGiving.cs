/*
 * Row in the guild soul-stone donation list. SetData shows the stone item, the requester's name,
 * the player's own stone count and the request progress. The donate button sends a donation to the
 * requester.
 */
using UnityEngine;


public class SingleGuildGiving : MonoBehaviour 
{
	public GameObject ItemPoint;
	public UILabel NameLab;
	public UILabel NumLab;
	public UISlider Slider;
	public UILabel SliderLab;

	public GameObject DesObj;
	public UIButton DonateBtn;

	st.net.NetBase.guild_stone_list Curinfo;

	void Awake ()
	{
		if(DonateBtn != null)
		{
			UIEventListener.Get(DonateBtn.gameObject).onClick = C2S_AskDonate;
		}
	}

	/// <summary>
	/// Fills one soul-stone donation row; the stone type is the soul item's id, and the player's own
	/// count is read from that item's resource (serverResId).
	/// </summary>
	public void SetData(st.net.NetBase.guild_stone_list info)
	{
		Curinfo = info;
		EquipmentInfo einfo = new EquipmentInfo((int)info.type,EquipmentBelongTo.PREVIEW, 0);
		if(ItemPoint != null)
		{
			// Each call creates a new item UI under ItemPoint and resets it to the point's origin
			// at unit scale.
			GameObject item = UIUtil.CreateItemUIGame(ItemPoint);
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = Vector3.one;
			ItemUI itemui = item.GetComponent<ItemUI> ();
			itemui.FillInfo(einfo);
		}

		if(NameLab != null)
		{
			NameLab.text = info.target_name;	
		}
		if(NumLab != null)
		{
			ActorBaseTag resourceTag = (ActorBaseTag)einfo.ServerResID;	
			NumLab.text =  GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource(resourceTag).ToString() ;
		}
		if(Slider != null && SliderLab != null)
		{
			// The target depends on quality: 3 needs 4 stones, 4 needs 2 and 5 needs 1. Example:
			// quality 3 with num 3 gives a slider value of 0.75 and the text 3/4. Other qualities
			// leave the slider and text as they were.
			switch((int)einfo.Quality)
			{
			case 3:
				Slider.value = (float)info.num / 4f;
				SliderLab.text = info.num + "/" + 4;
				break;
			case 4:
				Slider.value = (float)info.num / 2f;	
				SliderLab.text = info.num + "/" + 2;
				break;
			case 5:
				Slider.value = (float)info.num / 1f;
				SliderLab.text = info.num + "/" + 1;
				break;
			default:
				break;
			}
		}
		if(DesObj != null)
		{
			DesObj.SetActive(true);
		}

		if(DonateBtn != null)
		{
			// The button is hidden on the player's own request and once the slider is full.
			if(Curinfo.target_id == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
			{
				DonateBtn.gameObject.SetActive(false);
			}
			else
			{
				if(Slider.value == 1)
				{
					DonateBtn.gameObject.SetActive(false);
				}
				else
				{	
					DonateBtn.gameObject.SetActive(true);
				}
			}
		}
	}
	void C2S_AskDonate (GameObject obj)
	{
		GameCenter.guildMng.C2S_RequestSendSoulStoneDonation(Curinfo.target_id, (ulong)Curinfo.type);
	}
}
