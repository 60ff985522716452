/// <summary>
/// 试炼之地
/// </summary>
public class TrialFarmMng
{
    /// <summary>
    /// Reuses the existing GameCenter instance and creates one only when none exists.
    /// </summary>
    public static TrialFarmMng CreateNew()
    {
        if (GameCenter.trialFarmMng == null)
        {
            return new TrialFarmMng();
        }
        return GameCenter.trialFarmMng;
    }
}
