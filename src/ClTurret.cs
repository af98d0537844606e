/*
 * A stationary defence tower that picks targets, fires on a cooldown, heals itself while its team
 * has the DoraLab bonus, and competes for its team's closest-to-enemy-nexus slot. Start sets up
 * the team-coloured assets, the selection circle and the cached nexus distance. InitData derives
 * the cooldown from attackSpeed and installs the turret AI. Each OnUpdate refreshes stats and
 * range, runs the sight checks and the controller, then handles the cooldown and attack. On death,
 * the turret swaps in a destroyed mesh and is removed three seconds later.
 */
using UnityEngine;
    
public class ClTurret : ClUnit
{
    public string destroyMeshName	= string.Empty;
	
    public float attackSpeed		= 0f;
	
    /// <summary>
    /// This counter is reduced each frame while canAttack is false. Once it drops below zero, it is
    /// refilled from attackDelayReset.
    /// </summary>
    public float attackDelay		= 0f;
	[System.NonSerialized]
    public float attackDelayReset;
	[System.NonSerialized]
	public bool canAttack;
	
    public Vector3 fireOffset;
	
    public string projectileName;

    public AudioClip fireSound;
    [System.NonSerialized]
    public TurretInfo	turretInfo;		// index for AStar path finder
	
    public float giveGold			= 0;
    public int	giveExp				= 0;

	private	float	distanceToEnemyNexus	= float.MaxValue;		// 스몰타일 기준으로 자기가 가지고 있는 read only AStar Map의 nexus와의 거리
    
    public AudioClip destroySound;

    [System.NonSerialized]
    public Transform	targetSelectionImgTransform;

    private float	turretBaseRange;

    public TurretID	turretID		= TurretID.StandardTurret;

    /// <summary>
    /// Builds the Resources path "environment/turret/" plus turretID plus Blue or Red; any team
    /// other than blue gets the Red assets. Because projectileName and destroyMeshName are appended
    /// to, this must run only once per turret.
    /// </summary>
    void InitTeamTypeSetting()
    {
	    string	name	= "environment/turret/";
	    name	+= turretID.ToString();
	    
	    if (teamType == ETeamType.TT_BLUE)
	    {
		    projectileName	+= "Blue";
		    destroyMeshName	+= "blue";
		    name	+= "Blue";
	    }
	    else
	    {
		    projectileName	+= "Red";
		    destroyMeshName	+= "red";
		    name	+= "Red";
	    }	
	    
	    GameObject kitObject	= (GameObject) Object.Instantiate(Resources.Load(name));
	    Transform	tr	= kitObject.transform;
	    // The kit prefab becomes a child placed at the turret's position, so it is hidden together
	    // with the other children on death.
	    tr.parent	= myTransform;
	    tr.position = myTransform.position;	    
	    return;
    }

    /// <summary>
    /// Subclasses can set this to false, which turns DrawSelectionCircle into a no-op.
    /// </summary>
    protected bool useSelectionCircle = true;	

    /// <summary>
    /// The heal interval in seconds used by RecoverTurretHP.
    /// </summary>
    float	turretRecoverTime	= 1.0f;
    float	turretRecoverDeltaTime;

    public GameObject repairMachine = null; //도라의 회복용 아이템

	public float	attackDelayForHero	= 1f;
	
    public ClTurret()
    {
        unitID				= EUnitID.UIDT_StandardTurret;
        HPMax				= 2500f;
        SPType				= ESubPointType.SPT_NONE;
        SPMax				= 0.0f;
        AD					= 164.0f;
        attackSpeed			= 1.083f;
        HPRegen				= 0.0f;
        SPRegen				= 0.0f;
        armor				= 203.0f;
        magicResist			= 253.0f;
        attackRange			= 8.0f;
        moveSpeed			= 0.0f;
        responseRange		= 8.0f;
        giveGold			= 50.0f;
        giveExp				= 100;
        HP					= HPMax;      
        SP					= SPMax;
        hpBarPrefabBaseName = "TurretHpBar_";
    }

