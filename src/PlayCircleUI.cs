/*
 * Spins one reward wheel, big or small, with a rotation tween. On enable, the slots are filled
 * from the manager's reward list and the wheel subscribes to GetPlayCircleDataEvent; when that
 * fires, the big wheel spins to the slot the manager reports. StartCircle turns protectObj on.
 * PlayCircleFinish either starts the linked small wheel or turns protectObj off, then spawns
 * fly-out ShowItem animations for the slots listed in the manager's rewardIDList.
 */
using UnityEngine;
using System.Collections.Generic;

public enum PlayCircleType
{
    BigCircle, 
    SmallCircle,
}
public class PlayCircleUI : MonoBehaviour {

    public PlayCircleType type=PlayCircleType.BigCircle;

    public TweenRotation rotation;

    public PlayCircleRewardUI[] playCircleRewardUI;

    public PlayCircleUI smallCircle;

    public ShowItem showItem;

    public Transform showItemparent;

    public GameObject protectObj;

    protected List<NewBigLuckWheelRef> curList;

    /// <summary>
    /// The slot the wheel's rest angle is measured from; nothing in this class changes it, so every
    /// spin is offset from slot 2.
    /// </summary>
    protected int curRotationIndex = 2;

    protected List<ShowItem> showItemList = new List<ShowItem>();

    protected List<NewBigLuckWheelRef> CurList
    {
        get 
        {
            // Cached on first access; later calls keep using the same list reference.
            if(curList == null)
            {
                curList = GameCenter.randomChestMng.NewRewardIDList;
            }
            return curList;
        }
    }

    private void Awake()
    {
    }

    private void OnEnable()
    {
        // Slots are refilled each time the wheel is enabled, and the -=/+= pair keeps one
        // subscription across repeated enables.
        RefreshItem();
        GameCenter.randomChestMng.GetPlayCircleDataEvent -= PlayCircle;
        GameCenter.randomChestMng.GetPlayCircleDataEvent += PlayCircle;
    }

    private void OnDisable()
    {
        GameCenter.randomChestMng.GetPlayCircleDataEvent -= PlayCircle;
    }

    private void Refresh()
    {}

    /// <summary>
    ///拿到数据后开始转盘
    /// </summary>
    protected void PlayCircle()
    {
        // Only the big wheel reacts to the data event; the small wheel is started from the big
        // wheel's PlayCircleFinish.
        if(type==PlayCircleType.BigCircle)
        {
            int _selectIndex = GameCenter.randomChestMng.BigCircleLastSelect();
            StartCricleByType(_selectIndex);
        }
    }

    /// <summary>
    /// 根据种类开始转盘
    /// </summary>
    /// <param name="_selectIndex"></param>
    public void StartCricleByType(int _selectIndex)
    {
        switch (type)
        {
            case PlayCircleType.BigCircle:
                StartCircle(_selectIndex);
                break;
            case PlayCircleType.SmallCircle:
                bool _isCanStart = true;
                if(_isCanStart)
                {
                    StartCircle(_selectIndex);
                }
                break;
            default:
                break;
        }
    }    

    public void StartCircle(int _selectIndex)
    {
        // The current angle is read before ResetToBeginning so the tween starts from where the
        // wheel now stands.
        Quaternion _curQuaternion = rotation.transform.localRotation;
        rotation.ResetToBeginning();
        // Random.Range with ints excludes the upper bound, so 6 to 14 whole turns are added, plus
        // 45 degrees per slot away from curRotationIndex; for example, 8 turns to slot 5 give
        // 8*360 + 45*(5-2) = 3015 degrees.
        int _addSpeed = Random.Range(6,15);
        float _rotationZ = _addSpeed * 360f + 45 * (_selectIndex - curRotationIndex);
        rotation.from = _curQuaternion.eulerAngles;
        rotation.to = new Vector3(0, 0, _rotationZ);
        rotation.duration = 6;
        rotation.PlayForward();
        // Stays on until PlayCircleFinish turns it off.
        protectObj.SetActive(true);
    }

    protected void RefreshItem()
    {
        if(CurList==null)
        {
            Debug.LogError("CurList为空");
            return;
        }
        for (int i = 0; i < playCircleRewardUI.Length;++i)
        {
            // Slots beyond the list length keep their previous CurRef.
            if(i<CurList.Count)
            {
                if(type==PlayCircleType.BigCircle)
                {
                    playCircleRewardUI[i].CurRef = CurList[i];
                }
                else
                {
                    // The small wheel reads the list from index 8 on, so its slot 0 shows entry 8.
                    playCircleRewardUI[i].CurRef = CurList[i + 8];
                }
            }
        }
    }

    /// <summary>
    /// 转盘结束后的处理
    /// </summary>
    public void PlayCircleFinish()
    {
        if(type==PlayCircleType.BigCircle)
        {
            
            // The small wheel runs only when the manager allows it and one is linked; when it
            // starts, this wheel's protectObj is left on.
            if (GameCenter.randomChestMng.IsCanStartSmallCricle() && smallCircle != null)
            {
                int _selectIndex = GameCenter.randomChestMng.SmallCircleLastSelect();
                smallCircle.StartCricleByType(_selectIndex);
            }
            else
            {
                protectObj.SetActive(false);
            }
        }
        else if(type==PlayCircleType.SmallCircle)
        {
            protectObj.SetActive(false);
        }
        // Reward animations start as soon as either wheel finishes, including the big wheel when
        // the small wheel is about to spin.
        StartShowItem();
    }

    protected void StartShowItem()
    {
        List<int> _rewardList = GameCenter.randomChestMng.rewardIDList;

        //显示所有奖励

        for (int i = 0; i < playCircleRewardUI.Length; ++i)
        {
            // A ShowItem is created for every slot, but only slots with a non-zero item whose id
            // is in rewardIDList are filled.
            ShowItem temp = GameObject.Instantiate(showItem) as ShowItem;
            temp.transform.parent = playCircleRewardUI[i].transform.parent;
            temp.transform.localScale = Vector3.one;
            temp.gameObject.SetActive(true);
            NewBigLuckWheelRef _tempRef = playCircleRewardUI[i].CurRef;
            if (_tempRef != null && _tempRef.item!=0)
            {
                if (_rewardList.Contains(_tempRef.id))
                {
                    // A positive item is used as the item id; a negative entry uses the id of the
                    // config returned by GetEquipByResIDRef(206).
                    int equipID = _tempRef.item > 0 ? _tempRef.item : ConfigMng.Instance.GetEquipByResIDRef(206).id;
                    EquipmentInfo _equipInfo = new EquipmentInfo(equipID, (int)_tempRef.itemNum, EquipmentBelongTo.PREVIEW, 0);
                    Vector3 _showPosition = Vector3.one;
                    float duration = 1f;
                    
                    if (type == PlayCircleType.BigCircle)
                    {
                        //动画播放在主转盘中心上方
                        _showPosition = new Vector3(625, -266, 0);
                        //动画时间
                        duration = 1.0f;
                    }
                    else if (type == PlayCircleType.SmallCircle)
                    {
                        //动画播放在小转盘中心上方
                        _showPosition = new Vector3(140, -259, 0);
                        //动画时间
                        duration = 0.5f;
                    }
                    // durationTime is set before FillInfo.
                    temp.durationTime = duration;
                    temp.FillInfo(_equipInfo, playCircleRewardUI[i].transform, _showPosition);
                }
            }
        }

    }
}
