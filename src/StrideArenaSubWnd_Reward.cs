/*
 * Handles the reward button by sending the last-week data request to strideArenaMng.
 */
using UnityEngine;

public partial class StrideArenaSubWnd 
{
    //打开奖励面板
    public void OnClickRewardBtn(GameObject go)
    {
        GameCenter.strideArenaMng.C2S_AskLastWeekData();
    }
}
