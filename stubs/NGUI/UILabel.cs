// Stand-in for NGUI: UILabel, a widget showing text. NGUI's inline markup ([b], [ff0000], [-] ...) is kept
// in the text; the size the text covers is measured without it, a full-width (CJK) character taking the
// font size and any other half of it.
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ClampContent,
    }

    static readonly Regex markup = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisu]|/?sub|/?sup|/?c|url=[^\]]*|/url)\]");

    [SerializeField] string mText = string.Empty;
    [SerializeField] int mFontSize = 16;

    public string text
    {
        get { return mText; }
        set { mText = value ?? string.Empty; }
    }

    internal override Vector2 coveredSize
    {
        get
        {
            string plain = markup.Replace(mText, string.Empty);
            string[] lines = plain.Split('\n');
            float widest = 0f;
            foreach (string line in lines)
            {
                float w = 0f;
                foreach (char c in line)
                {
                    w += c >= '\u2e80' ? mFontSize : mFontSize * 0.5f;
                }
                widest = Mathf.Max(widest, w);
            }
            return plain.Length == 0 ? Vector2.zero : new Vector2(widest, lines.Length * mFontSize);
        }
    }
}
