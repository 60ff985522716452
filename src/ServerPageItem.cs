/*
 * A page button in the server list. CreateNew instantiates it under a parent. SetData labels it by
 * wrapping the page number between two configured text pieces and makes a click pass the page
 * number to the callback.
 */
using UnityEngine;
using System;

public class ServerPageItem : MonoBehaviour 
{
    public UILabel pageLab;

    public void SetData(int _page, int _pageSize, Action<int> _callback)
    {
        // Page 2 yields the text of entry 248, then 2, then the text of entry 147, shown in bold.
        string fomatText = string.Format("{0}{1}{2}", ConfigMng.Instance.GetTextReplaceConfigRef(248).textReplace, _page, ConfigMng.Instance.GetTextReplaceConfigRef(147).textReplace);
        pageLab.text = "[b]" + fomatText;
        UIEventListener.Get(gameObject).onClick = (GameObject x) =>
        {
            if (_callback != null)
            {
                _callback(_page);
            }
        };
    }

    static public ServerPageItem CreateNew(Transform _parent)
    {
        GameObject go = null;
        var prefab = exResources.GetResource(ResourceType.GUI, "Login/SmallSeverZone");
        go = Instantiate(prefab) as GameObject;
        prefab = null;

        go.transform.parent = _parent;
        go.SetActive(true);

        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        ServerPageItem _ret = go.GetComponent<ServerPageItem>();
        if (_ret == null)
        {
            _ret = go.AddComponent<ServerPageItem>();
        }
        return _ret;
    }
}