    public override void Start()
    {
        base.Start();

		
		if(repairMachine != null)
		{
			// At start, the repair machine is shown only while the team has the DoraLab bonus.
			if(ClBuildingBonus.HasDoraLab( teamType ))
			{
				repairMachine.SetActiveRecursively(true);
			}
			else
			{
				repairMachine.SetActiveRecursively(false);
			}
		}

        unitType							= EUnitType.UT_TURRET;

		
		ClNexus		nexus	= GetTargetNexus();
		
		if( nexus != null )
		{
			int	myNexusIndex	= nexus.nexusIndex;
			
			// The cached distance is the smallest distanceToNexus among the four small tiles
			// directly above, below, left and right of the turret's own tile. Example: neighbours
			// at 12, 10, 15 and 11 give 10. Without a target nexus it stays float.MaxValue, so the
			// turret can only take the team's closest slot while that slot is empty.
			distanceToEnemyNexus = System.Math.Min(System.Math.Min(game.smallTileInfo[smallTileIndexZ+1, smallTileIndexX].distanceToNexus[myNexusIndex],
																  game.smallTileInfo[smallTileIndexZ-1, smallTileIndexX].distanceToNexus[myNexusIndex]),
													System.Math.Min(game.smallTileInfo[smallTileIndexZ, smallTileIndexX+1].distanceToNexus[myNexusIndex],
																	game.smallTileInfo[smallTileIndexZ, smallTileIndexX-1].distanceToNexus[myNexusIndex]));
		}

		
        // The circle is created at height 10000 and stays there until DrawSelectionImg first moves
        // it.
        GameObject go				= (GameObject) Object.Instantiate(Resources.Load("effect/etc/selection circle Turret"), new Vector3(0, 10000, 0), Quaternion.identity);
        targetSelectionImgTransform = go.transform;	
			
		
        turretBaseRange				= currentActRange;
        // Runs after base.Start because it reads teamType and parents the kit to myTransform.
        InitTeamTypeSetting();		
    }
	
    [SerializeField]
    public ClUnit	turretTargetUnit;
    public override void OnUpdate(float deltaTime)
    {
        // 죽은 터렛의 경우
        if (unitState == EUnitState.US_DEAD)
        {
            // A dead turret lingers until more than 3 seconds of deltaTime have accumulated. It
            // then clears only the PT_TURRET bit of its tile's pathType and is destroyed. Nothing
            // else in OnUpdate runs while it is dead.
            unitStateTime					+= deltaTime;			
            if (unitStateTime > 3.0f)
            {						
                game.smallTileInfo[turretInfo.posZ, turretInfo.posX].pathType	&= ~EPathType.PT_TURRET;
										
                game.DestroyUnit(this);
            }
            return;
        }
        
        UpdateStat();
        
        // Both ranges follow curAttackRange after UpdateStat, so attack range changes widen
        // targeting in the same frame.
        responseRange						= currentActRange = curAttackRange;

        // AI 
        if(checkTargetRange)
            CheckTargetRange();

        if (checkSight)
            CheckSight();

        controller.Update(deltaTime);	



		// 공격 딜레이 체크		
        if (!canAttack)
        {
            // Example: attackSpeed 1.083 gives a reset of about 0.923 s. Time left over below zero
            // is discarded, not carried into the next cooldown.
            attackDelay						-= deltaTime;
            if (attackDelay < 0)
            {
				attackDelay					= attackDelayReset;
				canAttack					= true;
            }
        }

		// 공격할 타겟이 유효한 지 체크 후 공격
		if(canAttack)
		{
			ClUnit	target	= null;
			// The firing target is looked up from targetID only when isAttackTarget is set.
			// canAttack stays true until TurretAttackProcess clears it, so a frame without a valid
			// target tries again on the next one.
			if(isAttackTarget)
			game.dicUnits.TryGetValue(targetID, out target);
			
			if(target && target.unitState != EUnitState.US_DEAD && target.unitState != EUnitState.US_DONT)
                TurretAttackProcess(target);
		
			// turretTargetUnit is overwritten with this lookup result, even when it is null or
			// dead.
			turretTargetUnit = target;
		}

        // 자기 흐름상 가장 가까운 타워
        int             teamIdx         = (int)teamType - 1;
        // The slot at teamType - 1 holds the team's unit nearest the enemy nexus. This turret
        // takes the slot when it is empty or when its cached distance is strictly smaller than the
        // holder's.
        ClUnit			closestUnit		= game.teamClosestUnit[teamIdx];

        if (closestUnit != this)
        {
            if(closestUnit != null)
            {
                float closestDist = closestUnit.DistanceToEnemyNexus();

                if (distanceToEnemyNexus < closestDist)
                {
                    game.teamClosestUnit[teamIdx] = this;
                }
            }
            else
            {
                game.teamClosestUnit[teamIdx] = this;
            }
        }

        // 도라의 연구소 관련
        RecoverTurretHP();
    }
    	
