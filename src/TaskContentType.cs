/*
 * Four task content types with values from 0 to 3.
 */
using System.Runtime.CompilerServices;

public enum TaskContentType
{
    NONE = 0,
    NPC_FUNCTION = 1,
    DO_SOMETHING = 2,
    GOTO_SCENE = 3,
};
