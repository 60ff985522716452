/*
 * Empty sub-window with no behaviour of its own beyond SubWnd.
 */
using UnityEngine;

public class HeroExpeditionSubWnd : SubWnd
{
	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
}
