/*
 * Lists eight reward kinds whose implicit values run 0 to 7.
 */
using UnityEngine;
using st;
public enum RewardGatherType
{
    Online_Reward,
    Login_Reward,
    Power_Reward,
    Newbie_Reward,
    Offline_Reward,
    FirstCharge_Reward,
    VIPLevel_Reward,
    ActiveNum_Reward
}
