/*
 * Event-driven state machine in which each State holds at most one transition per event id, plus
 * enter, exit and per-tick action handlers. StateMachine enters initState on Start. After that,
 * Send queues event ids and ProcessPending drains the queue: it runs the current state's exit,
 * switches curState, then runs the target's enter. The inTransition flag makes an event sent from
 * inside an enter or exit handler wait in the queue until the outer loop reaches it. Update runs
 * the current state's action on each call.
 */
using System.Collections.Generic;

namespace fsm
{
    /// <summary>
    /// The event that caused a transition.
    /// </summary>
    public class Event
    {
        public int id;

        public Event(int _id)
        {
            id = _id;
        }
    }

    /// <summary>
    /// An edge from one state to another, taken when its event is sent.
    /// </summary>
    public class EventTransition
    {
        public State from;
        public State target;
        public int eventID;
    }

    public class State
    {
        public delegate void TransitionEventHandler(State _from, State _to, Event _event);
        public delegate void OnActionHandler(State _curState);

        public event TransitionEventHandler onEnter;
        public event TransitionEventHandler onExit;
        public event OnActionHandler onAction;

        public string name;
        protected StateMachine machine;
        protected Dictionary<int, EventTransition> transitions = new Dictionary<int, EventTransition>();

        public State(string _name, StateMachine _machine)
        {
            name = _name;
            machine = _machine;
        }

        public T Add<T>(State _target, int _eventID) where T : EventTransition, new()
        {
            T transition = new T();
            transition.from = this;
            transition.target = _target;
            transition.eventID = _eventID;
            // The indexer replaces any earlier transition for the same event id, so the last Add
            // wins.
            transitions[_eventID] = transition;
            return transition;
        }

        public EventTransition GetTransition(int _eventID)
        {
            EventTransition transition;
            // Null means the state ignores this event.
            return transitions.TryGetValue(_eventID, out transition) ? transition : null;
        }

        public void Enter(State _from, Event _event)
        {
            if (onEnter != null)
            {
                onEnter(_from, this, _event);
            }
        }

        public void Exit(State _to, Event _event)
        {
            if (onExit != null)
            {
                onExit(this, _to, _event);
            }
        }

        public void Action()
        {
            if (onAction != null)
            {
                onAction(this);
            }
        }
    }

    /// <summary>
    /// Runs one current state. An event sent while a state is being entered or left is queued and
    /// taken as soon as that transition is over; an event the current state has no transition for
    /// is dropped.
    /// </summary>
    public class StateMachine
    {
        public State initState;

        protected State curState;
        protected bool inTransition = false;
        protected Queue<int> pendingEvents = new Queue<int>();

        public State CurState
        {
            get { return curState; }
        }

        public void Start()
        {
            if (initState == null)
            {
                return;
            }
            curState = initState;
            inTransition = true;
            // The initial enter has no from state and no event, so handlers must accept nulls.
            curState.Enter(null, null);
            inTransition = false;
            // This handles events sent before Start or during the initial enter, which stayed
            // queued while curState was null.
            ProcessPending();
        }

        public void Send(int _eventID)
        {
            // Example: Move's onEnter sends Idle. The id is queued, the loop finishes entering
            // Move, then dequeues Idle and takes it if Move has that transition.
            pendingEvents.Enqueue(_eventID);
            if (!inTransition)
            {
                ProcessPending();
            }
        }

        public void Update()
        {
            if (curState != null)
            {
                curState.Action();
            }
        }

        protected void ProcessPending()
        {
            while (pendingEvents.Count > 0 && curState != null)
            {
                int eventID = pendingEvents.Dequeue();
                EventTransition transition = curState.GetTransition(eventID);
                if (transition == null)
                {
                    // An event with no transition from the current state is dropped, not kept for
                    // later states.
                    continue;
                }
                Event e = new Event(eventID);
                State from = curState;
                inTransition = true;
                from.Exit(transition.target, e);
                // curState changes only after the old state's exit handlers have run, so they
                // still see the old state as current.
                curState = transition.target;
                curState.Enter(from, e);
                inTransition = false;
            }
        }
    }
}
