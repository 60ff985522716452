// Stand-in for the game server (see README): the rankings (RankingMng), the friends and blacklist (NewMyFriendMng), the
// mails (MailBoxMng). A
// character's strength is that of the heroes in its battle team (World.HeroFighting); the professions' lists are those
// of PlayerCharConfig (3, 6, 9).
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>The character's strength: the sum of its battle team's heroes.</summary>
        public static uint Fighting(Character c)
        {
            return (uint)c.entourages.Where(e => c.heroTeam.Contains(e.etype)).Sum(e => (long)HeroFighting(e));
        }

        /// <summary>
        /// A ranking (RankingDataType), first place first: strength of all (1) or of a profession (2-4), the arena places
        /// (6), the best damage to the limited-time boss (22); the others have no entries here.
        /// </summary>
        public List<rank_info> Ranking(uint type)
        {
            List<rank_info> list = new List<rank_info>();
            lock (sync)
            {
                if (type >= 1 && type <= 4)
                {
                    foreach (Character c in characters.Values.Where(c => type == 1 || c.prof == (type - 1) * 3)
                        .OrderByDescending(Fighting).ThenByDescending(c => c.level))
                        list.Add(new rank_info { uid = c.id, name = c.name, lev = c.level, fighting = Fighting(c) });
                }
                else if (type == (uint)RankingDataType.LIMITBOSS)
                {
                    uint group = Dungeons.Find(d => d.type == (uint)DungeonsType.LIMITBOSS).group;
                    foreach (Character c in characters.Values.Where(c => c.DungeonTimes(group).my_history_record > 0)
                        .OrderByDescending(c => c.DungeonTimes(group).my_history_record))
                        // The damage in fighting too: the boss windows read it there (RankingInfo.RankGS).
                        list.Add(new rank_info { uid = c.id, name = c.name, lev = c.level, fighting = (uint)c.DungeonTimes(group).my_history_record, data = (uint)c.DungeonTimes(group).my_history_record });
                }
                else if (type == 6)
                {
                    foreach (ulong id in arena)
                        list.Add(new rank_info { uid = id, name = characters[id].name, lev = characters[id].level, fighting = Fighting(characters[id]) });
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                list[i].rank = (uint)i + 1;
                list[i].guild_name = list[i].guild_name ?? "";
                list[i].hero_name = "";
            }
            return list;
        }

        public Character FindByName(string name)
        {
            lock (sync)
                return characters.Values.FirstOrDefault(c => c.name == name);
        }

        /// <summary>Players to befriend: not the character, its friends or its blacklist, the nearest in level first.</summary>
        public List<Character> Recommend(Character c, int count)
        {
            lock (sync)
                return characters.Values.Where(o => o != c && !c.friends.Contains(o.id) && !c.blacklist.Contains(o.id))
                    .OrderBy(o => System.Math.Abs((int)o.level - (int)c.level)).Take(count).ToList();
        }

        public partial class Character
        {
            /// <summary>The mails the character has: their attachments are what is left to take.</summary>
            public readonly List<mail_list> mails = new List<mail_list>();
            /// <summary>The players the character will not hear from.</summary>
            public readonly List<ulong> blacklist = new List<ulong>();

            /// <summary>The equipment worn (bag positions WornPos(1..12)), as another player sees it.</summary>
            public List<item_des> Worn()
            {
                return items.FindAll(i => i.pos >= WornPos(1) && i.pos <= WornPos(12));
            }
        }
    }
}
