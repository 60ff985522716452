/*
 * Task condition codes are grouped by thousands: 1xxx kill monsters, 2xxx finish maps, 3xxx items,
 * 4001 level, 6xxx equipment, 7xxx, 8001.
 */
using System.Runtime.CompilerServices;
public enum TaskConditionType
    {
        KillAnyKindMonster = 1001,
        KillOneKindMonster = 1002,
        KillAnyKindMonsterAnyScene = 1003,
        KillMonsterAboutFightTask = 1004,

        FinishAnyKindMap = 2001,
        FinishOneKindMap = 2002,
        FinishStoryMap = 2003,

        SubmitOneKindItem = 3001,
        HaveOneKindItem = 3002,

        UpPlayerLevel = 4001,
    	/// <summary>
    	/// 6003 is skipped, and there is no 5xxx group.
    	/// </summary>
    	ArmyEquipment =6001,
		StrenthenEquipment=6002,
		UpStar=6004,
		StrenthenNum=6005,
		UpStarNum=6006,
		StrenthenAllNum=6007,
		UpAllStarNum=6008,
		Map=7001,
		Sports = 7002,
		CollectSceneItem = 8001,
    };
