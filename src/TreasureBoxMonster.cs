/*
 * Spawn point for one treasure-box guard. SpawnMonster creates a red-team unit of spawnMonsterId
 * at this transform and keeps it in unit.
 */
using UnityEngine;

public class TreasureBoxMonster : MonoBehaviour 
{
	TreasureBox treasureBox;
	
	[System.NonSerialized]
	public ClUnit unit;

	public EUnitID spawnMonsterId = EUnitID.UIDM_Taara_1;

	void Start ()
	{
	}
	
	public void SpawnMonster(TreasureBox _treasureBox)
	{
		treasureBox = _treasureBox;
		
		Vector3 pos = transform.position;
		
		ClGame game = ClGame.Instance();
		
		// Don't add to allChampionList. Excluitively used Treasure Monster.
		GameObject monster = game.SpawnUnit(spawnMonsterId, ETeamType.TT_RED, pos, transform.rotation);
		
		unit = monster.GetComponent<ClUnit>();
	}
	
	public bool IsDead()
	{
		// A unit that was never spawned, has been destroyed, or is in the dead state counts as
		// dead.
		if( unit == null ) return true;
		if( unit.gameObject == null ) return true;
		if( unit.unitState == EUnitState.US_DEAD)return true;	
		
		return false;
	}
	
	public ClUnit GetUnit()
	{
		return unit;	
	}
}
