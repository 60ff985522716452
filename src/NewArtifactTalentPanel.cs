/*
 * Panel for the artifact talent level, redrawn by FillInfo whenever GameCenter.artifactMng raises
 * its talent event. Enabling it subscribes to that event and requests the talent info; disabling
 * it unsubscribes. FillInfo loads the config rows for the current and next talent level, and a
 * missing next row marks the maximum level. Rows with a nonzero type show the next description and
 * an upgrade button; type zero rows list attributes comparing current and next values. Both
 * buttons send the same upgrade request and are enabled only when the shared artifact level meets
 * rankRestriction and the inventory holds the first cost item.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 天赋升级面板
/// </summary>
public class NewArtifactTalentPanel : MonoBehaviour
{
	public UIButton closeBtn;//关闭
   
	/// <summary>
	/// 总等级
	/// </summary>
	public UILabel artifactTalentLv;

	/// <summary>
	/// 当前天赋描述
	/// </summary>
	public UILabel curTalentDes;

	public GameObject nextTalentPart;
	/// <summary>
	/// 下次天赋描述
	/// </summary>
	public UILabel nextTalentDes;

	/// <summary>
	/// 天赋升级按钮
	/// </summary>
	public UIButton ArtifactUpGradeBtn;

	public GameObject upGradeTalentPart;

	/// <summary>
	/// 升级按钮图标
	/// </summary>
	public UISpriteEx upGradeTalentIcon;

	public UIGrid point;

	public PropUpUI singlePrefab;

	/// <summary>
	/// 天赋属性显示
	/// </summary>
	public UIButton artifactTalentBtn;

	/// <summary>
	/// 天赋道具图标
	/// </summary>
	public UISpriteEx artifactTalentIcon;


	/// <summary>
	/// 天赋消耗
	/// </summary>
	public UISprite artifactTalentCostIcon;

	/// <summary>
	/// 天赋消耗数量
	/// </summary>
	public UILabel artifactTalentCostLab;

	/// <summary>
	/// 天赋开启条件
	/// </summary>
	public UILabel artifactTalentNeedLv;

	/// <summary>
	/// 当前天赋未满级
	/// </summary>
	public GameObject unMaxObj;

	/// <summary>
	/// 当前天赋满级
	/// </summary>
	public GameObject maxObj;

	protected AwakenConfigRef curdata;

	protected AwakenConfigRef nextdata;

	/// <summary>
	/// Pool of attribute rows cloned from singlePrefab under point; it grows as needed, never
	/// shrinks, and surplus rows are hidden.
	/// </summary>
	protected List<PropUpUI> attrList = new List<PropUpUI>();

	void Awake()
	{
		if (closeBtn != null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = (a) =>
			{
				gameObject.SetActive(false);
			};
		}

		if (artifactTalentBtn != null)
		{
			UIEventListener.Get(artifactTalentBtn.gameObject).onClick = OnClickArtifactTalentAttr;
		}

		if (ArtifactUpGradeBtn != null)
		{
			UIEventListener.Get(ArtifactUpGradeBtn.gameObject).onClick = OnClickArtifactTalentUpGrade;
		}
	}

	/// <summary>
	/// Subscribes before requesting, so an event raised by the reply reaches FillInfo.
	/// </summary>
	void OnEnable()
	{
		GameCenter.artifactMng.OnArtifactTalentEvent += FillInfo;
		GameCenter.artifactMng.C2S_ReqArtifactTalentInfo();
	}

	void OnDisable()
	{
		GameCenter.artifactMng.OnArtifactTalentEvent -= FillInfo;
	}

	void OnClickArtifactTalentAttr(GameObject go)
	{
		GameCenter.artifactMng.C2S_ReqBuyArtifactUpGrade();
	}

	void OnClickArtifactTalentUpGrade(GameObject go)
	{
		GameCenter.artifactMng.C2S_ReqBuyArtifactUpGrade();
	}

	void FillInfo()
	{
		curdata = ConfigMng.Instance.GetArtifactTrainRef(GameCenter.artifactMng.GetCurTalentLv);
		nextdata = ConfigMng.Instance.GetArtifactTrainRef(GameCenter.artifactMng.GetCurTalentLv + 1);
		// Without a row for the current level the panel keeps what it last showed.
		if (curdata == null)
			return;

		if (unMaxObj != null && maxObj != null)
		{
			unMaxObj.SetActive(nextdata != null);
			maxObj.SetActive(nextdata == null);
		}
		if (artifactTalentLv != null)
		{
			artifactTalentLv.text = curdata.lvtext.ToString();
		}

		if (curTalentDes != null)
		{
			// Config text writes line breaks as the two characters "/n"; they become real newlines
			// here.
			curTalentDes.text = curdata.buffText.Replace("/n", "\n");
		}

		// Nonzero type selects the description and upgrade layout; zero selects the attribute
		// layout.
		bool isShowAttr = curdata.type == 0 ? false : true;
		// Gates both buttons: with rankRestriction 10 and curLev 8 the button stays disabled and
		// grey even with enough items.
		bool istrue = GameCenter.artifactMng.curLev >= curdata.rankRestriction && GameCenter.inventoryMng.GetNumberByID(curdata.itemID[0].eid) >= (ulong)curdata.itemID[0].count;
		if (nextTalentPart != null) nextTalentPart.SetActive(isShowAttr);
		if (upGradeTalentPart != null) upGradeTalentPart.SetActive(!isShowAttr);
		if (isShowAttr)
		{
			if (ArtifactUpGradeBtn != null && upGradeTalentIcon != null)
			{
				// Turning off the BoxCollider blocks clicks, and the grey sprite shows the button
				// as unavailable.
				ArtifactUpGradeBtn.GetComponent<BoxCollider>().enabled = istrue;
				upGradeTalentIcon.IsGray = istrue ? UISpriteEx.ColorGray.NORMAL : UISpriteEx.ColorGray.GRAY;
			}
			if (nextTalentDes != null && nextdata != null)
			{
				nextTalentDes.text = nextdata.buffText.Replace("/n", "\n");
			}
		}
		else
		{
			if (artifactTalentBtn != null && artifactTalentIcon != null)
			{
				if (nextdata != null)
				{
					artifactTalentBtn.GetComponent<BoxCollider>().enabled = istrue;
					artifactTalentIcon.IsGray = istrue ? UISpriteEx.ColorGray.NORMAL : UISpriteEx.ColorGray.GRAY;
				}
				// At max level, with no next row, the attribute button is hidden.
				artifactTalentBtn.gameObject.SetActive(nextdata != null);
			}
			if (point != null)
			{
				// All pooled rows are hidden first, then only as many as the current row has
				// attributes are shown again.
				for (int i = 0; i < attrList.Count; i++)
				{
					attrList[i].gameObject.SetActive(false);
				}
				for (int i = 0; i < curdata.attribute.Count; i++)
				{
					if (attrList.Count <= i)
					{
						PropUpUI prefab = Object.Instantiate(singlePrefab);
						prefab.transform.parent = point.transform;
						prefab.transform.localScale = Vector3.one;
						attrList.Add(prefab);
					}
					attrList[i].gameObject.SetActive(true);
					ProperSinger Info = new ProperSinger();
					if (nextdata != null)
					{
						Info.tag = curdata.attribute[i].tag;
						Info.before = curdata.attribute[i].value;
						// Current and next values are paired by index; at max level the after
						// value is 0.
						Info.after = nextdata.attribute[i].value;
						attrList[i].FillInfo(Info);
					}
					else
					{
						Info.tag = curdata.attribute[i].tag;
						Info.before = curdata.attribute[i].value;
						Info.after = 0;
						attrList[i].FillInfo(Info);
					}
				}
				// Re-lays out the grid after its visible children change.
				point.Reposition();
			}

		}

		if (artifactTalentCostLab != null)
		{
			string colorStr = null;
			if (GameCenter.inventoryMng.GetNumberByID(curdata.itemID[0].eid) >= (ulong)curdata.itemID[0].count)
			{
				colorStr = "[00FF5AFF]";
			}
			else
			{
				colorStr = "[FF0000FF]";
			}
			// Shows owned/required, e.g. "7/5" in green.
			artifactTalentCostLab.text = colorStr + GameCenter.inventoryMng.GetNumberByID(curdata.itemID[0].eid) + "/" + curdata.itemID[0].count.ToString();
		}

		if (artifactTalentCostIcon != null)
		{
			EquipmentInfo item = new EquipmentInfo(curdata.itemID[0].eid, EquipmentBelongTo.PREVIEW);
			artifactTalentCostIcon.spriteName = item.ImageMap;
		}

		if (artifactTalentNeedLv != null)
		{
			string colorStr = null;
			// Same level rule as the button gate above.
			if (GameCenter.artifactMng.curLev >= curdata.rankRestriction)
			{
				colorStr = "[00FF5AFF]";
			}
			else
			{
				colorStr = "[FF0000FF]";
			}
			artifactTalentNeedLv.text = colorStr + curdata.rankRestriction.ToString();
		}
	}


}
