/// <summary>
/// The shape of a locked guide step's highlight (NewGuideRef.eType).
/// </summary>
public enum GuideEffectType
{
    RECT = 0,
    CARD = 1,
    CIRCULAR = 2,
}
