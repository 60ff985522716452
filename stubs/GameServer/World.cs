// Stand-in for the game server (see README): the state it keeps in memory, for as long as it runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServerStandIn
{
    public partial class World
    {
        public class ServerEntry
        {
            public int id;
            public string name;
            public string ip;
            public int port;
            public int status;
        }

        public partial class Character
        {
            public ulong id;
            public string account;
            public string name;
            public uint prof;
            public uint camp;
            public uint level = 1;
            public uint exp;
            public uint gold;
            public uint money;
            public uint scene;
            public uint createTime;
            public uint lastLoginTime;
            /// <summary>Players ahead of the character in its server's queue (a test's set-up); each ask moves it one up.</summary>
            public uint queue;
            /// <summary>The loot filter: 1 for each quality (white, green, blue) not picked up automatically.</summary>
            public uint[] pickSetting = new uint[3];
            /// <summary>When the character last left the game (when it was made, until then).</summary>
            public uint lastLogoutTime;
        }

        public class Account
        {
            public string name;
            public string password;
            public readonly List<Character> characters = new List<Character>();
            public readonly List<int> servers = new List<int>();
        }

        readonly object sync = new object();
        readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        readonly Dictionary<ulong, Character> characters = new Dictionary<ulong, Character>();
        readonly Dictionary<ulong, uint> enterKeys = new Dictionary<ulong, uint>();
        readonly Random random = new Random();
        ulong nextCharacterID = 10000000001;

        public string GameKey = "gamekey";
        public string Notice = "";
        public bool CdkOpen = true;
        /// <summary>The scene a new character starts in (a city scene of the client's SceneConfig).</summary>
        public uint StartScene = 1;
        public readonly List<ServerEntry> Servers = new List<ServerEntry>();

        /// <summary>A timed event of the operators (start and end 0: not running).</summary>
        public class TimedEvent
        {
            public uint start;
            public uint end;
            public string desc = "";
        }

        public readonly TimedEvent DoubleEvent = new TimedEvent();
        public readonly TimedEvent DiscountEvent = new TimedEvent();

        public ServerEntry Server(int id)
        {
            return Servers.FirstOrDefault(s => s.id == id);
        }

        /// <summary>The servers on which the user has logged in, newest first.</summary>
        public List<ServerEntry> History(string user)
        {
            lock (sync)
            {
                Account a;
                if (string.IsNullOrEmpty(user) || !accounts.TryGetValue(user, out a))
                    return new List<ServerEntry>();
                return a.servers.Select(Server).Where(s => s != null).ToList();
            }
        }

        /// <summary>Logs an account in (a new one is made with that password); null when the password is wrong.</summary>
        public Account Login(string name, string password, int server)
        {
            lock (sync)
            {
                Account a;
                if (!accounts.TryGetValue(name, out a))
                {
                    a = new Account { name = name, password = password };
                    accounts[name] = a;
                }
                else if (a.password != password)
                    return null;
                a.servers.Remove(server);
                a.servers.Insert(0, server);
                return a;
            }
        }

        /// <summary>A new character of the account; null when the name is empty or taken.</summary>
        public Character Create(Account account, string name, uint prof, uint camp)
        {
            lock (sync)
            {
                if (string.IsNullOrWhiteSpace(name) || characters.Values.Any(c => c.name == name))
                    return null;
                Character c = new Character
                {
                    id = nextCharacterID++,
                    account = account.name,
                    name = name,
                    prof = prof,
                    camp = camp,
                    scene = StartScene,
                    createTime = Now(),
                    lastLogoutTime = Now(),
                };
                // The default portrait (headPortrait row 0) is every character's from its creation.
                c.headIcons.Add(0);
                characters[c.id] = c;
                account.characters.Add(c);
                return c;
            }
        }

        public Character Find(ulong id)
        {
            lock (sync)
            {
                Character c;
                return characters.TryGetValue(id, out c) ? c : null;
            }
        }

        /// <summary>A one-time key with which the character enters the game server.</summary>
        public uint IssueKey(ulong id)
        {
            lock (sync)
            {
                uint key = (uint)random.Next(1, int.MaxValue);
                enterKeys[id] = key;
                return key;
            }
        }

        public bool UseKey(ulong id, uint key)
        {
            lock (sync)
            {
                uint k;
                if (!enterKeys.TryGetValue(id, out k) || k != key)
                    return false;
                enterKeys.Remove(id);
                return true;
            }
        }

        public static uint Now()
        {
            return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
