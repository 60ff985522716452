/*
 * One clickable server entry in a server list. CreateNew instantiates the item prefab under a
 * parent and returns its component. SetData then fills the name, shows the marker object for the
 * server's status and routes clicks back to the caller with that server's data. Status markers are
 * reset before each fill, so an item can be reused for another server.
 */
using UnityEngine;
using System;

public class ServerChoiceItem : MonoBehaviour 
{
    public UILabel nameLab;
    public GameObject emptyObj;
    public GameObject busyObj;
    public GameObject fullObj;
    public GameObject closeObj;
    public GameObject maintainObj;
    public GameObject introduceObj;
    public GameObject newObj;

    public void SetData(ServerChoiceData _data,Action<ServerChoiceData> _callback)
    {
        // Clears markers left from a previous SetData so only the current status shows; statuses
        // without a case leave every marker hidden.
        SetAllFalse();
        if (nameLab != null)
        {
            nameLab.text = "[b]" + _data.serverName;
        }
        switch (_data.serverStatus)
        {
            case SeverStatusType.Empty:
                if (emptyObj != null)
                {
                    emptyObj.SetActive(true);
                }
                break;
            case SeverStatusType.Busy:
                if (busyObj != null)
                {
                    busyObj.SetActive(true);
                }
                break;
            case SeverStatusType.Full:
                if (fullObj != null)
                {
                    fullObj.SetActive(true);
                }
                break;
            case SeverStatusType.Maintain:
                if (maintainObj != null)
                {
                    maintainObj.SetActive(true);
                }
                break;
            case SeverStatusType.Close:
                if (closeObj != null)
                {
                    closeObj.SetActive(true);
                }
                break;
            case SeverStatusType.New:
                if (newObj != null)
                {
                    newObj.SetActive(true);
                }
                break;
            case SeverStatusType.Introduce:
                if (introduceObj != null)
                {
                    introduceObj.SetActive(true);
                }
                break;
        }
        // Assigning onClick replaces any earlier handler, so a reused item reports only the latest
        // data; a null callback makes clicks do nothing.
        UIEventListener.Get(gameObject).onClick = (GameObject x) =>
        {
            if (_callback != null)
            {
                _callback(_data);
            }
        };
    }

    private void SetAllFalse()
    {
        if (emptyObj != null)
        {
            emptyObj.SetActive(false);
        }
        if (busyObj != null)
        {
            busyObj.SetActive(false);
        }
        if (fullObj != null)
        {
            fullObj.SetActive(false);
        }
        if (closeObj != null)
        {
            closeObj.SetActive(false);
        }
        if (introduceObj != null)
        {
            introduceObj.SetActive(false);
        }
        if (maintainObj != null)
        {
            maintainObj.SetActive(false);
        }
        if (newObj != null)
        {
            newObj.SetActive(false);
        }
    }


    static public ServerChoiceItem CreateNew(Transform _parent)
    {
        GameObject go = null;
        // Loads the prefab and clones it; the local prefab reference is dropped once the clone
        // exists.
        var prefab = exResources.GetResource(ResourceType.GUI, "Login/SmallSeverItem");
        go = Instantiate(prefab) as GameObject;
        prefab = null;

        go.transform.parent = _parent;
        go.SetActive(true);

        // Resets local position and scale after reparenting so the item sits at the parent's
        // origin at unit size, leaving layout to the parent.
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        ServerChoiceItem _ret = go.GetComponent<ServerChoiceItem>();
        // Adds the component if the prefab lacks it, so callers always get a non-null item.
        if (_ret == null)
        {
            _ret = go.AddComponent<ServerChoiceItem>();
        }
        return _ret;
    }
}
