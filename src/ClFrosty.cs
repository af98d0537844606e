/*
 * A ranged champion whose passive aura and four skills all run as timers advanced in OnUpdate.
 * Skill events compute each effect's damage from level and AP at cast time, then store its
 * position and timer. OnUpdate then builds aura stacks on nearby enemy champions and lands the
 * blossom hit one second after its projectile. It also ticks the ice field, ice age and
 * hibernation areas whenever a timer crosses a whole second. The blossom hit keeps a frost stack
 * count on its target that stuns at four stacks.
 */
using UnityEngine;

public class ClFrosty : ClChampRanged
{
	// variables //////////////////////////////////////////////////////////////
	Transform myTransform;
	/// <summary>
	/// Holds the frame's delta so the aura delegate and the timer blocks share it.
	/// </summary>
	float _deltaTime;

	Vector3 BlossomPos;
	/// <summary>
	/// Set when the blossom projectile is fired. OnUpdate then counts BlossomTick up and lands the
	/// hit after one second.
	/// </summary>
	bool BlossomTickOn = false;
	float BlossomTick = 0;
	/// <summary>
	/// The unit the delayed blossom hit will damage, kept until BlossomEffectDelay runs.
	/// </summary>
	ClUnit Blossomtarget;
	
	/// <summary>
	/// Makes the ice field deal damage only on its first tick per cast. Skill event 200 resets it.
	/// </summary>
	bool isFieldDamage = false;
	float IceFieldTick = 0;
	Vector3 IceFieldPos;	
	float IceFieldDamage = 0;
	float IceFieldBuff = 0;
	float IceFieldDebuff = 0;
	
	float IceAgeTick = 0;
	Vector3 IceAgePos;	
	float IceAgeDamage = 0;
	float IceAgeDebuff = 0;
	
	int AuraDamage = 40;
	float AuraDebuffRate = 0.3f;
	float AuraStunTick = 1f;
	/// <summary>
	/// Starts at 2, meaning hibernation is idle. Skill event 400 resets it to 0 and OnUpdate counts
	/// it back up to 2.
	/// </summary>
	float HibernationTick = 2f;
	float HibernationDamage = 0;
	
	// constructor/destructor /////////////////////////////////////////////////
	ClFrosty()
	{
		unitID = EUnitID.UIDC_Frosty;
	}

	// public methods /////////////////////////////////////////////////////////
	public override void OnUpdate( float deltaTime )
	{
		myTransform = transform;
		
		base.OnUpdate (deltaTime);
		
		_deltaTime = deltaTime;
		
		if(unitState != EUnitState.US_DEAD)
		{
			// Units are gathered within 3.2, but only those closer than 3 build stacks.
			GetAreaUnit(myTransform.position, 0, 3.2f, EUnitType.UT_CHAMP, OppositeTeamAndNeutral,
			delegate (ClUnit unit, float dist) {
					if(dist < 3f)
					{
						int beforeTime = (int)unit.in_stackTime;
						unit.in_stackTime += _deltaTime;
						int afterTime = (int)unit.in_stackTime;
						
						// Effects fire only when the unit's stack time crosses a whole second.
						// Crossing 2 deals damage. Crossing 3 also slows by 0.3 for 1 second.
						// Crossing 4 also stuns and resets the count to 0. Nothing here lowers the
						// count when a unit leaves range.
						if(beforeTime != afterTime)
						{		
							if(unit.in_stackTime > 2f)
							{
								unit.TakeMagicalDamage(AuraDamage, this, false);
							}
							if(unit.in_stackTime > 3f)
							{
								unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 1f, 0.3f, 0f, 0f);
							}
							if(unit.in_stackTime > 4f)
							{
								// The stack-4 effect is attached to this champion's object, not
								// the stunned unit's.
								game.CreateInGameObject_Destroy(gameObject, "effect/frosty/ice blossom/ice blossom stack4", 1f);
								unit.MakeDebuff(EUnitDebuffType.UDB_STUN, ID, 0, 0, 1f, 0f, 0f, 0f);
								unit.in_stackTime = 0f;
							}
						}
													
					}				
				});
		}
		
