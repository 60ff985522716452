/*
 * Names twelve resource categories, GUI through SOUND, with explicit values 0 to 11.
 */
using System.Runtime.CompilerServices;
public enum ResourceType
{
    GUI = 0,
    SUBGUI = 1,
    PLAYER = 2,
    MONSTER = 3,
    NPC = 4,
    EFFECT = 5,
    SCENEITEM = 6,
    TEXT = 7,
    TEXTURE = 8,
    OTHER = 9,
    FONT = 10,
    SOUND = 11,
}
