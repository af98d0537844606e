/*
 * Indexer reads and writes the val array, four floats by default.
 */
using System;




[Serializable]
public class SkillValueByLevel
{
	public float[] val = new float[4];
	
	public float this[int index] 
	{
        get { return val[index]; }
        set { val[index] = value; }
	}
}