	void RecoverTurretHP()
	{
		// This uses Time.deltaTime rather than the deltaTime passed to OnUpdate.
		if(ClBuildingBonus.HasDoraLab(teamType) == false)
			return;
			
		if(HP >= HPMax)
		{
			// At full HP the timer resets, so the first heal comes a full interval after the
			// turret is damaged.
			turretRecoverDeltaTime	= 0.0f;
			return;
		}

		turretRecoverDeltaTime	+= Time.deltaTime;
		
		if(turretRecoverDeltaTime > turretRecoverTime)
		{
			turretRecoverDeltaTime	= 0.0f;
			
			// Each tick heals HPMax times the GetDoraLab fraction; a fraction of 0.02 on 2500 HP
			// gives 50. The floating text shows this amount before the clamp to HPMax.
			float	recoverHP		= HPMax * ClBuildingBonus.GetDoraLab(teamType);
			
			game.CreateInGameText(this.gameObject, UITEXTTYPE.RECOVERHP, (int)recoverHP);
			
			HP	+= HPMax * ClBuildingBonus.GetDoraLab(teamType);
			
			if(HP > HPMax)
				HP	= HPMax;
		}
	}
	
    public virtual void TurretAttackProcess(ClUnit target)
    {
        int     projectileLayer	= (int)GetProjectileLayer();
        Vector3	firePos			= myTransform.position + fireOffset;
		
		if(fireSound != null)

			audio.PlayOneShot(fireSound, SettingsMan.Instance.fMinionVolumeScale);

        // The last argument passed to SpawnTargetProjectile is false.
        ClProjectile projectile = game.SpawnTargetProjectile(projectileName, this, firePos, target, projectileLayer, false);		 

        // 공격 가능한 base attack type에 맞춰서 발사체에 데미지 적용
        if (projectile)
        {
	        // Damage is written onto the projectile according to baseAttackType: physical uses
	        // curAD and magical uses curAP. Any other type leaves the projectile's damage values
	        // unchanged.
	        if (baseAttackType == EBaseAttackType.BAT_PHYSICAL)
	        {
		        projectile.PhysicalDamage	= curAD;
		        projectile.MagicalDamage	= 0f;
	        }
	        else if (baseAttackType == EBaseAttackType.BAT_MAGICAL)
	        {
		        projectile.PhysicalDamage	= 0f;
		        projectile.MagicalDamage	= curAP;
	        }
			
			// canAttack is cleared only when a projectile was actually spawned.
			canAttack					= false;
		}
    }

