/*
 * Task row for an NPC list. Assigning a TaskInfo fills in the bold-tagged name, the state icon and
 * the background icon, and names the GameObject after the task ID; assigning null hides the row.
 */
using UnityEngine;

public class NPCTaskItemUI : MonoBehaviour
{
    public UILabel taskName;
    public UISprite taskState;
    public UISprite taskBgState;

    public TaskInfo Task
    {
        set
        {
            if (value == null)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
                if (taskName != null)
                {
                    // The [b] prefix is an NGUI bold tag in the label text.
                    taskName.text = "[b]" + value.TaskName;
                }

                if (taskState != null)
                {
                    taskState.spriteName = TaskStateUIName(value.TaskState);
                }

                if (taskBgState != null)
                {
                    taskBgState.spriteName = TaskBgStateUIName(value.TaskState);
                }
                // The ID is joined to an empty string, so ID 1024 names the object "1024".
                gameObject.name = string.Empty + value.ID;
            }           
        }
    }

    /// <summary>
    /// Both sprite mappings return the same name for each state. Any state other than UnTake,
    /// Process or Finished yields an empty sprite name.
    /// </summary>
    private string TaskBgStateUIName(TaskStateType taskState)
    {
        switch (taskState)
        {
            case TaskStateType.UnTake:
                return "Pic_jingtanghao";
            case TaskStateType.Process:
                return "Pic_wenhaohui";
            case TaskStateType.Finished:
                return "Pic_wenhao";
            default:
                return string.Empty;
        }
    }

    private string TaskStateUIName(TaskStateType taskState)
    {
        switch (taskState)
        {
            case TaskStateType.UnTake:
                return "Pic_jingtanghao";
            case TaskStateType.Process:
                return "Pic_wenhaohui";
            case TaskStateType.Finished:
                return "Pic_wenhao";
            default:
                return string.Empty;
        }
    }
    
	void Start () 
    {
	}
	
	void Update () 
    {
	}

}
