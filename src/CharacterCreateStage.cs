/// <summary>
/// Character creation: shows CreateCharWnd; the class chosen there is the role shown.
/// </summary>
public class CharacterCreateStage : GameStage
{
    protected PlayerBaseInfo curSelectRole;
    protected GUIBase createCharWnd;

    public System.Action<PlayerBaseInfo> OnSelectRoleChange;

    public PlayerBaseInfo CurSelectRole
    {
        get { return curSelectRole; }
        set
        {
            if (curSelectRole != value)
            {
                curSelectRole = value;
                if (OnSelectRoleChange != null)
                {
                    OnSelectRoleChange(curSelectRole);
                }
            }
        }
    }

    void Start()
    {
        GameCenter.cameraMng.BlackCoverAll(false);
        createCharWnd = GameCenter.uIMng.GenGUI("CreateCharWnd", true);
    }

    /// <summary>
    /// Leaves the create screen: its window closes and no role is shown.
    /// </summary>
    public void Stop()
    {
        if (createCharWnd != null)
        {
            createCharWnd.CloseUI();
        }
        curSelectRole = null;
    }
}
