// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Coroutine: a running IEnumerator of a MonoBehaviour; yielding one waits until it ends.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { NextFrame, Seconds, EndOfFrame, Routine, Custom }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal Wait wait;
        internal int waitFrame;
        internal float resumeAt;
        internal Coroutine waitRoutine;
        internal CustomYieldInstruction waitCustom;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool Ready(bool endOfFrame)
        {
            if (done)
                return false;
            switch (wait)
            {
                case Wait.EndOfFrame:
                    return endOfFrame;
                case Wait.Seconds:
                    return !endOfFrame && Time.frameCount > waitFrame && Time.time >= resumeAt;
                case Wait.Routine:
                    return !endOfFrame && waitRoutine.done;
                case Wait.Custom:
                    return !endOfFrame && !waitCustom.keepWaiting;
                default:
                    return !endOfFrame && Time.frameCount > waitFrame;
            }
        }

        /// <summary>Runs the routine up to its next yield (or its end).</summary>
        internal void Step()
        {
            while (true)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (System.Exception e)
                {
                    // As in Unity, an exception thrown by the routine is logged and ends the
                    // coroutine.
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        done = true;
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                waitFrame = Time.frameCount;
                if (current is CustomYieldInstruction)
                {
                    wait = Wait.Custom;
                    waitCustom = (CustomYieldInstruction)current;
                }
                else if (current is IEnumerator)
                {
                    stack.Push((IEnumerator)current);
                    continue;
                }
                else if (current is WaitForSeconds)
                {
                    wait = Wait.Seconds;
                    resumeAt = Time.time + ((WaitForSeconds)current).m_Seconds;
                }
                else if (current is WaitForEndOfFrame)
                {
                    wait = Wait.EndOfFrame;
                }
                else if (current is Coroutine)
                {
                    wait = Wait.Routine;
                    waitRoutine = (Coroutine)current;
                }
                else
                {
                    // Any other yielded value, null included, resumes on the next frame here.
                    // Unity instead waits on some of them, such as an AsyncOperation, which it
                    // waits on until it has finished.
                    wait = Wait.NextFrame;
                }
                return;
            }
        }
    }
}
