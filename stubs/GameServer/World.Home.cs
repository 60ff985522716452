// Stand-in for the game server (see README): the state of the main screen's item buffs (BuffTimeMng) and of the
// home (NewHomePlayMng): its four buildings, their levels, the council meeting, the farm's and the mine's output,
// the heroes posted there and the war college's studies. The rules follow the client's rows of
// BuildingUpgradingConfig, HallOfPower, Farm, GoldField, WarfareCollege and AttributeUpgrade (data/Config).
using System;
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>The highest level of a building (the rows of each home table).</summary>
        public const uint HomeMaxLevel = 5;
        /// <summary>The item the farm grows (the home material) and the one the mine yields.</summary>
        public const uint HomeMaterialItem = 70001;
        public const uint MineItem = 10;
        /// <summary>The item a war college study uses besides gold.</summary>
        public const uint StudyItem = 5939;

        public class HomeBuilding
        {
            public uint id;
            public HomeBulidType type;
            public uint level = 1;
            /// <summary>HomeStudyState: 0 idle, 1 upgrading; the council hall also 2 meeting, 3 reward ready, 4 cooldown.</summary>
            public uint status;
            public uint upgradeEnd;
            /// <summary>Council hall: when the meeting ends; farm and mine: when the next batch is ready.</summary>
            public uint workEnd;
            public uint restEnd;
            public readonly List<string> attendees = new List<string>();
            /// <summary>Farm and mine: what is grown and not yet taken, and the batches finished quickly for diamonds.</summary>
            public uint stored;
            public uint quickBuys;
            public readonly List<help_work_list> commanders = new List<help_work_list>();
            /// <summary>War college: attribute -> level, for the attributes its levels have opened.</summary>
            public readonly SortedDictionary<uint, uint> studies = new SortedDictionary<uint, uint>();
        }

        public partial class Character
        {
            /// <summary>Item buffs (experience potions...) with their end times.</summary>
            public readonly List<buff_list> buffs = new List<buff_list>();
            /// <summary>The home material (ActorBaseTag.HomeMatriel).</summary>
            public uint homeMaterial;
            List<HomeBuilding> home;

            /// <summary>The character's home: its four buildings at level 1, built the first time it is looked at.</summary>
            public List<HomeBuilding> Home
            {
                get
                {
                    if (home == null)
                    {
                        home = new List<HomeBuilding>();
                        foreach (HomeBulidType type in new[] { HomeBulidType.RULING, HomeBulidType.QUARTS, HomeBulidType.FARM, HomeBulidType.TACTICAL })
                        {
                            HomeBuilding b = new HomeBuilding { id = (uint)(id % 100000) * 10 + (uint)type, type = type };
                            if (Grows(type))
                                b.workEnd = Now() + BatchSeconds;
                            OpenStudies(b);
                            home.Add(b);
                        }
                    }
                    return home;
                }
            }

            public HomeBuilding Building(ulong buildingId)
            {
                return Home.FirstOrDefault(b => b.id == buildingId);
            }

            public HomeBuilding Building(HomeBulidType type)
            {
                return Home.First(b => b.type == type);
            }

            /// <summary>The buffs still running.</summary>
            public List<buff_list> LiveBuffs()
            {
                buffs.RemoveAll(b => b.end_time <= Now());
                return buffs;
            }
        }

        // ---- the rules of a level (BuildingUpgradingConfig: the cost of going from that level to the next) ----

        public static uint UpgradeCoin(HomeBulidType type, uint level) { return 200 * level * (type == HomeBulidType.RULING ? 2u : 1u); }
        public static uint UpgradeMaterial(uint level) { return 10 * (level - 1); }
        public static uint UpgradeSeconds(uint level) { return 60 * level; }
        /// <summary>The council hall's level a building needs to go up from that level (the hall itself needs none).</summary>
        public static uint UpgradeHallLevel(HomeBulidType type, uint level) { return type == HomeBulidType.RULING ? 0 : level; }
        /// <summary>Diamonds to finish that many seconds at once: one a started minute.</summary>
        public static uint QuickDiamonds(uint seconds) { return (seconds + 59) / 60; }

        // HallOfPower: the meeting
        public static uint MeetSeconds(uint level) { return 30 * level; }
        public const uint MeetCooldown = 60;
        public static uint MeetBaseReward(uint level) { return 100 * level; }
        public static uint MeetAttendeeReward(uint level) { return 20 * level; }
        public static uint MeetSeats(uint level) { return 2 + level; }

        /// <summary>The farm and the mine grow batches; the other buildings do not.</summary>
        public static bool Grows(HomeBulidType type) { return type == HomeBulidType.FARM || type == HomeBulidType.QUARTS; }

        // Farm and GoldField: a batch of storage_num every storage_num / production_rate hours, up to warehouse_num
        public static uint Batch(HomeBulidType type, uint level) { return (type == HomeBulidType.FARM ? 50u : 100u) * level; }
        /// <summary>production_rate is twelve batches an hour at every level.</summary>
        public const uint BatchSeconds = 3600 / 12;
        public static uint Warehouse(HomeBulidType type, uint level) { return 4 * Batch(type, level); }
        /// <summary>Diamonds for the n-th quick batch, the fifth's from then on (equipMake_price, WOOD_SPEED_UP).</summary>
        public static uint QuickBatchDiamonds(uint n) { return 10 * Math.Min(n, 5u); }

        // WarfareCollege and AttributeUpgrade
        public static uint StudyLevelCap(uint collegeLevel) { return 2 * collegeLevel; }
        public static uint[] StudiesOpenedAt(uint collegeLevel) { return collegeLevel == 1 ? new uint[] { 1, 2 } : new uint[] { collegeLevel + 1 }; }
        public static uint StudyCoin(uint level) { return 100 * (level + 1); }
        public static uint StudyItems(uint level) { return level; }

        static void OpenStudies(HomeBuilding b)
        {
            if (b.type != HomeBulidType.TACTICAL)
                return;
            for (uint lev = 1; lev <= b.level; lev++)
            {
                foreach (uint attr in StudiesOpenedAt(lev))
                {
                    if (!b.studies.ContainsKey(attr))
                        b.studies[attr] = 0;
                }
            }
        }

        /// <summary>
        /// Brings a home up to now: finished upgrades (their building types returned), ended meetings and cooldowns,
        /// and the batches grown meanwhile.
        /// </summary>
        public static List<HomeBulidType> Settle(Character c)
        {
            List<HomeBulidType> upgraded = new List<HomeBulidType>();
            uint now = Now();
            foreach (HomeBuilding b in c.Home)
            {
                if (b.status == 1 && now >= b.upgradeEnd)
                {
                    b.level++;
                    b.status = 0;
                    if (Grows(b.type))
                        b.workEnd = now + BatchSeconds;
                    OpenStudies(b);
                    upgraded.Add(b.type);
                }
                if (b.type == HomeBulidType.RULING)
                {
                    if (b.status == 2 && now >= b.workEnd)
                        b.status = 3;
                    if (b.status == 4 && now >= b.restEnd)
                        b.status = 0;
                }
                else if (Grows(b.type) && b.status == 0)
                {
                    while (now >= b.workEnd)
                    {
                        Grow(b);
                        // A full warehouse grows no more: the next batch is counted from now.
                        b.workEnd = b.stored < Warehouse(b.type, b.level) ? b.workEnd + BatchSeconds : now + BatchSeconds;
                    }
                }
            }
            return upgraded;
        }

        /// <summary>One batch into the warehouse, more by the ratio of the hero posted there (1/10000), up to its size.</summary>
        public static void Grow(HomeBuilding b)
        {
            uint ratio = b.commanders.Count == 1 ? b.commanders[0].add_ratio : 0;
            uint batch = Batch(b.type, b.level) * (10000 + ratio) / 10000;
            b.stored = Math.Min(Warehouse(b.type, b.level), b.stored + batch);
        }

        /// <summary>What the client gets of a building (work_end_time: the farm and the mine send the seconds left).</summary>
        public static home_building_base_info HomeInfo(HomeBuilding b)
        {
            uint now = Now();
            home_building_base_info info = new home_building_base_info();
            info.id = b.id;
            info.type = (uint)b.type;
            info.level = b.level;
            info.status = b.status;
            info.friend_num = (uint)b.attendees.Count;
            foreach (string name in b.attendees)
                info.friend_list.Add(new friend_name_list { name = name });
            info.get_num = b.stored;
            info.need_num = QuickDiamonds(b.status == 1 ? b.upgradeEnd - Math.Min(now, b.upgradeEnd) : UpgradeSeconds(b.level));
            info.upgrade_end_time = b.upgradeEnd;
            info.work_end_time = Grows(b.type) ? b.workEnd - Math.Min(now, b.workEnd) : b.workEnd;
            info.rest_end_time = b.restEnd;
            info.commander.AddRange(b.commanders);
            foreach (KeyValuePair<uint, uint> study in b.studies)
                info.institue_skill.Add(new institue_skill_list { skill_id = study.Key, skill_lev = study.Value, status = 1 });
            info.quick_mine_time = b.quickBuys;
            if (b.type == HomeBulidType.RULING && b.status == 3)
                info.reward.Add(new item_list { item_id = 1, item_num = MeetBaseReward(b.level) + (uint)b.attendees.Count * MeetAttendeeReward(b.level) });
            return info;
        }
    }
}
