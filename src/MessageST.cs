/// <summary>
/// A client message to show: the id of its text and the words put into it.
/// </summary>
public class MessageST
{
    public delegate void MessDel(object[] _args);

    public int messID;
    public string[] words;
}
