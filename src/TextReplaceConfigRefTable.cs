/*
 * Holds text replacement rows, each pairing an integer id with its replacement string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TextReplaceConfigRefTable : AssetTable
{
        public List<TextReplaceConfigRef> infoList = new List<TextReplaceConfigRef>();
}

[System.Serializable]
public class TextReplaceConfigRef
{
        public int id; // id
        public string textReplace; // 替换内容
}
