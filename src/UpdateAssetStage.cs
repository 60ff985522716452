/// <summary>
/// Asset update before the config tables load. The tables are read from the persistent data path
/// as they are, so there is nothing to download: the stage goes on to load them.
/// </summary>
public class UpdateAssetStage : GameStage
{
    void Start()
    {
        GameCenter.instance.GoInitConfig();
    }
}
