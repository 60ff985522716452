using UnityEngine;

/// <summary>
/// Empty behaviour attached to the hunting shop object.
/// </summary>
public class HeroKillerShop : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
