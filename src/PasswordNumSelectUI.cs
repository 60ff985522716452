/*
 * Number stepper: holding the reduce or add button changes CurCountNum by addGrade within minValue
 * and maxValue and writes the result into the input field. A press steps once at once and Update
 * repeats the step every tickTime seconds while held; pressing one button disables the other until
 * release.
 */
using System;
using UnityEngine;

public class PasswordNumSelectUI : MonoBehaviour
{
	public UIButton reduceBtn;

	public UIButton addBtn;

	public UIInput countNum;

	public int addGrade;

	public int maxValue;

	public int minValue;

	public int initValue;

	protected long curCountNum;

	protected bool reduceMinusIsPress;

	protected bool addPlusIsPress;

	protected float lastTickTime;

	protected float tickTime = 0.2f;

	public long CurCountNum
	{
		get
		{
			return this.curCountNum;
		}
		protected set
		{
			this.curCountNum = value;
		}
	}

	private void Awake()
	{
		if (this.reduceBtn != null)
		{
			UIEventListener.Get(this.reduceBtn.gameObject).onPress = new UIEventListener.BoolDelegate(this.Minus);
		}
		if (this.addBtn != null)
		{
			UIEventListener.Get(this.addBtn.gameObject).onPress = new UIEventListener.BoolDelegate(this.AddPlus);
		}
	}

	private void Update()
	{
		if (Time.time - this.lastTickTime >= this.tickTime)
		{
			this.lastTickTime = Time.time;
			this.ContinueMinus();
			this.ContinuePlus();
		}
	}

	private void OnEnable()
	{
		this.InitCountNum();
		if (!string.IsNullOrEmpty(this.countNum.value))
		{
			// The input was just reset to initValue, so CurCountNum starts there; Convert.ToInt64
			// throws on text that is not a whole number.
			this.CurCountNum = Convert.ToInt64(this.countNum.value);
		}
		else
		{
			this.CurCountNum = 0L;
		}
	}

	public void SetCurCountNumAlongInput()
	{
		// Empty input leaves CurCountNum unchanged.
		if (!string.IsNullOrEmpty(this.countNum.value))
		{
			this.CurCountNum = Convert.ToInt64(this.countNum.value);
		}
	}

	private void OnDisable()
	{
	}

	protected void Minus(GameObject _obj, bool _isPress)
	{
		this.reduceMinusIsPress = _isPress;
		this.addBtn.isEnabled = !_isPress;
		this.ContinueMinus();
	}

	protected void ContinueMinus()
	{
		// A step that would cross the bound is skipped, not clamped: at 10 with addGrade 5 and
		// minValue 7, the value stays 10.
		if (this.reduceMinusIsPress && this.CurCountNum - (long)this.addGrade >= (long)this.minValue)
		{
			this.CurCountNum -= (long)this.addGrade;
			this.countNum.value = this.CurCountNum.ToString();
		}
	}

	protected void AddPlus(GameObject _obj, bool _isPress)
	{
		this.addPlusIsPress = _isPress;
		this.reduceBtn.isEnabled = !_isPress;
		this.ContinuePlus();
	}

	protected void ContinuePlus()
	{
		if (this.addPlusIsPress && this.CurCountNum + (long)this.addGrade <= (long)this.maxValue)
		{
			this.CurCountNum += (long)this.addGrade;
			this.countNum.value = this.CurCountNum.ToString();
		}
	}

	protected void InitCountNum()
	{
		this.countNum.value = this.initValue.ToString();
	}
}
