/*
 * Holds one buff on a unit: its type, the maker's ID, and generic int and float parameters whose
 * meaning depends on the type, plus an attached effect object.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ClBuff {

  public EUnitBuffType type;
  public int makerID;
  public int iParam1;
  public int iParam2;
  public float fParam1;
  public float fParam2;
  public float fParam3;
  public float fParam4;
  public GameObject effectObj;

  public ClBuff(EUnitBuffType type_, int makerID_,int iParam1_, int iParam2_, float fParam1_, float fParam2_, float fParam3_, float fParam4_)
  {
    type = type_;
	makerID = makerID_;
    iParam1 = iParam1_;
    iParam2 = iParam2_;
    fParam1 = fParam1_;
    fParam2 = fParam2_;
    fParam3 = fParam3_;
    fParam4 = fParam4_;
  }
}
