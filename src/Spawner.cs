using UnityEngine;

/// <summary>
/// Component of the root object that makes the scene's objects; GameCenter adds it when the
/// start scene has none.
/// </summary>
public class Spawner : MonoBehaviour
{
}
