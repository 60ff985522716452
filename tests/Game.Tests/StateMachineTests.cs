using System.Collections.Generic;
using Xunit;

/// <summary>
/// The start's state machine (GameCenter's states): transitions by event, the order of exit and enter, an event sent
/// while a state is entered, and an event with no transition.
/// </summary>
public class StateMachineTests
{
    [Fact]
    public void EventsMoveAlongTransitionsOnlyAndAnEventSentOnEnterWaitsForTheTransition()
    {
        List<string> log = new List<string>();
        fsm.StateMachine machine = new fsm.StateMachine();
        fsm.State login = new fsm.State("login", machine);
        fsm.State select = new fsm.State("selectChar", machine);
        fsm.State city = new fsm.State("enterCity", machine);
        login.Add<fsm.EventTransition>(select, 1006);
        select.Add<fsm.EventTransition>(city, 1008);
        foreach (fsm.State st in new[] { login, select, city })
        {
            st.onEnter += (from, to, e) => log.Add("enter " + to.name);
            st.onExit += (from, to, e) => log.Add("exit " + from.name);
        }
        // Entering the select stage sends the next event at once, as the stages do.
        select.onEnter += (from, to, e) => machine.Send(1008);
        machine.initState = login;
        machine.Start();

        machine.Send(1008);
        Assert.Same(login, machine.CurState);

        machine.Send(1006);
        Assert.Same(city, machine.CurState);
        Assert.Equal(new[] { "enter login", "exit login", "enter selectChar", "exit selectChar", "enter enterCity" }, log);
    }
}
