/// <summary>
/// Character select: the account's characters are known (0xA107); the one played last enters the
/// game through the queue. An account without characters goes to the create screen.
/// </summary>
public class CharacterSelectStage : GameStage
{
    void Start()
    {
        PlayerBaseInfo last = null;
        foreach (PlayerBaseInfo info in GameCenter.loginMng.charList)
        {
            if (last == null || info.LastLoginTime > last.LastLoginTime)
            {
                last = info;
            }
        }
        if (last == null)
        {
            GameCenter.instance.GoCreatChar();
            return;
        }
        GameCenter.loginMng.C2S_AskQueue(last.ServerInstanceID);
    }
}
