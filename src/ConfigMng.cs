/*
 * A singleton cache of configuration tables for the game. Each Init method bumps a shared pending
 * counter, clears its table and asks AssetMng to load the named asset from the Config folder under
 * the persistent data path. The load callback lowers the counter and, on success, copies each row
 * of the asset's infoList into the table under the row's id. Get methods look up by id, log an
 * error and return null when the id is absent. A table is only filled once its load callback has
 * run, so callers should wait for Pendings to reach zero before relying on lookups.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;

public partial class ConfigMng
{
    /// <summary>
    /// Suffix added after each config name to build the asset path, as in "ArrowConfig" +
    /// extension. The constructor sets it twice, and both times the value is ".unity3d".
    /// </summary>
    protected string extension;

    /// <summary>
    /// Number of table loads that have been requested but whose callback has not yet run. Each Init
    /// method adds one before calling AssetMng.LoadAsset, and the callback removes one whatever the
    /// result. For example, three Init calls take it to 3, and after two callbacks it is 1.
    /// </summary>
    protected int pendings;
    /// <summary>
    /// Read-only view of the pending count. A value of zero means every requested load has reported
    /// back, whether it succeeded or failed; it does not mean every table holds data.
    /// </summary>
    public int Pendings
    {
        get { return pendings; }
    }

    /// <summary>
    /// Shared instance behind Instance. The constructor is public, so other instances built
    /// directly keep their own separate tables and counters.
    /// </summary>
    protected static ConfigMng instance;
    public static ConfigMng Instance
    {
        // Lazily creates the shared instance on first access, passing false for the development
        // flag. Later accesses return the same object, so all tables and the pending count live in
        // that one instance.
        get
        {
            if (instance == null)
            {
                instance = new ConfigMng(false);
            }
            return instance;
        }
    }

    /// <summary>
    /// Each FDictionary maps a config row's id to its row object. The Get methods cast the stored
    /// value back to the concrete row type with "as", so a missing key and a value of the wrong
    /// type both end up as null.
    /// </summary>
    protected FDictionary arrowRefTable;
    protected FDictionary attributeTypeRefTable;
    protected FDictionary activitiesRefTable;
    protected FDictionary activeStageRewardRefTable;
    protected FDictionary guildPowerRefTable;
    protected FDictionary guildpersonRefTable;
    protected FDictionary guildBlessingRefTable;
    protected FDictionary archeologyPointRefTable;
    protected FDictionary archeologyEnemyRefTable;
    protected FDictionary achievementRefTable;
    protected FDictionary achieveLevelRefTable;
    protected FDictionary achieveTypeRefTable;
    protected FDictionary bonusTypeRefTable;
    protected FDictionary adventureRefTable;
    protected FDictionary adventureRefTable1;
    protected FDictionary arenaRewardRefTable;
    protected FDictionary limboTriggerRefTable;
    protected FDictionary limboRefTable;
    protected FDictionary artifactRefTable;
    protected FDictionary artifactTrainRefTable;
    protected FDictionary artifactAwakenRefTable;
    protected FDictionary arenaTaskRefTable;
    protected FDictionary arenaEverydayRewardRefTable;
    protected FDictionary arenaLimitRewardRefTable;
    protected FDictionary arenaShopRefTable;
    protected FDictionary buyGoldRefTable;
    protected FDictionary theResurrectionRefTable;
    protected FDictionary privateBossRefTable;
    protected FDictionary bigLuckWheelRefTable;
    protected FDictionary campRefTable;
    protected FDictionary createSettingRefTable;
    protected FDictionary cosmeticRefTable;
    protected FDictionary carnivalLevelRefTable;
    protected FDictionary carnivalWarfareRefTable;
    protected FDictionary carnivalHeroRefTable;
    protected FDictionary carnivalGsRefTable;
    protected FDictionary dailyRewardRefTable;
    protected FDictionary diamondRefTable;
    protected FDictionary diamondLevRefTable;
    protected FDictionary diamondExpRefTable;
    protected FDictionary diamondIconRefTable;
    protected FDictionary dungeonGroupRefTable;
    protected FDictionary dungeonRefTable;
    protected FDictionary dungeonSceneTypeTable;
    protected FDictionary chapterrewardRefTable;
    protected FDictionary debrisRefTable;
    protected FDictionary guildDonateRefTable;
    protected FDictionary dropContentRefTable;
    protected FDictionary drawRefTable;
    protected FDictionary dartRefTable;
    protected FDictionary dungeonInspireRefTable;
    protected FDictionary timeLimitBossRefTable;
    protected FDictionary activityTextRefTable;
    protected FDictionary entourageRefTable;
    protected FDictionary entourageAwakenRefTable;
    protected FDictionary entourageFightStarRefTable;
    protected FDictionary entourageExpRefTable;
    protected FDictionary entourageTalkRefTable;
    protected FDictionary equipmentRefTable;
	protected FDictionary resIDRefTable;
    protected FDictionary equipmentExchangeRefTable;
	protected FDictionary resequipmentExchangeRefTable;
    protected FDictionary equipmentMakeRefTable;
	protected FDictionary equipImpRewardRefTable;
    protected FDictionary equipmentStrengthExtraAttrRefTable;
    protected FDictionary equipmentStrengthExtraAttrRefTable1;
    protected FDictionary equipmentStarUpExtraAttrRefTable;
    protected FDictionary equipmentStarUpExtraAttrRefTable1;
    protected FDictionary equipmentDaimondUpExtraAttrRefTable;
    protected FDictionary equipmentDaimondUpExtraAttrRefTable1;
    protected FDictionary entourageExchangeRefTable;
    protected FDictionary flyPointRefTable;
    protected FDictionary sceneFlyPointRefTable;
    protected FDictionary fettersRefTable;
    protected FDictionary fettersLvRefTable;
    protected FDictionary functionNoticeRefTable;
    protected FDictionary guildDungeonRefTable;
    protected FDictionary guildFunctionRefTable;
    protected FDictionary guildRankRefTable;
    protected FDictionary guildRedBoxRefTable;
    protected FDictionary guildRedBoxDiamondRefTable;
	protected FDictionary guildLevRefTable;
    protected FDictionary gsRewardRefTable;
    protected FDictionary growthConfigRefTable;
    /// <summary>
    /// Typed dictionary that sits beside growthConfigRefTable. The constructor creates it empty.
    /// </summary>
    protected Dictionary<int, GrowthConfigRef> growConfigDic;
    protected FDictionary growthTypeRefTable;
    protected FDictionary godInstalledPositionRefTable;
    protected FDictionary godInstalledStageRewardRefTable;
    protected FDictionary godInstalledStrengThenRefTable;
    protected FDictionary godInstalledSuitRefTable;
    protected FDictionary godInstalledArmConfigRefTable;
    protected FDictionary godInstalledillustrationRefTable;
    protected FDictionary godInstalledillustrationSuitRefTable;
    protected FDictionary godInstalledSingleillustrationRefTable;
    protected FDictionary godInstalledDrawPriceRefTable;
    protected FDictionary godInstalledPositionPriceRefTable;
    protected FDictionary godInstalledLotteryRefTable;
    protected FDictionary godInstalledIconRefTable;
    protected FDictionary herosChallengeRefTable;
    protected FDictionary heroStarRewardRefTable;
    protected FDictionary buildingUpgradingRefTable;
    protected FDictionary buildingUnlockRefTable;
    protected FDictionary homeHallOfPowerRefTable;
    protected FDictionary homeGoldMineFieldRefTable;
    protected FDictionary farmRefTable;
    protected FDictionary warfareCollegeRefTable;
    protected FDictionary warfareAttributeUpgradeRefTable;
    protected FDictionary entourageCopyRefTable;
    protected FDictionary improveRefTable;
    protected FDictionary summaryInspireTypeRefTable;
    protected FDictionary levelRewardTable;
    protected FDictionary largeMapRefTable;
    protected FDictionary legendaryLevRefTable;
    protected FDictionary legendaryExchangeRefTable;
    protected FDictionary monsterTable;
    protected FDictionary monsterDistributionTable;
    protected FDictionary sceneMonsterDistributionRefTable;
    protected FDictionary mailTable;
    protected FDictionary mountRefTable;
    protected FDictionary mountEqRefTable;
    protected FDictionary mountIllusionRefTable;
    protected FDictionary mountPieceRefTable;
    protected FDictionary sourceRefTable;
    protected FDictionary mainCityHangUpRefTable;
    protected FDictionary mountAwakenSatrRefTable;
    protected FDictionary npcRefTable;
    protected FDictionary npcTypeRefTable;
    protected FDictionary npcActionRefTable;
    protected FDictionary npcAIRefTable;
    protected FDictionary newguideRefTable;
    protected FDictionary nameRefTable;
    protected FDictionary onlineRefTable;
    protected FDictionary arenaSeasonRewardsRefTable;
    protected FDictionary outlineRefTable;
    protected FDictionary playerConfigRefTable;
    protected FDictionary playerExpRefTable;
    protected FDictionary bubbleRefTable;
    protected FDictionary petRefTable;
    protected FDictionary petLvRefTable;
    protected FDictionary paraRefTable;
    protected FDictionary paraDesRefTable;
    protected FDictionary passiveSkillRefTable;
    protected FDictionary passActivityRefTable;
    protected FDictionary passAchievementRefTable;
    protected FDictionary reincarnationRefTable;
    protected FDictionary reincarnationTaskRefTable;
    protected FDictionary powerFurnRefTable;
    protected FDictionary powerFurnLevelRefTable;
    /// <summary>
    /// Public list-valued map, unlike the protected tables around it. Each int key holds a list of
    /// step rows, so one key can carry several rows.
    /// </summary>
    public Dictionary<int, List<PowerFurnLevelStepRef>> powerFurnLevelRefDic;
    protected FDictionary relationRefTable;
    protected FDictionary rankElementRefTable;
    protected FDictionary relicRefTable;
    /// <summary>
    /// These fields have no access modifier, so they are private to ConfigMng. Other parts of the
    /// partial class can still use them, but subclasses cannot.
    /// </summary>
    FDictionary relicRecoveredRefTable;
    FDictionary rubbishSwrodRefTable;
    FDictionary relicRecoverLvRefTable;
    protected FDictionary relicItemNumRefTable;
   protected FDictionary relicLevelSkillRefTable;
    protected FDictionary rechargeRefTable;
    protected FDictionary vipRefTable;
    protected FDictionary rechargeLoginRefTable;
    protected FDictionary rechargeGrowRefTable;
    protected FDictionary rechargeFirstRefTable;
    protected FDictionary rechargeDaysRewardRefTable;
    protected FDictionary randPropRefTable;
    protected FDictionary royalBoxRefTable;
    protected FDictionary sceneRefTable;
    protected FDictionary sceneNPCRefTable;
    protected FDictionary sceneItemRefTable;
    protected FDictionary sceneItemDisRefTable;
    protected FDictionary skillMainRefTable;
    protected FDictionary skillProfRefTable;
    protected FDictionary skillPerformanceRefTable;
    protected FDictionary skillRuneRefTable;
    protected Dictionary<int, SkillRuneRef> skillRuneRefDic;
    protected FDictionary skillMainLvRefTable;
    protected FDictionary starLevelRefTable;
    protected FDictionary skillBuffRefTable;
    protected FDictionary skillLvDataRefTable;
    protected FDictionary storeCellRefTable;
    protected FDictionary mallRefTable;
    protected FDictionary serverMSGRefTable;
    protected FDictionary signsRefTable;
    protected FDictionary limitTaskRefTable;
    protected FDictionary sysOpenRefTable;
    protected FDictionary soulLinkRefTable;
    protected FDictionary starPropertyRefTable;
    protected List<StarPropertyRef> starPropertyRefList;
    protected FDictionary functionRewardRefTable;
    protected FDictionary taskConfigTable;
    protected FDictionary startTaskDic;
    protected FDictionary dailyTaskRefList;
    protected FDictionary startTaskDicByType;
    protected FDictionary trapRefTable;
    protected FDictionary titleRefTable;
    protected FDictionary titleLevRefTable;
    protected FDictionary guildTecExpRefTable;
    protected FDictionary guildTecRefTable;
    /// <summary>
    /// Kept as a plain List rather than a keyed table, so rows are found by position or by
    /// scanning, not by id.
    /// </summary>
    List<TipsRef> tipsRefTable;
    protected FDictionary trialsGroupRefTable;
    protected FDictionary trialsDiffRefTable;
    protected FDictionary targetMainRefTable;
    protected FDictionary targetConfigRefTable;
    protected FDictionary textReplaceConfigRefTable;
    protected FDictionary treasuresActiveRefTable;
    protected FDictionary truckRefTable;
    protected FDictionary uiLevelConfigRefTable;
    protected FDictionary subTypeBelongTable;
    protected FDictionary uiLabelTranslationRefTable;
    protected FDictionary useLimitRefTable;
    protected FDictionary warFightGuideRefTable;
    protected FDictionary worldBossDungeonRefTable;
    protected FDictionary worldLevelRefTable;
    protected FDictionary worldLevelMutipleRefTable;
    protected FDictionary waterTravelActivityRefTable;
    protected FDictionary waterTravelConstantRefTable;
    protected FDictionary waterTravelRewardRefTable;
    protected FDictionary soundRefTable;
    protected string fontArray = string.Empty;
    protected FDictionary heroRuneRefTable;
    protected FDictionary heroRuneOpenRefTable;
    protected FDictionary heroRuneUpGradeOneRef;
    protected FDictionary heroRuneUpGradeTwoRef;
    protected FDictionary strideArenadanlevelRefTable;
    protected FDictionary strideArenaeverydayRefTable;
    protected FDictionary strideArenadanRefTable;
    protected FDictionary strideArenaWorShipRefTable;
    protected FDictionary mazeGameAffairRefTable;
    protected FDictionary mazeGamePackSackRefTable;
    protected FDictionary mazeGameLuckyAwardRefTable;
    protected FDictionary mazeRankRewardRefTable;
    protected FDictionary mazeGameOverAwardRefTable;
    protected FDictionary talentConfigRefTable;
    protected FDictionary talentLvRefTable;
    protected FDictionary talentAwakenRefTable;
    protected FDictionary talentDrawRefTable;
    protected FDictionary talentLayerRefTable;
    protected FDictionary elementUpgradeRefTable;
    protected FDictionary elementRefTable;
    protected FDictionary specialOfferRefTable;
    protected FDictionary legendaryLevelattributeClassRefTable;
    protected FDictionary legendaryLevelattributeRefTable;
    protected FDictionary legendaryLevelLotteryRef;
    protected FDictionary itemExchangeItemRefTable;
    protected FDictionary entourageChallengeRefTable;
    protected FDictionary entourageExpeditionRefTable;
    protected FDictionary BasicsMiningTable;
    protected FDictionary RewardMiningTable;
    protected FDictionary playerHeadIconRefTable;
    protected FDictionary HeadSuitTable;
    protected FDictionary HeadLvTable;
    protected FDictionary SnatchBossTable;
    protected FDictionary GuildGambleRefTable;
    protected FDictionary GuildRewardRefTable;
    protected FDictionary GuildStrategyRefTable;
    protected FDictionary GuildInspireRefTable;
    /// <summary>
    /// Allocates every table up front so that Clear in the Init methods and ContainsKey in the Get
    /// methods can be called before any load has finished. Without this, those calls would hit a
    /// null field and throw. An empty table makes a Get method log and return null instead. The
    /// flag only feeds the extension choice at the end.
    /// </summary>
    public ConfigMng(bool _isDevelopmentPattern)
    {
        BasicsMiningTable = new FDictionary();
        RewardMiningTable = new FDictionary();
        playerHeadIconRefTable = new FDictionary();
        HeadSuitTable = new FDictionary();
        HeadLvTable = new FDictionary();
        SnatchBossTable = new FDictionary();
        GuildGambleRefTable = new FDictionary();
        GuildRewardRefTable = new FDictionary();
        GuildStrategyRefTable = new FDictionary();
        GuildInspireRefTable = new FDictionary();
        // Extension is assigned here and assigned again at the end of the constructor.
        this.extension = ".unity3d";     
        arrowRefTable = new FDictionary();
        attributeTypeRefTable = new FDictionary();
        activitiesRefTable = new FDictionary();
        activeStageRewardRefTable = new FDictionary();
        guildPowerRefTable = new FDictionary();
        guildpersonRefTable = new FDictionary();
        guildBlessingRefTable = new FDictionary();
        archeologyPointRefTable = new FDictionary();
        archeologyEnemyRefTable = new FDictionary();
        achievementRefTable = new FDictionary();
        achieveLevelRefTable = new FDictionary();
        achieveTypeRefTable = new FDictionary();
        bonusTypeRefTable = new FDictionary();
        adventureRefTable = new FDictionary();
        adventureRefTable1 = new FDictionary();
        arenaRewardRefTable = new FDictionary();
        limboTriggerRefTable = new FDictionary();
        limboRefTable = new FDictionary();
        artifactRefTable = new FDictionary();
        artifactTrainRefTable = new FDictionary();
        artifactAwakenRefTable = new FDictionary();
        arenaTaskRefTable = new FDictionary();
        arenaEverydayRewardRefTable = new FDictionary();
        arenaLimitRewardRefTable = new FDictionary();
        arenaShopRefTable = new FDictionary();
        buyGoldRefTable = new FDictionary();
        theResurrectionRefTable = new FDictionary();
        privateBossRefTable = new FDictionary();
        bigLuckWheelRefTable = new FDictionary();
        campRefTable = new FDictionary();
        createSettingRefTable = new FDictionary();
        cosmeticRefTable = new FDictionary();
        carnivalLevelRefTable = new FDictionary();
        carnivalWarfareRefTable = new FDictionary();
        carnivalHeroRefTable = new FDictionary();
        carnivalGsRefTable = new FDictionary();
        dailyRewardRefTable = new FDictionary();
        diamondRefTable = new FDictionary();
        diamondLevRefTable = new FDictionary();
        diamondExpRefTable = new FDictionary();
        diamondIconRefTable = new FDictionary();
        dungeonGroupRefTable = new FDictionary();
        dungeonRefTable = new FDictionary();
        dungeonSceneTypeTable = new FDictionary();
        chapterrewardRefTable = new FDictionary();
        debrisRefTable = new FDictionary();
        guildDonateRefTable = new FDictionary();
        dropContentRefTable = new FDictionary();
        drawRefTable = new FDictionary();
        dartRefTable = new FDictionary();
        dungeonInspireRefTable = new FDictionary();
        timeLimitBossRefTable = new FDictionary();
        activityTextRefTable = new FDictionary();
        entourageRefTable = new FDictionary();
        entourageAwakenRefTable = new FDictionary();
        entourageFightStarRefTable = new FDictionary();
        entourageExpRefTable = new FDictionary();
        entourageTalkRefTable = new FDictionary();
        equipmentRefTable = new FDictionary();
        resIDRefTable = new FDictionary();
        equipmentExchangeRefTable = new FDictionary();
        resequipmentExchangeRefTable = new FDictionary();
        equipmentMakeRefTable = new FDictionary();
        equipImpRewardRefTable = new FDictionary();
        equipmentStrengthExtraAttrRefTable = new FDictionary();
        equipmentStrengthExtraAttrRefTable1 = new FDictionary();
        equipmentStarUpExtraAttrRefTable = new FDictionary();
        equipmentStarUpExtraAttrRefTable1 = new FDictionary();
        equipmentDaimondUpExtraAttrRefTable = new FDictionary();
        equipmentDaimondUpExtraAttrRefTable1 = new FDictionary();
        entourageExchangeRefTable = new FDictionary();
        flyPointRefTable = new FDictionary();
        sceneFlyPointRefTable = new FDictionary();
        fettersRefTable = new FDictionary();
        fettersLvRefTable = new FDictionary();
        functionNoticeRefTable = new FDictionary();
        guildDungeonRefTable = new FDictionary();
        guildFunctionRefTable = new FDictionary();
        guildRankRefTable = new FDictionary();
        guildRedBoxRefTable = new FDictionary();
        guildRedBoxDiamondRefTable = new FDictionary();
        guildLevRefTable = new FDictionary();
        gsRewardRefTable = new FDictionary();
        growthConfigRefTable = new FDictionary();
        growConfigDic = new Dictionary<int, GrowthConfigRef>();
        growthTypeRefTable = new FDictionary();
        godInstalledPositionRefTable = new FDictionary();
        godInstalledStageRewardRefTable = new FDictionary();
        godInstalledStrengThenRefTable = new FDictionary();
        godInstalledSuitRefTable = new FDictionary();
        godInstalledArmConfigRefTable = new FDictionary();
        godInstalledillustrationRefTable = new FDictionary();
        godInstalledillustrationSuitRefTable = new FDictionary();
        godInstalledSingleillustrationRefTable = new FDictionary();
        godInstalledDrawPriceRefTable = new FDictionary();
        godInstalledPositionPriceRefTable = new FDictionary();
        godInstalledLotteryRefTable = new FDictionary();
        godInstalledIconRefTable = new FDictionary();
        herosChallengeRefTable = new FDictionary();
        heroStarRewardRefTable = new FDictionary();
        buildingUpgradingRefTable = new FDictionary();
        buildingUnlockRefTable = new FDictionary();
        homeHallOfPowerRefTable = new FDictionary();
        homeGoldMineFieldRefTable = new FDictionary();
        farmRefTable = new FDictionary();
        warfareCollegeRefTable = new FDictionary();
        warfareAttributeUpgradeRefTable = new FDictionary();
        entourageCopyRefTable = new FDictionary();
        improveRefTable = new FDictionary();
        summaryInspireTypeRefTable = new FDictionary();
        levelRewardTable = new FDictionary();
        largeMapRefTable = new FDictionary();
        legendaryLevRefTable = new FDictionary();
        legendaryExchangeRefTable = new FDictionary();
        monsterTable = new FDictionary();
        monsterDistributionTable = new FDictionary();
        sceneMonsterDistributionRefTable = new FDictionary();
        mailTable = new FDictionary();
        mountRefTable = new FDictionary();
        mountEqRefTable = new FDictionary();
        mountIllusionRefTable = new FDictionary();
        mountPieceRefTable = new FDictionary();
        sourceRefTable = new FDictionary();
        mainCityHangUpRefTable = new FDictionary();
        mountAwakenSatrRefTable = new FDictionary();
        npcRefTable = new FDictionary();
        npcTypeRefTable = new FDictionary();
        npcActionRefTable = new FDictionary();
        npcAIRefTable = new FDictionary();
        newguideRefTable = new FDictionary();
        nameRefTable = new FDictionary();
        onlineRefTable = new FDictionary();
        arenaSeasonRewardsRefTable = new FDictionary();
        outlineRefTable = new FDictionary();
        playerConfigRefTable = new FDictionary();
        playerExpRefTable = new FDictionary();
        bubbleRefTable = new FDictionary();
        petRefTable = new FDictionary();
        petLvRefTable = new FDictionary();
        paraRefTable = new FDictionary();
        paraDesRefTable = new FDictionary();
        passiveSkillRefTable = new FDictionary();
        passActivityRefTable = new FDictionary();
        passAchievementRefTable = new FDictionary();
        reincarnationRefTable = new FDictionary();
        reincarnationTaskRefTable = new FDictionary();
        powerFurnRefTable = new FDictionary();
        powerFurnLevelRefTable = new FDictionary();
        powerFurnLevelRefDic = new Dictionary<int, List<PowerFurnLevelStepRef>>();
        relationRefTable = new FDictionary();
        rankElementRefTable = new FDictionary();
        relicRefTable = new FDictionary();
        relicRecoveredRefTable = new FDictionary();
        rubbishSwrodRefTable = new FDictionary();
        relicRecoverLvRefTable = new FDictionary();
        relicItemNumRefTable = new FDictionary();
        relicLevelSkillRefTable = new FDictionary();
        rechargeRefTable = new FDictionary();
        vipRefTable = new FDictionary();
        rechargeLoginRefTable = new FDictionary();
        rechargeGrowRefTable = new FDictionary();
        rechargeFirstRefTable = new FDictionary();
        rechargeDaysRewardRefTable = new FDictionary();
        randPropRefTable = new FDictionary();
        royalBoxRefTable = new FDictionary();
        sceneRefTable = new FDictionary();
        sceneNPCRefTable = new FDictionary();
        sceneItemRefTable = new FDictionary();
        sceneItemDisRefTable = new FDictionary();
        skillMainRefTable = new FDictionary();
        skillProfRefTable = new FDictionary();
        skillPerformanceRefTable = new FDictionary();
        skillRuneRefTable = new FDictionary();
        skillRuneRefDic = new Dictionary<int, SkillRuneRef>();
        skillMainLvRefTable = new FDictionary();
        starLevelRefTable = new FDictionary();
        skillBuffRefTable = new FDictionary();
        skillLvDataRefTable = new FDictionary();
        storeCellRefTable = new FDictionary();
        mallRefTable = new FDictionary();
        serverMSGRefTable = new FDictionary();
        signsRefTable = new FDictionary();
        limitTaskRefTable = new FDictionary();
        sysOpenRefTable = new FDictionary();
        soulLinkRefTable = new FDictionary();
        starPropertyRefTable = new FDictionary();
        starPropertyRefList = new List<StarPropertyRef>();
        functionRewardRefTable = new FDictionary();
        taskConfigTable = new FDictionary();
        startTaskDic = new FDictionary();
        dailyTaskRefList = new FDictionary();
        startTaskDicByType = new FDictionary();
        trapRefTable = new FDictionary();
        titleRefTable = new FDictionary();
        titleLevRefTable = new FDictionary();
        guildTecExpRefTable = new FDictionary();
        guildTecRefTable = new FDictionary();
        tipsRefTable = new List<TipsRef>();
        trialsGroupRefTable = new FDictionary();
        trialsDiffRefTable = new FDictionary();
        targetMainRefTable = new FDictionary();
        targetConfigRefTable = new FDictionary();
        textReplaceConfigRefTable = new FDictionary();
        treasuresActiveRefTable = new FDictionary();
        truckRefTable = new FDictionary();
        uiLevelConfigRefTable = new FDictionary();
        subTypeBelongTable = new FDictionary();
        uiLabelTranslationRefTable = new FDictionary();
        useLimitRefTable = new FDictionary();
        warFightGuideRefTable = new FDictionary();
        worldBossDungeonRefTable = new FDictionary();
        worldLevelRefTable = new FDictionary();
        worldLevelMutipleRefTable = new FDictionary();
        waterTravelActivityRefTable = new FDictionary();
        waterTravelConstantRefTable = new FDictionary();
        waterTravelRewardRefTable = new FDictionary();
        soundRefTable = new FDictionary();
        heroRuneRefTable = new FDictionary();
        heroRuneOpenRefTable = new FDictionary();
        heroRuneUpGradeOneRef = new FDictionary();
        heroRuneUpGradeTwoRef = new FDictionary();
        strideArenadanlevelRefTable = new FDictionary();
        strideArenaeverydayRefTable = new FDictionary();
        strideArenadanRefTable = new FDictionary();
        strideArenaWorShipRefTable = new FDictionary();
        mazeGameAffairRefTable = new FDictionary();
        mazeGamePackSackRefTable = new FDictionary();
        mazeGameLuckyAwardRefTable = new FDictionary();
        mazeRankRewardRefTable = new FDictionary();
        mazeGameOverAwardRefTable = new FDictionary();
        talentConfigRefTable = new FDictionary();
        talentLvRefTable = new FDictionary();
        talentAwakenRefTable = new FDictionary();
        talentDrawRefTable = new FDictionary();
        talentLayerRefTable = new FDictionary();
        elementUpgradeRefTable = new FDictionary();
        elementRefTable = new FDictionary();
        specialOfferRefTable = new FDictionary();
        legendaryLevelattributeClassRefTable = new FDictionary();
        legendaryLevelattributeRefTable = new FDictionary();
        legendaryLevelLotteryRef = new FDictionary();
        itemExchangeItemRefTable = new FDictionary();
        entourageChallengeRefTable = new FDictionary();
        entourageExpeditionRefTable = new FDictionary();

        // Either value of the development flag gives ".unity3d", the same value assigned near the
        // start of the constructor. As a result, the load path never depends on the flag.
        extension = _isDevelopmentPattern ? ".unity3d" : ".unity3d";      
    }

    #region base Method
    /// <summary>
    /// Generic loader that does the pending bookkeeping and path building for any AssetTable type,
    /// but leaves storing rows to the caller. It does not clear any table, so a caller that refills
    /// a cached table must clear it itself. The callback gets the loaded asset only on success.
    /// With _name "Foo", the path is the Config/ persistent-data prefix followed by "Foo.unity3d".
    /// </summary>
    public void InitSingleTable<T>(string _name, Action<T> _callBack) where T : AssetTable
    {
        // The count is raised before the load is requested. If AssetMng were to run the callback
        // inside LoadAsset, the count would then go from n+1 back to n and never drop below its
        // starting value.
        ++pendings;
        AssetMng.instance.LoadAsset<T>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + _name + extension, delegate (T x, EResult y)
        {
            // The count is lowered before the result is checked, so a failed load still releases
            // its slot. Otherwise Pendings could stay above zero forever after one bad asset.
            --pendings;
            if (y == EResult.Success)
            {
                // A null callback is allowed. The load is still made and counted, but its result
                // is discarded.
                if (_callBack != null)
                    _callBack(x);
            }
        }, false, null, null);
    }
    #endregion

    #region AttributeRef
    /// <summary>
    /// Loads the arrow config asset into arrowRefTable, keyed by each row's arrowId field rather
    /// than a generic id. The table is cleared at call time, not in the callback. From this call
    /// until the callback runs, GetArrowRef finds nothing and logs errors. If the load fails, the
    /// table stays empty.
    /// </summary>
    public void InitArrowRefTable()
    {
        ++pendings;
        // Clearing here means calling the method again drops the old rows at once and refills from
        // the new load. Readers see an empty table during the reload.
        arrowRefTable.Clear();
        AssetMng.instance.LoadAsset<ArrowRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ArrowConfig" + extension, delegate (ArrowRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                // Copies rows in infoList order. The loop bound is taken once from Count, so an
                // empty infoList adds nothing and leaves the cleared table empty.
                for (int i = 0, imax = x.infoList.Count; i < imax; ++i)
                    arrowRefTable[x.infoList[i].arrowId] = x.infoList[i];
            }
        }, false, null, null);
    }

    /// <summary>
    /// Looks up an arrow row by id. The ContainsKey check turns a missing id into a logged error
    /// naming the table and id, plus a null return. Callers must check for null before using the
    /// result.
    /// </summary>
    public ArrowRef GetArrowRef(int _id)
    {
        if (!arrowRefTable.ContainsKey(_id))
        {
            Debug.LogError("ArrowRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        // The "as" cast yields null if the stored object is not an ArrowRef, which is a second way
        // this method can return null.
        return arrowRefTable[_id] as ArrowRef;
    }
    #endregion

    #region AttributeTypeRef
    /// <summary>
    /// Loads the character property asset. Each row's numeric id is cast to ActorPropertyTag before
    /// it is used as the key, so lookups in this table pass the enum tag rather than a raw int.
    /// </summary>
    public void InitAttributeTypeRefTable()
    {
        ++pendings;
        attributeTypeRefTable.Clear();
        AssetMng.instance.LoadAsset<AttributeTypeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "CharPropertyConfig" + extension, delegate (AttributeTypeRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                // Row ids become enum keys here. An id with no named ActorPropertyTag member is
                // still stored under that numeric enum value.
                for (int i = 0, imax = x.infoList.Count; i < imax; ++i)
                    attributeTypeRefTable[(ActorPropertyTag)x.infoList[i].id] = x.infoList[i];
            }
        }, false, null, null);
    }

    /// <summary>
    /// Enum-keyed counterpart of GetArrowRef. It logs the tag and returns null when the tag is
    /// absent or the stored value is not an AttributeTypeRef.
    /// </summary>
    public AttributeTypeRef GetAttributeTypeRef(ActorPropertyTag _tag)
    {
        if (!attributeTypeRefTable.ContainsKey(_tag))
        {
            Debug.LogError("attributeTypeRefTable 中找不到索引为" + _tag + "的配置!");
            return null;
        }
        return attributeTypeRefTable[_tag] as AttributeTypeRef;
    }

    /// <summary>
    /// Returns a display name for a property tag without logging. It gives a readable placeholder
    /// for unknown tags, an empty string for a value of the wrong type, and otherwise the row's
    /// stats field.
    /// </summary>
    public string GetAttributeTypeName(ActorPropertyTag _tag)
    {
        // A missing tag returns "UnKnow Property : " plus the tag's ToString. For a named member,
        // that is the member name; for an unnamed numeric value, it is the number.
        if (!attributeTypeRefTable.ContainsKey(_tag))
            return "UnKnow Property : " + _tag.ToString();
        AttributeTypeRef attributeRef = attributeTypeRefTable[_tag] as AttributeTypeRef;
        // Only reached when the key exists. A null here means the stored object is not an
        // AttributeTypeRef, and that case returns an empty string rather than the placeholder
        // text.
        if (attributeRef == null)
            return string.Empty;
        return attributeRef.stats;
    }

    /// <summary>
    /// Builds a new list on every call from the loaded attribute rows, leaving out rows whose
    /// propType is ActorPropertyTagType.All. The list order follows the table's enumeration order.
    /// Before the table is loaded, the result is an empty list.
    /// </summary>
    public List<AttributeTypeRef> GetAllPeakTag()
    {
        List<AttributeTypeRef> refList = new List<AttributeTypeRef>();
        foreach (var item in attributeTypeRefTable.Values)
        {
            // Each value is cast and its propType read directly, so this loop expects every stored
            // value to be an AttributeTypeRef.
            if ((item as AttributeTypeRef).propType != ActorPropertyTagType.All)
                refList.Add(item as AttributeTypeRef);
        }
        return refList;
    }
    #endregion

    #region ActivitiesRef
    /// <summary>
    /// Loads the "activities" asset into activitiesRefTable. Each row id is cast to int so that the
    /// keys match the int argument taken by GetActivitiesRef.
    /// </summary>
    public void InitActivitiesRefTable()
    {
        ++pendings;
        activitiesRefTable.Clear();
        AssetMng.instance.LoadAsset<ActivitiesRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "activities" + extension, delegate (ActivitiesRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                // The explicit int cast fixes the key type. Stored keys and lookup keys are then
                // both ints, whatever type the row's id field has.
                for (int i = 0, imax = x.infoList.Count; i < imax; ++i)
                    activitiesRefTable[(int)x.infoList[i].id] = x.infoList[i];
            }
        }, false, null, null);
    }

    /// <summary>
    /// Hands out the table object itself, not a snapshot. A later call to InitActivitiesRefTable
    /// clears and refills this same object, so a caller holding it sees the rows vanish and
    /// reappear.
    /// </summary>
    public FDictionary GetActivitiesRefTable()
    {
        return activitiesRefTable;
    }

    /// <summary>
    /// Same lookup pattern as the other getters. An absent id is logged with the table name, and
    /// the method returns null.
    /// </summary>
    public ActivitiesRef GetActivitiesRef(int _id)
    {
        if (!activitiesRefTable.ContainsKey(_id))
        {
            Debug.LogError("activitiesRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return activitiesRefTable[_id] as ActivitiesRef;
    }
    #endregion
    #region ActRewardsRef
    /// <summary>
    /// Loads the "actRewards" asset of ActRewardsRefTable rows into activeStageRewardRefTable. The
    /// field name differs from the asset name, but this is the only table the rows go into here.
    /// </summary>
    public void InitActRewardsRefTable()
    {
        ++pendings;
        activeStageRewardRefTable.Clear();
        AssetMng.instance.LoadAsset<ActRewardsRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "actRewards" + extension, delegate (ActRewardsRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                // Rows are keyed by id cast to int, matching the int parameter of
                // GetActRewardsRef.
                for (int i = 0, imax = x.infoList.Count; i < imax; ++i)
                    activeStageRewardRefTable[(int)x.infoList[i].id] = x.infoList[i];
            }
        }, false, null, null);
    }

    /// <summary>
    /// Returns the live activeStageRewardRefTable. As with the activities table, a reload clears
    /// and refills the same object that callers may be holding.
    /// </summary>
    public FDictionary GetActRewardsRefTable()
    {
        return activeStageRewardRefTable;
    }
    /// <summary>
    /// Looks up a reward row by id, logging and returning null when the id is absent or the stored
    /// value is not an ActRewardsRef.
    /// </summary>
    public ActRewardsRef GetActRewardsRef(int _id)
    {
        if (!activeStageRewardRefTable.ContainsKey(_id))
        {
            Debug.LogError("activeStageRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return activeStageRewardRefTable[_id] as ActRewardsRef;
    }
    #endregion
    #region GuildPowerRef
    /// <summary>
    /// Loads the "Authority" asset of AuthorityRefTable rows into guildPowerRefTable, keyed by id
    /// cast to int. It follows the same pending, clear and fill order as the other Init methods.
    /// </summary>
    public void InitGuildPowerRefTable()
    {
        ++pendings;
        guildPowerRefTable.Clear();
        AssetMng.instance.LoadAsset<AuthorityRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Authority" + extension, delegate (AuthorityRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                // Only a successful load fills the table. After a failure, guildPowerRefTable
                // stays empty because it was cleared before the request.
                for (int i = 0, imax = x.infoList.Count; i < imax; ++i)
                    guildPowerRefTable[(int)x.infoList[i].id] = x.infoList[i];
            }
        }, false, null, null);
    }
    #endregion
}
