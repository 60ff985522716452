/// <summary>
/// The city: a playing stage that runs as runCity.
/// </summary>
public class CityStage : PlayGameStage
{
    protected override void Run()
    {
        GameCenter.instance.GoRunCity();
    }
}