    public override void InitData()
    {
        base.InitData();

        // The cooldown is the inverse of attackSpeed: 1.083 attacks per second gives about 0.923
        // s. An attackSpeed of 0 makes the float division yield infinity.
        attackDelayReset	= 1f / attackSpeed;
        attackDelay			= attackDelayReset;

        currentActRange		= responseRange;

		// The controller's turret behaviour is installed here, after base.InitData.
		controller.SetBehavior(new ClAIBehaviorTurret(this));
    }

	public override void ChangeUnitState(EUnitState eState, bool force)
	{
		if (eState == EUnitState.US_DEAD)
		{
			// HP is forced to 0 on death. Every eState, not only death, is stored in unitState at
			// the end.
			HP						= 0f;	
			
			if(destroySound)
				audio.PlayOneShot(destroySound, SettingsMan.Instance.fMinionVolumeScale);
							
			Vector3		turretPos	= myTransform.position;
			
			if(destroyMeshName != string.Empty)
			{
                MeshRenderer[] meshes	= gameObject.GetComponentsInChildren<MeshRenderer>();

                foreach (MeshRenderer mesh in meshes)
                {
                    mesh.enabled		= false;
                }
				
				// foreach over a Transform visits only direct children, and SetActiveRecursively
				// then deactivates each child's subtree.
				foreach(Transform tr in myTransform)
				{
					tr.gameObject.SetActiveRecursively(false);
				}

                turretTargetUnit		= null;
                DrawSelectionCircle();


                // The destroyed mesh is spawned after the children are hidden, so this new child
                // stays active.
                GameObject go			= (GameObject) Object.Instantiate(Resources.Load(destroyMeshName), turretPos, Quaternion.identity);
                if(go != null)
                    go.transform.parent	= myTransform;				
			}
		}
		
		unitState					= eState;
       
	}

    /// <summary>
    /// The current target is kept while it is alive and IsInTargetRange accepts it; otherwise a new
    /// search runs. A kept target, whatever its type, is carried through enemyHero and stays the
    /// target.
    /// </summary>
    protected override void CheckSight()
    {
        ClUnit		enemyHero;
		ClUnit		enemyMinion		= null;

        // -------------------------------------------
        // 현재 타겟이 없는 경우 1) 가까운 적 찾기
        if (turretTargetUnit == null)
        {
            FindEnemyInSight(out enemyHero, out enemyMinion);        
        }
        // 현재 타겟이 있는 경우
        else
        {
	        // 1-1 타겟이 제거됨 혹은 죽음
	        if(turretTargetUnit.unitState == EUnitState.US_DEAD || turretTargetUnit.unitState == EUnitState.US_DONT)
	        {
		        turretTargetUnit	= null;
		        FindEnemyInSight(out enemyHero, out enemyMinion);
	        }	        
	        // 1-2 타겟이 유효하지 않음
	        else if(IsInTargetRange(turretTargetUnit.ID) == false)
	        {
		        turretTargetUnit	= null;		        
		        FindEnemyInSight(out enemyHero, out enemyMinion);
	        }
	        // 1-3 타겟이 여전히 유효함
	        else
	        {
		        enemyHero	= turretTargetUnit;
	        }
        }
         
        // 주위에 적 영웅이 있을 경우: 가장 가까운 적 영웅 공격
        if (enemyHero != null)
            turretTargetUnit				= enemyHero;
        // 주위에 적 미니언이 있을 경우
        else if (enemyMinion != null)
            turretTargetUnit				= enemyMinion;
        // 주위에 적이 없을 경우
        else
            turretTargetUnit				= null;

        DrawSelectionCircle();
    }

