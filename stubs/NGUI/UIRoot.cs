// Stand-in for NGUI: UIRoot, the top of a tree of widgets. list holds the active roots; manualHeight is
// the height, in virtual pixels, the screen is taken to have.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();

    public int manualHeight = 720;

    void OnEnable()
    {
        list.Add(this);
    }

    void OnDisable()
    {
        list.Remove(this);
    }
}
