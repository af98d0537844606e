/*
 * Base component for trigger-volume effects with a lifeTime: Start finds the object tagged
 * GameManager and caches its ClGame, and the trigger hooks are empty virtuals that subclasses
 * override.
 */
using UnityEngine;

public class ClGroundEffect : MonoBehaviour
{
	[System.NonSerialized]
	public ClGame game;
	public float lifeTime;

	// Use this for initialization
	public void Start ()
	{
		game = GameObject.FindWithTag ("GameManager").GetComponent<ClGame> ();
	}
	
	// Update is called once per frame
	void Update ()
	{	
		
	}

	public virtual void OnDestroy ()
	{
	}

	public virtual void OnTriggerEnter (Collider other)
	{

	}

	public virtual void OnTriggerExit (Collider other)
	{

	}

	public virtual void OnTriggerStay (Collider other)
	{

	}
}

/// <summary>
/// Per-target timers that ClGroundEffect_RadiantBlade keeps for each enemy inside its trigger.
/// </summary>
public class RadiantEffectInfo
{
	public int targetID;
	public float total_time;
	public float dmg_delay;
	public bool bStunAdded;
}