	void FindEnemyInSight(out ClUnit enemyHero, out ClUnit enemyMinion)
	{
		enemyHero	= null;
		enemyMinion	= null;

		// Champions and turrets are searched first. Minions, ranged minions and summons are
		// searched only when none was found. EVT_SEE_TARGET is sent for whichever unit is picked.
		enemyHero	= game.FindAttackableEnemyUnit(this, EUnitType.UT_CHAMP | EUnitType.UT_TURRET);
		
		if(enemyHero)
		{
			controller.SendEvent(EEventType.EVT_SEE_TARGET, new AttackEventArgs(enemyHero));
		}
		else
		{
			enemyMinion	= game.FindAttackableEnemyUnit(this, EUnitType.UT_MINION | EUnitType.UT_MINION_RANGE | EUnitType.UT_SUMMON_CREATURE);
			
			if(enemyMinion)
			{
				controller.SendEvent(EEventType.EVT_SEE_TARGET, new AttackEventArgs(enemyMinion));	        			
			}			
		}
	}
	
    protected void DrawSelectionCircle()
    {
        if (!useSelectionCircle)
            return;

        if(turretTargetUnit == null || turretTargetUnit.unitState == EUnitState.US_DEAD || turretTargetUnit.unitState == EUnitState.US_DONT)
	    {
            // With no live target, the circle is hidden by moving it to the origin at zero scale.
            DrawSelectionImg(Vector3.zero, Vector3.zero);
	    }
	    else
	    {
		    float	selectionCircleRadius	= turretTargetUnit.unitRadius;
		    // The circle is scaled to three times the target's radius; for example, a radius of
		    // 0.5 gives 1.5.
		    Vector3	selectionImgScale		= new Vector3(selectionCircleRadius, selectionCircleRadius, selectionCircleRadius) * 3f;
		    DrawSelectionImg(turretTargetUnit.myTransform.position, selectionImgScale);
		}
	}

	public override float DistanceToEnemyNexus()
	{
		return distanceToEnemyNexus;
	}
	
    void DrawSelectionImg(Vector3 pos, Vector3 scale)
    {
        if (targetSelectionImgTransform == null)
            return;

        Vector3 posToMove		= pos;
        // The circle is raised 0.1 above the target position.
        posToMove.y				+= 0.1f;
        targetSelectionImgTransform.position = posToMove;
        targetSelectionImgTransform.localScale = scale;
    }
	
    public void DropTarget()
    {
        // Only the cached target is cleared. The next CheckSight searches again.
        turretTargetUnit		= null;
    }

	public override void ApplyUpgradeValueForTurret(int trainingRangeLevel, int trainingAttackDamageLevel, int trainingDefenseLevel)
	{
		// Each level adds 0.3 range, 10 percent of AD and 10 to both armor and magicResist. The AD
		// bonus is computed from AD before it is increased. Example at level 2: range +0.6, AD 164
		// + 32.8, and +20 to each resistance.
		attackRange				+= AdditionalStatPerLevel(trainingRangeLevel, Stat.AttackRange);
		AD						+= AdditionalStatPerLevel(trainingAttackDamageLevel, Stat.AttackDamage);
		float extraResist		= AdditionalStatPerLevel(trainingDefenseLevel, Stat.Armor);
		armor					+= extraResist;
		magicResist				+= extraResist;
	}
	
	public override float AdditionalStatPerLevel(int level, Stat stat)
	{
		float statValue			= 0f;
		
		if( stat == Stat.AttackRange)
		{
			statValue			= 0.3f * level;
		}
		else if( stat == Stat.AttackDamage )
		{
            // Because this uses the current AD, repeated upgrade calls compound.
            statValue = (AD * (level * 0.1f));
		}
		else if( stat == Stat.Armor )
		{
			statValue = (10 * level);
		}
		else if( stat == Stat.MagicResist )
		{
			// Stats not listed here give 0.
			statValue = (10 * level);
		}

		return statValue;		
	}
	
	public virtual string GetAttackDescription(int level)
	{
		// The base version ignores level and returns the current AD as text.
		return AD.ToString();
	}
	
	// 터렛에 도라의 소환 아이템을 그린다.
	public void ShowDoraRepairMachine()
	{
		// repairMachine must be assigned before this is called. Start only toggles it when it is
		// non-null.
		repairMachine.SetActiveRecursively(true);
	}
}
