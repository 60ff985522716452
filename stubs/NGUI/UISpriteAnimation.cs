// Stand-in for NGUI: UISpriteAnimation, which shows in turn the atlas sprites whose names start with
// namePrefix on the sprite of its object. There is no atlas here, so the one frame is the prefix itself.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] string mPrefix = string.Empty;

    public string namePrefix
    {
        get { return mPrefix; }
        set
        {
            if (mPrefix == value)
            {
                return;
            }
            mPrefix = value;
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.spriteName = mPrefix;
            }
        }
    }
}
