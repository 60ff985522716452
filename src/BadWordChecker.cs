using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;

/// <summary>
/// Banned words for names and notices: from the BadWords table, and from the user centre.
/// </summary>
public static class BadWordChecker
{
    static List<string> badWords = new List<string>();

    public static void setBadWords(List<string> _words)
    {
        badWords.Clear();
        for (int i = 0; i < _words.Count; i++)
        {
            AddWord(_words[i]);
        }
    }

    static void AddWord(string _word)
    {
        if (!string.IsNullOrEmpty(_word) && !badWords.Contains(_word))
        {
            badWords.Add(_word);
        }
    }

    /// <summary>
    /// The first banned word in the text, or null when there is none.
    /// </summary>
    public static string checkBadWord(string _text)
    {
        if (string.IsNullOrEmpty(_text))
        {
            return null;
        }
        for (int i = 0; i < badWords.Count; i++)
        {
            if (_text.Contains(badWords[i]))
            {
                return badWords[i];
            }
        }
        return null;
    }

    public static string replaceBadWordToStar(string _text)
    {
        for (int i = 0; i < badWords.Count; i++)
        {
            if (_text.Contains(badWords[i]))
            {
                _text = _text.Replace(badWords[i], new string('*', badWords[i].Length));
            }
        }
        return _text;
    }

    /// <summary>
    /// Cuts the text to at most _maxLength units, a character outside ASCII counting two.
    /// </summary>
    public static string CheckWordLenth(string _text, int _maxLength)
    {
        int length = 0;
        StringBuilder result = new StringBuilder();
        for (int i = 0; i < _text.Length; i++)
        {
            length += _text[i] < 128 ? 1 : 2;
            if (length > _maxLength)
            {
                break;
            }
            result.Append(_text[i]);
        }
        return result.ToString();
    }

    /// <summary>
    /// Adds the user centre's banned words (Act=BadWords; state 1, data = list of words).
    /// </summary>
    public static IEnumerator GetFromHttp()
    {
        WWW www = new WWW("https://" + Game.USER_CENTER_ADDRESS + "/rpc/handle?Act=BadWords&" + Game.GameID);
        yield return www;
        if (!www.isDone || !string.IsNullOrEmpty(www.error) || !www.text.Contains("state"))
        {
            yield break;
        }
        JsonData json = JsonMapper.ToObject(www.text);
        if ((int)json["state"] == 1 && json["data"] != null && json["data"].IsArray)
        {
            for (int i = 0; i < json["data"].Count; i++)
            {
                AddWord((string)json["data"][i]);
            }
        }
    }
}
