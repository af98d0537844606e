/*
 * Handles a unit's death in a match and draws the skill-aiming overlays for the controlled
 * champion. ProcessDeath freezes the dead unit's AI and clears every target pointing at it. It
 * then works out gold and experience from the dead unit's type, pays the killing champion and
 * shares rewards with the opposing team, and, unless a rebirth reset happened, shortens the
 * respawn timer and frees the dead unit's tile. GetAreaUnit and FindAttackableEnemyUnit search
 * team lists by edge-to-edge distance. The cursor methods and the RotationCursor coroutine share
 * drawSkillCursorOn and lastSelectedSkillStatus, which HideSkillAreaProcess resets; the remaining
 * helpers instantiate UI and world prefabs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using MissionSession;
using P31RestKit;

public partial class ClGame : MonoBehaviour {
	/// <summary>
	/// Process death, reward of death.
	/// </summary>
	/// <param name="deathUnit">the unit that died.</param>
	/// <param name="attacker">the unit that kill.</param>
	public void ProcessDeath(ClUnit deathUnit, ClUnit attacker) {
		// A death of the controlled champion while isWaitForStart is true is ignored entirely: no
		// AI change, no reward and no respawn bookkeeping.
		if(isWaitForStart == true && deathUnit == currentControlUnit) {
			return;
		}

		// When the player's own unit dies, the skill being aimed is dropped so no selection
		// survives into the respawn.
		if(deathUnit == currentControlUnit) {
			selectedSkillStatus = ESkillUIStatus.ST_NONE;
			selectedSkillIndex = -1;
		}

		// prevent further unit state change
		deathUnit.controller.SetBehavior(new ClAIBehaviorNone(deathUnit, true));

		// reward
		float addGold = 0f;
		// Both amounts stay 0 when the dead unit's type matches none of the branches below, so
		// every GetGold and GetEXP call then passes 0.
		float addExp = 0f;

		// Once true, the whole respawn bookkeeping at the end is skipped: timer reduction, death
		// count, rebirth message and tile clearing.
		bool isResetRebirthTime = false;
		// Only used as the out target of the DoomCaster calls.
		bool isInstantRespawn;

		// Every unit targeting the dead one loses its target (set to 0) and receives
		// EVT_TARGET_DIED before any reward is paid.
		foreach(ClUnit unit in dicUnits.Values) {
			if(unit.targetID == deathUnit.ID) {
				unit.targetID = 0;
				unit.controller.SendEvent(EEventType.EVT_TARGET_DIED);
			}
		}

		// Minions, champions and turrets carry their own reward values on their components; a
		// nexus pays a fixed 400 gold and 100 experience.
		if(deathUnit.unitType == EUnitType.UT_MINION || deathUnit.unitType == EUnitType.UT_MINION_RANGE) {
			ClMinion thisUnit = deathUnit.GetComponent<ClMinion>();	
			addGold = thisUnit.giveGold;
			addExp = thisUnit.giveExp;
		} else if(deathUnit.unitType == EUnitType.UT_CHAMP) {
			ClChamp thisUnit = deathUnit.GetComponent<ClChamp>();
			addGold = thisUnit.giveGold;
			addExp = thisUnit.giveExp;

			// The respawn delay grows linearly with level: a level 5 champion waits
			// RebirthInitTime plus 5 times RebirthAddTimePerLevel, possibly shortened later by the
			// Tao School bonus.
			deathUnit.unitStateEndTime = RebirthInitTime + (thisUnit.lev * RebirthAddTimePerLevel);

			if(thisUnit) {
				// Phoenix rebirth needs the scroll, phoenixCoolTime above 480 and no earlier use
				// by this champion; the champion respawns at its death position with 2 seconds of
				// dodging standard attacks, and the shared cooldown restarts at 0.
				if(thisUnit.HavePowerScroll(ItemEnchantment.Phoenix) == true && phoenixCoolTime > 480f && thisUnit.usedInstantRebirth == false) {
					thisUnit.useSpawnDeathPosition = true;

					RespawnChamp(deathUnit);

					deathUnit.MakeBuff(EUnitBuffType.UB_DODGE_STANDARD_ATTACKS, (int)deathUnit.unitID, 0, 0, 2f);
					
					thisUnit.usedInstantRebirth = true;
					isResetRebirthTime = true;

					phoenixCoolTime = 0f;
				}

				// On stage 40 Grim's timer becomes 0, and the Tao School reduction below keeps it
				// at 0.
				if(stageID == 40 && thisUnit.unitID == EUnitID.UIDC_Grim) {
					deathUnit.unitStateEndTime = 0f;
				}
			}
		} else if(deathUnit.unitType == EUnitType.UT_TURRET ) {
			ClTurret thisUnit = deathUnit.GetComponent<ClTurret>();
			addGold = thisUnit.giveGold;
			addExp = thisUnit.giveExp;
		} else if( deathUnit.unitType == EUnitType.UT_NEXUS) {
			addGold = 400;
			addExp = 100;
		}	
		
		// Without an attacker nobody receives the kill reward, but the shared turret, nexus and
		// experience rewards below still go to the whole opposing side.
		if(attacker != null) {
			ClChamp attacker_champ = null;

			if(deathUnit.unitType == EUnitType.UT_CHAMP) {
				bool have_executor = false;

				// execute
				if(deathUnit.candidateKillerUnit != null) {
					// A champion hit by the player hero less than 5 seconds before dying credits
					// candidateKillerUnit: hit at time 100 and dead at 104 gives 4 < 5, so the
					// candidate is paid; dead at 105 or later, the actual attacker is used.
					float dangerForcedKillDuration = 5f;

					if(Time.time - deathUnit.lastAttackedTimeByPlayerHero < dangerForcedKillDuration) {
						attacker_champ = deathUnit.candidateKillerUnit as ClChamp;
						attacker_champ.GetGold(addGold, deathUnit);
						attacker_champ.GetEXP(addExp);
						attacker = attacker_champ;

						if(attacker_champ.unitID == EUnitID.UIDC_Grim) {
							(attacker_champ as ClGrim).OnKilledUnit(deathUnit);
						}						

						have_executor = true;
					}
				}

				// Without such an executor a champion killer is paid directly, and a summoned
				// creature's kill pays its owner; attacker is reassigned to that champion so the
				// shared rewards below skip it.
				if(have_executor == false) {
					if(attacker.unitType == EUnitType.UT_CHAMP || attacker.unitType == EUnitType.UT_SUMMON_CREATURE) {
						if(attacker.unitType == EUnitType.UT_SUMMON_CREATURE) {
							ClSummon attacker_minion = attacker as ClSummon;
							attacker_champ = attacker_minion.owner;

						} else {
							attacker_champ = attacker as ClChamp;
						}

						attacker_champ.GetGold(addGold, deathUnit);
						attacker_champ.GetEXP(addExp);
						attacker = attacker_champ;

						if(attacker_champ.unitID == EUnitID.UIDC_Grim) {
							(attacker_champ as ClGrim).OnKilledUnit(deathUnit);
						}

						have_executor = true;
					} else if(attacker.unitType == EUnitType.UT_MINION || attacker.unitType == EUnitType.UT_MINION_RANGE) {
						if(attacker.teamType == ETeamType.TT_BLUE) {
							attacker_champ = (ClChamp)Instance().currentControlUnit;

							if(attacker_champ) {
								attacker_champ.GetGold(ClBuildingBonus.GetUnion(attacker_champ.teamType), null);
							}
						} else if(attacker.teamType == ETeamType.TT_RED) {
							attacker_champ = (ClChamp)Instance().enemyChamp;

							if(attacker_champ) {
								attacker_champ.GetGold(ClBuildingBonus.GetUnion(attacker_champ.teamType), null);
							}
						}
					}
				}
			} else {
				// For non-champion deaths the same payout rule applies, with the summon owner's
				// ClChamp component taking the reward.
				if(attacker.unitType == EUnitType.UT_CHAMP || attacker.unitType == EUnitType.UT_SUMMON_CREATURE) {
					if(attacker.unitType == EUnitType.UT_CHAMP) {
						attacker_champ = attacker.GetComponent<ClChamp>();
					} else if( attacker.unitType == EUnitType.UT_SUMMON_CREATURE) {
						ClSummon attacker_minion = attacker as ClSummon;
						attacker_champ = attacker_minion.owner.GetComponent<ClChamp>();
					}
					
					attacker_champ.GetGold(addGold, deathUnit);
					attacker_champ.GetEXP(addExp);
					attacker = attacker_champ;

					if(attacker_champ.unitID == EUnitID.UIDC_Grim) {
						(attacker_champ as ClGrim).OnKilledUnit(deathUnit);
					}
				} else if(attacker.unitType == EUnitType.UT_MINION || attacker.unitType == EUnitType.UT_MINION_RANGE) {
					// Here only a blue minion's kill pays the Union bonus to currentControlUnit; a
					// red minion's kill pays nothing.
					if(attacker.teamType == ETeamType.TT_BLUE) {
						attacker_champ = (ClChamp)Instance().currentControlUnit;
						
						attacker_champ.GetGold(ClBuildingBonus.GetUnion(attacker_champ.teamType), null);
					}
				}
			}
		}

		// A turret's full reward goes to every champion of the opposite team, whatever its
		// distance or state, apart from the killer already paid.
		if(deathUnit.unitType == EUnitType.UT_TURRET ) {
			if(deathUnit.teamType == ETeamType.TT_BLUE) {
				foreach(ClChamp unit in listChampTeamRed) {
					// The champion paid in full above (attacker now points at it, also for a summon's
					// owner or a forced executor) is skipped, so it is not paid twice.
					if(unit != attacker) {
						unit.GetGold(addGold, null);
						unit.GetEXP(addExp);
					}
				}

				// The turret leaves its team's list; when that list becomes empty, the same team's
				// champions no longer have to stay behind the front line.
				listTurretTeamBlue.Remove(deathUnit);

				if(listTurretTeamBlue.Count == 0) {
					foreach(ClChamp unit in listChampTeamBlue) {
						unit.stayBehindFrontLine = false;
					}
				}
			}	else if(deathUnit.teamType == ETeamType.TT_RED) {
				foreach(ClChamp unit in listChampTeamBlue) {
					if(unit != attacker) {
						unit.GetGold(addGold, null);
						unit.GetEXP(addExp);
					}
				}

				// Mirror of the blue branch for a red turret.
				listTurretTeamRed.Remove(deathUnit);

				if(listTurretTeamRed.Count == 0) {
					foreach(ClChamp unit in listChampTeamRed) {
						unit.stayBehindFrontLine = false;
					}
				}
			}
		} else if(deathUnit.unitType == EUnitType.UT_NEXUS) {
			// A nexus death pays the fixed 400 gold and 100 experience to each opposing champion
			// except the killer, with no list to update.
			if(deathUnit.teamType == ETeamType.TT_BLUE) {
				foreach(ClChamp unit in listChampTeamRed) {
					if(unit != attacker) {
						unit.GetGold(addGold, null);
						unit.GetEXP(addExp);
					}
				}
			} else if(deathUnit.teamType == ETeamType.TT_RED) {
				foreach(ClChamp unit in listChampTeamBlue) {
					if(unit != attacker) {
						unit.GetGold(addGold, null);
						unit.GetEXP(addExp);
					}
				}
			}
		} else {
			// near champs
			if(deathUnit.teamType == ETeamType.TT_BLUE) {
				// Minion and champion deaths share experience only, not gold, with opposing
				// champions that are alive and near enough.
				foreach(ClChamp champ in listChampTeamRed) {
					// Dead champions and the champion paid in full above (attacker now points at it)
					// get no shared experience.
					if(champ.unitState != EUnitState.US_DEAD && champ != attacker) {
						// Edge-to-edge distance: centers 6 apart with radii 0.5 and 1 gives 4.5,
						// which counts if EXPRange is above 4.5.
						float distance = (champ.myTransform.position - deathUnit.myTransform.position).magnitude - champ.unitRadius - deathUnit.unitRadius;
						
						if(distance < EXPRange) {
							champ.GetEXP(addExp);
						}
					}
				}
			} else if(deathUnit.teamType == ETeamType.TT_RED) {
				foreach(ClChamp champ in listChampTeamBlue) {				
					if(champ.unitState != EUnitState.US_DEAD && champ != attacker) {
						float distance = (champ.myTransform.position - deathUnit.myTransform.position).magnitude - champ.unitRadius - deathUnit.unitRadius;
						
						if(distance < EXPRange) {
							champ.GetEXP(addExp);
						}
					}
				}
			}

			// Minion and champion deaths are reported to every DoomCaster on both teams. Each call
			// can set isResetRebirthTime; none clears what the Phoenix branch or another call set.
			foreach(ClChamp _unit in listChampTeamRed) {
				if(_unit.unitID == EUnitID.UIDC_DoomCaster) {
					(_unit as ClDoomCaster).OnUnitDeath(deathUnit, out isInstantRespawn);
					isResetRebirthTime |= isInstantRespawn;
				}

                // Aeshma
                if ((int)_unit.unitID == 0)
                {
                    (_unit as ClAeshma).OnUnitDeath(deathUnit);
                }
			}

			foreach(ClChamp _unit in listChampTeamBlue) {
				if(_unit.unitID == EUnitID.UIDC_DoomCaster) {
					(_unit as ClDoomCaster).OnUnitDeath(deathUnit, out isInstantRespawn);
					isResetRebirthTime |= isInstantRespawn;
				}

                // Aeshma
                if ((int)_unit.unitID == 0)
                {
                    (_unit as ClAeshma).OnUnitDeath(deathUnit);
                }
			}
		}

		// After Phoenix or a DoomCaster reset this block is skipped; otherwise the Tao School
		// bonus removes a fraction of the timer, so 0.2 turns 30 seconds into 24.
		if(isResetRebirthTime == false) {
			// organize respawn
			deathUnit.unitStateEndTime -= deathUnit.unitStateEndTime * (ClBuildingBonus.GetTaoSchool(deathUnit.teamType));

			if(deathUnit == currentControlUnit) {
				heroInfoUiManager.AddDeathCnt();

				// Dungeon deaths still count toward the death total but show no rebirth message.
				if(missionInfo.type != MissionInfo.Type.Dungeon) {
					CreateRebirthMsg(deathUnit, deathUnit.unitStateEndTime);
				}
			}

			// clear path
			smallTileInfo[deathUnit.smallTileIndexZ, deathUnit.smallTileIndexX].pathType &= ~EPathType.PATH_OBSTACLE_UNIT;
			// Both the obstacle flag and the standing-unit reference are dropped from the tile the
			// unit occupied.
			smallTileInfo[deathUnit.smallTileIndexZ, deathUnit.smallTileIndexX].standingUnit = null;

			// teamClosestUnit is indexed by team value minus one and is cleared only if it pointed
			// at the dead unit.
			if(teamClosestUnit[(int)deathUnit.teamType -1] == deathUnit) {
				teamClosestUnit[(int)deathUnit.teamType -1] = null;
			}
		}
	}
	
	/// <summary>
	/// Gets the area unit.
	/// </summary>
	/// <returns>The area unit.</returns>
	/// <param name="calcPos">Calc position.</param>
	/// <param name="calcRadius">Calc radius.</param>
	/// <param name="range">Range.</param>
	/// <param name="targetType">Unit types that you want to get.</param>
	/// <param name="targetTeamType">Teams that you want to get.</param>
	public List<ClUnit> GetAreaUnit(Vector3 calcPos, float calcRadius, float range, EUnitType targetType, ETeamType targetTeamType)
	{
		// Collects units of every team flagged in targetTeamType that are neither dead nor
		// US_DONT, whose type fits targetType and whose edge lies within range of the circle at
		// calcPos.
		List<ClUnit> retUnit = new List<ClUnit>();

		// check blue team
		if ((targetTeamType & ETeamType.TT_BLUE) == ETeamType.TT_BLUE)
		{
			foreach (ClUnit unit in listUnitTeamBlue)
			{
				if (unit.unitState == EUnitState.US_DEAD || unit.unitState == EUnitState.US_DONT)
				{
					continue;
				}

				// A unit passes only if all of its type bits lie inside targetType, unlike
				// FindAttackableEnemyUnit, which accepts any shared bit.
				if ((unit.unitType & targetType) != unit.unitType)
				{
					continue;
				}

				// Overlapping shapes give a negative distance, so they pass any positive range.
				float distance = (unit.myTransform.position - calcPos).magnitude - unit.unitRadius - calcRadius;

				if (distance < range)
				{
					retUnit.Add(unit);
				}
			}
		}
		if ((targetTeamType & ETeamType.TT_RED) == ETeamType.TT_RED)
		{
			foreach (ClUnit unit in listUnitTeamRed)
			{
				if (unit.unitState == EUnitState.US_DEAD || unit.unitState == EUnitState.US_DONT)
				{
					continue;
				}

				if ((unit.unitType & targetType) != unit.unitType)
				{
					continue;
				}

				float distance = (unit.myTransform.position - calcPos).magnitude - unit.unitRadius - calcRadius;

				if (distance < range)
				{
					retUnit.Add(unit);
				}
			}
		}
		if ((targetTeamType & ETeamType.TT_NEUTRAL) == ETeamType.TT_NEUTRAL)
		{
			foreach (ClUnit unit in listNeutral)
			{
				if (unit.unitState == EUnitState.US_DEAD || unit.unitState == EUnitState.US_DONT)
				{
					continue;
				}

				if ((unit.unitType & targetType) != unit.unitType)
				{
					continue;
				}

				float distance = (unit.myTransform.position - calcPos).magnitude - unit.unitRadius - calcRadius;

				if (distance < range)
				{
					retUnit.Add(unit);
				}
			}
		}


		// The list is empty, never null, when no team flag matches or no unit qualifies.
		return retUnit;
	}

	/// <summary>
	/// Finds the attackable enemy unit.
	/// </summary>
	/// <returns>The attackable enemy unit.</returns>
	/// <param name="u">U.</param>
	/// <param name="enemyType">Enemy type.</param>
	public ClUnit FindAttackableEnemyUnit(ClUnit u, EUnitType enemyType) {
		// A blue unit searches listSightTeamRed and a red unit listSightTeamBlue; a unit of any
		// other team gets null.
		List<ClUnit> listUnit = null;

		if(u.teamType == ETeamType.TT_BLUE) {
			listUnit = listSightTeamRed;
		} else if(u.teamType == ETeamType.TT_RED) {
			listUnit = listSightTeamBlue;
		} else {
			return null;
		}

		float shortDistance = float.MaxValue;
		ClUnit shortUnit = null;

		foreach(ClUnit unit in listUnit) {
			if(unit.unitState == EUnitState.US_DEAD || unit.unitState == EUnitState.US_DONT) {
				continue;
			}

			// Any shared type bit is enough here.
			if( (unit.unitType & enemyType) == 0 ) {
				continue;
			}

			// The candidate must be closer than u.responseRange edge to edge, and the nearest such
			// unit wins.
			float distance = (unit.myTransform.position - u.myTransform.position).magnitude - u.unitRadius - unit.unitRadius;

			if(distance < u.responseRange) {
				if(distance < shortDistance) {
					// A nexus is skipped while any linked turret is non-null and not dead, so it
					// becomes a target only after all of them have fallen.
					if( unit.unitType == EUnitType.UT_NEXUS) {
						bool haveAlive = false;
						foreach(ClUnit tempUnit in (unit as ClNexus).linkTurretList) {
							if(tempUnit != null && tempUnit.unitState != EUnitState.US_DEAD) {
								haveAlive = true;
								break;
							}
						}

						if(haveAlive == true) {
							continue;
						}
					}

					shortDistance = distance;
					shortUnit = unit;
				}
			}
		}

		// Null when no unit qualifies.
		return shortUnit;
	}

	public void DrawEditRangeMesh( Vector3 pos, float range, float line_width, Color color) {
		editAreaMesh.UpdateSkillArea(pos, range, line_width, color);
	}

	public void HideEditRangeMesh() {
		editAreaMesh.HideEditArea();
	}

	public void DrawSkillRange(ClUnit champUnit) {
		// Aiming states draw both the range ring and a cursor; once selectedSkillStatus leaves
		// them but lastSelectedSkillStatus is still set, only the ring keeps being drawn until
		// HideSkillAreaProcess resets it.
		if(selectedSkillStatus == ESkillUIStatus.ST_GROUND_READY ||
			selectedSkillStatus == ESkillUIStatus.ST_GROUND_BOX_READY ||
			selectedSkillStatus == ESkillUIStatus.ST_GROUND_SECTOR_READY ||
		  	selectedSkillStatus == ESkillUIStatus.ST_TARGET_READY ||
		    selectedSkillStatus == ESkillUIStatus.ST_TARGET_SECTOR_READY )
		{
			DrawSkillArea(champUnit);
			DrawSkillCursor((ClChamp)champUnit);
		} else if(selectedSkillStatus == ESkillUIStatus.ST_DIRECTION_READY ||
		          selectedSkillStatus == ESkillUIStatus.ST_DIRECTION_SECTOR_READY )
		{
			DrawSkillArea(champUnit);
			DrawSkillCursor((ClChamp)champUnit);
		} else if(lastSelectedSkillStatus != ESkillUIStatus.ST_NONE) {
			DrawSkillArea(champUnit);
		}
		
	}

	public void SetGrayScaleEffect(bool grayScaleEffectOn) {
		// Without a grayscale effect the call does nothing.
		if( grayScaleEffect != null) {
			grayScaleEffect.enabled = grayScaleEffectOn;
		}
	}

	void DrawSkillArea(ClUnit champUnit) {
		ClChamp champ = (ClChamp)champUnit;

		// The ring adds two unit radii plus 0.5 to the skill range: range 5 and radius 0.6 give
		// 6.7.
		float additionalRange = champ.unitRadius + champ.unitRadius + 0.5f;  // 0.5 is base skill small add
		float skillRange = champ.currentSkillRange + additionalRange;

		// 공격 가능한 범위 공격가능 사각지대 회색 원
		Vector3 effectTransform = currentControlUnit.myTransform.position;
		effectTransform.y += 0.1f;

		// The ring is centered on champUnit with a 0.05 line width, a cyan outline and a faint
		// fill.
		skillAreaMesh.UpdateSkillArea(champUnit.myTransform.position, skillRange, 0.05f, new Color(0f, 0.83f, 1f, 1f), new Color(0.33f, 0.658f, 0.847f, 0.1f));
	

		// 부채꼴 모양은 유닛의 위치가 중점으로 피봇 아이템이 설정되지 않아서
		// 위치 계산해서 매프레임 넣어주자.
		
		// 부채꼴은 영웅 캐릭터 기준으로
		if(lastSelectedSkillStatus == ESkillUIStatus.ST_GROUND_SECTOR_READY) {
			Vector3 lastSelectedDirection = champ.myTransform.forward;
			lastSelectedDirection.Normalize();
			
			// A champion at the origin facing +Z with radius 0.5 places the cursor at (0,
			// skillHeightOffset, 0.5).
			Vector3 newPos = champ.myTransform.position + (lastSelectedDirection * champ.unitRadius);
			newPos.y += skillHeightOffset;
			skillGroundSectorAreaCursorMeshTransform.position = newPos;
		}
	}
	
	/// <summary>
	/// Draw skill cursor which user is trying to use skill
	/// </summary>
	/// <param name="champ">Champ.</param>
	void DrawSkillCursor(ClChamp champ) {
		// Cancels a pending delayed HideSkillArea so it cannot wipe the cursor shown now.
		StopCoroutine("HideSkillArea");
		drawSkillCursorOn = true;

		// The cursor range adds only one radius plus 0.5, so range 5 and radius 0.6 give 6.1, less
		// than the ring's 6.7.
		float additionalRange = champ.unitRadius + 0.5f;		
		float skillRange = champ.currentSkillRange + additionalRange;
		
		Vector3 lookDirection = champ.myTransform.forward;
		lookDirection.Normalize();
		
		// All six cursor renderers are switched off first, so at most one is visible after the
		// branch chain below.
		Renderer renderer = skillTargetCursorMeshTransform.renderer;
		skillGroundSectorAreaCursorMeshTransform.renderer.enabled = false;
		skillGroundBoxAreaCursorMeshTransform.renderer.enabled = false;
		skillSectorCursorMeshTransform.renderer.enabled = false;
		skillDirectionCursorMeshTransform.renderer.enabled = false;
		skillGroundAreaCursorMeshTransform.renderer.enabled = false;
		renderer.enabled = false;
		
		// Each test accepts the current or the remembered status and the first match wins: with
		// selected ST_GROUND_READY and last ST_TARGET_READY, the target cursor is shown.
		if(selectedSkillStatus == ESkillUIStatus.ST_TARGET_READY || lastSelectedSkillStatus == ESkillUIStatus.ST_TARGET_READY) {
			skillTargetCursorMeshTransform.renderer.enabled = true;
			
			Vector3 newPos = champ.myTransform.position + lookDirection * skillRange;
			newPos.y += skillHeightOffset;
			skillTargetCursorMeshTransform.position = newPos;
			skillTargetCursorMeshTransform.localScale = Vector3.one;
			
		} else if(selectedSkillStatus == ESkillUIStatus.ST_TARGET_SECTOR_READY || lastSelectedSkillStatus == ESkillUIStatus.ST_TARGET_SECTOR_READY) {
			// Sector cursors are scaled to a diameter: (3 + 0.5 + 0.5) × 2 gives 8 for valid range
			// 3 and radius 0.5.
			float scale = (champ.skillValidAttackRange[champ.currentSkillID] + additionalRange) * 2;
			
			skillSectorCursorMeshTransform.renderer.enabled = true;
			Vector3 newPos = champ.myTransform.position + (lookDirection * champ.unitRadius);
			newPos.y += skillHeightOffset;
			skillSectorCursorMeshTransform.position = newPos;
			skillSectorCursorMeshTransform.localScale = new Vector3(scale, 1f, scale);
			
			// The mesh takes the champion's rotation turned a further 90 degrees about the
			// vertical axis, as RotationCursor does later.
			skillSectorCursorMeshTransform.rotation = Quaternion.AngleAxis(90, Vector3.up) * champ.myTransform.rotation;
		} else if(selectedSkillStatus == ESkillUIStatus.ST_GROUND_READY || lastSelectedSkillStatus == ESkillUIStatus.ST_GROUND_READY) {
			float scale = (champ.skillValidAttackRange[champ.currentSkillID] + additionalRange) * 2;
			
			skillGroundAreaCursorMeshTransform.renderer.enabled = true;
			Vector3 newPos = champ.myTransform.position + (lookDirection * skillRange);
			newPos.y += skillHeightOffset;
			skillGroundAreaCursorMeshTransform.position = newPos;
			skillGroundAreaCursorMeshTransform.localScale = new Vector3(scale, 1f, scale);
		} else if(selectedSkillStatus == ESkillUIStatus.ST_GROUND_BOX_READY || lastSelectedSkillStatus == ESkillUIStatus.ST_GROUND_BOX_READY) {
			// The box cursor uses the undoubled value and sits centered on the champion.
			float scale = (champ.skillValidAttackRange[champ.currentSkillID] + additionalRange);
			
			skillGroundBoxAreaCursorMeshTransform.renderer.enabled = true;
			Vector3 newPos = champ.myTransform.position;
			newPos.y += skillHeightOffset;
			skillGroundBoxAreaCursorMeshTransform.position = newPos;
			skillGroundBoxAreaCursorMeshTransform.localScale = new Vector3(scale, 1f, scale);
		} else if(selectedSkillStatus == ESkillUIStatus.ST_GROUND_SECTOR_READY || lastSelectedSkillStatus == ESkillUIStatus.ST_GROUND_SECTOR_READY) {
			float scale = (champ.skillValidAttackRange[champ.currentSkillID] + additionalRange) * 2;
			skillGroundSectorAreaCursorMeshTransform.renderer.enabled = true;
			Vector3 newPos = champ.myTransform.position + (lookDirection * champ.unitRadius);
			newPos.y += skillHeightOffset;
			skillGroundSectorAreaCursorMeshTransform.position = newPos;
			
			// The ground sector gets an extra 0.5 on both horizontal axes.
			skillGroundSectorAreaCursorMeshTransform.localScale = new Vector3(scale + 0.5f, 1f, scale + 0.5f);
			
			Quaternion quat = Quaternion.AngleAxis(90, Vector3.up) * champ.myTransform.rotation;
			skillGroundSectorAreaCursorMeshTransform.rotation = quat;
		} else if(selectedSkillStatus == ESkillUIStatus.ST_DIRECTION_READY || lastSelectedSkillStatus == ESkillUIStatus.ST_DIRECTION_READY) {
			float halfScale = champ.skillValidAttackRange[champ.currentSkillID] + additionalRange;

			skillDirectionCursorMeshTransform.renderer.enabled = true;
			Vector3 newPos = champ.myTransform.position;
			newPos.y += skillHeightOffset;
			skillDirectionCursorMeshTransform.position = newPos;
			// The direction cursor is skillRange long on its local X axis and directionSkillWidth
			// wide on Z.
			skillDirectionCursorMeshTransform.localScale = new Vector3(skillRange, 1f, champ.directionSkillWidth);		// skillRange = range + radius
			
			Quaternion quat = Quaternion.AngleAxis(90, Vector3.up) * champ.myTransform.rotation;
			skillDirectionCursorMeshTransform.rotation = quat;
		} else if(selectedSkillStatus == ESkillUIStatus.ST_DIRECTION_SECTOR_READY || lastSelectedSkillStatus == ESkillUIStatus.ST_DIRECTION_SECTOR_READY) {
			float scale = (champ.skillValidAttackRange[champ.currentSkillID] + additionalRange) * 2;
			
			skillSectorCursorMeshTransform.renderer.enabled = true;
			Vector3 newPos = champ.myTransform.position + (lookDirection * champ.unitRadius);
			newPos.y += skillHeightOffset;
			skillSectorCursorMeshTransform.position = newPos;
			skillSectorCursorMeshTransform.localScale = new Vector3(scale, 1f, scale);
			
			Quaternion quat = Quaternion.AngleAxis(90, Vector3.up) * champ.myTransform.rotation;
			skillSectorCursorMeshTransform.rotation = quat;
		}

		// Remembering the status lets later calls keep drawing after selectedSkillStatus has moved
		// on.
		lastSelectedSkillStatus = selectedSkillStatus;
	}
	
	/// <summary>
	/// Updates the skill cursor position.
	/// </summary>
	/// <param name="unit">Unit.</param>
	/// <param name="movePos">Move position.</param>
	public void UpdateSkillCursorPosition(ClUnit unit, Vector3 movePos) {
		// Acts only for the controlled unit, only while a cursor is drawn and a status is
		// remembered.
		if(unit != currentControlUnit) {
			return ;
		}
		
		if(drawSkillCursorOn == false) {
			return ;
		}
		
		if(lastSelectedSkillStatus == ESkillUIStatus.ST_NONE) {
			return ;
		}
		
		// Saved because DrawSkillCursor overwrites lastSelectedSkillStatus with
		// selectedSkillStatus.
		ESkillUIStatus oldStatus = lastSelectedSkillStatus;
		DrawSkillArea(unit);
		DrawSkillCursor((ClChamp)unit);
		// The height is set to skillHeightOffset outright, not added to movePos.
		movePos.y = skillHeightOffset;
		
		// The target cursor follows movePos and, when the unit has a target, is scaled to that
		// target's diameter.
		if(oldStatus == ESkillUIStatus.ST_TARGET_READY || oldStatus == ESkillUIStatus.ST_TARGET_SECTOR_READY) {
			skillTargetCursorMeshTransform.position = movePos;		
			if(unit.targetUnit) {
				float radius = unit.targetUnit.unitRadius * 2;
				skillTargetCursorMeshTransform.localScale = new Vector3(radius, 1f, radius);
			}
		} else if(oldStatus == ESkillUIStatus.ST_GROUND_READY || oldStatus == ESkillUIStatus.ST_GROUND_BOX_READY || oldStatus == ESkillUIStatus.ST_GROUND_SECTOR_READY) {
			skillGroundAreaCursorMeshTransform.position = movePos;
			skillGroundSectorAreaCursorMeshTransform.position = unit.myTransform.position;
		}
		
		// Restarting keeps a single RotationCursor loop running.
		StopCoroutine("RotationCursor");
		StartCoroutine("RotationCursor");
	}
	
	public void SKillCursorScaleAnimation() {
		// scaleEaseOutExpoForSkillCursor must hold at least five entries; HideSkillAreaProcess
		// stops the same five.
		for(int i = 0; i < 5; i++) {
			scaleEaseOutExpoForSkillCursor[i].Play(0.2f);
		}
	}
	
	/// <summary>
	/// Processing skill cursor rotation
	/// Book some effect isn't rotation by attached ClRotation, that is why IEnumarator is here. 
	/// </summary>
	/// <returns>The cursor.</returns>
	IEnumerator RotationCursor() {
		yield return null; // wait one frame for skillDirection transform has value
		
		// The champion is read once, after the one-frame wait.
		ClChamp champ = (ClChamp)currentControlUnit;
		
		float additionalRange = champ.unitRadius + 0.5f;		
		float skillRange = champ.currentSkillRange + additionalRange;
		
		// Runs until HideSkillAreaProcess clears drawSkillCursorOn, resuming at most once per
		// frame after each 0.01 second wait.
		while(drawSkillCursorOn == true) {
			yield return new WaitForSeconds(0.01f);
			
			Vector3 lookDirection = champ.myTransform.forward;
			lookDirection.Normalize();
			
			// for sector effect
			Vector3 newPos = champ.myTransform.position + (lookDirection * champ.unitRadius);
			newPos.y += skillHeightOffset;
			skillSectorCursorMeshTransform.position = newPos;
			
			Quaternion quat = Quaternion.AngleAxis(90, Vector3.up) * champ.myTransform.rotation;
			
			skillGroundSectorAreaCursorMeshTransform.rotation = quat;
			skillSectorCursorMeshTransform.rotation = quat;
			skillDirectionCursorMeshTransform.rotation = quat;
		}
	}
	
	/// <summary>
	/// Delayed hide; DrawSkillCursor cancels a pending one by its name.
	/// </summary>
	IEnumerator HideSkillArea(float delayTime) {
		yield return new WaitForSeconds(delayTime);
		
		HideSkillAreaProcess();
	}
	
	/// <summary>
	/// Full reset: stops the scale animations, hides the ring and all six cursors, zeroes their
	/// positions and scales, ends RotationCursor via drawSkillCursorOn and clears the status that
	/// UpdateSkillCursorPosition and DrawSkillRange's fallback depend on.
	/// </summary>
	public void HideSkillAreaProcess() {
		for(int i = 0; i < 5; i++) {
			scaleEaseOutExpoForSkillCursor[i].Stop();
		}

		skillAreaMesh.HideSkillArea();
		skillTargetCursorMeshTransform.renderer.enabled = false;
		skillGroundSectorAreaCursorMeshTransform.renderer.enabled = false;
		skillGroundBoxAreaCursorMeshTransform.renderer.enabled = false;
		skillSectorCursorMeshTransform.renderer.enabled = false;
		skillDirectionCursorMeshTransform.renderer.enabled = false;
		skillGroundAreaCursorMeshTransform.renderer.enabled = false;

		skillTargetCursorMeshTransform.position = skillGroundSectorAreaCursorMeshTransform.position = skillGroundBoxAreaCursorMeshTransform.position = 
		skillSectorCursorMeshTransform.position = skillDirectionCursorMeshTransform.position = skillGroundAreaCursorMeshTransform.position
			= Vector3.zero;
					
		skillTargetCursorMeshTransform.localScale = skillGroundSectorAreaCursorMeshTransform.localScale = skillGroundBoxAreaCursorMeshTransform.localScale =
		skillSectorCursorMeshTransform.localScale = skillDirectionCursorMeshTransform.localScale = skillGroundAreaCursorMeshTransform.localScale
			= Vector3.zero;

		drawSkillCursorOn = false;
		lastSelectedSkillStatus = ESkillUIStatus.ST_NONE;
	}
	
	public void DrawSelectionImg(Vector3 pos, Vector3 scale) {
		// The selection image is raised 0.1 above pos.
		Vector3 mpos = pos;
		mpos.y = mpos.y + 0.1f;
		targetSelectionImgTransform.position = mpos;
		targetSelectionImgTransform.localScale = scale;
	}
	
	public void CreateInGameText(GameObject _3dObject, UITEXTTYPE uiTextType, int numberValue) {
		// Nothing is created when the ingameText setting is off.
		if(SettingsMan.Instance.ingameText) {
			UiTextShowProcess uiTextShowProcess = CreateInGameTextProcess(_3dObject, uiTextType);
			
			uiTextShowProcess.ShowText(numberValue);
		}
	}
	
	public void CreateInGameText(GameObject _3dObject, UITEXTTYPE uiTextType) {
		if(SettingsMan.Instance.ingameText) {
			UiTextShowProcess uiTextShowProcess = CreateInGameTextProcess(_3dObject, uiTextType);
			
			uiTextShowProcess.ShowText(-1);
		}
	}
	
	public UiTextShowProcess CreateInGameStageTitleText(int stageID) {
		// The stage title is anchored to this game object and is shown whatever the ingameText
		// setting.
		UiTextShowProcess uiTextShowProcess = CreateInGameTextProcess(gameObject, UITEXTTYPE.STAGETITLE);

		uiTextShowProcess.ShowText(-1);
		// For stage 7 the text is "Mission_7", a newline, the localized "Mission_7_Title" and four
		// newlines; every underscore then becomes a space, including any inside the localized
		// title.
		string missionName = "Mission_" + stageID;
		missionName = missionName + "\n" + Localization.instance.Get(missionName + "_Title") + "\n\n\n\n";
		missionName = missionName.Replace("_", " ");
		uiTextShowProcess.SetText(missionName);
		return uiTextShowProcess;
	}	

	UiTextShowProcess CreateInGameTextProcess(GameObject _3dObject, UITEXTTYPE uiTextType) {
		// The prefab name comes from the enum name, so STAGETITLE loads "text_STAGETITLE".
		string tempStr = "text_";
		
		tempStr += uiTextType.ToString();
		
		GameObject obj = CreateInGameEtcNguiObject(tempStr);
		UiTextShowProcess uiTextShowProcess = obj.GetComponent<UiTextShowProcess>();
		uiTextShowProcess.Init(_3dObject);
		
		return uiTextShowProcess;
	}
	
	void CreateRebirthMsg(ClUnit deathUnit, float rebirthTime) {
		GameObject node = CreateInGameNguiObject("RebirthAnchor");
		
		UIAnchor anchor = node.GetComponent<UIAnchor>();
		
		// The anchor borrows the camera of uiSimpleTargetHero's UIAnchor.
		anchor.uiCamera = uiSimpleTargetHero.GetComponent<UIAnchor>().uiCamera;
		
		SetScaleByResolution(node.transform, 3f, 1.5f, 1.1f, 1.0f, 0.9f);
		
		RebirthMsg rebirthMsg = node.GetComponentInChildren<RebirthMsg>();
		rebirthMsg.Init(deathUnit);
		rebirthMsg.ShowRibrthMsg(rebirthTime);
	}

	void CreateFpsText() {
		GameObject node = CreateInGameNguiObject("FpsAnchor");
		SetScaleByResolution(node.transform, 3f, 1.5f, 1.0f, 1.0f, 0.9f);
	}
	
	public GameObject CreateInGameNguiObject(string prefabName) {
		// NGUITools.AddChild places the node under the in-game panel, and the parent is assigned
		// once more afterwards.
		GameObject node = NGUITools.AddChild(inGameUiPanelTransform.gameObject, Resources.Load(prefabName) as GameObject);
		Transform t = node.transform;
		t.parent = inGameUiPanelTransform;
		
		return node;
	}
	
	GameObject CreateInGameEtcNguiObject(string prefabName) {
		// Created as a child of the main in-game panel, then reparented to
		// inGameUiEtcPanelTransform.
		GameObject node = NGUITools.AddChild(inGameUiPanelTransform.gameObject, Resources.Load(prefabName) as GameObject);
		Transform t = node.transform;
		t.parent = inGameUiEtcPanelTransform;
		
		return node;
	}
	
	public GameObject CreateInGameObject(GameObject _3dObject, string prefabName) {
		// The object's localPosition raised by 0.5 is passed to Instantiate as a world position;
		// assigning the parent afterwards keeps that world position.
		Vector3 position = new Vector3(_3dObject.transform.localPosition.x, _3dObject.transform.localPosition.y + 0.5f, _3dObject.transform.localPosition.z);
		GameObject node = Instantiate(Resources.Load(prefabName), position, Quaternion.identity) as GameObject;
		
		Transform t = node.transform;
		t.parent = _3dObject.transform;
		
		return node;
	}
	
	public GameObject CreateInGameObject_Destroy(GameObject _3dObject, string prefabName, float time) {
		Vector3 position = new Vector3(_3dObject.transform.localPosition.x, _3dObject.transform.localPosition.y + 0.5f, _3dObject.transform.localPosition.z);
		GameObject node = Instantiate(Resources.Load(prefabName), position, Quaternion.identity) as GameObject;
		
		Transform t = node.transform;
		t.parent = _3dObject.transform;
		// Same spawn as CreateInGameObject, with Destory_Object started for the node and the given
		// time.
		StartCoroutine(Destory_Object(node, time));
		return node;
	}
}
