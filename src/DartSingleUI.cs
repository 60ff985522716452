/*
 * Panel for one dart type: on enable it fills the time and count labels, sets up each truck choice
 * box, subscribes to new-task and truck-count events and asks the server for dart data. The
 * get-dart button accepts the current truck's task and closes both dart windows.
 */
using System;
using UnityEngine;

public class DartSingleUI : MonoBehaviour
{
	public DartInfo.Type curType;

	public UILabel time;

	public UILabel times;

	public DartReardboxUI[] dartReardboxUI;

	protected DartInfo curInfo;

	public UIButton getDart;

	private void Awake()
	{
	}

	private void OnEnable()
	{
		this.FillInfo();
		GameCenter.taskMng.AddNewTask += new Action<TaskInfo>(this.TaskOpenFunction);
		GameCenter.dartMng.CurTruckCountEvent += new Action(this.RefreshCurTruckCount);
		GameCenter.dartMng.C2S_GetDart();
	}

	private void OnDisable()
	{
		GameCenter.taskMng.AddNewTask -= new Action<TaskInfo>(this.TaskOpenFunction);
		GameCenter.dartMng.CurTruckCountEvent -= new Action(this.RefreshCurTruckCount);
	}

	protected void FillInfo()
	{
		if (this.curInfo == null)
		{
			// The DartInfo is fetched once and cached, so later fills reuse the same object.
			this.curInfo = GameCenter.dartMng.GetCurDartInfo(this.curType);
		}
		this.time.text = this.curInfo.Time;
		this.times.text = this.curInfo.Times;
		this.SetDartBtn();
		this.RefreshDartReardboxUI();
	}

	private void RefreshCurTruckCount()
	{
		this.SetDartBtn();
		this.times.text = this.curInfo.Times;
	}

	private void RefreshDartReardboxUI()
	{
		for (int i = 0; i < this.dartReardboxUI.Length; i++)
		{
			// Box i uses TruckInfoIDList[i], so the list needs at least as many entries as there
			// are boxes.
			this.dartReardboxUI[i].FillInfo(this.curType, this.curInfo.TruckInfoIDList[i]);
		}
	}

	public void GetDart()
	{
		if (!GameCenter.dartMng.CurTruckinfo.JugeCostIsEnough())
		{
			return;
		}
		GameCenter.taskMng.C2S_ReqAcceptTask(GameCenter.dartMng.CurTruckinfo.CurTaskInfo.ID, 1);
		GameCenter.uIMng.HideGUI(GUIType.DARTSELF);
		GameCenter.uIMng.HideGUI(GUIType.DART);
	}

	private void SetDartBtn()
	{
		TaskInfo dartTaskInfo = GameCenter.taskMng.GetDartTaskInfo();
		bool flag = true;
		if (dartTaskInfo != null)
		{
			flag = false;
		}
		if (this.getDart != null)
		{
			// Shown only for Protect or Private type when no dart task is held, IsCountBeyondMax
			// is true and IsInTime is true.
			this.getDart.gameObject.SetActive((this.curType == DartInfo.Type.Protect || this.curType == DartInfo.Type.Private) && flag && this.curInfo.IsCountBeyondMax && this.curInfo.IsInTime);
		}
	}

	private void TaskOpenFunction(TaskInfo _info)
	{
		// Any newly added task triggers a request for the dart position.
		GameCenter.dartMng.C2S_AskDartPosition();
	}
}
