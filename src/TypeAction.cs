/*
 * Four action types numbered 1 to 4; zero has no name.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
public enum TypeAction
{
	MOVE = 1,
	LEAD = 2,
	FOLLOW = 3,
	AVOID = 4,
}
