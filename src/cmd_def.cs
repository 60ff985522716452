/// <summary>
/// Arena and artifact commands: the C2S_ names are action codes of the generic action messages, the S2C_ names
/// the ids of the messages their handlers read.
/// </summary>
public enum cmd_def
{
    S2C_Cmd_Arena_ChallengersList = 0xD22B,
    S2C_Cmd_Arena_GetArena = 0xD22A,
    S2C_Cmd_Arena_RecordInfo = 0xD22C,
    S2C_Cmd_Arena_RefreshSuccess = 0xD22D,
    S2C_Cmd_Arena_SetArenaTeamInfo = 0xF031,
    S2C_Cmd_ArtifactCopy_Buy_Success = 0xF016,
    C2S_Cmd_Arena_Ask_ArenaInfo = 30001,
    C2S_Cmd_Arena_Ask_BuyArenaNum = 30002,
    C2S_Cmd_Arena_Ask_Challenge = 30003,
    C2S_Cmd_Arena_Ask_ChallengersList = 30004,
    C2S_Cmd_Arena_Ask_Guard_Info = 30005,
    C2S_Cmd_Arena_Ask_Guard_Set = 30006,
    C2S_Cmd_Arena_Ask_RecordInfo = 30007,
    C2S_Cmd_Arena_Ask_Reset_CD = 30008,
    C2S_Cmd_ArtifactCopy_Ask_Buy_Artifact_Fast = 30009,
    C2S_Cmd_ArtifactCopy_Ask_Cur_Artifact_Fast = 30010,
    C2S_Cmd_Artifact_ActiveArtifactInfo = 30011,
    C2S_Cmd_Artifact_GetArtifactInfo = 30012,
    C2S_Cmd_Artifact_UnlockArtifactInfo = 30013,
    C2S_Cmd_Artifact_UpArtifactInfo = 30014
}
