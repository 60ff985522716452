/*
 * Serializable row type holding per-level pet data, including exp values and a list of attribute
 * pairs that starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

[Serializable()]
public class PetLvRef 
{ 
	public int id;
	public int petId;
	public int diamonds;//精魄
	public int diamonds_exp;
	public int melting;
	public int melting_exp;
	public int petlv;
	public int stage;
	public int petexp;
	public int gs;
	public List<AttributePair> petattributes = new List<AttributePair>();
	public int need_lv;
}
