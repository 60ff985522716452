// Stand-in for the game server (see README): what the character has learnt and owns (SkillMng, TitleMng, head
// icons, HeadSysMng, FashionMng, ArtifactMng, TalentMng, NewEntourageMng, PeakLevelMng).
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>SkillMng.C2S_SkillReq.</summary>
        const int SkillAction = 1011;
        /// <summary>TitleMng.C2S_AskTitle / C2S_AskTitleLev.</summary>
        const int TitleAction = 8002;
        const int TitleLevAction = 9003;
        /// <summary>MainPlayerMng.C2S_AskHeadIconInfo.</summary>
        const int HeadIconAction = 14002;
        /// <summary>HeadSysMng.NetActon.GetHeadInfo / GetHeadSuitInfo (a private enum of the client).</summary>
        const int HeadLevAction = 11112;
        const int HeadSuitAction = 11114;
        /// <summary>TalentMng.C2S_TalentInfo.</summary>
        const int TalentAction = 10090;
        /// <summary>PeakLevelMng.C2S_AskAllPeakPoint.</summary>
        const int PeakPointAction = 16031;

        void RegistSkills()
        {
            OnAction(SkillAction, (s, c, pt) =>
            {
                pt_skill_list_d00a info = new pt_skill_list_d00a();
                info.skill_list.AddRange(c.skills);
                s.Send(info);
            });
            OnAction(TitleAction, (s, c, pt) =>
            {
                pt_ret_titles_e10b info = new pt_ret_titles_e10b();
                info.titles.AddRange(c.titles);
                info.used = c.usedTitle;
                s.Send(info);
            });
            OnAction(TitleLevAction, (s, c, pt) =>
                s.Send(new pt_usr_title_e10f { uid = c.id, titlelev = c.titleLev, titleexp = c.titleExp }));
            OnAction(HeadIconAction, (s, c, pt) => s.Send(HeadIcons(c)));
            OnAction(HeadLevAction, (s, c, pt) =>
            {
                pt_head_lev_info_f060 info = new pt_head_lev_info_f060();
                info.head_list.AddRange(c.heads);
                s.Send(info);
            });
            OnAction(HeadSuitAction, (s, c, pt) => SendHeadSuits(s, c));
            // A character has one mount, known by the character's id; without one (level 0) there is nothing to tell.
            OnAction((int)MountAction.GETMOUNT, (s, c, pt) =>
            {
                if (!MountReady(s, c))
                    return;
                s.Send(MountInfo(c));
            });
            OnAction((int)FashionMng.FashionEventActionType.ASKALLCOSMETIC, (s, c, pt) => SendCosmetics(s, c));
            OnAction((int)cmd_def.C2S_Cmd_Artifact_GetArtifactInfo, (s, c, pt) =>
            {
                c.OpenArtifacts();
                pt_shenqi_info_f118 info = new pt_shenqi_info_f118();
                info.load_id = c.artifactWorn;
                info.list.AddRange(c.artifacts);
                s.Send(info);
            });
            OnAction((int)StNetCSType.C_ShenQiAwakenUpdateInfo, (s, c, pt) =>
                s.Send(new pt_shenqi_awaken_f05e { lev = c.artifactTalentLev }));
            OnAction(TalentAction, (s, c, pt) =>
            {
                pt_talent_info_e210 info = new pt_talent_info_e210();
                info.awaken = c.talentAwaken;
                info.skills.AddRange(c.talentSkills);
                s.Send(info);
            });
            OnAction((int)NewEntourageActionType.ASKALL, (s, c, pt) =>
            {
                pt_entourage_list_new_f035 info = new pt_entourage_list_new_f035();
                info.entourage_list.AddRange(c.HeroRoster());
                s.Send(info);
            });
            // The peak points are answered with the legendary level message (LegendaryLevelMng reads it).
            OnAction(PeakPointAction, (s, c, pt) => SendPeakPoints(s, c));
        }

        /// <summary>The character's portraits and the one in use (MainPlayerMng.C2S_AskHeadIconInfo).</summary>
        static pt_usr_head_d02a HeadIcons(World.Character c)
        {
            pt_usr_head_d02a info = new pt_usr_head_d02a();
            info.uid = c.id;
            info.useid = c.headIcon;
            foreach (uint head in c.headIcons)
                info.headlist.Add(new usrid_list { headid = head });
            return info;
        }
    }
}
