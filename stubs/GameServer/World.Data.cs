// Stand-in for the game server (see README): the state that the client's data requests on entering the game
// read (Handlers.*.cs). A new character starts with none of it; the jobs' requests fill it.
using System;
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        public partial class Character
        {
            // bag (InventoryMng)
            public uint bagLev;
            public uint exBagLev;
            public uint godBagLev;
            public readonly List<item_des> items = new List<item_des>();
            /// <summary>Item use group -> times used.</summary>
            public readonly Dictionary<uint, uint> itemGroupUses = new Dictionary<uint, uint>();
            /// <summary>The strength ovens (power pots) lit.</summary>
            public readonly List<strength_oven_list> ovens = new List<strength_oven_list>();

            // tasks, skills, gems, titles (TaskMng, SkillMng, GemMng, TitleMng)
            public readonly List<task_list_info> tasks = new List<task_list_info>();
            public readonly List<normal_skill_list> skills = new List<normal_skill_list>();
            public readonly List<gem_list> gems = new List<gem_list>();
            public readonly List<title_obj> titles = new List<title_obj>();
            public ushort usedTitle;
            public ushort titleLev = 1;
            public uint titleExp;

            // rebirth and revival (ReincarnationMng, RebornMng)
            public uint relifeTimes;
            public readonly List<relife_task_info> relifeTasks = new List<relife_task_info>();
            public uint reviveTimes;
            /// <summary>When the character may next revive in place (0: at once).</summary>
            public uint reviveAt;

            // mount (MountMng): level 0 until the character has one
            public uint mountLev;
            public uint mountExp;
            public bool riding;
            public uint mountSkin;
            public readonly uint[] mountEquips = new uint[6];
            public readonly List<r_skin> mountSkins = new List<r_skin>();

            // guild, friends (GuildMng, NewMyFriendMng)
            public ulong guild;
            public readonly List<ulong> friends = new List<ulong>();
            /// <summary>Who asked to be friends -> when.</summary>
            public readonly Dictionary<ulong, uint> friendApplies = new Dictionary<ulong, uint>();
            /// <summary>The friends whose friendship coin is not taken yet, the friends sent one today, and those whose coin
            /// was taken today.</summary>
            public readonly List<ulong> friendCoins = new List<ulong>();
            public readonly List<ulong> friendCoinsGiven = new List<ulong>();
            public readonly List<ulong> friendCoinsTaken = new List<ulong>();

            // arena (ArenaMng)
            public uint arenaChallenges;
            public uint arenaBuys;
            public uint arenaInspire;
            public uint arenaSeasonState;
            public uint arenaTimeState;
            public uint arenaTask;
            public uint arenaTaskCount;
            public uint arenaTaskState;
            /// <summary>Arena store item -> bought.</summary>
            public readonly Dictionary<uint, uint> arenaStoreBuys = new Dictionary<uint, uint>();

            // stores (MallMng): store -> times refreshed by hand
            public readonly Dictionary<uint, uint> storeRefreshes = new Dictionary<uint, uint>();

            // chapter and story rewards (ChapterMng, StoryRewardMng)
            public int chapterFetched;
            public int chapterReward;
            /// <summary>The function notice shown (a new character sees the first).</summary>
            public uint storyChapter = 1;
            public uint storyStep;
            public bool worldLevRewarded;

            // recharge (RechargeRewardMng): the pay stand-in never pays, so the counts only grow from a paid recharge
            public uint rechargeTimes;
            public uint rechargeMoney;
            public uint firstChargeDrawn;
            /// <summary>Recharge tier -> how it is doubled now (RechargeDoubleInfo.ResetType).</summary>
            public readonly Dictionary<uint, uint> rechargeDoubles = new Dictionary<uint, uint>();
            public uint vipLev;
            public readonly List<uint> vipRewardsTaken = new List<uint>();
            public bool vipDailyTaken;

            // peak points (PeakLevelMng): attribute -> points
            public readonly Dictionary<uint, uint> peakPoints = new Dictionary<uint, uint>();

            // daily activity (TreasureBookMng)
            public readonly List<activity_info> activities = new List<activity_info>();
            public readonly List<uint> activityRewards = new List<uint>();
            public uint activityVal;

            // companions, cosmetics, artifacts, heads (NewEntourageMng, FashionMng, ArtifactMng, HeadSysMng)
            public readonly List<entourage_list_new> entourages = new List<entourage_list_new>();
            public readonly List<item_model_clothes> cosmetics = new List<item_model_clothes>();
            public uint artifactWorn;
            public readonly List<property_list> artifacts = new List<property_list>();
            public uint artifactTalentLev;
            // talents (TalentMng)
            public uint talentAwaken;
            public readonly List<talent_skill_des> talentSkills = new List<talent_skill_des>();
            public uint headIcon;
            public readonly List<uint> headIcons = new List<uint>();
            public readonly List<head_list> heads = new List<head_list>();
            public readonly List<head_list> headSuits = new List<head_list>();

            // seven-day targets (SevenTargetMng): the goals and days whose reward was taken (their progress is computed)
            public readonly List<uint> sevenGoalsTaken = new List<uint>();
            public readonly List<uint> sevenDaysTaken = new List<uint>();

            // dungeons (DungeonMng)
            public readonly List<copy_times> dungeonTimes = new List<copy_times>();
            public readonly List<uint> dungeonsPassed = new List<uint>();

            /// <summary>The day (days since 1970, UTC) the daily counts are of.</summary>
            public uint day;

            /// <summary>Starts the daily counts again when the day has changed.</summary>
            public void CheckDay()
            {
                uint today = Now() / 86400;
                if (day == today)
                    return;
                day = today;
                arenaChallenges = 0;
                arenaBuys = 0;
                friendCoinsGiven.Clear();
                friendCoinsTaken.Clear();
                storeRefreshes.Clear();
                vipDailyTaken = false;
                strideChallenges = 0;
                strideBuys = 0;
                strideWorshipped = false;
                strideTasksClaimed.Clear();
                strideLog.Clear();
            }
        }

        public class Guild
        {
            public ulong id;
            public string name;
            public uint lev = 1;
            public uint exp;
            public string notice = "";
            /// <summary>Member -> position (GuildMemPosition).</summary>
            public readonly Dictionary<ulong, uint> members = new Dictionary<ulong, uint>();
            public readonly List<ulong> applicants = new List<ulong>();
        }

        readonly Dictionary<ulong, Guild> guilds = new Dictionary<ulong, Guild>();
        /// <summary>The arena ranking, first place first; a character enters it at the bottom when it first looks.</summary>
        readonly List<ulong> arena = new List<ulong>();
        readonly List<recent_chat_msg> chat = new List<recent_chat_msg>();
        /// <summary>Store -> the goods on sale (none until a store is stocked).</summary>
        readonly Dictionary<uint, List<store_cell_info>> stores = new Dictionary<uint, List<store_cell_info>>();

        public Guild FindGuild(ulong id)
        {
            lock (sync)
            {
                Guild g;
                return guilds.TryGetValue(id, out g) ? g : null;
            }
        }

        /// <summary>The guild's place among all guilds (1 = first), by level then experience.</summary>
        public uint GuildRank(Guild guild)
        {
            lock (sync)
            {
                return (uint)guilds.Values.OrderByDescending(g => g.lev).ThenByDescending(g => g.exp).ToList().IndexOf(guild) + 1;
            }
        }

        /// <summary>The character's arena place (1 = first), entering it at the bottom the first time.</summary>
        public int ArenaRank(ulong id)
        {
            lock (sync)
            {
                if (!arena.Contains(id))
                    arena.Add(id);
                return arena.IndexOf(id) + 1;
            }
        }

        /// <summary>The characters at arena places from..to (1-based, inclusive), as far as there are any.</summary>
        public List<Character> ArenaPlaces(int from, int to)
        {
            lock (sync)
            {
                List<Character> list = new List<Character>();
                for (int i = Math.Max(from, 1) - 1; i < to && i < arena.Count; i++)
                    list.Add(characters[arena[i]]);
                return list;
            }
        }

        public List<store_cell_info> StoreGoods(uint store)
        {
            lock (sync)
            {
                List<store_cell_info> goods;
                return stores.TryGetValue(store, out goods) ? goods.ToList() : new List<store_cell_info>();
            }
        }

        public void AddChat(recent_chat_msg msg)
        {
            lock (sync)
                chat.Add(msg);
        }

        /// <summary>The last chat messages, oldest first.</summary>
        public List<recent_chat_msg> RecentChat(int count)
        {
            lock (sync)
                return chat.Skip(Math.Max(0, chat.Count - count)).ToList();
        }

        /// <summary>The world level: the mean level of the ten highest characters.</summary>
        public uint WorldLevel()
        {
            lock (sync)
            {
                List<uint> top = characters.Values.Select(c => c.level).OrderByDescending(l => l).Take(10).ToList();
                return top.Count == 0 ? 1 : (uint)top.Average(l => l);
            }
        }
    }
}
