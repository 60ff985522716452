/// <summary>
/// Chapter message ids.
/// </summary>
public enum Command
{
    PT_SMSG_ALL_CHAPTER = 0xD139,
    /// <summary>
    /// The reward-received message (pt_receive_rewards_succeed_d121); its handler reads no field.
    /// </summary>
    PT_SMSG_REWARD_CHAPTER_RESULT = 0xD121
}
