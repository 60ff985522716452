/// <summary>
/// The kind of a hero inheritance (third value of action 11046): bound pays gold, unbound diamonds.
/// </summary>
public enum InheriteType
{
    BIND = 1,
    UNBIND = 2,
}
