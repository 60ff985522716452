/*
 * Countdown overlay with two modes that share the maxNum field. OnStartTimerUpdate starts the
 * relive countdown, which ends by hiding the timer and death windows; OnCountDownEvent starts the
 * scene countdown, which in arena-like scenes first locks the UI camera and puts the player and
 * entourages into normal mode. Each mode runs as a coroutine that shows maxNum, waits one second
 * and decrements it.
 */
using System;
using System.Collections;
using UnityEngine;

public class CountDownWnd : GUIBase
{
	public UILabel countdown;

	public GameObject readyObj;

	protected int maxNum;

	protected bool openAutoFight;

	protected int hideCountDownTime;

	private void Awake()
	{
		this.mutualExclusion = false;
		// Drawn on the TIP layer and not mutually exclusive with other windows.
		this.layer = GUIZLayer.TIP;
	}

	private void Start()
	{
	}

	protected override void OnOpen()
	{
		base.OnOpen();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			GameCenter.countDownMng.OnStartTimerUpdate += new Action(this.ReadyCountDown);
			GameCenter.countDownMng.OnCountDownEvent += new Action<int>(this.ReadyCountDownWithLock);
		}
		else
		{
			GameCenter.countDownMng.OnStartTimerUpdate -= new Action(this.ReadyCountDown);
			GameCenter.countDownMng.OnCountDownEvent -= new Action<int>(this.ReadyCountDownWithLock);
		}
	}

	private void OnDisable()
	{
		// Deactivation undoes the camera lock set for scene countdowns and cancels any pending
		// auto-fight resume.
		GameCenter.cameraMng.LockUICamera(false);
		this.openAutoFight = false;
	}

	private void ReadyCountDown()
	{
		this.maxNum = GameCenter.countDownMng.CountdownTime;
		// hideCountDownTime keeps the starting value so the relive loop can tell how many seconds
		// have passed.
		this.hideCountDownTime = GameCenter.countDownMng.CountdownTime;
		this.ReliveCountDown();
	}

	private void ReadyCountDownWithLock(int _time)
	{
		this.openAutoFight = false;
		if (GameCenter.countDownMng.CurSceneType == SceneType.GLOBALARENA || GameCenter.countDownMng.CurSceneType == SceneType.COMPLEXARENA || GameCenter.countDownMng.CurSceneType == SceneType.MINING_GRAB)
		{
			// In these three scenes the window is raised 250 units from its current position, and
			// auto-fight is resumed when the count reaches zero.
			base.gameObject.transform.localPosition = new Vector3(base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y + 250f, base.gameObject.transform.localPosition.z);
			this.openAutoFight = true;
			GameCenter.cameraMng.LockUICamera(true);
			GameCenter.curMainPlayer.GoNormal();
			if (GameCenter.curMainEntourageDic != null)
			{
				foreach (MainEntourage current in GameCenter.curMainEntourageDic.Values)
				{
					current.GoNormal();
				}
			}
		}
		else if (GameCenter.countDownMng.CurSceneType == SceneType.ARENA)
		{
			// The plain arena also locks the camera and stops fighting, but never sets
			// openAutoFight, so nothing resumes fighting at zero.
			GameCenter.cameraMng.LockUICamera(true);
			GameCenter.curMainPlayer.GoNormal();
			if (GameCenter.curMainEntourageDic != null)
			{
				foreach (MainEntourage current2 in GameCenter.curMainEntourageDic.Values)
				{
					current2.GoNormal();
				}
			}
		}
		else if (GameCenter.countDownMng.CurSceneType == SceneType.BATTLEFIELD)
		{
			base.gameObject.transform.localPosition = new Vector3(base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y, base.gameObject.transform.localPosition.z);
		}
		this.maxNum = _time;
		this.StartDownCountForDungeon();
	}

	private void StartDownCountForDungeon()
	{
		base.StartCoroutine("CountDownTimeForDungon");
	}

	private IEnumerator CountDownTimeForDungon()
	{
		// The loop runs down to -1: a start of 3 shows 3, 2, 1 and 0 one second apart, hides the
		// timer as 0 is reached, and exits one second later at -1.
		while (this.maxNum > -1)
		{
			if (this.countdown != null)
			{
				this.countdown.gameObject.SetActive(true);
			}
			if (this.readyObj != null)
			{
				this.readyObj.SetActive(false);
			}
			if (this.countdown != null)
			{
				this.countdown.text = "[b]" + this.maxNum.ToString();
			}
			yield return new WaitForSeconds(1f);
			this.maxNum--;
			if (this.maxNum == 0)
			{
				if (this.openAutoFight)
				{
					GameCenter.curMainPlayer.GoAutoFight();
					if (GameCenter.curMainEntourageDic != null)
					{
						foreach (MainEntourage current2 in GameCenter.curMainEntourageDic.Values)
						{
							current2.GoFight();
						}
					}
					this.openAutoFight = false;
				}
				GameCenter.uIMng.HideGUI(GUIType.TIMER);
			}
		}
		yield break;
	}

	private void ReliveCountDown()
	{
		base.StartCoroutine("CountDownTimeForRelive");
	}

	private IEnumerator CountDownTimeForRelive()
	{
		while (this.maxNum > -1)
		{
			// The label stays hidden for the first two seconds: with a start of 10 it is hidden at
			// 10 and 9 and shown from 8 down.
			if (this.hideCountDownTime - 2 < this.maxNum)
			{
				if (this.countdown != null)
				{
					this.countdown.gameObject.SetActive(false);
				}
			}
			else if (this.countdown != null)
			{
				this.countdown.gameObject.SetActive(true);
			}
			this.readyObj.SetActive(false);
			if (this.countdown != null)
			{
				this.countdown.text = "[b]" + this.maxNum.ToString();
			}
			yield return new WaitForSeconds(1f);
			this.maxNum--;
			if (this.maxNum == 0)
			{
				GameCenter.uIMng.HideGUI(GUIType.TIMER);
				GameCenter.uIMng.HideGUI(GUIType.DEADWND);
			}
		}
		yield break;
	}
}
