/*
 * Controls one dungeon portal marker under a ClDungeonPortalManager, which calls Init on every
 * marker and then sets portalType on the one or two it activates. All three trigger callbacks
 * dispatch on that type: the spawner passes the collider to the manager's RecoverHP, while the
 * exit portal tries StageClearProcess. Update turns the "dungeon portal" child toward the camera
 * and, for the exit portal only, recomputes canClear each frame and shows effectActive while it
 * holds. lockClear lets the clear run at most once.
 */
using System;
using UnityEngine;
using P31RestKit;
using P31;


public class ClDungeonPortalEffect : MonoBehaviour
{
	public enum PORTALTYPE
	{
		SPAWNER, 
		PORTAL, 
	}

    ClDungeonPortalManager heroSpawnerEffectManager;
	public GameObject effectActive;
	
	/// <summary>
	/// Not serialized, so it holds SPAWNER, the enum's zero value, until the manager assigns a
	/// type.
	/// </summary>
	[NonSerialized] 
	public PORTALTYPE portalType;
	
	public GameObject	onObject;
	public GameObject	offObject;

	Transform myTransform;
	
	Transform portalTransform;
	
	private ClGame		game;
	
	bool				canClear;
	/// <summary>
	/// Seconds since Awake; StageClearProcess ignores contacts until this reaches 5.
	/// </summary>
	float				clearDeltaTime;
	
	bool				lockClear;
	
	private void Awake()
	{
		clearDeltaTime = 0f;
	}
	
	


    void Start()
    {
		myTransform = transform;
		
		portalTransform = Utilities.Find( myTransform, "dungeon portal" );
    }

	public void Init()
	{
		myTransform = transform;
		
		// The marker must be a direct child of the manager, since RecoverHP is reached only
		// through this reference.
		heroSpawnerEffectManager = transform.parent.GetComponent<ClDungeonPortalManager>();
       
		// Every marker starts hidden; the manager reactivates only the ones it picks.
		gameObject.SetActiveRecursively( false );
		
		onObject.SetActiveRecursively( false );
		offObject.SetActiveRecursively( true );
		
		Vector3 objPos = onObject.transform.position;
		objPos.y = 0.08f;
		onObject.transform.position = objPos;
		offObject.transform.position = objPos;
	}
	
	
	private void OnTriggerEnter( Collider other )
	{
		if( portalType == PORTALTYPE.SPAWNER )
			RecoverHpProcess( other );
		else
			StageClearProcess( other );
	}
	
	
	private void OnTriggerStay( Collider other )
	{
		if( portalType == PORTALTYPE.SPAWNER )
			RecoverHpProcess( other );
		else
			StageClearProcess( other );
	}
	
	private void OnTriggerExit( Collider other )
	{
		if( portalType == PORTALTYPE.SPAWNER )
			RecoverHpProcess( other );
		else
			StageClearProcess( other );
	}
	
	private void RecoverHpProcess( Collider other )
	{
		if( portalTransform == null )
		{
			return;
		}
		
		heroSpawnerEffectManager.RecoverHP( other );

		// Hides the child and all its descendants, then reactivates only the child object itself,
		// so its descendants stay hidden. This runs for any collider, even one the manager
		// ignores.
		portalTransform.gameObject.SetActiveRecursively( false );
		portalTransform.gameObject.active = true;
	}
	

    void Update()
	{
		clearDeltaTime += Time.deltaTime;
		
		if( portalTransform )
		{
			// Zeroing x and z leaves only the height difference, so the child looks at the
			// camera's x and z at its own height and turns only about the vertical axis: portal at
			// (0,0,0) and camera at (10,20,5) give target (10,0,5).
			Vector3 camDist = ClGame.Instance().clCamera.transform.position - portalTransform.position;
			camDist.x = camDist.z = 0;
		
			portalTransform.LookAt( ClGame.Instance().clCamera.transform.position - camDist );
		}
		
		if( portalType == PORTALTYPE.SPAWNER )
			return;
		
		// Clearing is allowed unless a living red unit within 5 of the marker has a behaviour
		// other than BT_NONE.
		canClear = true;
		
		GetAreaUnit( myTransform.position, 0f, 5f, EUnitType.UT_LIFE, ETeamType.TT_RED, 
			( ClUnit unit, float dist ) =>
			{
				if ( unit.controller.currentBehavior.CurrentBehaviorType() != EBehaviorType.BT_NONE )
					canClear = false;
			}
		);
		
		if( canClear )
		{
			if( effectActive )
				effectActive.SetActiveRecursively( true );	
		}
		else
		{
			if( effectActive )
				effectActive.SetActiveRecursively( false );	
		}
	}

	private void StageClearProcess( Collider other )
	{
		if( clearDeltaTime < 5f )
			return;

		ClUnit unit = ClGame.Instance().currentControlUnit;
		
		if( other.gameObject != unit.gameObject )
			return;
		
		if( lockClear )
			return;
		
		if( !canClear )
			return;
		
		lockClear = true;
		
		unit.controller.SetBehavior( new ClAIBehaviorNone( unit, true ) );
		unit.PlayIdleForCutscene();

		ClGame.Instance().StageClearProcess();
	}
	
	
	/// <summary>
	/// Calls f for each non-dead unit in the team lists picked by the flags whose type bits all lie
	/// within targetType, passing the edge gap, centre distance minus both radii. A unit 6 away
	/// with radius 1.5 and calcRadius 0 gives 4.5, which passes range 5.
	/// </summary>
	public void GetAreaUnit(  Vector3 calcPos, float calcRadius, float range, EUnitType targetType, ETeamType targetTeamType, System.Action<ClUnit, float> f )
	{
		var game = ClGame.Instance();
		
		if( (targetTeamType & ETeamType.TT_BLUE) == ETeamType.TT_BLUE )
		{
			foreach( ClUnit unit in game.listUnitTeamBlue )
			{
				if ( unit.unitState == EUnitState.US_DEAD )
					continue;
				
				if( (unit.unitType & targetType) == unit.unitType )
				{
					float dist = ( unit.myTransform.position - calcPos ).magnitude - unit.unitRadius - calcRadius;
		
					if( dist < range )
					{
						f( unit, dist );
					}	
				}
			}
		}
		
		if( (targetTeamType & ETeamType.TT_RED) == ETeamType.TT_RED )
		{
			foreach( ClUnit unit in game.listUnitTeamRed )
			{
				if ( unit.unitState == EUnitState.US_DEAD )
					continue;
				
				if( (unit.unitType & targetType) == unit.unitType )
				{
					float dist = ( unit.myTransform.position - calcPos ).magnitude - unit.unitRadius - calcRadius;
		
					if( dist < range )
					{
						f( unit, dist );
					}	
				}
			}
		}
		
		if( (targetTeamType & ETeamType.TT_NEUTRAL) == ETeamType.TT_NEUTRAL )
		{
			foreach( ClUnit unit in game.listNeutral )
			{
				if ( unit.unitState == EUnitState.US_DEAD )
					continue;
				
				if( (unit.unitType & targetType) == unit.unitType )
				{
					float dist = ( unit.myTransform.position - calcPos ).magnitude - unit.unitRadius - calcRadius;
		
					if( dist < range )
					{
						f( unit, dist );
					}	
				}
			}
		}		
	}
}
