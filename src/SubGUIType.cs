public enum SubGUIType
{
    /// <summary>
    /// NONE is 0, the default when no sub-window is chosen.
    /// </summary>
    NONE = 0,
    CHOOSE_CHAR = 1,    // 选择角色界面
    CREATE_CHAR = 2,    // 创建角色界面
    ENTOURAGE_BRIEF = 3,   // 随从主界面简略信息
    ENTOURAGE_EQ = 4,       // 随从装备界面
    ENTOURAGE_FETTERS = 5, // 随从羁绊界面
    MOUNTFEED = 6,   //坐骑培养（喂食）界面
    AWAKEN = 7,	 //随从、坐骑觉醒界面
    SYSTEM_SETTING_RENDER = 8,	// 系统界面	渲染按钮
    SYSTEM_SETTING_ID = 9,	// 系统界面	编号文本
    NORMALMALL = 10,	//商城
    DAILYCHECK = 11,	//每日签到
    DAILYACTIVE = 12,	//每日活跃
    GUILDINFO = 13, //公会信息
    TEAMSETTING = 14, //组队设置及信息
    INFORMATION = 15, //信息
    TITLE = 16,	//称号

    /// <summary>
    /// Numbering stays contiguous across the blank lines, so no value from 0 to 198 is unused.
    /// </summary>
    PREVIEWEQUIP = 17,	//装备预览
    PREVIEWINFORMATION = 18,	//信息显示
    PREVIEWENTOURAGE = 19,	//随从预览
    PREVIEWRELIC = 20,	//遗物预览
    GUILDBUILDING = 21, //公会建筑
    /// <summary>
    /// UNION_RANK and ARENA_RANK share a comment label but are distinct values.
    /// </summary>
    UNION_RANK = 22,	//排行榜
    CLAN_RANK = 23,	//公会排行榜
    LEV_RANK = 24,	//等级排行榜
    WORLDMAP = 25,	//世界地图
    CHANGELINE = 26,	//换线
    SEVENDAYSREWARDSUBWND = 27,      //七天登录子界面
    PLAYERLEVELSUBWND = 28,          //玩家升级领取物品子界面
    ONLINEREWARDSUBWND = 29,         //在线时间领奖子界面
    CHARGEREWARDSUBWND = 30,         //充值返利子界面
    TRIALSDIFFICULT = 31,		//试炼
    CAMPBASE = 32,	//阵营基地
    CAMPFIGHT = 33,	//阵营战

    DRAGON = 34,	//龙
    ADMIRED_RANK = 35,	//膜拜排行榜
    STRENG = 36,	//强化子界面
    STARUP = 37,	//升星子界面
    INLAY = 38,	//镶嵌子界面
    RECAST = 39,	//重铸子界面
    CKREWARD = 40,//重铸额外奖励界面
    SKILLUPGRUADE = 41,//技能升品子界面
    MASTERY = 42,	//玩家精通界面
    ARENA_RANK = 43,	//排行榜
    RECYCLE = 44,//回收
    SYNTHESIS = 45,	//合成
    ACHIEVETOTAL = 46,//成就总界面
    ACHIEVEKIND = 47,// 成就分类界面
    COSMETIC = 48,// 时装
    FIRSTCHARGE = 49, //首充
    WEEKCHARGE = 50, //每周充值
    LOGINREDREWARD = 51,         //登录送红包界面
    GROWREWARD = 52, //主角成长界面
    PEAKLV = 53,
    RECHARGE = 54, //充值界面
	VIP = 55, //元素界面
    MILITARYBASE = 56, //阵营界面
    MILITARYMALL = 57, //军团商城
    QUEUE = 58, //队列
    RANDBOX = 59, //抽奖
    TINYSTORE = 60, //精灵商店
	MOUNTCHANGE = 61, //坐骑培养
	COUNTRYFIGHTBASE = 62, //国战基地
    COUNTRYFIGHTRECORD = 63, //国战战报
    BATTLERECORD = 64, //战报
    GUILDDUNGEON = 65, //公会副本
    PLAYERCIRCLE = 66, //玩家圈
    SHAREGAMEWND = 67, //分享游戏界面
	PETFOUDATION = 68, //宠物基础
	PETIMPROVEMENT = 69, //宠物培养
	/// <summary>
	/// HEROAWAKE has the same label as AWAKEN (7) but is a separate value.
	/// </summary>
	HEROAWAKE = 70,	//随从、坐骑觉醒界面
	EQUIPIMP = 71,//装备界面
	GS = 72,
    CONTINUE = 73,//连续充值
	ACCRUED=74,    //累计充值
    ALONE = 75,   //单笔充值
	SUPERPRESENT = 76,  //超值豪礼
	SYSTEMFINDBACK = 77, //系统找回界面
 	COUNRYTASK = 78, //国战任务
    LUCKYCIRCLE=79, //转盘面板
    /// <summary>
    /// Mixed-case members are used as they stand.
    /// </summary>
    AchieveMainSubWnd = 80, //成就系统主界面
    AchieveSonSubWnd = 81, //成就系统子界面
    TREASUERBOOKSUBWND = 82, //观星面板
	PREVIEWPET = 83,    // 宠物预览界面
	PREVIEWMOUNT = 84,	// 坐骑预览界面
	ACTIVITYEVERYDAYS = 85,	// 每日活动
    KINGSQUAREWAR = 86,    //王城战
	OPENLEVELRANK = 87,//开服等级
	OPENWARFARE = 88,  // 开服战力
	OPENHERORANK = 89, //开服英雄
	OPENGSRANK = 90,  //开服GS
	SEVENTARGET = 91, //七日目标
	HEROEXPEDITIONTASK = 92, // 英雄远征任务界面
	HEROEXPEDITIONDOINGTASK = 93, // 英雄远征进行中的任务
	GUILDHEROWND = 94, // 公会英雄界面
	OPENGUILDRANK = 95, // 公会排行
	EXCHANGE = 96,//兑换
	FESTIVALLOGIN = 97, // 节日登录
	PASSWORDREDBAG = 98, //口令红包
	GOLDBOX = 99, //砸金蛋
	ENTOURAGE_MASTERY = 100,	//随从培养精通
	POWERPOT = 101,	//升阶丹
	PREVIEWSKILL = 102,	//技能预览
    TREASURESSUBONEWND = 103,    //藏宝阁子界面
	TREASURESSUBTWOWND = 104,	// 坐骑精通
	TREASURESSUBTHREEWND = 105, //学习技能
	FRIENDS = 106,    //好友
    BLACKLIST = 107,         //黑名单
    SUIT= 108,                   // 套装
    /// <summary>
    /// CLOTH has the same label as COSMETIC (48) but is a separate value.
    /// </summary>
    CLOTH= 109,     //时装
	SETTING=110,      //设置界面
	DOUBLERECHARGE=111,   //双倍充值
    GuildGiving = 112,    //公会贡献
    CUMULATIVEEXPENSE=113, //累计消费
	SYSTEMDISCOUNT = 114, //系统打折
	WEEKLYBENEFITS=115, // 每周福利
	PROPSFOR=116, // 道具处理
	LIMITEDTIMEKILL = 117, // 限时抢购界面
	BAGPACK=118, //背包
	EQUIPMELT=119, //装备熔炼
	EQUIPTRAIN=120, //装备培养
	SPECIALDROP=121, //特殊掉落
 	ARTIFACT=122, //天界之冠- 神器
	EQUIEP =123, //装备
	SKILL = 124, // 技能
	PROPERTY = 125, //属性
	LINK = 126, // 符文
	/// <summary>
	/// SIGN has the same label as DAILYCHECK (11) but is a separate value.
	/// </summary>
	SIGN = 127, //每日签到
	ACHIEVEMENT = 128, //成就
	LIVENESS = 129, //活跃
	ONLINE = 130, //在线奖励
	FUNCTIONSET = 131, // 功能开启界面
	MAIL = 132, //邮件
	MSGBOX = 133, //提醒界面
	REQUESTFRIEND = 134, //请求好友
	RECOMMENDFRIEND = 135, //推荐好友
	RULING = 136, // 领地
	MINE = 137, // 挖矿
	GOBLINFACTORY = 138, //精灵工坊
    BATTLESCHOOL = 139, //战斗学院
    INVATEHERO = 140, //招募英雄
	DAILYRECHARGE = 141, //每日神秘商店的充值界面
	DAILYBUY = 142, //每日神秘商店的购买界面
	GOBLINSTORE = 143, //小妖精商店
    INTEGRALRANK = 144,
    REINCARNATION = 145,
    FUNCTIONMENUBTN = 146, //点击主界面气泡菜单按钮打开的界面
	HEROCARD=147, //英雄卡界面
    RECHARGEGIFTPACK=148, //充值礼包
	ENTOURAGE_STAR=149,  //随从升星
	OPERATION = 150, // 日常活动运营活动
    BULIDUPLEV=151, //建筑升级界面
    BULIDHEROENTER=152, //建筑英雄入驻界面
    DOUBLERESET=153, //双倍重置
	LIMITWORLDBOSSRANK = 154,
	LIMITWORLDBOSSREWARD = 155,
	LEVREWARD = 156,
	PASSREWARD = 157,
	HERORUNE = 158,
	LIMITACHIVE = 159, // 个人成就
	ALLCHARGE = 160, // 累计充值排行
	ALLCONSUME = 161, // 累计消费排行
	CHARGEINTEGRAL = 162, // 累计充值积分
	CONSUMEINTEGRAL = 163, // 累计消费积分
	PLAYERHEAD = 164,	// 玩家个人展示信息
	WORLDLEVEL = 165,	// 世界等级活动
    TEAMWAR = 166, // 行侠仗义
	ARENA = 167,	//个人竞技场
	STRIDEARENA = 168,	//跨服竞技场
	THREERECHARGE = 169,	//三笔充值
	HOMEREBUILD = 170,	//家园建造
	MAZEGAMEEVENT = 171,//迷宫玩法_事件选项
	MAZEGAMEINSPIRING = 172,//迷宫玩法_起龙
	WATERTRAVELINFO= 173,// 水路游侠抢运输信息,
	WATERTRAVELROB= 174,// 水路游侠开始抢船
	WATERTRAVELPROTECT= 175, //水路游侠运输界面
	WATERTRAVELRANK= 176,//水路游侠排行榜
	EXCHANGEITEM = 177, // 道具兑换界面
	LOTTERY = 178, //天界宝箱
	ELEMENT = 179, // I英雄界面--元素冥界塔
	TALENT = 180, // I英雄界面--英雄天赋
	MAGIC_ARRAY = 181, // 神器-魔阵
	INVESTMENT = 182,  // 冰晶领主，投资界面
	LEGENDARYLEVEL = 183, // 天神求恩，四英雄升级界面
	HEROCHALLENGE = 184,  // 英雄挑战界面
	HEROEXPEDITION = 185, // 英雄远征界面
	GODINSTALLED = 186, // 仙灵装备界面
	GODSTRENGTHEN = 187, // 仙灵强化界面
	GODEXTRACT = 188, // 仙灵萃取界面
	GODILLUSTRATED = 189, // 仙灵图鉴界面
	MYSTERYPACKAGE=190,//神秘礼包
	ARENAREPORT = 191,  // 个人竞技场战报
	ARENAREWARD = 192,  // 个人竞技场奖励
	ARENATASK = 193, // 个人竞技场任务
	ARENAMALL = 194,  // 个人竞技场商城
	TIMESDISCOUNTS = 195,  // 限时折扣界面
    SLYDERADVENTURES = 196, // 滑索冒险

    /// <summary>
    /// These are the highest values; a new member would take 199.
    /// </summary>
    PREROGATIVEDIAMOND = 197, //特权钻石
    PREROGATIVEBAG = 198, //特权背包
}
