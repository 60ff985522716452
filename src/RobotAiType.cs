/*
 * Defines three robot AI states: NONE 0, IDLE 1, MOVE 2.
 */
using System.Net.Sockets;
using System.Runtime.CompilerServices;
public enum RobotAiType
{
    NONE = 0,
    IDLE = 1,
    MOVE = 2,
}
