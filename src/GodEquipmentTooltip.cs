/*
 * Shows a tooltip for one god-installed equipment item. Assigning EquipmentInfo or opening the
 * window calls Refresh, which looks up strengthen, arm and suit config from ConfigMng and fills
 * the labels, the icon and two property grids. Each grid reuses PropUpUI rows kept in myselflist
 * or suitlist. Both close paths end in ToolTipMng.CloseAllTooltip: the close button delays it by
 * 0.1 seconds, and the open button runs it right after switching to the god-installed window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodEquipmentTooltip : GUIBase
{
	public GameObject closeButton;

	public UILabel godInstalledLvLab;

	public UITexture godInstalledIcon;

	public UILabel godInstalledNameLab;

	public UILabel godInstalledSlotLab;

	public UILabel godInstalledFightLab;

	public UIButton openInstalledBtn;

	public PropUpUI singlePrefab;

	public UIGrid myselfPoint;

	public UIGrid suitPoint;

	public UILabel desLab;

	protected EquipmentInfo curEquipInfo;

	protected GodInstalledStrengThenRef curStrengThenData;

	protected GodInstalledArmConfigRef curArmData;

	protected GodInstalledSuitRef curSuitData;

	protected List<PropUpUI> myselflist = new List<PropUpUI>();

	protected List<PropUpUI> suitlist = new List<PropUpUI>();

	public EquipmentInfo EquipmentInfo
	{
		get
		{
			return curEquipInfo;
		}
		set
		{
			// Assigning the same reference again skips Refresh, while a different item redraws at
			// once, even before OnOpen runs.
			if (curEquipInfo != value)
			{
				curEquipInfo = value;
				Refresh();
			}
		}
	}

	private void Awake()
	{
		mutualExclusion = false;
		layer = GUIZLayer.COVER;
		if (closeButton != null)
		{
			UIEventListener.Get(closeButton).onClick = Close;
		}
		if (openInstalledBtn != null)
		{
			UIEventListener.Get(openInstalledBtn.gameObject).onClick = OpenGodInstalledWnd;
		}
	}

	protected override void OnOpen()
	{
		Refresh();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	public void OpenGodInstalledWnd(GameObject go)
	{
		// If the function is locked, client message 163 is shown and the tooltip stays open.
		if (GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.GODINSTALLED))
		{
			GameCenter.uIMng.SwitchToUI(GUIType.GODINSTALLED, SubGUIType.GODINSTALLED, GameCenter.uIMng.CurOpenType);
			CloseDelay();
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(163);
		}
	}

	public void Close(GameObject _go)
	{
		// Invoke finds CloseDelay by its string name, so renaming that method stops this delayed
		// close without a compile error.
		Invoke("CloseDelay", 0.1f);
	}

	protected void CloseDelay()
	{
		ToolTipMng.CloseAllTooltip();
	}

	private void Refresh()
	{
		// With no item set, nothing is redrawn and the previous content stays visible.
		if (curEquipInfo == null)
		{
			return;
		}
		curStrengThenData = ConfigMng.Instance.GetGodInstalledStrengThenRef(curEquipInfo.EID, curEquipInfo.LV);
		curArmData = ConfigMng.Instance.GetGodInstalledArmConfigRef(curEquipInfo.EID);
		// The suit lookup is keyed by the arm config's ascription, so the arm lookup must run
		// first.
		curSuitData = ConfigMng.Instance.GetGodInstalledSuitConfigRef(curArmData.ascription);
		if (godInstalledLvLab != null)
		{
			godInstalledLvLab.text = curEquipInfo.LV.ToString();
		}
		if (godInstalledIcon != null)
		{
			Texture mainTexture = exResources.GetResource(ResourceType.TEXTURE, curArmData.icon) as Texture;
			godInstalledIcon.mainTexture = mainTexture;
		}
		if (godInstalledNameLab != null)
		{
			godInstalledNameLab.text = curEquipInfo.ItemName;
		}
		if (godInstalledSlotLab != null)
		{
			godInstalledSlotLab.text = curEquipInfo.GetGodEquipmentSlot();
		}
		if (godInstalledFightLab != null && curStrengThenData != null)
		{
			godInstalledFightLab.text = curStrengThenData.gs.ToString();
		}
		// Every pooled row is hidden first so rows beyond the new attribute count stay hidden;
		// with 5 rows pooled and 3 attributes, rows 3 and 4 remain inactive.
		for (int m = 0; m < myselflist.Count; m++)
		{
			myselflist[m].gameObject.SetActive(false);
		}
		if (myselfPoint != null && curStrengThenData != null)
		{
			for (int i = 0; i < curStrengThenData.attribute.Count; i++)
			{
				// The pool grows only when the index reaches its size, and rows are never
				// destroyed, so it keeps the largest count seen.
				if (myselflist.Count <= i)
				{
					PropUpUI propUpUI = UnityEngine.Object.Instantiate(singlePrefab);
					propUpUI.transform.parent = myselfPoint.transform;
					propUpUI.transform.localScale = Vector3.one;
					myselflist.Add(propUpUI);
				}
				ProperSinger properSinger = new ProperSinger();
				properSinger.tag = curStrengThenData.attribute[i].tag;
				properSinger.before = curStrengThenData.attribute[i].value;
				myselflist[i].gameObject.SetActive(true);
				myselflist[i].FillInfo(properSinger, 0);
			}
			// Reposition runs after all rows are activated so the grid lays them out in their
			// final state.
			myselfPoint.Reposition();
		}
		for (int n = 0; n < suitlist.Count; n++)
		{
			suitlist[n].gameObject.SetActive(false);
		}
		// The suit grid follows the same pattern with its own pool, keyed by the suit config's
		// attribute list.
		if (suitPoint != null && curSuitData != null)
		{
			for (int j = 0; j < curSuitData.attribute.Count; j++)
			{
				if (suitlist.Count <= j)
				{
					PropUpUI propUpUI2 = UnityEngine.Object.Instantiate(singlePrefab);
					propUpUI2.transform.parent = suitPoint.transform;
					propUpUI2.transform.localScale = Vector3.one;
					suitlist.Add(propUpUI2);
				}
				ProperSinger properSinger2 = new ProperSinger();
				properSinger2.tag = curSuitData.attribute[j].tag;
				properSinger2.before = curSuitData.attribute[j].value;
				suitlist[j].gameObject.SetActive(true);
				suitlist[j].FillInfo(properSinger2, 0);
			}
			suitPoint.Reposition();
		}
		if (desLab != null)
		{
			desLab.text = curEquipInfo.Description;
		}
	}
}
