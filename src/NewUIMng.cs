using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// UI管理类，使用前挂一个UIRoot预制到场景中
/// </summary>
public class NewUIMng : MonoBehaviour 
{
    public GameObject newUIRoot;
    protected Dictionary<string, GUIBase> uiDictionary = new Dictionary<string, GUIBase>();
    protected List<GUIType> curOpenedTypeList = new List<GUIType>();
    public GUIType CurOpenType
    {
        get
        {
            if (curOpenedTypeList == null)
                return GUIType.NONE;

            // The newest entry in the list is the current top window. An empty list gives NONE.
            return curOpenedTypeList.Count > 0 ? curOpenedTypeList[curOpenedTypeList.Count - 1] : GUIType.NONE;
        }
    }

    public bool HasOpenMutualExclusionWnd
    {
        get
        {
            // The first null entry ends the scan with false, even if an open exclusive window
            // comes later in the dictionary.
            foreach (var item in uiDictionary)
            {
                if (item.Value != null)
                {
                    if (item.Value.MutualExclusion)
                    {
                        if (item.Value.gameObject.activeSelf)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                        return false;
                }
            }
            return false;
        }
    }
    private int homeAutoSlideRate = -1;
    public int HomeAutoSlideRate 
    {        
        get
        {
            return homeAutoSlideRate;
        }
        set
        {
            homeAutoSlideRate = value;
        }

    }

    public bool beStopBattleSoundEffect()
    {
        bool isStop = false;
        foreach (var item in uiDictionary)
        {
            // Throws on a null entry, so released windows must be removed from the dictionary, not
            // only set to null.
            if (item.Value.isActiveAndEnabled)
            {
                if (item.Value.stopBattleSoundEffect)
                {
                    isStop = true;
                    break;
                }
            }
        }       
        
        return isStop;
    }

    public bool beStopMainCamera()
    {
        bool isStop = false;
        foreach (var item in uiDictionary)
        {
            if (item.Value.isActiveAndEnabled)
            {
                if (item.Value.stopMainCamera)
                {
                    isStop = true;
                    break;
                }
            }
        }

        return isStop;
    }

    /// <summary>
    /// ui控制起点
    /// </summary>
    void Start()
    {
        if (newUIRoot != null)
        {
            GameObject.DontDestroyOnLoad(newUIRoot);       //设置脚本所在的物体在切换场景时不销毁        
            UIRoot uiRoot = newUIRoot.GetComponent<UIRoot>();
            if (uiRoot != null)
            {
                // Keeps a design width of 1136 and scales height by the screen aspect. For
                // example, a 1920x1080 screen gives 1136*1080/1920 = 639, using integer division.
                uiRoot.manualHeight = 1136 * Screen.height / Screen.width;
            }
            else
            {
                Debug.LogError("在UIRoot预制上找不到UIRoot组件！");
            }
        }
        else
        {
            Debug.LogError("ui root is null !");
        }
    }
    /// <summary>
    /// 获取哪些ui属于同一类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    protected List<string> GetNewUIByType(GUIType _type)
    {
        // Only NONE maps to a prefab path. Every other type returns an empty list, so opening,
        // hiding or releasing those types affects no window.
        List<string> list = new List<string>();

        switch (_type)
        {
            default:
                break;
            case GUIType.NONE:
                list.Add("路径");
                break;
        }
        return list;
    }

    #region 子界面切换 与所有界面切换 传递的参数完全不一样 避免报错

    //切换子界面  根据子界面类型 SubGUITypes  找到父级  AllGuiTypes
    public void SwitchToSubWnd(SubGUIType _subtype, GUIType _basetype = GUIType.NONE)
    {
        // A sub-window whose parent type resolves to NONE is ignored without any message.
        GUIType _bigtype = ConfigMng.Instance.GetSubGUITypeBelong(_subtype);
        if (_bigtype != GUIType.NONE)
        {
            SwitchToUI(_bigtype, _subtype, _basetype);
        }

    }

    //UI切换 -外部接口 都走这时  如果 _baseOn不为null 则切换只会删除base on界面的界面 不会做清空操作
    //------所有界面切换
    public void SwitchToUI(GUIType _type, GUIType _baseOn = GUIType.NONE)
    {
        SwitchToUI(_type, SubGUIType.NONE, _baseOn);
    }
    //------子界面切换
    public void SwitchToUI(GUIType _type, SubGUIType _subType, GUIType _baseOn = GUIType.NONE)
    {
        Utils.TryGC();
        // Reopening a type already in the open list forces a full switch, so the exclusive windows
        // are cleared and the list is rebuilt.
        if (curOpenedTypeList.Contains(_type))
        {
            _baseOn = GUIType.NONE;
        }
        List<string> newUI = GetNewUIByType(_type);

        if (_baseOn == GUIType.NONE) //如果判定为 none 则直接隐藏全部 转换界面
        {
            //之前打开的ui存在互斥ui 那么关闭 更替切换界面
            List<string> mutualExclusionUIList = new List<string>();
            // Names are copied into a list first because the dictionary is changed while closing.
            // Removing keys during the foreach would throw.
            foreach (var name in uiDictionary.Keys)
            {
                // A null entry left in the dictionary would throw here.
                if (uiDictionary[name].MutualExclusion)
                {
                    mutualExclusionUIList.Add(name);
                }
            }

            for (int i = 0; i < mutualExclusionUIList.Count; i++)
            {
                string uiName = mutualExclusionUIList[i];
                GUIBase guiBase = uiDictionary[uiName];

                if (!newUI.Contains(uiName))
                {
                    guiBase.CloseUI();
                    // Removal happens before destruction so later lookups never find a destroyed
                    // window.
                    uiDictionary[uiName] = null;
                    uiDictionary.Remove(uiName);
                    if (guiBase != null)
                    {
                        DestroyImmediate(guiBase.gameObject, true);
                        DestroyImmediate(guiBase);
                    }
                }
            }

            // A full switch forgets the whole history, so BackToUI can no longer find earlier
            // types.
            curOpenedTypeList.Clear();
        }
        else  //不为none 则则上一个类型 屏蔽 的ui 关闭
        {
            // Layered switch: only the base type's windows that the new type does not also use are
            // closed. They are not destroyed.
            List<string> closeUI = GetNewUIByType(_baseOn);
            if (closeUI.Count > 0)
            {
                for (int i = 0; i < closeUI.Count; i++)
                {
                    if (!newUI.Contains(closeUI[i]) && uiDictionary.ContainsKey(closeUI[i]))
                    {
                        uiDictionary[closeUI[i]].CloseUI();
                    }
                }
            }
        }
        curOpenedTypeList.Add(_type);
        for (int i = 0; i < newUI.Count; i++)
        {
            string curUI = newUI[i];
            if (uiDictionary.ContainsKey(curUI) && uiDictionary[curUI] != null)
            {
                if (_subType != SubGUIType.NONE)
                {
                    uiDictionary[curUI].InitSubGUIType = _subType;
                }
                // A window that is already active is closed first so that OpenUI starts from a
                // fresh state.
                if (uiDictionary[curUI].isActiveAndEnabled)
                {
                    uiDictionary[curUI].CloseUI();
                }
                uiDictionary[curUI].OpenUI(_baseOn, _type);
                SetCompareTop(_type, _baseOn);
            }
            else
            {
                // Loading may be deferred, so layering runs in the callback once the instance
                // exists.
                GenGUI(curUI, true, _type, _subType, _baseOn,
                    x =>
                    {
                        SetCompareTop(_type, _baseOn);
                    });
            }
        }
        Utils.TryGC();
    }


    public void SetCompareTop(GUIType _top, GUIType _bottom)
    {
        if (_top == GUIType.NONE || _bottom == GUIType.NONE)
        {
            return;
        }

        List<string> top = GetNewUIByType(_top);
        List<string> bottom = GetNewUIByType(_bottom);

        // Layering needs both types resolved. A NONE base, as used by BackToUI, always returns
        // here.
        if (top.Count == 0 || bottom.Count == 0)
        {
            return;
        }


        List<GUIBase> topIns = new List<GUIBase>();
        for (int i = 0; i < top.Count; i++)
        {
            if (uiDictionary.ContainsKey(top[i]))
            {
                topIns.Add(uiDictionary[top[i]]);
            }
        }

        if (topIns.Count == 0)
        {
            return;
        }

        List<GUIBase> bottomIns = new List<GUIBase>();
        for (int i = 0; i < bottom.Count; i++)
        {
            if (uiDictionary.ContainsKey(bottom[i]))
            {
                bottomIns.Add(uiDictionary[bottom[i]]);
            }
        }
        // This repeats the top check. An empty bottom list leads to no comparisons.
        if (topIns.Count == 0)
        {
            return;
        }


        for (int i = 0; i < topIns.Count; i++)
        {
            for (int j = 0; j < bottomIns.Count; j++)
            {
                SetCompareTop(topIns[i], bottomIns[j]);
            }
        }
    }

    public void SetCompareTop(GUIBase _top, GUIBase _bottom)
    {
        if (_top == null || _bottom == null)
        {
            return;
        }
        if (_top.Layer <= _bottom.Layer)
        {
            // Only moves the top window when its layer is not above the bottom one. Its z is set
            // in front of the bottom window: bottom layer 5 gives z = -(1005)/100 = -10.05.
            _top.transform.localPosition = new Vector3(_top.transform.localPosition.x, _top.transform.localPosition.y, -((int)_bottom.Layer + 1000) / 100f);
        }
    }
    #endregion



    /// <summary>
    /// 生成UI 如果存在直接打开
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_needOpen"> 是否生成就打开 否： 隐藏  </param>
    public void GenGUI(GUIType _type, bool _needOpen, SubGUIType _subType = SubGUIType.NONE, GUIType _baseOn = GUIType.NONE, System.Action<GUIBase> _callback = null)
    {
        List<string> curBelongUI = GetNewUIByType(_type);

        for (int i = 0; i < curBelongUI.Count; i++)
        {
            string curname = curBelongUI[i];
            //如果字典中包含该ui则直接弹出
            if (uiDictionary.ContainsKey(curname) && uiDictionary[curname] != null)
            {
                if (_needOpen) { uiDictionary[curname].OpenUI(_type); }
                if (_callback != null) { _callback(uiDictionary[curname]); }
            }
            else//如果字典中不包含则生成
            {

                GenGUI(curname, _needOpen, _type, _subType, _baseOn, _callback);
            }
        }

    }
    public GUIBase GenGUI(string _name, bool _needOpen, GUIType _belongType = GUIType.NONE, SubGUIType _subType = SubGUIType.NONE, GUIType _baseOn = GUIType.NONE, System.Action<GUIBase> _callback = null)
    {

        if (uiDictionary.ContainsKey(_name) && uiDictionary[_name] != null)////如果字典中包含该ui则直接弹出
        {
            if (_callback != null) { _callback(uiDictionary[_name]); }
            // For an existing window the given base and belong types are ignored. OpenUI receives
            // NONE, and the callback runs before the open or close.
            return _needOpen ? uiDictionary[_name].OpenUI(GUIType.NONE) : uiDictionary[_name].CloseUI();
        }
        else//如果字典中不包含则生成
        {
            Object loadPrefab = exResources.GetResource(ResourceType.GUI, _name);
            if (loadPrefab == null)
            {
                Debug.LogError("找不到名为：" + _name + "的UI预制");
                return null;
            }
            GameObject ui = Instantiate((Object)loadPrefab) as GameObject;
            // The window is parented to the persistent root so it survives scene loads and is
            // scaled by the root. This requires newUIRoot to be set.
            ui.transform.parent = newUIRoot.transform;
            ui.transform.localScale = Vector3.one;
            ui.transform.localPosition = Vector3.zero;
            ui.name = loadPrefab.name;
            loadPrefab = null;

            UIAnchor anchor = ui.GetComponent<UIAnchor>();
            // The instance is deactivated before the anchor camera is set and before OpenUI, so it
            // does not show with the wrong camera.
            ui.SetActive(false);
            //anchor生成的时候把摄像机设置好
            if (anchor != null)
            {
                anchor.uiCamera = GameCenter.cameraMng.uiCamera;
            }
            GUIBase guibase = ui.GetComponent<GUIBase>();
            if (guibase != null)
            {
                uiDictionary[_name] = guibase;

                if (_subType != SubGUIType.NONE)//子界面
                {
                    guibase.InitSubGUIType = _subType;
                }
                if (_needOpen) //直接生成并打开的
                {
                    guibase.OpenUI(_baseOn, _belongType);
                }

                if (_callback != null) { _callback(guibase); }
                return guibase;
            }
            else
            {
                // The instantiated object is left under the root and not stored, so it stays there
                // with no entry in the dictionary.
                Debug.LogError("在" + _name + " UI预制上找不到 GUIBase 组件！");
                return null;
            }
        }
    }


    /// <summary>
    /// 隐藏ui的公共方法
    /// !!! 不要在其它脚本直接调用 ，除非你知道你在做什么
    /// </summary>
    /// <param name="_type"></param>
    public void HideGUI(GUIType _type)
    {
        //引导 成就 物品详情的界面 切换到其他界面时 不关闭 悬浮在后面 可给点击 方便
        switch (_type)
        {
            // These types float behind other windows: they are only closed and stay cached for a
            // quick reopen. All other types are destroyed.
            case GUIType.RUNACTIVE:
            case GUIType.FUNCTIONREWARD:
            case GUIType.REWARDCOLLECTION:
            case GUIType.HOME:
            case GUIType.MESSAGE:
            case GUIType.CHAT:
            case GUIType.SKILLRELEASE:
                List<string> subListFloating = GetNewUIByType(_type);
                for (int i = 0; i < subListFloating.Count; i++)
                {
                    string curname = subListFloating[i];
                    if (uiDictionary.ContainsKey(curname) && uiDictionary[curname] != null)
                    {
                        GUIBase guibase = uiDictionary[curname];
                        guibase.CloseUI();
                    }
                }
                break;
            default:
                ReleaseGUI(_type);
                break;
        }
        Utils.TryGC();
    }
    /// <summary>
    /// 释放指定的ui，即从字典里删除，再销毁gameobject
    /// 按固定格式获取ui的代码要求是ui名不可变才行 ，已知的固定格式的ui需要在这里添加代码 
    /// </summary>
    /// <param name="_type"></param>
    public void ReleaseGUI(GUIType _type)
    {
        List<string> curBelongUI = GetNewUIByType(_type);

        for (int i = 0; i < curBelongUI.Count; i++)
        {
            string curname = curBelongUI[i];

            //如果字典中存在，且生成了ui则，则destroy后，删除字典记录
            if (uiDictionary.ContainsKey(curname) && uiDictionary[curname] != null && string.Equals(curname, "mainUI/FarmeMaskWnd") == false)
            {
                GUIBase guibase = uiDictionary[curname];
                guibase.CloseUI();
                uiDictionary[curname] = null;
                uiDictionary.Remove(curname);
                DestroyImmediate(guibase.gameObject, true);
                // The second argument allows destroying assets as well as scene objects, so this
                // must only be used on instances.
                DestroyImmediate(guibase, true);
            }
        }
    }

    /// <summary>
    /// 从 当前界面 退到之前界面
    /// </summary>
    /// <param name="_backtype"></param>
    /// <param name="_curType"></param>
    public void BackToUI(GUIType _backtype, GUIType _curType)
    {
        List<string> shutUI = GetNewUIByType(_curType);     // 本该关闭界面
        List<string> backUI = GetNewUIByType(_backtype); //本该打开的界面

        if (curOpenedTypeList.Contains(_curType))
        {
            // Remove drops the first match only. If the type was pushed twice, a copy stays in the
            // list.
            curOpenedTypeList.Remove(_curType);
        }

        foreach (var item in uiDictionary)
        {
            GUIBase guibase = item.Value;
            // A null entry in the dictionary would throw here.
            if (guibase.isActiveAndEnabled)
            {
                if (shutUI.Contains(item.Key))
                { guibase.CloseUI(); }
            }
            if (backUI.Contains(item.Key))
            {
                guibase.OpenUI(_backtype);
            }

        }


        // Any window of the back type that is not cached is created and opened. It is layered
        // against NONE, so SetCompareTop returns without moving it.
        for (int i = 0; i < backUI.Count; i++)
        {
            string curname = backUI[i];
            if (uiDictionary.ContainsKey(curname) && uiDictionary[curname] != null) { continue; };

            GenGUI(curname, true, _backtype, SubGUIType.NONE, GUIType.NONE, x =>
            {
                SetCompareTop(_backtype, GUIType.NONE);
            });
        }
    }
}
