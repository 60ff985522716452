/*
 * Fills one entry for function-unlock reward tasks and has two modes. SetData(FunctionRewardInfo)
 * caches the reward config, writes a coloured "done/needed" progress into the description
 * templates, picks between the Go and Get buttons by state, and fills the reward item slots,
 * reusing existing ItemUI. The parameterless SetData shows reincarnation task progress instead.
 * Get sends a claim by the config's sort key only when the button is not gray and the bag is not
 * full; Go switches to the configured UI if that function is open.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
public class NewFunctionTaskUI : MonoBehaviour
{
    public UILabel title;
    public UIExGrid itemsPoint;
    public UILabel functionDes;
    public GameObject finishedObj;
    public UIButton getBtn;
    public UIButton goBtn;
    public UISpriteEx getEx;
    protected StoryRewardRef storyRewardRef;
    protected List<ItemUI> rewards = new List<ItemUI>();

    public UISprite functionSp;
    public UILabel functionTitle;
    public UILabel functioninDes;

    public GameObject functionRedTip;
    void Awake()
    {
        if (goBtn != null)
        {
            UIEventListener.Get(goBtn.gameObject).onClick = OnClickGo;
        }
        if (getBtn != null)
        {
            UIEventListener.Get(getBtn.gameObject).onClick = delegate(GameObject o)
            {
                // A gray button shows client message 510, and a full bag shows message 126; in
                // either case no request is sent.
                if (getEx.IsGray != UISpriteEx.ColorGray.Gray)
                {
                    if (!GameCenter.inventoryMng.IsBagFull)
                    {
                        if (storyRewardRef != null)
                        {
                            GameCenter.storyRewardMng.C2S_AskFunctionReward(storyRewardRef.sort);
                        }
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(126);
                    }
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(510);
                }
            };
        }
    }
    public void SetData(FunctionRewardInfo reward)
    {
        if (reward != null)
        {
            this.storyRewardRef = reward.StoryRewardRef;
            if (title != null)
            {
                title.text = storyRewardRef.systemName;
            }
            int num = reward.taskNum;
            StringBuilder sb = new StringBuilder();
            // The done count is green once it reaches the target, and red before that, e.g. 3 of 5
            // gives a red 3 followed by a green "/5".
            string color = num >= storyRewardRef.needTaskNum ? "[-][00ff00]" + num + "[-]" : "[-][ff0000]" + num + "[-]";
            sb.Append(color).Append("[-][00ff00]/").Append(storyRewardRef.needTaskNum).Append("[-]");
            if (goBtn != null)
            {
                // The two button conditions are exact opposites, so exactly one of Go and Get is
                // shown.
                goBtn.gameObject.SetActive(storyRewardRef.isShowGoBtn && reward.state == 0);
            }
            if (getBtn != null)
            {
                getBtn.gameObject.SetActive(reward.state !=0 || !storyRewardRef.isShowGoBtn);
            }
            if (functionDes != null)
            {
                // "#0#" in the template becomes the progress text, and the literal two-character
                // "\n" becomes a real line break.
                functionDes.text = storyRewardRef.systemDes.Replace("#0#", sb.ToString()).Replace("\\n","\n");
            }
            if (getEx != null)
            {
                // Only state 1 shows the Get sprite in its original colour; the red tip below
                // follows the same state.
                getEx.IsGray = (reward.state == 1 ? UISpriteEx.ColorGray.Original : UISpriteEx.ColorGray.Gray);
            }
            // All slots are hidden first and then re-shown up to the reward count, so slots left
            // over from a longer list stay hidden.
            for (int i = 0, max = rewards.Count; i < max; i++)
            {
                rewards[i].gameObject.SetActive(false);
            }
            if (itemsPoint != null)
            {
                for (int i = 0, max = storyRewardRef.rewards.Count; i < max; i++)
                {
                    if (rewards.Count > i)
                    {
                        rewards[i].gameObject.SetActive(true);
                        rewards[i].FillInfo(new EquipmentInfo(storyRewardRef.rewards[i].eid, storyRewardRef.rewards[i].count, EquipmentBelongTo.PREVIEW));
                    }
                    else
                    {
                        // New slots are created only past the pool size; a null from CreatNew is
                        // skipped, so the pool can end up shorter than the reward list.
                        ItemUI item = ItemUI.CreatNew(this.itemsPoint, i, null);
                        if (item != null)
                        {
                            item.FillInfo(new EquipmentInfo(storyRewardRef.rewards[i].eid, storyRewardRef.rewards[i].count, EquipmentBelongTo.PREVIEW));
                            rewards.Add(item);
                        }
                    }

                    
                }

            }
            if (functioninDes != null)
            {
                functioninDes.text = storyRewardRef.des.Replace("#0#", sb.ToString()).Replace("\\n", "\n");
            }
            if (functionSp != null)
            {
                functionSp.spriteName = storyRewardRef.icon;
            }
            if (functionTitle != null)
            {
                functionTitle.text = storyRewardRef.title;
            }
            if (functionRedTip != null)
            {
                functionRedTip.SetActive(reward.state == 1);
            }
            
        }
    }


    public void SetData()
    {
        int num = GameCenter.reincarnationMng.GetFinishedReninTaskNum;
        int maxnum = GameCenter.reincarnationMng.AllReinTaskNum;
        if (finishedObj != null)
        {
            finishedObj.SetActive(num >= maxnum);
        }
        if (functioninDes != null)
        {
            functioninDes.gameObject.SetActive(num < maxnum);
        }
        if (title != null)
        {
            title.text = GameCenter.reincarnationMng.ReinTimeDes;
        }
        // The progress text is written only while tasks remain; when all are done its label is
        // hidden and the finished marker is shown.
        if (num < maxnum)
        {
            if (functioninDes != null)
            {
                functioninDes.text = "[-][ff0000]" + num + "[00ff00]/" + maxnum;
            }
        }
    }

    protected void OnClickGo(GameObject go)
    {

        if (storyRewardRef != null)
        {
            // If the function is not open yet, its configured open-condition text is shown and no
            // UI switch happens.
            if (!GameCenter.mainPlayerMng.IsOpenFun((FunctionType)storyRewardRef.systemId))
            {
                GameCenter.messageMng.AddClientMsg(ConfigMng.Instance.GetSysOpenRef((FunctionType)storyRewardRef.systemId).text, true);
                return;
            }
            GameCenter.uIMng.SwitchToUI(storyRewardRef.uiType, storyRewardRef.subGuiType, GUIType.NONE);
        }
    }
}
