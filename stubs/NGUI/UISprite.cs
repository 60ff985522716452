// Stand-in for NGUI: UISprite, a widget showing one sprite of an atlas, named by spriteName. There is no
// atlas here: the sprite is known by its name only.
using UnityEngine;

public class UISprite : UIBasicSprite
{
    [SerializeField] string mSpriteName;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}
