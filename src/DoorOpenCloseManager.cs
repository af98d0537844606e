/*
 * Opens a set of doors when a unit enters this trigger and closes them when a unit leaves,
 * updating the block flags on each listed tile's path entry to match. LockAllDoor closes the
 * doors. Given a unit, it also sets the static block flag and makes trigger events do nothing
 * until that unit dies. Start registers each door with this manager so the doors can read
 * doorMoveTime.
 */
using UnityEngine;

public class DoorOpenCloseManager : MonoBehaviour {
    [System.NonSerialized]
    public ClGame game;
	
	public AudioClip audioClipFile;
	public DoorOpenCloseProcess[] doors;
	private ClUnit lockUnit;
	
	[System.NonSerialized]
	public float doorMoveTime = 1.1f;
	
	/// <summary>
	/// Tile coordinates stored as (x, y), used to index smallTileInfo as [y, x].
	/// </summary>
	public Vector2[] tiles = new Vector2[0];
	
	// Use this for initialization
	void Start () {
		game = GameObject.FindWithTag("GameManager").GetComponent<ClGame>();
	
		if (audio) {
			audio.maxDistance = 90.0f;
			audio.rolloffMode = AudioRolloffMode.Linear;
		}
	
		foreach (DoorOpenCloseProcess door in doors) {
			door.SetDoorManager(this);
		}
	}
	
	void OnTriggerEnter(Collider other) {
		ClUnit triggeredUnit = other.gameObject.GetComponent<ClUnit>();
		if (triggeredUnit == null) {
			return;
		}
		
		// While a living lock unit is set, trigger events leave the doors alone.
		if (lockUnit != null && !lockUnit.IsDead()) {
			return;
		}
		
		if (audio) {
			PlayDoorSound();
		}
		
		foreach (DoorOpenCloseProcess door in doors) {
			door.OpenDoor();
		}
		
		
		foreach (Vector2 tile in tiles) {
			ClGame.SmallTileInfo smallTileInfo = game.smallTileInfo[(int)tile.y, (int)tile.x];
			// Clear door block mask
			smallTileInfo.pathType &= ~(EPathType.PT_BLOCK_DOOR);
			
			// Opening also clears the static block flag, including one that a lock set.
			smallTileInfo.pathType &= ~(EPathType.PT_BLOCK_STATIC_MASK);
		}		
	}
	
	void OnTriggerExit(Collider other) {
		ClUnit triggeredUnit = other.gameObject.GetComponent<ClUnit>();
		if (triggeredUnit == null) {
			return;
		}
		
		if (lockUnit != null && !lockUnit.IsDead()) {
			return;
		}
		
		
		LockAllDoor(null);
	}
	
	void PlayDoorSound() {
		if (!audio) {
			return;
		}
		
		audio.PlayOneShot(audioClipFile);
	}
	
	
	public void LockAllDoor(ClUnit unit) {
		lockUnit = unit;
		
		if (audio) {
			PlayDoorSound();
		}		
		
		foreach (DoorOpenCloseProcess door in doors) {
			door.CloseDoor();
		}
		
		
		foreach (Vector2 tile in tiles) {
			ClGame.SmallTileInfo smallTileInfo = game.smallTileInfo[(int)tile.y, (int)tile.x];
			// Set door block mask
			smallTileInfo.pathType |= EPathType.PT_BLOCK_DOOR;
			
			if (lockUnit != null) {
				smallTileInfo.pathType |= EPathType.PT_BLOCK_STATIC_MASK;
			}
		}
	}
	
}
