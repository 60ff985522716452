/*
 * Holds UI label translation rows, each pairing a des string with a translation string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UILabelTranslationRefTable : AssetTable
{
        public List<UILabelTranslationProp> infoList = new List<UILabelTranslationProp>();
}

[System.Serializable]
public class UILabelTranslationProp
{
        public string des;
        public string translation;
}
