/*
 * Melting sub-window: lists up to equipMeltingCount equipment candidates from the inventory
 * manager, shows the player's melting value, and sends a one-key melt request with the ids
 * returned alongside that list. The list and ids are rebuilt on open, on the better-equip event,
 * and when the melting-value attribute changes. A melt-success event plays a sound and spawns a
 * copy of the effect object. Before melting, if any candidate beats equipped gear, a prompt offers
 * to go equip it or melt anyway.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipMeltingWnd : SubWnd
{
    /// <summary>
    /// 获得熔铸值按钮
    /// </summary>
    public GameObject getMeltBtn;

    /// <summary>
    /// 熔铸值
    /// </summary>
    public UILabel labMeltingValue;

    /// <summary>
    /// 可进行熔铸的物品容器
    /// <summary>
    public ItemUIContainer items;

    /// <summary>
    /// 一键熔铸按钮
    /// </summary>
    public GameObject btnMelting;

    /// <summary>
    /// 提示点亮装备区
    /// </summary>
    public GameObject noEquipTip;
	/// <summary>
	/// 铸造成功效果播放区
	/// </summary>
	public GameObject effect;
    /// <summary>
    /// 可以熔铸装备的数量，加上这个限制是为了不让玩家一次有过多可以熔铸的物品导致熔铸值溢出
    /// </summary>
    public int equipMeltingCount = 12;

    /// <summary>
    /// Ids returned together with curList by the same GetEquipListForMelt call; MeltEquip sends
    /// them, so both must stay in step.
    /// </summary>
    protected List<uint> curMeltList = new List<uint>();

    /// <summary>
    /// Equipment shown in the grid and checked against equipped gear before melting.
    /// </summary>
    private List<EquipmentInfo> curList = new List<EquipmentInfo>();
    new void Awake()
    {
        if (btnMelting != null)
        {
            UIEventListener.Get(btnMelting).onClick = MeltEquip;
        }

        if (getMeltBtn != null)
        {
            UIEventListener.Get(getMeltBtn).onClick = delegate(GameObject go)
            {
                // Only shows message 570; no request is sent.
                GameCenter.messageMng.AddClientMsg(570);
            };
        }
       // Requests the training equipment list each time Awake runs.
       GameCenter.inventoryMng.C2S_ReqTrainingEquipList();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshMelting();
        RefreshMeltingValue();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshMeltingValue;
			GameCenter.inventoryMng.OnMeltEquipSuccessEvent += ShowEffect;
			GameCenter.inventoryMng.OnBetterEquip += RefreshMelting;
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshMeltingValue;
			GameCenter.inventoryMng.OnMeltEquipSuccessEvent -= ShowEffect;
            GameCenter.inventoryMng.OnBetterEquip -= RefreshMelting;
        }
    }


    /// <summary>
    /// 显示熔铸装备效果
    /// <summary>
	private void ShowEffect()
    {
		GameCenter.soundMng.PlaySoundEffect(SoundMng.SoundEffectType.AddStar);
		// Clones the template so each success gets its own instance; the copy takes the template's
		// parent, position and scale.
		GameObject go = (GameObject.Instantiate (effect) as GameObject);
		if (go != null) {
			go.transform.parent = effect.transform.parent;
			go.transform.position = effect.transform.position;
			go.transform.localScale = effect.transform.localScale;
			go.SetActive (true);
		}

    }
    /// <summary>
    /// 刷新熔铸物品区
    /// <summary>
    private void RefreshMelting()
    {
        curList = GameCenter.inventoryMng.GetEquipListForMelt(equipMeltingCount, out curMeltList);
        items.MaxGridCount = 12;
        if (items != null)
        {
            items.RefreshItems(curList);
        }
        if (noEquipTip != null)
        {
            // The tip shows only when there are no candidates.
            noEquipTip.SetActive(curList.Count == 0);
        }
    }

    /// <summary>
    /// 刷新熔铸值
    /// <summary>
    private void RefreshMeltingValue()
    {
        if (labMeltingValue != null)
        {
            labMeltingValue.text = GameCenter.mainPlayerMng.MainPlayerInfo.MeltingValue.ToString();
        }
    }

    /// <summary>
    /// Base-update handler: other attribute tags are ignored, and a melting-value change also
    /// rebuilds the candidate list.
    /// </summary>
    private void RefreshMeltingValue(ActorBaseTag _tag, int _val, bool _fromAbility)
    {
        if (_tag == ActorBaseTag.EquipMeltingValue)
        {
            RefreshMeltingValue();
            RefreshMelting();
        }
    }

    /// <summary>
    /// 进行一键熔铸
    /// <summary>
    private void MeltEquip(GameObject go)
    {
        bool isBetter = false;
        // Stops at the first candidate that beats what is equipped.
        for (int i = 0, n = curList.Count; i < n; i++ )
        {
            if (GameCenter.inventoryMng.IsThisEquipBetterThanUse(curList[i]))
            {
                isBetter = true;
                break;
            }
        }

        if (isBetter)
        {
            // The first callback opens the equipment screen; the second melts the current ids
            // anyway.
            GameCenter.messageMng.AddClientMsg(489, (object[] args) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.MAINPLAYER_EQUIPMENT);
            }, (object[] args) =>
                {
                    GameCenter.inventoryMng.C2S_ReqMeltEquip(curMeltList);
                });
        }
        else if (curMeltList.Count > 0)
        {
            // Without better items, a request is sent only if there are ids.
            GameCenter.inventoryMng.C2S_ReqMeltEquip(curMeltList);
        }
    }
}
