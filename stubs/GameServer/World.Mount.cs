// Stand-in for the game server (see README): the state of the mount (MountMng), of the pets (PetMng) and of the
// artifacts (ArtifactMng), and what the server knows of them. The rules follow the client's rows of MOUNT (the
// experience a level needs, the feed item), Illusion (the skins, their items and the pieces that make them),
// monutequipment (the gear of the six places and its upgrades), paraConfig 943 (the mount's highest level), pet (the
// pets' items), sysOpen 42 and 5 (the level the mount and the first artifact come at), emperorship (the artifacts, the
// shards that make them, their highest level), emperorshiptraining (what a level of the artifacts costs) and
// awakenConfig (the awakening's levels).
using System;
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>The level at which a character gets its mount (sysOpen 42), and the mount's highest level (paraConfig 943).</summary>
        public const uint MountOpenLevel = 1;
        public const uint MountMaxLevel = 5;
        /// <summary>The item a mount eats (MOUNT feedID) and the experience one gives.</summary>
        public const uint MountFeedItem = 6100;
        public const uint MountFeedExp = 40;

        /// <summary>The experience a mount level needs (MOUNT explain).</summary>
        public static uint MountLevelExp(uint level)
        {
            return level * 100;
        }

        /// <summary>A mount skin: the piece (resource) that makes it and how many it takes (Illusion hechengID, hechengNUM).</summary>
        public class MountSkin
        {
            public uint piece;
            public uint pieces;
        }

        public static readonly Dictionary<uint, MountSkin> MountSkins = new Dictionary<uint, MountSkin>
        {
            { 1, new MountSkin { piece = 30, pieces = 10 } },
            { 2, new MountSkin { piece = 31, pieces = 20 } },
        };

        /// <summary>A piece of mount gear: the gear it upgrades to (0: none) and the material and number that takes.</summary>
        public class MountGear
        {
            public uint next;
            public uint material;
            public uint number;
        }

        /// <summary>The gear of the six places (saddle, horseshoe, head, armour, reins, foot): ids 101-106, then 201-206.</summary>
        public static readonly Dictionary<uint, MountGear> MountGears = BuildMountGears();

        static Dictionary<uint, MountGear> BuildMountGears()
        {
            Dictionary<uint, MountGear> gears = new Dictionary<uint, MountGear>();
            for (uint place = 0; place < 6; place++)
            {
                gears[101 + place] = new MountGear { next = 201 + place, material = 6120, number = 2 };
                gears[201 + place] = new MountGear { next = 0, material = 6120, number = 4 };
            }
            return gears;
        }

        /// <summary>The level at which a character gets its first artifact (sysOpen 5), and the artifacts' highest level (emperorship maxLev).</summary>
        public const uint ArtifactOpenLevel = 1;
        public const uint ArtifactMaxLevel = 5;
        /// <summary>The artifacts' quick fight: its price in diamonds and how long it runs.</summary>
        public const uint ArtifactFastDiamonds = 50;
        public const uint ArtifactFastSeconds = 3600;
        /// <summary>The items a level of the artifacts costs (emperorshiptraining consume) besides gold.</summary>
        public const uint ArtifactEssence = 6165;
        /// <summary>The awakening: the item it takes, its highest level, the artifacts' level it needs (awakenConfig).</summary>
        public const uint AwakenCrystal = 6166;
        public const uint AwakenMaxLevel = 3;
        public const uint AwakenArtifactLevel = 3;

        /// <summary>An artifact: the shards that make it and how many (emperorship unlockItem), and its own item (itemId).</summary>
        public class ArtifactKind
        {
            public uint shard;
            public uint shards;
            public uint item;
        }

        public static readonly Dictionary<uint, ArtifactKind> ArtifactKinds = new Dictionary<uint, ArtifactKind>
        {
            { 1, new ArtifactKind { shard = 6160, shards = 5, item = 6162 } },
            { 2, new ArtifactKind { shard = 6161, shards = 5, item = 6163 } },
        };

        /// <summary>The essence and the gold that raising the artifacts from a level costs (the row of that level).</summary>
        public static uint ArtifactEssences(uint level)
        {
            return level * 2;
        }

        public static uint ArtifactGold(uint level)
        {
            return level * 100;
        }

        /// <summary>The crystals the awakening from a level takes (the row of that level).</summary>
        public static uint AwakenCrystals(uint level)
        {
            return level + 1;
        }

        /// <summary>The items that give a mount skin when used (Illusion illusionltem) and a pet (pet item_id).</summary>
        public static readonly Dictionary<uint, uint> MountSkinItems = new Dictionary<uint, uint> { { 6111, 1 }, { 6112, 2 } };
        public static readonly Dictionary<uint, uint> PetItems = new Dictionary<uint, uint> { { 6150, 1 }, { 6151, 2 } };

        public partial class Character
        {
            /// <summary>The pets had, in the order they came; the one out and the one following (0: none).</summary>
            public readonly List<uint> pets = new List<uint>();
            public uint petOut;
            public uint petFollow;

            /// <summary>Mount pieces held: resource type (Illusion hechengID) -> number.</summary>
            public readonly Dictionary<uint, uint> mountPieces = new Dictionary<uint, uint>();

            /// <summary>The artifacts' quick fight: when the one bought ends, and how many were bought.</summary>
            public uint artifactFastEnd;
            public uint artifactFastBuys;

            /// <summary>Gives the character its mount (level 1, the first gear in each place) once its level opens the mount.</summary>
            public bool HasMount()
            {
                if (mountLev == 0 && level >= MountOpenLevel)
                {
                    mountLev = 1;
                    for (uint place = 0; place < mountEquips.Length; place++)
                        mountEquips[place] = 101 + place;
                }
                return mountLev != 0;
            }

            /// <summary>Gives the character its first artifact (worn) once its level opens the artifacts.</summary>
            public void OpenArtifacts()
            {
                if (artifacts.Count == 0 && level >= ArtifactOpenLevel)
                {
                    artifacts.Add(new property_list { propertyId = 1, propertyVal = 1 });
                    artifactWorn = 1;
                }
            }

            /// <summary>The artifacts' level: one for all of them, told with each.</summary>
            public uint ArtifactLevel
            {
                get { return artifacts.Count > 0 ? artifacts[0].propertyVal : 1; }
                set
                {
                    foreach (property_list a in artifacts)
                        a.propertyVal = value;
                }
            }

            public uint MountPieces(uint piece)
            {
                uint n;
                return mountPieces.TryGetValue(piece, out n) ? n : 0;
            }
        }
    }
}
