using UnityEngine;

/// <summary>
/// What shows above an actor's head: its title sprite, on a "Title" child made on first use.
/// </summary>
public class HeadTextCtrl : MonoBehaviour
{
    protected UISprite titleSprite;

    /// <summary>
    /// The title's sprite name; empty hides the title.
    /// </summary>
    public void SetTitleSprite(string _spriteName)
    {
        if (titleSprite == null)
        {
            GameObject go = new GameObject("Title");
            go.transform.parent = transform;
            go.transform.localPosition = Vector3.zero;
            titleSprite = go.AddComponent<UISprite>();
        }
        titleSprite.spriteName = _spriteName;
        titleSprite.gameObject.SetActive(!string.IsNullOrEmpty(_spriteName));
    }
}
