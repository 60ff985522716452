/*
 * One row in an artifact list. SetData fills an item icon, the name and an owned/required count
 * from an ArtifactInfo, toggles the activate, use and in-use markers, then wires clicks. Clicking
 * the row passes the artifact to the callback; the use button sends an active request and the
 * activate button an unlock request, and both also invoke the callback.
 */
using UnityEngine;

public class SingleArtifactItem : MonoBehaviour
{
    public UIExGrid uiFather;
    public UILabel nameLab;
    public UILabel numLab;
    public UIButton ActiveBtn;
    public UIButton useBtn;
    public GameObject usingObj;

    protected ItemUI item;
    protected ArtifactInfo curArtifactInfo
    {
        get
        {
            return GameCenter.artifactMng.CurUseArtifactInfo;
        }
    }
    public void SetData(ArtifactInfo _refData, System.Action<ArtifactInfo> _callback)
    {
        EquipmentInfo info = null;
        if (_refData != null)
        {
            // A preview EquipmentInfo built from the artifact item's eid feeds the icon.
            info = new EquipmentInfo(_refData.ArtifactItem.eid, EquipmentBelongTo.PREVIEW, 0);
            // The item UI is created once under uiFather and refilled on later calls.
            if (item == null)
            {
                GameObject geItemUI = UIUtil.CreateItemUIGame(uiFather.gameObject);
                ItemUI itemUI = geItemUI.GetComponent<ItemUI>();
                itemUI.FillInfo(info);
                item = itemUI;
            }
            else
            {
                item.FillInfo(info);
            }
            if (nameLab != null)
            {
                nameLab.text = "[b]" + _refData.ArtifactName;
            }


            int curnumber = GameCenter.inventoryMng.GetNumberByType(_refData.ArtifactItem.eid);
            // The count gets the first color tag when owned meets required and the second when
            // short, e.g. 2/3 gets the second.
            if (curnumber >= _refData.ArtifactItem.count)
            {
                numLab.text = "[7D6868FF]" + curnumber + "/" + _refData.ArtifactItem.count;
            }
            else
            {
                numLab.text = "[F71515FF]" + curnumber + "/" + _refData.ArtifactItem.count;
            }
            if (numLab != null)
            {
                // The count is hidden once the artifact is active.
                numLab.gameObject.SetActive(!_refData.IsActive);
            }
            if (ActiveBtn != null)
            {
                ActiveBtn.gameObject.SetActive(_refData.IsCanActive);
                
            }
            if (usingObj != null)
            {
                // Among active artifacts, the in-use marker and the use button are exclusive: a
                // using artifact shows the marker, any other shows the button.
                usingObj.SetActive(_refData.IsActive && _refData.IsUsing);
            }
            if (useBtn != null)
            {
                useBtn.gameObject.SetActive(_refData.IsActive && !_refData.IsUsing);
               
            }
        }
       
        // Handlers are reassigned on every call, so they capture the latest _refData and
        // _callback; they are set even when _refData is null.
        UIEventListener.Get(gameObject).onClick =
            (o) =>
            {
                if (_callback != null)
                {
                    _callback(_refData);
                }
            };
        // The use button sends its request before invoking the callback.
        UIEventListener.Get(useBtn.gameObject).onClick = (o) =>
            {
                if (_refData != null)
                {
                    GameCenter.artifactMng.C2S_ReqActiveArtifact(_refData.ConfigId);
                    
                }
                if (_callback != null)
                {
                    _callback(_refData);
                }
 
            };
        // The activate button invokes the callback before sending the unlock request.
        UIEventListener.Get(ActiveBtn.gameObject).onClick = (o) =>
        {
            if (_callback != null)
            {
                _callback(_refData);
            }
            if (_refData != null)
            {
                GameCenter.artifactMng.C2S_ReqUnlockArtifact(_refData.ConfigId);

            }
            
            
        };
        
    }
}
