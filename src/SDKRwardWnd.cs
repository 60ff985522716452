/*
 * Sub-window for redeeming a code: the exchange button sends the text in CDKInput to the goblin
 * treasure manager and clears the field, or shows client message 546 when the field is empty.
 */
using UnityEngine;

public class SDKRwardWnd : SubWnd
{
	public UIInput CDKInput;

	public UIButton ExChangeBtn;

	private void Awake()
	{
		if (this.CDKInput == null)
		{
			// A missing input reference is only logged; clicks then do nothing.
			Debug.LogError("CDK界面CDKInput预制引用丢失");
		}
		if (this.ExChangeBtn != null)
		{
			UIEventListener.Get(this.ExChangeBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.AskCDKReward);
		}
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
	}

	public void AskCDKReward(GameObject obj)
	{
		if (this.CDKInput != null)
		{
			if (!string.IsNullOrEmpty(this.CDKInput.value))
			{
				GameCenter.goblinTreasureMng.C2S_AskCDKReward(this.CDKInput.value);
				this.CDKInput.value = null;
			}
			else
			{
				GameCenter.messageMng.AddClientMsg(546, null);
			}
		}
	}
}
