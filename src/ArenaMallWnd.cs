/*
 * Arena shop sub-window that redraws the currency count and one ArenaMallUI per shop table on open
 * and whenever the manager raises OnArenaMallUpdate. A row's buy click reaches SetBuy, which opens
 * ArenaMallBuyTip with the entry and its remaining count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArenaMallWnd :SubWnd {
    
    public UIButton closeBtn;
    public ArenaMallBuyTip ArenaMallBuyTip;
    public UIGrid grid;
	public ArenaMallUI arenaMallUI;
	public int resourseId;
	public UILabel resourseLab;

	protected List<ArenaMallUI> itemColl = new List<ArenaMallUI>();
	void Awake(){

		if(closeBtn != null){
			UIEventListener.Get(closeBtn.gameObject).onClick = SetActive;
		}
	}
	

	protected override void OnOpen ()
	{
		base.OnOpen ();
		Refresh ();
	}
	
	protected override void OnClose ()
	{
		base.OnClose ();
	}

	protected override void HandEvent (bool _bind)
	{
		base.HandEvent (_bind);
		if (_bind) {
			GameCenter.arenaMng.OnArenaMallUpdate += Refresh;
		} else {
			GameCenter.arenaMng.OnArenaMallUpdate -= Refresh;
		}
	}
	
	void SetActive(GameObject go){
        CloseUI();
	}
	

	void Refresh(){
		if(resourseLab != null){
			// Shows how many of item resourseId the inventory holds.
			resourseLab.text = GameCenter.inventoryMng.GetNumberByID(resourseId).ToString();
		}
		int num = ConfigMng.Instance.GetArenaShopRefTableCount();


        for(int i = 0; i < itemColl.Count; i++)
        {
            itemColl[i].gameObject.SetActive(false);
        }

        // Shop tables are numbered from 1, so table i goes to itemColl[i - 1]. Rows are created
        // only when the pool is short, and surplus rows stay hidden by the loop above.
        for (int i = 1; i <= num; i++)
        {
            if (itemColl.Count < i)
            {

                ArenaMallUI obj = CreateNew(grid.transform);
                itemColl.Add(obj);
            }
            itemColl[i - 1].gameObject.SetActive(true);
            itemColl[i - 1].SetData(i, SetBuy);
        }

        if(grid != null)
        {
            grid.Reposition();
        }

		

	}

    void SetBuy(ArenaShopRef data, int _canBuyNum)
    {

        if (ArenaMallBuyTip != null)
        {
            ArenaMallBuyTip.gameObject.SetActive(true);
            ArenaMallBuyTip.SetBuyInfo(data, _canBuyNum);
        }
    }
    ArenaMallUI CreateNew(Transform _parent)
    {
        ArenaMallUI obj = GameObject.Instantiate(arenaMallUI) as ArenaMallUI;
        obj.transform.parent = _parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        return obj;
    }
}
