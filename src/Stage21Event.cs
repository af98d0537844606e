/*
 * Spawns the stage boss at a first position facing the player. DownEvent plays its spawn animation
 * and, half a second later, moves it to the game position.
 */
using UnityEngine;

public class Stage21Event : MonoBehaviour 
{
	public EUnitID spawnEnemy = EUnitID.UIDC_Astaroth;
	public Transform firstSpawnPosition;
	public Transform gameSpawnPosition;

	private ClUnit spawnUnit;

	void SpawnDragon()
	{
		spawnUnit = ClGame.Instance().SpawnUnit(spawnEnemy, ETeamType.TT_RED, firstSpawnPosition.position, Quaternion.identity).GetComponent<ClUnit>();
        spawnUnit.myTransform.LookAt(ClGame.Instance().currentControlUnit.myTransform);

        // Keeps only the yaw from LookAt, so the unit does not tilt toward a higher or lower
        // player.
        Vector3 eulers = spawnUnit.myTransform.eulerAngles;
        eulers.x = 0.0f;
        eulers.z = 0.0f;
        spawnUnit.myTransform.eulerAngles = eulers;

        spawnUnit.PlayIdleForCutscene();
	
        ClGame.Instance().enemyChamp = spawnUnit;
	}
	
	void MoveEvent()
	{
	}
	
	void DownEvent()
	{
		spawnUnit.PlayAnimationForCutscene("spawn", 10);
		Invoke("SpawnGamePosition", 0.5f);
	}
	
	void SpawnGamePosition()
	{
		spawnUnit.myTransform.position = gameSpawnPosition.position;
	}
}
