/// <summary>
/// Kinds of object a stage holds; the number is the obj_sort sent to the server.
/// </summary>
public enum ObjectType
{
    Unknown = 0,
    Player = 1,
    MOB = 2,
    NPC = 3,
    Entourage = 4,
    Pet = 5,
    DropItem = 6,
    SceneItem = 7,
    FlyPoint = 8,
    Trap = 9,
    Mount = 10,
    Model = 11,
    PreviewPlayer = 12,
    CGObject = 13,
}
