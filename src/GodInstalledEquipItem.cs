/*
 * A single equipment slot on the god-installed panel. SetInitData draws the slot as empty, locked
 * or unlockable, using the position config and the current scene, and wires the matching click
 * action. SetCurData then fills the slot with an equipped item and marks it when the bag holds the
 * same equip at a higher level. Clicks write the selected position and item into the god-installed
 * manager, where other panels read them.
 */
using st.net;
using st.net.NetBase;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledEquipItem : MonoBehaviour {
    public GameObject equipRedPoint;
    public GameObject equipQuality;
    public GameObject dressObj;
    public UISprite dressEquipIcon;
    public UILabel dressEquipName;
    public UILabel curLvLab;
    public UIButton emptyObj;
    public UIButton notUnlockObj;
    public UILabel notUnlockDes;
    public GameObject effObj;

    protected EquipmentInfo curinfo;

    void Awake() {

    }

    /// <summary>
    /// Call this before SetCurData. It clears curinfo and shows the empty or locked state, and
    /// SetCurData then switches the slot to its dressed state.
    /// </summary>
    public void SetInitData(GodInstalledPositionRef _data, int _index, Action<GameObject> _callBack) {
        curinfo = null;

        bool isUnlock = false;

        // Turns the slot id into a position number, for example 20003 gives 2, which is compared
        // with the count of opened positions.
        int curIndex = _index - 20001;

        DungeonRef curScene = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);

        // A slot can be unlocked when the scene requirement is met and it is exactly the next
        // position to open. With three positions open, only position 3 qualifies.
        bool isCanUnlock = _data.lockType.need <= curScene.id && curIndex == GameCenter.godInstalledMng.GetCurGodInstalldeInfo.position_num;

        // Lock type 0 is always open. Type 1 is open only when the scene requirement is met and
        // the position is below the opened count. Any other type stays locked.
        switch (_data.lockType.index) {
            case 0:
                isUnlock = true;
                break;
            case 1:
                isUnlock = (_data.lockType.need <= curScene.id) && curIndex < GameCenter.godInstalledMng.GetCurGodInstalldeInfo.position_num;
                break;
        }

        if (dressObj != null) {
            dressObj.SetActive(false);
        }
        if (emptyObj != null) {
            emptyObj.gameObject.SetActive(isUnlock);
        }
        if (notUnlockObj != null) {
            notUnlockObj.gameObject.SetActive(!isUnlock);
        }
        if (notUnlockDes != null) {
            notUnlockDes.text = ConfigMng.Instance.GetTextReplaceConfigRef(163).textReplace.Replace("#0#", _data.lockType.need.ToString());
        }

        if (equipRedPoint != null) {
            equipRedPoint.SetActive(isCanUnlock);
        }

        if (equipQuality != null) {
            equipQuality.GetComponent<UISprite>().color = UnityEngine.Color.white;
        }

        if (isUnlock) { //开启
            // The callback runs only while no item is set, so clicking a dressed slot just records
            // the selection.
            UIEventListener.Get(emptyObj.gameObject).onClick = (GameObject a) => { GameCenter.godInstalledMng.GetCurSelectInfo = curinfo; GameCenter.godInstalledMng.GetCurSelectPos = _index; if (curinfo == null) { _callBack(gameObject); } };
        }
        else {
            if (isCanUnlock) { //可以解锁
                UIEventListener.Get(notUnlockObj.gameObject).onClick = (GameObject a) => { GameCenter.godInstalledMng.C2S_AskGodInstalledPosActive(); if (effObj != null) { effObj.SetActive(true); } };
            }
            else {
                // A locked slot that meets the scene requirement but is not next in line shows a
                // message. Otherwise no click action is set here.
                if (_data.lockType.need <= curScene.id) { //未解锁
                    UIEventListener.Get(notUnlockObj.gameObject).onClick = (GameObject a) => { GameCenter.messageMng.AddClientMsg(826); };
                }
            }
        }
    }

    public void SetCurData(EquipmentInfo _info) {
        this.curinfo = _info;

        if (dressObj != null) {
            dressObj.SetActive(true);
        }
        if (emptyObj != null) {
            emptyObj.gameObject.SetActive(false);
        }

        if (equipRedPoint != null) {
            bool isHave = false;
            if (_info != null) {
                List<EquipmentInfo> listinfo = GameCenter.inventoryMng.GetGodEquipList();
                for (int i = 0; i < listinfo.Count; i++) {
                    // Only a copy of the same equip id at a higher level counts.
                    if (listinfo[i].EID == _info.EID && listinfo[i].LV > _info.LV) {
                        isHave = true;
                        break;
                    }
                }
            }
            equipRedPoint.SetActive(isHave);
        }

        if (curLvLab != null) {
            curLvLab.text = _info.LV > 0 ? "+" + _info.LV : string.Empty;
        }

        if (equipQuality != null) {
            equipQuality.GetComponent<UISprite>().color = _info.ItemColor;
        }

        if (dressEquipIcon != null) {
            dressEquipIcon.spriteName = _info.IconName;
        }

        if (dressEquipName != null) {
            dressEquipName.text = _info.ItemName;
        }

        UIEventListener.Get(this.gameObject).onClick = (GameObject a) => { GameCenter.godInstalledMng.GetCurSelectPos = _info.Postion; GameCenter.godInstalledMng.GetCurSelectInfo = curinfo; };
    }
}