		// 얼음 꽃망울 틱
		if (BlossomTickOn)
		{
			BlossomTick += deltaTime;
			if (BlossomTick > 1)
			{					
				BlossomEffectDelay();
				BlossomTick = 0;
				BlossomTickOn = false;
			}
		}
		
		// 얼음 필드 틱
		if (IceFieldTick > 0)
		{
			// The timer starts at 3. Integer changes happen at 3→2, 2→1 and 1→0, but not when it
			// drops below 0, since (int) of a small negative is still 0. So the field ticks three
			// times, about one second apart.
			int beforeTime = (int)IceFieldTick;
			IceFieldTick -= _deltaTime;
			int afterTime = (int)IceFieldTick;

			if(beforeTime != afterTime)
			{				
				// Damage lands only on the first of the three ticks, while the slow and the ally
				// speed buff reapply on every tick.
				if (!isFieldDamage)
				{
					GetAreaUnit(IceFieldPos, 0f, skillValidAttackRange[1], EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
					delegate (ClUnit unit, float dist) {
						unit.TakeMagicalDamage(IceFieldDamage, this, false);
					});					
					
					isFieldDamage = true;
				}
				
				GetAreaUnit(IceFieldPos, 0f, skillValidAttackRange[1], EUnitType.UT_CHAMP, OppositeTeamAndNeutral, 
					delegate (ClUnit unit, float dist) {
					unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MOVE, ID, 0, 0, 1f, IceFieldDebuff, 0f, 0f);
				});

				// Allied champions in the same circle get a movement buff instead.
				GetAreaUnit(IceFieldPos, 0f, skillValidAttackRange[1], EUnitType.UT_CHAMP, teamType, 
					delegate (ClUnit unit, float dist) {
					unit.MakeBuff(EUnitBuffType.UB_INCREASE_MOVE, ID, 0, 0, 1f, IceFieldBuff, 0f, 0f);
				});
			}
		}
		
		//빙하시대
		if( IceAgeTick > 0 )
		{
			// Like the ice field, ice age ticks three times, but it deals damage and lowers magic
			// resist on every tick.
			int beforeTime = (int)IceAgeTick;
			IceAgeTick -= _deltaTime;
			int afterTime = (int)IceAgeTick;

			if(beforeTime != afterTime)
			{
				GetAreaUnit(IceAgePos, 0f, skillValidAttackRange[2], EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
				delegate (ClUnit unit, float dist) {
					unit.TakeMagicalDamage(IceAgeDamage, this, false);
				});
				
				GetAreaUnit(IceAgePos, 0f, skillValidAttackRange[2], EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
				delegate (ClUnit unit, float dist) {
							unit.MakeDebuff(EUnitDebuffType.UDB_DECREASE_MAGICRESIST, ID, 0, 0, 1f, IceAgeDebuff, 0f, 0f);
				});
			}
		}

		//겨울잠
		if( HibernationTick < 2f)
		{
			HibernationTick += _deltaTime;

			//기절이 풀릴 무렵에 대미지
			int afterTime = (int)HibernationTick;
			// Damage and stun land once, when the timer reaches 2 seconds. That matches the
			// 2-second perfect-defense buff. Resetting to 2 stops further ticks.
			if (afterTime == 2)
			{
				GetAreaUnit(myTransform.position, 0f, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
				delegate (ClUnit unit, float dist) {
					unit.TakeMagicalDamage(HibernationDamage, this, false);
				});
				
				GetAreaUnit(myTransform.position, 0f, skillValidAttackRange[3], EUnitType.UT_LIFE, OppositeTeamAndNeutral, 
				delegate (ClUnit unit, float dist) {
							unit.MakeDebuff(EUnitDebuffType.UDB_STUN, ID, 0, 0, 1f, 0f, 0f, 0f);
				});
				
				HibernationTick = 2f;
			}
		}
	}
	
	public override void AnimEventSkill( int param )
	{
		base.AnimEventSkill (param);

		if (param == 100)
		{	
			ClUnit unit;
			game.dicUnits.TryGetValue(targetID, out unit);
			if (unit)
			{
				BlossomPos = unit.myTransform.position;
				FireBlossomProjectile(unit);
			}
		}
		else if (param == 200)
		{			
			int[] iceFieldDamage = new int[] { 80, 120, 160, 200 };
			float[] iceFieldDebuff = new float[] { 0.2f, 0.3f, 0.4f, 0.5f };
			float[] iceFieldBuff = new float[] { 1.2f, 1.3f, 1.4f, 1.5f };
			
			// Skill level 1 to 4 indexes the tables. At level 1 with 100 AP: 80 + 50 = 130 damage.
			IceFieldDamage = iceFieldDamage[arraySkillStatus[1].level-1] + 0.5f*curAP;
			IceFieldDebuff = iceFieldDebuff[arraySkillStatus[1].level-1];
			IceFieldBuff = iceFieldBuff[arraySkillStatus[1].level-1];
			
			IceFieldPos = skillGroundPos;
			IceFieldTick = 3;
			isFieldDamage = false;
		}
		else if (param == 300)
		{
			
			int[] iceAgeDamage = new int[] { 50, 80, 110, 140 };
			float[] iceFieldDebuff = new float[] { 0.2f, 0.3f, 0.4f, 0.5f };
		
			// At level 2 with 100 AP: 80 + 60 = 140 damage per tick, so up to 420 over three
			// ticks.
			IceAgeDamage = iceAgeDamage[arraySkillStatus[2].level-1] + 0.6f*curAP;
			IceAgeDebuff = iceFieldDebuff[arraySkillStatus[2].level-1];
			IceAgePos = skillGroundPos;
			IceAgeTick = 3;
		}
		else if (param == 400)
		{
			int[] iceAgeDamage = new int[] { 400, 600, 800 };
												
			// At level 1 with 200 AP: 400 + 100 = 500 damage when hibernation ends.
			HibernationDamage = iceAgeDamage[arraySkillStatus[3].level-1] + 0.5f*curAP;	
			MakeBuff (EUnitBuffType.UB_Perfect_Defense, ID, 0, 0, 2f, 0, 0, 0);
			HibernationTick = 0f;
		}
	}
	
	// private methods ////////////////////////////////////////////////////////
	void FireBlossomProjectile(ClUnit target)
	{
		Transform firePointTrans;
		if (fireNode.Length>0)
		{
			firePointTrans = ClGlobal.FindChild(myTransform, fireNode);
		}
		else
		{
			firePointTrans = myTransform;
		}
		Vector3 firePointPos = firePointTrans.position + firePos;
		
		// The projectile carries no damage. The hit comes from BlossomEffectDelay one second
		// later, applied straight to the stored target.
		ClProjectile projectile = game.SpawnTargetProjectile("effect/frosty/ice blossom/ice blossom projectile", this, firePointPos, target, (int)GetProjectileLayer(),false);
				
		BlossomTickOn = true;		
		Blossomtarget = target;	
	}
	
	void BlossomEffectDelay()
	{
		int[] blossomDamage = new int[] { 80, 120, 160, 200 };
		float damage = blossomDamage[arraySkillStatus[0].level-1] + 0.5f*curAP;

		ClUnit target = Blossomtarget;
		target.TakeMagicalDamage(damage, this, false);
		// Frost stacks apply to targets of any unit type except UT_LIFE.
		if (target.unitType != EUnitType.UT_LIFE)
		{
			// The hit after reaching 4 stacks stuns and clears the stacks.
			if ( target.Frost_stack == 4)
			{
				target.MakeDebuff(EUnitDebuffType.UDB_STUN, ID, 0, 0, 1f, 0f, 0f, 0f);		
				target.Frost_stackTime = 0f;
				target.Frost_stack = 0;
			}		
			else if ( target.Frost_stackTime < 7)
			{
				target.Frost_stack++;
				target.Frost_isStackChange = true;
				target.Frost_stackTime = 0f;
			}
			else
			{
				// After 7 seconds or more, the count restarts at 1.
				target.Frost_stack =1;
				target.Frost_isStackChange = true;
				target.Frost_stackTime = 0f;
			}				
		}		
	}
}
