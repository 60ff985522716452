/*
 * Shows a credits window. The first time any instance opens, a static builder is filled with role
 * headings, each followed by a line of members and an empty separator line. Every open copies the
 * builder's text into the label, and the close button switches the UI to no window.
 */
using System.Text;
using UnityEngine;

public class DevoloperWnd : GUIBase
{
    public GameObject closeBtn;
    public UILabel devoloperNamesLabel;

    /// <summary>
    /// Shared by all instances and kept for the life of the process, so the credits are appended
    /// only once; without this guard, each open would append the whole list again to the static
    /// builder.
    /// </summary>
    protected static bool hasInit = false;
    /// <summary>
    /// Static, so the built text outlives closing and reopening the window; 2048 is only the
    /// starting capacity, and the builder grows if the text is longer.
    /// </summary>
    protected static StringBuilder test = new StringBuilder(2048);

    void Awake()
    {
        mutualExclusion = true;
        UIEventListener.Get(closeBtn).onClick += OnClickClose;
    }

    protected void InitText()
    {
        if (!hasInit)
        {
            hasInit = true;

            test.Append("制作人[-]\n");
            test.Append("成员01[-]\n");
            test.Append("[-]\n");

            test.Append("服务端总监[-]\n");
            test.Append("成员02[-]\n");
            test.Append("[-]\n");

            test.Append("客户端总监[-]\n");
            test.Append("成员03[-]\n");
            test.Append("[-]\n");

            test.Append("美术总监[-]\n");
            test.Append("成员04[-]\n");
            test.Append("[-]\n");

            test.Append("QC总监[-]\n");
            test.Append("成员05[-]\n");
            test.Append("[-]\n");

            test.Append("策划[-]\n");
            test.Append("成员01 成员06 成员07 成员08 成员09 成员10 成员11 成员12[-]\n");
            test.Append("[-]\n");

            test.Append("服务端[-]\n");
            test.Append("成员13  成员14 成员15[-]\n");
            test.Append("[-]\n");

            test.Append("客户端[-]\n");
            test.Append("成员16  成员17 成员18 成员19 成员20[-]\n");
            test.Append("[-]\n");

            test.Append("美术[-]\n");
            test.Append("成员21  成员22  成员23  成员24  成员25  成员26  成员27  成员28  成员29 成员30  成员31  成员32  成员33  成员34" +
                        " 成员35  成员36 成员37  成员38  [-]\n");
            test.Append("[-]\n");

            test.Append("QA[-]\n");
            test.Append("成员39 成员40 成员41 成员42[-]\n");
            test.Append("[-]\n");
                
            test.Append("QC[-]\n");
            test.Append("成员09 成员43 成员10[-]\n");
            test.Append("[-]\n");
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        InitText();
        devoloperNamesLabel.text = test.ToString();
    }

    void OnClickClose(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
    }
}
