// Stand-in for NGUI: UIPlayAnimation, which plays its object's animation clip in playDirection, or the
// other way when asked to play in reverse. No animation clip runs here (the engine stand-in plays none);
// it keeps which way the animation was last played.
using AnimationOrTween;
using UnityEngine;

public class UIPlayAnimation : MonoBehaviour
{
    public Direction playDirection = Direction.Forward;

    Direction mPlayed = Direction.Toggle;

    /// <summary>
    /// Plays in playDirection (forward) or against it; with onlyIfDifferent, not when the animation was
    /// last played that way already.
    /// </summary>
    public void Play(bool forward, bool onlyIfDifferent)
    {
        Direction dir = forward ? playDirection : (Direction)(-(int)playDirection);
        if (dir == Direction.Toggle)
        {
            dir = mPlayed == Direction.Forward ? Direction.Reverse : Direction.Forward;
        }
        if (onlyIfDifferent && dir == mPlayed)
        {
            return;
        }
        mPlayed = dir;
    }
}
