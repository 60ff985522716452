/*
 * One row of the task window's list: it shows a task's name, a type icon and state markers,
 * reports clicks through OnSelectEvent, and exposes its check toggle and the TaskInfo it last
 * received. CreatNew builds a row from the GUI prefab under a given parent. Calling FillInfo with
 * null hides the row, which is how the owning window clears pooled rows.
 */
using UnityEngine;

public class TaskItemUI : MonoBehaviour {
	#region property
    public UILabel taskNameLab;

    public UISprite[] taskTypeSpr = new UISprite[5];

    public GameObject[] stars = new GameObject[5];


    public GameObject finishSpr;

    public GameObject newTaskObj;

    public UIToggle tog;

    public GameObject protcessSpr;
    
    public GameObject untakeSprite;

	#endregion

    protected static UnityEngine.Object prefab;
    protected TaskInfo curInfo;
    public System.Action<TaskItemUI> OnSelectEvent;

    void Awake()
    {
        // The listener is added here so clicks on the row itself reach OnSelectEvent, which the
        // owner subscribes to after creation.
        this.gameObject.AddComponent<UIEventListener>();
        UIEventListener.Get(this.gameObject).onClick = OnActivateDelegateClickItem;
    }

    public void OnActivateDelegateClickItem(GameObject games)
    {
        if (OnSelectEvent != null)
        {
            OnSelectEvent(this);
        }
    }

    public void SetCheckState(bool _check)
    {
        tog.value = _check;
    }

    public void FillInfo(TaskInfo _info)
    {
        curInfo = _info;
        if (curInfo == null)
        {
            this.gameObject.SetActive(false);
            return;
        }
        else
        {
            this.gameObject.SetActive(true);
        }

        if (taskNameLab != null)
        {
			taskNameLab.text = "[b]" + _info.TaskName;
        }

        foreach (UISprite spr in taskTypeSpr)
        {
            if (spr != null)
            {
                spr.gameObject.SetActive(false);
            }
        }

        // Task types map to icons starting from 1: a type value of 1 shows taskTypeSpr[0], and
        // every other icon was hidden above.
        int num = (int)_info.TaskType - 1;
        if (taskTypeSpr.Length > num && taskTypeSpr[num] != null)
        {
            taskTypeSpr[num].gameObject.SetActive(true);
        }

        if (finishSpr != null)
        {
            finishSpr.gameObject.SetActive(_info.TaskState == TaskStateType.Finished);
        }

		untakeSprite.gameObject.SetActive ( _info.TaskState == TaskStateType.UnTake );

		protcessSpr.gameObject.SetActive ( _info.TaskState == TaskStateType.Process );
    }

    public static TaskItemUI CreatNew(Transform _parent, int _index)
    {
        if (_parent == null)
        {
            Debug.LogError("父物体为空！如果没有父控件，请使用合适的重载方法！");
            return null;
        }

        // _index is only checked here and plays no other part in building the row.
        if (_index < 0)
        {
            Debug.LogError("位置序数不能为负数！");
            return null;
        }

        // The prefab is loaded on demand and cleared right after instantiation, so each call loads
        // it again.
        if (prefab == null)
        {
            prefab = exResources.GetResource(ResourceType.GUI, "Task_Wnd/TaskItem");
        }
        if (prefab == null)
        {
            Debug.LogError("找不到预制：task/TaskItem");
            return null;
        }

        GameObject item = GameObject.Instantiate(prefab) as GameObject;
        prefab = null;

        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;

        // Callers must handle null, which is also returned on every failed check above.
        TaskItemUI ui = item.GetComponent<TaskItemUI>();

        if (ui == null)
        {
            Debug.LogError("预制上找不到组件：<TaskItemUI>");
            return null;
        }

        return ui;
    }

    public TaskInfo GetInfo()
    {
        return curInfo;
    }
}
