// Stand-in for NGUI: UISlider, a progress bar whose value the user drags (no device here).
public class UISlider : UIProgressBar
{
}
