// Stand-in for NGUI: UICamera, which sends touch events to the objects under the touch. There is no input
// device, so a screen point hits nothing. An object is touched through Click, which sends it what a tap on
// it sends: OnPress(true), OnPress(false), then OnClick.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    static readonly List<UICamera> list = new List<UICamera>();

    /// <summary>
    /// The camera of the last touch sent.
    /// </summary>
    public static Camera currentCamera;

    void OnEnable()
    {
        list.Add(this);
    }

    void OnDisable()
    {
        list.Remove(this);
    }

    /// <summary>
    /// Whether a widget lies under the screen point. Nothing is drawn, so none does.
    /// </summary>
    public static bool Raycast(Vector3 inPos)
    {
        return false;
    }

    /// <summary>
    /// Sends funcName to the components of go, if it is active.
    /// </summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy)
        {
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Taps go. False, with nothing sent, when go cannot be touched: inactive, its collider off or its
    /// button disabled.
    /// </summary>
    public static bool Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return false;
        }
        Collider col = go.GetComponent<Collider>();
        if (col != null && !col.enabled)
        {
            return false;
        }
        UIButton button = go.GetComponent<UIButton>();
        if (button != null && !button.isEnabled)
        {
            return false;
        }
        if (list.Count > 0)
        {
            currentCamera = list[0].GetComponent<Camera>();
        }
        Notify(go, "OnPress", true);
        Notify(go, "OnPress", false);
        Notify(go, "OnClick", null);
        return true;
    }
}
