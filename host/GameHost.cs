// The host: does Unity's part for the program. It builds the start scene's root object (GameCenter with UIMng
// and CameraMng beside it), runs frames, and carries out input lines between frames:
//   click PATH       sends NGUI's click to the object at PATH (object names from the root, joined by '/')
//   type PATH TEXT   sets the UIInput at PATH to TEXT
//   show             prints the active windows with their labels' texts and sprite names, then "end show"
//   wait N           runs N frames
//   quit             ends the run
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class GameHost
{
    public GameObject Root { get; private set; }
    public bool Quit
    {
        get { return quit || PlayerLoop.quitRequested; }
    }
    bool quit;
    readonly TextWriter output;

    public GameHost(string dataPath, TextWriter output)
    {
        this.output = output;
        Application.persistentDataPath = Path.GetFullPath(dataPath);
        Application.targetFrameRate = 30;
    }

    /// <summary>Loads the start scene: its root object carries UIMng, CameraMng and GameCenter, with the UI root
    /// (UIRoot and the UI camera) and the preview and scene cameras below it, as the scene holds them.</summary>
    public void Load()
    {
        Root = new GameObject("GameCenter");
        Root.SetActive(false);
        UIMng ui = Root.AddComponent<UIMng>();
        CameraMng cameras = Root.AddComponent<CameraMng>();
        GameObject uiRoot = Child(Root, "UIRoot");
        uiRoot.AddComponent<UIRoot>();
        GameObject uiCamera = Child(uiRoot, "Camera");
        cameras.uiCamera = uiCamera.AddComponent<Camera>();
        uiCamera.AddComponent<UICamera>();
        cameras.previewCamera = Child(Root, "PreviewCamera").AddComponent<Camera>();
        cameras.sceneCamera = Child(Root, "SceneCamera").AddComponent<Camera>();
        cameras.blackCover = Child(uiRoot, "BlackCover");
        ui.newUIRoot = uiRoot;
        Root.AddComponent<GameCenter>();
        Root.SetActive(true);
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    public void Frames(int count)
    {
        PlayerLoop.RunFrames(count);
    }

    /// <summary>Runs frames until done() holds or maxFrames have run; true when it holds.</summary>
    public bool RunUntil(Func<bool> done, int maxFrames)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (done())
                return true;
            PlayerLoop.RunFrames(1);
        }
        return done();
    }

    /// <summary>The active object at a path of names from a root object (among objects of one name, the first whose
    /// path is active all the way), or else the first object at that path.</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Trim('/').Split('/');
        foreach (GameObject root in PlayerLoop.rootObjects)
        {
            if (root == null || !root.activeInHierarchy || root.name != names[0])
                continue;
            Transform t = Descend(root.transform, names, 1, true) ?? Descend(root.transform, names, 1, false);
            if (t != null)
                return t.gameObject;
        }
        return null;
    }

    static Transform Descend(Transform parent, string[] names, int at, bool active)
    {
        if (at == names.Length)
            return parent;
        // "name#N": the N-th child of that name (clones of one prefab share a name).
        string name = names[at];
        int mark = name.LastIndexOf('#'), nth, seen = 0;
        if (mark > 0 && int.TryParse(name.Substring(mark + 1), out nth))
            name = name.Substring(0, mark);
        else
            nth = 0;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform c = parent.GetChild(i);
            if (c.name != name || active && !c.gameObject.activeInHierarchy || nth > 0 && ++seen != nth)
                continue;
            Transform found = Descend(c, names, at + 1, active);
            if (found != null)
                return found;
        }
        return null;
    }

    /// <summary>Carries out one input line; false when it was not understood or its object was not found.</summary>
    public bool Execute(string line)
    {
        string[] parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
            return true;
        switch (parts[0])
        {
            case "click":
            {
                GameObject go = parts.Length > 1 ? Find(parts[1]) : null;
                if (go == null || !UICamera.Click(go))
                    return Fail("click: nothing to click at " + (parts.Length > 1 ? parts[1] : ""));
                return true;
            }
            case "type":
            {
                GameObject go = parts.Length > 1 ? Find(parts[1]) : null;
                UIInput input = go != null ? go.GetComponent<UIInput>() : null;
                if (input == null)
                    return Fail("type: no input at " + (parts.Length > 1 ? parts[1] : ""));
                input.value = parts.Length > 2 ? parts[2] : string.Empty;
                return true;
            }
            case "show":
                output.Write(Show());
                output.WriteLine("end show");
                return true;
            case "wait":
            {
                int n;
                Frames(parts.Length > 1 && int.TryParse(parts[1], out n) ? n : 1);
                return true;
            }
            case "quit":
                quit = true;
                return true;
        }
        return Fail("unknown line: " + line);
    }

    bool Fail(string message)
    {
        output.WriteLine(message);
        return false;
    }

    /// <summary>The renderer's part: the active windows, with their labels' texts and sprite names.</summary>
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in PlayerLoop.rootObjects)
        {
            if (root == null || !root.activeInHierarchy)
                continue;
            foreach (GUIBase wnd in root.GetComponentsInChildren<GUIBase>(false))
            {
                sb.Append("[").Append(wnd.GetType().Name).Append("] ").Append(PathOf(wnd.transform)).AppendLine();
                foreach (UILabel label in wnd.GetComponentsInChildren<UILabel>(false))
                {
                    if (!string.IsNullOrEmpty(label.text))
                        sb.Append("  label ").Append(PathOf(label.transform)).Append(": ").Append(label.text).AppendLine();
                }
                foreach (UISprite sprite in wnd.GetComponentsInChildren<UISprite>(false))
                {
                    if (!string.IsNullOrEmpty(sprite.spriteName))
                        sb.Append("  sprite ").Append(PathOf(sprite.transform)).Append(": ").Append(sprite.spriteName).AppendLine();
                }
            }
        }
        return sb.ToString();
    }

    public static string PathOf(Transform t)
    {
        string path = t.name;
        for (Transform p = t.parent; p != null; p = p.parent)
            path = p.name + "/" + path;
        return path;
    }
}
