/*
 * Text input panel that holds an NPC target and clears its input each time it is enabled. Its
 * button handler closes all UI when the input is exactly 20 characters long, and otherwise queues
 * client message 33.
 */
using UnityEngine;

public class DialoboxUI : MonoBehaviour
{
    public UIInput input;
    public UITexture actorModel;

    protected NPCInfo curTarget;
    public NPCInfo CurTarget
    {
        set 
        {
            // A null value is ignored, so the previous target stays.
            if (value == null)
            {
                return;
            }
            curTarget = value;
        }
        get
        {
            return curTarget;
        }
    }

    private void OnEnable()
    {
        input.value = string.Empty;
    }
    private void OnclickButton()
    {
        if(input.value.Length == 20)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        }
        else
        {
            MessageST messageST = new MessageST();
            messageST.messID = 33;
            GameCenter.messageMng.AddClientMsg(messageST);
        } 
    }
}
