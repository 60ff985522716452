/*
 * Shows one truck choice of the dart feature from a TruckInfo built from a dart type and id: name,
 * picture, and first and second reward icons with text. When its toggle is switched on,
 * SetDartTaskID passes the truck's task id and id to the dart manager.
 */
using System;
using UnityEngine;

public class DartReardboxUI : MonoBehaviour
{
	public UIToggle toogle;

	public UILabel nameLabel;

	public UISprite[] firSprite;

	public UISprite[] secSprite;

	public UILabel[] firDes;

	public UILabel[] secDes;

	public UISprite sprite;

	protected TruckInfo curInfo;

	private void Awake()
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	public void FillInfo(DartInfo.Type _type, int _id)
	{
		// curInfo is made again only when the type or id differs from the one already shown.
		if (this.curInfo == null || this.curInfo.curType != _type || this.curInfo.curRef.id != _id)
		{
			this.curInfo = new TruckInfo(_type, _id);
		}
		this.Refresh();
	}

	private void Refresh()
	{
		if (this.curInfo == null)
		{
			return;
		}
		this.nameLabel.text = this.curInfo.Name;
		this.sprite.spriteName = this.curInfo.curRef.pic;
		for (int i = 0; i < this.firSprite.Length; i++)
		{
			if (this.firSprite[i] != null)
			{
				this.firSprite[i].spriteName = this.curInfo.FirIcon(i);
			}
		}
		// Second-reward slots past SecRewardCount hide their parent object; with three slots and a
		// count of 2, slot 2's parent is hidden.
		for (int j = 0; j < this.secSprite.Length; j++)
		{
			if (j < this.curInfo.SecRewardCount)
			{
				this.secSprite[j].spriteName = this.curInfo.SecIcon(j);
			}
			this.secSprite[j].transform.parent.gameObject.SetActive(j < this.curInfo.SecRewardCount);
		}
		for (int k = 0; k < this.firDes.Length; k++)
		{
			this.firDes[k].text = this.curInfo.FirDes(k);
		}
		for (int l = 0; l < this.secDes.Length; l++)
		{
			if (l < this.curInfo.SecRewardCount)
			{
				this.secDes[l].text = this.curInfo.SecDes(l);
			}
		}
	}

	public void SetDartTaskID(UIToggle _toggle)
	{
		// Acts only when the toggle turns on, and needs FillInfo to have run so curInfo is set.
		if (_toggle.value)
		{
			GameCenter.dartMng.SetDarkTaskID(this.curInfo.curRef.taskid, this.curInfo.curRef.id);
		}
	}
}
