/// <summary>
/// A dungeon or field: a playing stage that runs as runDungeon.
/// </summary>
public class DungeonStage : PlayGameStage
{
    protected override void Run()
    {
        GameCenter.instance.GoRunDungeon();
    }
}
