/*
 * A ScriptableObject asset that stores only an array of strings.
 */
using UnityEngine;


public class StringHolder : ScriptableObject
{
  public string[] content;
}
