/*
 * Four unlock types, NONE 0 through TASK 3.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
public enum UnlockType
{
    NONE = 0,
    ENTER = 1,
    LEVEL = 2,
    TASK = 3,
}
