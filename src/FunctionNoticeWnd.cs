/*
 * Shows the upcoming-function notice held by GameCenter.storyRewardMng: artwork, name,
 * description, required dungeon and reward items, with a claim button. Refresh runs on open and on
 * every OnFunctionUpdate, which HandEvent binds and unbinds. It reads the manager's
 * curFunctionNoticeRef and isFunctionNoticeState. State 2 closes the window, state 1 shows the
 * claim button, and any other state shows the cannot-get marker instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class FunctionNoticeWnd : GUIBase
{
    public UITexture functionSp;
    public UIButton closeBtn;
    public UILabel title;
    public UIExGrid itemsPoint;
    public UILabel functionDes;
    public UIButton getBtn;
    public GameObject cannotGet;
    public UILabel needTask;
    private FunctionNoticeRef curInfo;

    protected List<ItemUI> rewards = new List<ItemUI>();

    private void Awake()
    {
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
        if (getBtn != null)
        {
            UIEventListener.Get(getBtn.gameObject).onClick = GetReward;
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.storyRewardMng.OnFunctionUpdate += Refresh;
        }
        else
        {
            GameCenter.storyRewardMng.OnFunctionUpdate -= Refresh;
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected void GetReward(GameObject go)
    {
        // Claims by the notice id stored during the last Refresh.
        GameCenter.storyRewardMng.C2S_AskFunctionNoticeReward(curInfo.id);
    }

    protected void Refresh()
    {
        // Checked before anything is drawn, so a state of 2 closes the window without touching its
        // contents.
        if (GameCenter.storyRewardMng.isFunctionNoticeState == 2)
        {
            TryClose();
            return;
        }
        curInfo = GameCenter.storyRewardMng.curFunctionNoticeRef;
        // With no current notice, every widget keeps its previous content.
        if (curInfo != null)
        {
            if (functionSp != null)
            {
                // Artwork is loaded by the config's plan name; a missing texture is logged and the
                // old image stays.
                Texture texture = (exResources.GetResource(ResourceType.TEXTURE, curInfo.plan)) as Texture;
                if (texture != null)
                {
                    functionSp.mainTexture = texture;
                    texture = null;
                }
                else
                {
                    Debug.LogError("找不到名为" + curInfo.plan + "的原画");
                }
            }
            if (getBtn != null)
            {
                getBtn.gameObject.SetActive(GameCenter.storyRewardMng.isFunctionNoticeState == 1);
            }
            if (needTask != null)
            {
                needTask.text = curInfo.needDungeon.ToString();
            }
            if (title != null)
            {
                title.text = curInfo.systemName;
            }
            if (functionDes != null)
            {
                functionDes.text = curInfo.systemDes;
            }
            if (cannotGet != null)
            {
                cannotGet.SetActive(GameCenter.storyRewardMng.isFunctionNoticeState != 1);
            }
            // All pooled reward slots are hidden, then reused or created per reward, so surplus
            // slots from an earlier notice stay hidden.
            for (int i = 0, max = rewards.Count; i < max; i++)
            {
                rewards[i].gameObject.SetActive(false);
            }
            if (itemsPoint != null)
            {
                for (int i = 0, max = curInfo.rewards.Count; i < max; i++)
                {
                    if (rewards.Count > i)
                    {
                        rewards[i].gameObject.SetActive(true);
                        // Reward previews carry both item id and count, unlike the single-id
                        // previews used elsewhere.
                        rewards[i].FillInfo(new EquipmentInfo(curInfo.rewards[i].eid, curInfo.rewards[i].count, EquipmentBelongTo.PREVIEW, 0));
                    }
                    else
                    {
                        // A new slot is created in the grid with its index; a null result is
                        // skipped and not pooled.
                        ItemUI item = ItemUI.CreatNew(itemsPoint, i);
                        if (item != null)
                        {
                            item.FillInfo(new EquipmentInfo(curInfo.rewards[i].eid, curInfo.rewards[i].count, EquipmentBelongTo.PREVIEW, 0));
                            rewards.Add(item);
                        }
                    }
                }
            }
        }
    }
}
