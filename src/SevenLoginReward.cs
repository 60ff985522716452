/// <summary>
/// One to Seven are 1 to 7; zero has no name here.
/// </summary>
public enum SevenLoginReward
{
    One = 1,
    Two = 2,
    Three = 3,
    Four = 4,
    Five = 5,
    Six = 6,
    Seven = 7,
}
