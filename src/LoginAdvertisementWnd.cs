/*
 * Login advertisement window that pages through downloaded images. The newbie guide event delivers
 * JSON, and LoadTexture maps page index to image URL. LoadImg then downloads the images one after
 * another, counting them down in pendings. Once every download has finished, Update shows page 0
 * with its page buttons and reveals the window. Each close click advances a page until the last
 * one closes the window, and OnClose unloads the cached textures.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
//登录广告窗口
public class LoginAdvertisementWnd : GUIBase {
protected PlayGameStage PlayGameStage {
		get { return GameCenter.curGameStage as PlayGameStage; }
	}
	//窗口整体，付值结束之后再设置为true
	public GameObject wholeObj;
	//窗口图片
	public UITexture pic;
	//关闭按钮
	public UIButton closeBtn;

	//图片的Url列表
	protected Dictionary<int,string> urlList = new Dictionary<int, string>();
	/// <summary>
	/// Downloaded textures keyed by URL; OnClose unloads and clears them.
	/// </summary>
	Dictionary<string,Texture> textDic = new  Dictionary<string, Texture>();
	//黑色按钮组
	public GameObject[] blackBtnList = new GameObject[3];
	//白色按钮的序列
	public GameObject[] lightBtnList = new GameObject[3];

	//标志图是否已经更换完毕
	protected bool hasSetTexture = false;

	/// <summary>
	/// Number of downloads still running; it rises once per JSON entry and falls once per finished
	/// download.
	/// </summary>
	protected int pendings = 0;
	
	//当前的是第几页
	protected int curPage = 0;

	protected int totalPage = 0;

	private WWW www;
	

	private void Awake()
	{
		if (wholeObj != null)
		{
			//最开始需要先让图片隐藏，确定图片显示正确后才将其显示
			wholeObj.SetActive(false);
		}
		if (closeBtn != null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = CloseThis;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		// The UI camera is locked while the window is open; OnClose and the end of LoadImg unlock
		// it.
		GameCenter.cameraMng.LockUICamera(true);
	}

	protected override void OnClose()
	{
		base.OnClose();
		CleanTextureCatch();
		GameCenter.cameraMng.LockUICamera(false);
		hasSetTexture = false;
		curPage = 0;
		urlList.Clear();
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			GameCenter.newbieGuideMng.OnLoginAdvertEvent += LoadTexture;
		} 
		else
		{
			GameCenter.newbieGuideMng.OnLoginAdvertEvent -= LoadTexture;
		}
	}

	void Update()
	{
		// Waits until every download has finished before showing anything, and runs once per open
		// because of hasSetTexture.
		if (!hasSetTexture && pendings == 0 && textDic.Count > 0)
		{
			Refresh(0);
			for (int i = 0; i < textDic.Count; i++)
			{
				// One dark button per loaded page, with the light button marking the current page.
				blackBtnList[i].SetActive(true);
			}
			lightBtnList[0].SetActive(true);
			hasSetTexture = true;
			if (wholeObj != null)
			{
				wholeObj.SetActive(true);
			}
		}

	}

	void CloseThis(GameObject go)
	{
		// Example with three pages: clicks on pages 0 and 1 advance, and the click on page 2
		// closes the window.
		if (curPage < textDic.Count - 1)
		{
			curPage = curPage + 1;
			Refresh(curPage);
			for (int i = 0; i < 3; i++)
			{
				lightBtnList[i].SetActive(false);
			}
			lightBtnList[curPage].SetActive(true);
		}
		else
		{
			Invoke("CloseAfterTime",0.1f);
		}
	}

	void CloseAfterTime()
	{
		// Clearing this flag keeps the guide from opening the window again.
		GameCenter.newbieGuideMng.CanOpenLoginAdvertWnd = false;
		GameCenter.uIMng.HideGUI(GUIType.LOGINADVERT);
	}

	//刷新图片界面
	void Refresh(int _page)
	{
		curPage = _page;
		if (textDic.Count > 0 && curPage <= textDic.Count - 1)
		{
			if (textDic.ContainsKey(urlList[curPage]))
			{
				Texture tempeTexture = textDic[urlList[curPage]];
				if (tempeTexture != null)
				{
					if (pic != null)
					{
						pic.mainTexture = tempeTexture;
					}
					tempeTexture = null;
				}
			}
		}		
	}
	//加载图片
	void LoadTexture(string _wwwtext)
	{
		urlList.Clear();
		JsonData bbb = JsonMapper.ToObject(_wwwtext);
		// Only a state of 1 with a data array loads anything; the previous URL map is cleared
		// first either way.
		if ((int)bbb["state"] == 1)
		{
			if (bbb["data"] != null)
			{
				for (int i = 0; i < bbb["data"].Count; i++)
				{
					pendings++;
					string tempeUrl = string.Empty;
					int sort = 0;
					sort = (int)bbb["data"][i]["Sort"];
					if (GameCenter.instance.isInsideTest)
					{
						tempeUrl = "http://" + Game.USER_REPORT_ADDRESS + (string)bbb["data"][i]["Uri"];
					} 
					else
					{
						tempeUrl = "http://" + Game.USER_REPORT_ADDRESS + (string)bbb["data"][i]["Uri"];
					}					
					// Sort 1 becomes page 0. LoadImg and Refresh read keys 0 to Count-1, so Sort
					// values are expected to run from 1 to n.
					urlList.Add(sort - 1,tempeUrl);
				}
				StartCoroutine(LoadImg());
			}
		}
	}

	IEnumerator LoadImg()
	{
		for (int i = 0; i < urlList.Count;i++ )
		{
			www = new WWW(urlList[i]);
			// Yielding the WWW waits for its download, so the images load strictly in order.
			yield return www;
			if (www.isDone)
			{
				textDic[urlList[i]] = www.texture;
			}
			pendings--;
		}
		GameCenter.cameraMng.LockUICamera(false);
	}
	//清除图片缓存
	void CleanTextureCatch()
	{
		// Each cached URL is unloaded through AssetMng before the dictionary is cleared.
		foreach (string _url in textDic.Keys)
		{
			AssetMng.instance.UnloadUrl(_url);
		}
		textDic.Clear();
	}

}
