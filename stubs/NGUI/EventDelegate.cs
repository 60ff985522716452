// Stand-in for NGUI: EventDelegate, a callback kept in a widget's event list (UIButton.onClick, UIToggle.onChange,
// UIInput.onSubmit, ...) and run when the widget fires that event: one set by code, or one a prefab names (a
// script and its method, kept when the prefab is copied). A named method's parameters of a component type get the
// firing widget's component of that type (a prefab names the object passed; here it is the widget's own).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    readonly Callback mCallback;
    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    /// <summary>
    /// Runs the callback, if there is one.
    /// </summary>
    void Execute(Component sender)
    {
        if (mCallback != null)
        {
            mCallback();
            return;
        }
        MethodInfo method = mTarget == null ? null
            : mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method == null)
        {
            return;
        }
        ParameterInfo[] parameters = method.GetParameters();
        object[] args = new object[parameters.Length];
        for (int i = 0; i < args.Length; i++)
        {
            if (sender != null && typeof(Component).IsAssignableFrom(parameters[i].ParameterType))
            {
                args[i] = sender.gameObject.GetComponent(parameters[i].ParameterType);
            }
        }
        method.Invoke(mTarget, args);
    }

    /// <summary>
    /// Makes callback the only one in the list.
    /// </summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    /// <summary>
    /// Adds callback to the list unless it is already there.
    /// </summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        foreach (EventDelegate d in list)
        {
            if (d.mCallback == callback)
            {
                return d;
            }
        }
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].mCallback == callback)
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Runs every callback of the list, in order, for the widget sender; a callback may change the list meanwhile.
    /// </summary>
    internal static void Execute(List<EventDelegate> list, Component sender)
    {
        if (list == null)
        {
            return;
        }
        foreach (EventDelegate d in list.ToArray())
        {
            d.Execute(sender);
        }
    }
}
