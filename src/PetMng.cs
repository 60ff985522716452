/*
 * Tracks the main player's pet. CreateNew builds a manager or resets the existing one, then
 * registers the 0xD201 handler. That handler stores the follow pet id and a first selected pet.
 * CurUsePetInfo then looks for the main player's pet among the scene's pets.
 */
using System;
using st.net.NetBase;

/// <summary>
/// 替身(宠物)系统
/// </summary>
public class PetMng
{
    /// <summary>
    /// 出战跟随的宠物配置ID,0为没有
    /// </summary>
    protected int followPetID = 0;

    /// <summary>
    /// 当前选中(预览)的宠物ID
    /// </summary>
    public int CurSelectPetInfoIndex = 0;

    /// <summary>
    /// 主角当前出战的宠物(场景中跟随主角的那只),没有时为null
    /// </summary>
    public PetInfo CurUsePetInfo
    {
        get
        {
            if (followPetID == 0 || GameCenter.sceneMng == null || GameCenter.curMainPlayer == null)
            {
                return null;
            }
            // followPetID only gates the search. The first pet whose owner is the main player is
            // returned, without matching its id.
            foreach (PetInfo info in GameCenter.sceneMng.PetInfoDictionary.Values)
            {
                if (info.OwnerInstanceID == GameCenter.curMainPlayer.id)
                {
                    return info;
                }
            }
            return null;
        }
    }

    public static PetMng CreateNew(MainPlayerMng _main)
    {
        if (_main.petMng == null)
        {
            PetMng petMng = new PetMng();
            petMng.Init();
            return petMng;
        }
        // UnRegist drops the old handler and clears both ids before Init registers the handler
        // again.
        _main.petMng.UnRegist();
        _main.petMng.Init();
        return _main.petMng;
    }

    protected void Init()
    {
        //53761 d201 宠物信息
        MsgHander.Regist(0xD201, S2C_GotPetInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD201, S2C_GotPetInfo);
        followPetID = 0;
        CurSelectPetInfoIndex = 0;
    }

    protected void S2C_GotPetInfo(Pt _info)
    {
        pt_pet_d201 pt = _info as pt_pet_d201;
        if (pt != null)
        {
            followPetID = (int)pt.follow_pet_id;
            // The server's pet id is taken only while nothing is selected, so a selection made
            // later survives further replies.
            if (CurSelectPetInfoIndex == 0)
            {
                CurSelectPetInfoIndex = (int)pt.pet_id;
            }
        }
    }

    /// <summary>
    /// 请求宠物信息
    /// </summary>
    public void C2S_AskPetInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20005;
        NetMsgMng.SendMsg(msg);
    }
}
