// Stand-in for the game server (see README): the character's state for the dungeons, bosses and maps.
using System;
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>A dungeon of the client's dungenConfig rows that the adventure window enters: its group (the key of
        /// its free times), scene, level, its kind for the settlement (AdventureType, DungeonsType), the boss's health,
        /// and the rewards of a clear (item, count, ...; item 1 is gold).</summary>
        public class Dungeon
        {
            public uint id;
            public uint group;
            public uint scene;
            public uint level;
            public uint adventure;
            public uint type;
            public ulong bossHp;
            public uint[] rewards;
        }

        public static readonly List<Dungeon> Dungeons = new List<Dungeon>
        {
            new Dungeon { id = 20001, group = 3, scene = 201, level = 1, adventure = 1, type = 3, bossHp = 2500, rewards = new uint[] { 1, 500, 3901, 1 } },
            new Dungeon { id = 20101, group = 2, scene = 202, level = 10, adventure = 3, type = 2, bossHp = 20000, rewards = new uint[] { 8101, 2 } },
            new Dungeon { id = 30001, group = 8, scene = 301, level = 1, adventure = 12, type = 8, bossHp = 100000, rewards = new uint[] { 3902, 1 } },
        };

        /// <summary>The limited-time boss's event (system activity 1: open all day, activityTextConfig 1) and the
        /// price of the nth challenge bought (equipMake_price rows of type 5; the last for any later).</summary>
        public const uint LimitBossActivity = 1;
        public static readonly uint[] LimitBossPrices = { 20, 40 };

        /// <summary>The special offer a new character gets (gift row 1): how long it stays after the character is made.</summary>
        public const uint SpecialOffer = 1, SpecialOfferSeconds = 3600;

        /// <summary>The main line's stages on the chapter map (the Dungeons_Main rows), swept for a sweep scroll each time
        /// once passed: the gold a sweep gives.</summary>
        public const uint FirstMainStage = 2, LastMainStage = 8, SweepScroll = 8001, StageSweepGold = 100;

        /// <summary>The damage a character deals to a dungeon's boss in one life, by its level.</summary>
        public const ulong DamagePerLevel = 1000;
        /// <summary>How long a dead character may choose to revive before the dungeon is settled (seconds).</summary>
        public const uint ReviveWait = 15;
        /// <summary>Revivals a day (the VIPexp rows' theResurrection) and the gold the nth costs (theresurrection rows).</summary>
        public static uint ReviveTimes(uint vipLev) { return 2 + vipLev; }
        public static uint ReviveGold(uint nth) { return 500 * nth; }

        /// <summary>A dungeon's free times a day and the times that may be bought (the VIPexp rows' dungeons and
        /// buyDungeonTimes), and the price of the next (paraConfig 1036 + bought * 1037, at most 1078).</summary>
        public static uint DungeonDailyTimes(uint vipLev) { return 3 + vipLev; }
        public static uint DungeonBuyTimes(uint vipLev) { return 2 + vipLev; }
        public static uint DungeonBuyPrice(uint bought) { return Math.Min(20 + bought * 10, 50); }

        /// <summary>A map of the world map (the client's bigmap rows): the city scene it takes to, the level that opens
        /// it and the gold the journey costs.</summary>
        public class LargeMap
        {
            public uint id;
            public uint scene;
            public uint level;
            public uint cost;
        }

        public static readonly List<LargeMap> LargeMaps = new List<LargeMap>
        {
            new LargeMap { id = 1, scene = 1, level = 0, cost = 0 },
            new LargeMap { id = 2, scene = 2, level = 1, cost = 100 },
            new LargeMap { id = 3, scene = 3, level = 20, cost = 300 },
        };

        /// <summary>How many lines each city scene runs.</summary>
        public const uint Lines = 3;

        public partial class Character
        {
            /// <summary>The line the character stands on (kept from scene to scene).</summary>
            public uint line = 1;

            /// <summary>The dungeon the character is in (0: none), the scene it came from, the damage dealt to the boss
            /// there, and whether the character lies dead waiting to revive.</summary>
            public uint dungeonIn;
            public uint cityScene;
            public ulong dungeonDamage;
            public bool dungeonDead;
            uint dungeonDay;

            /// <summary>Gives the dungeons' free times again when the day has changed (none bought yet); the best damage
            /// stays.</summary>
            public void RenewDungeonTimes()
            {
                uint today = Now() / 86400;
                if (dungeonDay == today)
                    return;
                dungeonDay = today;
                foreach (Dungeon d in Dungeons)
                {
                    copy_times times = dungeonTimes.Find(t => t.group_id == d.group);
                    if (times == null)
                    {
                        times = new copy_times { group_id = d.group };
                        dungeonTimes.Add(times);
                    }
                    times.times = DungeonDailyTimes(vipLev);
                    times.buy_times = 0;
                }
            }

            public copy_times DungeonTimes(uint group)
            {
                RenewDungeonTimes();
                return dungeonTimes.Find(t => t.group_id == group);
            }
        }
    }
}
