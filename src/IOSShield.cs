/*
 * Answers whether reward and share features should be hidden on the current platform. Each public
 * check combines one of the protected platform checks, and ChargeReturnRewardNpcIsShield also
 * matches a given NPC ID against npcID. As the platform checks are written, they return false, so
 * every public check returns false.
 */
using System;

public class IOSShield
{
    //检测iOS版本是否要屏蔽
    protected static string testIPOne = "203.0.113.10";
    protected static int npcID = 520017;

    public static bool CDKRewardIsShield()
    {
        bool isShield = false;

        isShield = CurPlaformNeedShield() ;

        return isShield;
    }


    public static bool ChargeReturnRewardNpcIsShield(int _npcID)
    {
        bool isShield = false;
        // True only when the platform check passes and the ID equals npcID exactly.
        isShield = CurPlaformNeedShieldNpc() && _npcID == npcID;
        return isShield;
    }

    public static bool WeiXinIsShield()
    {
        bool isShield = false;

        isShield = CurPlaformNeedShield();

        return isShield;
    }

    protected static bool CurIpNeedShield()
    {
        bool isShield = false;

        string serverIp = GameCenter.loginMng.Quaue_IP;
        // Compares the login manager's queue IP with testIPOne. A null or empty IP never matches.
        isShield = !String.IsNullOrEmpty(serverIp)
            && String.Equals(testIPOne,serverIp);

        return isShield;
    }

    protected static bool CurPlaformNeedShield()
    {
        bool isShield = false;

        isShield = false;
        return isShield;
    }

    protected static bool CurPlaformNeedShieldNpc()
    {
        bool isShield = false;
        return isShield;
    }
}
