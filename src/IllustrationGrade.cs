/// <summary>
/// Grade of a god-installed illustration (GodInstalledillustrationRef.illustration), in the order
/// of the quality toggles of GodIllustratedSubWnd.
/// </summary>
public enum IllustrationGrade
{
    IllustrationRed = 1,
    IllustrationOrange = 2,
    IllustrationPurple = 3,
    IllustrationBlue = 4,
}
