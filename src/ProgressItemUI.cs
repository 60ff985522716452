/*
 * Hides every entry in objs, then shows the first value ones, so 3 shows objs[0]–objs[2]; values
 * past the array are ignored.
 */
using UnityEngine;

public class ProgressItemUI : MonoBehaviour
{
    public GameObject[] objs;

    public void SetValue(int value)
    {
        for (int i = 0; i < objs.Length; ++i)
            if(objs[i] != null)
                objs[i].SetActive(false);
        for (int i = 0; i < value;++i )
        {
            if(i < objs.Length && objs[i] != null)
                objs[i].SetActive(true);
        }
    }
}
