/*
 * Spawns units and projectiles into the match, sets up hero AI and brings dead champions back.
 * SpawnUnit instantiates a prefab and finds its unit component. It then inserts animation events
 * once per unit info, registers the unit in dicUnits and the team and champion lists, sets its
 * physics layer, applies bonuses, and builds its HP bar and minimap icon. DestroyUnit removes the
 * unit from those same collections. The projectile spawners share CreateProjectileObject and use
 * the projectile layer to choose which team's units the new projectile ignores in physics.
 * RespawnChampProcess uses the same smallTileInfo grid, nexus targets and dicUnits that spawning
 * fills.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///    ClGame 클래스
///    마스터 게임 클래스로 인게임의 환경설정과 총괄을 맡는다.
/// </summary>
public partial class ClGame : MonoBehaviour {
	//---------------------------------------------------------------------------------------------------
	// 추가적인 멤버함수
	//---------------------------------------------------------------------------------------------------
	#region MonoBehaviourFuncs
	private void CreateMinimapIcon(ClUnit unit, UNIT_TYPE unitType, ETeamType teamType)
	{
		// The path is built from pieces. A red hero gives "Minimap/MinimapHero_Red" and a neutral
		// unit gives "Minimap/MinimapMinion_Neutral". A type outside the four listed keeps only
		// the base name plus a team suffix.
		string resourcePath = "Minimap/Minimap";
		if (unitType == UNIT_TYPE.HERO) {
			resourcePath		+= "Hero";
		}
		else if (unitType == UNIT_TYPE.MINION || unitType == UNIT_TYPE.NEUTRAL) {
			resourcePath		+= "Minion";
		}
		else if (unitType == UNIT_TYPE.NEXUS) {
			resourcePath		+= "Nexus";
		}
		else if (unitType == UNIT_TYPE.TURRET) {
			resourcePath		+= "Turret";
		}
		
		// Neutral units get "_Neutral" whatever their team. A non-neutral unit on neither blue nor
		// red gets no team suffix.
		if (unitType != UNIT_TYPE.NEUTRAL)
		{
			if (teamType == ETeamType.TT_BLUE) {
				resourcePath	+= "_Blue";
			}
			else if (teamType == ETeamType.TT_RED) {
				resourcePath	+= "_Red";
			}
		}
		else {
			resourcePath		+= "_Neutral";
		}

		// AddChild first places the icon under the in-game UI panel. The next lines move it under
		// the minimap anchor's "Pivot" child, so the icon is positioned in the minimap's space.
		GameObject obj = NGUITools.AddChild(inGameUiPanelTransform.gameObject, Resources.Load(resourcePath) as GameObject);
		Transform objTransform = obj.transform;
		
		Transform inGameUiMinimapPivot = inGameMinimapAnchorTransform.Find("Pivot").transform;
		objTransform.parent= inGameUiMinimapPivot;
		
		PositionToMinimapPos unitMinimapPos = obj.GetComponent<PositionToMinimapPos>();

		// Scale and minimap tracking values depend on the unit type. A type outside these four
		// branches gets no scale change and no Init call, so its icon never follows the unit.
		if (unitType == UNIT_TYPE.HERO) {
			SetScaleByResolution(objTransform, 11.0f, 10.5f, 7.0f, 7.0f, 6.5f);
			unitMinimapPos.Init(unit, unit.myTransform, GetWorldMapWidth(), GetWorldMapHeight(), 0.1f, 7.0f);
		}
		else if (unitType == UNIT_TYPE.MINION || unitType == UNIT_TYPE.NEUTRAL) {
			SetScaleByResolution(objTransform, 8.0f, 6.5f, 3.0f, 3.0f, 2.5f);
			unitMinimapPos.Init(unit, unit.myTransform, GetWorldMapWidth(), GetWorldMapHeight(), 0.08f, 3.0f);
		}
		else if (unitType == UNIT_TYPE.NEXUS) {
			SetScaleByResolution(objTransform, 23.5f, 22.5f, 15.0f, 15.0f, 14.5f);
			unitMinimapPos.Init(unit, unit.myTransform, GetWorldMapWidth(), GetWorldMapHeight(), 0.1f, 15.0f);
		}
		else if (unitType == UNIT_TYPE.TURRET) {
			SetScaleByResolution(objTransform, 16.5f, 15.0f, 10.0f, 10f, 9.5f);
			unitMinimapPos.Init(unit, unit.myTransform, GetWorldMapWidth(), GetWorldMapHeight(), 0.1f, 10.0f);
		}
	}

	/// <summary>
	/// The sprite name is the enum name plus a suffix, so the minimap atlas must hold a sprite with
	/// exactly that name.
	/// </summary>
	public void CreateMinimapIconForBuff(Transform buffTransform, EUnitBuffType buffType) {
		CreateMinimapIconNotForUnit(buffTransform, buffType.ToString() + "_marker");
	}
	public void CreateMinimapIconForTreasureBox(Transform treasureBox, SpawnTreasureBoxManager.TREASUREBOXTYPE treasureBoxType) {
		CreateMinimapIconNotForUnit(treasureBox, treasureBoxType.ToString() + "_BOX");
	}

	/// <summary>
	/// Uses one shared icon prefab and picks the look by sprite name. Init gets null as the unit,
	/// so the icon is tied only to linkTransform.
	/// </summary>
	private void CreateMinimapIconNotForUnit(Transform linkTransform, string spriteName) {
		string resourcePath = "Minimap/MinimapIconNotForUnit";

		GameObject minimapObj = NGUITools.AddChild(inGameUiPanelTransform.gameObject, Resources.Load(resourcePath) as GameObject);
		Transform minimapTransform = minimapObj.transform;

		Transform inGameUiMinimapPivot = inGameMinimapAnchorTransform.Find("Pivot").transform;
		minimapTransform.parent = inGameUiMinimapPivot;

		UISprite buffSprite = minimapTransform.GetComponent<UISprite>();
		buffSprite.spriteName = spriteName;

		PositionToMinimapPos unitMinimapPos = minimapObj.GetComponent<PositionToMinimapPos>();

		SetScaleByResolution(minimapTransform, 18.0f, 17.0f, 15.0f, 13.0f, 12.0f);
		unitMinimapPos.Init(null, linkTransform, GetWorldMapWidth(), GetWorldMapHeight(), 0.1f, 7.0f);

		// Plays a ping effect at the icon's minimap position with z forced to -1. Once the game
		// has ended, the icon is still made but no ping plays.
		if (IsGameEnd() == false) {
			Vector3 pos = unitMinimapPos.UpdateMinimapPosition();
			pos.z = -1.0f;
			ParticleHelper.StartParticleEffect(null, "effect/etc/ping", pos);
		}
	}

	/// <summary>
	/// 인게임 시작 시 유저의 캐릭터를 세팅한다.
	/// </summary>
	private void InitMainHerosToGameStart()
	{
		// Each hero faces the opposing nexus: the player toward red, enemyChamp toward blue.
		// LookAt runs before the spawn position is set, so the facing is computed from where the
		// hero stood before the move.
		if (currentControlUnit != null) {
			// Nexus look at에러 수정 - 부모가 없는 경우 Nexus의 LookAt함수에서 에러가 발생하여 조건 추가
			if (redNexus) {
				currentControlUnit.myTransform.LookAt(redNexus.spawnPos);
			}
			currentControlUnit.myTransform.position = GetHeroSpawnPosition(currentControlUnit);
			currentControlUnit.controller.SetBehavior(new ClAIBehaviorNone(currentControlUnit, true));
			currentControlUnit.CrossFadeAnim("idle");
		}
		if (enemyChamp != null) {
			// Nexus look at에러 수정 - 부모가 없는 경우 Nexus의 LookAt함수에서 에러가 발생하여 조건 추가
			if (blueNexus) {
				enemyChamp.myTransform.LookAt(blueNexus.spawnPos);
			}
			enemyChamp.myTransform.position = GetHeroSpawnPosition(enemyChamp);
			enemyChamp.controller.SetBehavior(new ClAIBehaviorNone(enemyChamp, true));
			enemyChamp.CrossFadeAnim("idle");
		}
	}
	
	public void SetSimpleTargetEnemyUi(ClUnit unit) {
		uiSimpleTargetHero.SetEnemyChamp1(unit);
	}

	/// <summary>
	/// HP and SP are cast to int, so fractions are dropped (57.9 shows as 57).
	/// </summary>
	public void UpdateCurrentPlayerInfo() {
		if (currentControlUnit != null) {
			itemBoxUiAnchorManager.UpdateItemBoxHp((int)currentControlUnit.HP, 1.0f);
			itemBoxUiAnchorManager.UpdateItemBoxSp((int)currentControlUnit.SP, 1.0f);
		}
	}

	public void ResettingStageHeroAi(ETeamType teamType, ClNexus nx)
	{
	}

	/// <summary>
	/// 방장 및 클라인트 유저의 AI를 실행한다.
	/// </summary>
	private void SettingStageHerosAI() {
		// The HP/SP UI is refreshed before any behavior is assigned.
		UpdateCurrentPlayerInfo();
		
		// 1) My Control Unit AI Setting
		if (currentControlUnit != null) {
			currentControlUnit.controller.SetBehavior(new ClAIBehaviorControlled(currentControlUnit));
		}
		
		// 2) team assist hero AI Setting
		if (myTeamAiChamp != null) {
			// Lanes are fixed: the ally AI and enemyChamp2 use lane 2, and enemyChamp uses lane 1.
			myTeamAiChamp.lane= 2;

			// In TreasureHunt the ally uses the treasure-map behavior and is put in the first
			// enemy slot of the target UI. Otherwise it gets hero AI only when a red nexus exists.
			// If neither holds, its current behavior stays.
			if (missionType == MissionInfo.Type.TreasureHunt) {
				myTeamAiChamp.controller.SetBehavior(new ClAIBehaviorTreasureMap(myTeamAiChamp));
				uiSimpleTargetHero.SetEnemyChamp1(myTeamAiChamp);
			}
			else if (redNexus) {
				ClNexus tn = myTeamAiChamp.GetTargetNexus();
				myTeamAiChamp.controller.SetBehavior(new ClAIBehaviorHero(myTeamAiChamp, tn, "Spawn point Blue2"));
			}

			// Links the second blue nexus to the ally champion, as the red nexuses are linked to
			// the enemies below.
			if (blueNexus2 != null) {
				blueNexus2.myChamp = myTeamAiChamp as ClChamp;
			}
            if(missionType != MissionInfo.Type.TreasureHunt){
			    uiSimpleTargetHero.SetMyAiChamp(myTeamAiChamp);
            }
		}

		// 3) enemy hero AI Setting
		if (enemyChamp != null) {
			enemyChamp.lane= 1;

			// The enemy follows the same pattern as the ally but needs a blue nexus for hero AI.
			// SetEnemyChamp1 below runs after the ally's call, so in TreasureHunt the enemy takes
			// slot 1 whenever it exists.
			if (missionType == MissionInfo.Type.TreasureHunt) {
				enemyChamp.controller.SetBehavior(new ClAIBehaviorTreasureMap(enemyChamp));
			}
			else if (blueNexus) {
				ClNexus te = enemyChamp.GetTargetNexus();
				enemyChamp.controller.SetBehavior(new ClAIBehaviorHero(enemyChamp, te, string.Empty));
			}
			if (redNexus != null) {
				redNexus.myChamp = enemyChamp as ClChamp;
			}

			uiSimpleTargetHero.SetEnemyChamp1(enemyChamp);
		}
		
		if (enemyChamp2 != null) {
			enemyChamp2.lane= 2;

			if (missionType == MissionInfo.Type.TreasureHunt) {
				enemyChamp2.controller.SetBehavior(new ClAIBehaviorTreasureMap(enemyChamp2));
			}
			else if (blueNexus) {
				ClNexus te = enemyChamp2.GetTargetNexus();
				enemyChamp2.controller.SetBehavior(new ClAIBehaviorHero(enemyChamp2, te, "Spawn point Red2"));
			}
			if (redNexus2 != null) {
				redNexus2.myChamp = enemyChamp2 as ClChamp;
			}
			
			uiSimpleTargetHero.SetEnemyChamp2(enemyChamp2);
		}
	}


	/// <summary>
	/// Gives hero AI to every champion not already handled by SettingStageHerosAI. Blue extras push
	/// toward redNexus and red extras toward blueNexus, each with its own spawn point name. The
	/// player, ally AI and the two enemy champions are left as they are.
	/// </summary>
	public void SettingSecondHeroAi()
	{
		foreach (ClUnit unit in listChampTeamBlue) {
			if (unit == currentControlUnit)
			{ /* You Champ */	}
			else if (unit == myTeamAiChamp)
			{ /* Is myTeamAiChamp */ }
			else
			{ unit.controller.SetBehavior(new ClAIBehaviorHero(unit, redNexus, "Spawn point Blue2")); }
		}

		foreach (ClUnit unit in listChampTeamRed) {
			if (unit == enemyChamp)
			{ /* Is enemyChamp */ }
			else if (unit == enemyChamp2)
			{ /* Is enemyChamp2 */ }
			else
			{ unit.controller.SetBehavior(new ClAIBehaviorHero(unit, blueNexus, "Spawn point Red2")); }
		}
	}

	/// <summary>
	/// 애니메이션 시간, 이벤트 함수 이름, 이벤트 파라미터를 받아서 새로운 애니메이션 이벤트를 생성한다.
	/// </summary>
	private AnimationEvent AddAnimationEvt(AnimEventInfo e, string functionName, int intParameter) 
	{
		// The event is shifted earlier by animBlendTime and clamped at zero. With a 0.1 blend, an
		// event at 0.3 fires at 0.2 and one at 0.05 fires at 0.
		AnimationEvent aniEvt = new AnimationEvent();
		aniEvt.time = e.time - animBlendTime;
		if (aniEvt.time < 0.0f) {
			aniEvt.time = 0.0f;
		}
		aniEvt.functionName = functionName;
		aniEvt.intParameter = intParameter;
		
		return aniEvt;
	}

	/// <summary>
	/// 유닛 애니메이션에 이벤트를 삽입한다.
	/// </summary>
	private void InitUnitAnimEvent(ClUnit unit)
	{
		// animEventInserted is stored on the unit info, not the instance. The events are therefore
		// added once per unit id, and later spawns of the same id add no duplicates.
		UnitInfo unitInfo = ClGlobal.GetUnitInfo(unit.unitID);
		GameObject obj = unit.gameObject;
		
		if (unitInfo.animEventInserted == false) 
		{
			// Sound and particle events pass the list index i as their parameter. The base-attack,
			// skill and anim-end events pass e.param. An entry adds one event to every clip whose
			// name matches e.ani.
			for (int i= 0; i < unitInfo.animEventSounds.Count; i++) 
			{
				SoundEventInfo e = unitInfo.animEventSounds[i];
				foreach (AnimationState state in obj.animation) 
				{
					if (state.clip.name == e.ani) 
					{
						AnimationEvent aniEvt = AddAnimationEvt(e, "AnimEventSound", i);
						state.clip.AddEvent(aniEvt);
					}
				}
			}
			
			for (int i= 0; i < unitInfo.animEventBaseAttacks.Count; i++) 
			{
				BaseAttackEventInfo e = unitInfo.animEventBaseAttacks[i];
				foreach (AnimationState state in obj.animation) 
				{
					if (state.clip.name == e.ani) 
					{
						AnimationEvent aniEvt = AddAnimationEvt(e, "AnimEventBaseAttack", e.param);
						state.clip.AddEvent(aniEvt);
					}
				}
			}
		
			for (int i= 0; i < unitInfo.animEventSkills.Count; i++) 
			{
				SkillEventInfo e = unitInfo.animEventSkills[i];
				foreach (AnimationState state in obj.animation) 
				{
					if (state.clip.name == e.ani) 
					{
						AnimationEvent aniEvt = AddAnimationEvt(e, "AnimEventSkill", e.param);
						state.clip.AddEvent(aniEvt);
					}
				}
			}
			
			for (int i= 0; i < unitInfo.animEventAnimEnds.Count; i++) 
			{
				AnimEndEventInfo e = unitInfo.animEventAnimEnds[i];
				foreach (AnimationState state in obj.animation) 
				{
					if (state.clip.name == e.ani) 
					{
						AnimationEvent aniEvt = AddAnimationEvt(e, "AnimEventAnimEnd", e.param);
						state.clip.AddEvent(aniEvt);
					}
				}
			}

			for (int i= 0; i < unitInfo.animEventParticles.Count; i++) 
			{
				ParticleEventInfo e = unitInfo.animEventParticles[i];
				foreach (AnimationState state in obj.animation) 
				{
					if (state.clip.name == e.ani) 
					{
						AnimationEvent aniEvt = AddAnimationEvt(e, "AnimEventParticle", i);
						state.clip.AddEvent(aniEvt);
					}
				}
			}
			unitInfo.animEventInserted = true;
		}
	}

	/// <summary>
	/// 유닛을 생성한다.
	/// </summary>
	public GameObject SpawnUnit(EUnitID unitID, ETeamType teamType, Vector3 spawnPos, Quaternion rot) 
	{
		// Uses the prefab from celUnitDb when it has one. Otherwise it loads the Resources path
		// named in the unit info.
		GameObject obj = celUnitDb.GetUnit(unitID);
		GameObject child= null;
		
		if (obj != null) {
			child = (GameObject)Instantiate(obj, spawnPos, rot);
		}
		else {
			string prefabName = ClGlobal.GetUnitInfo(unitID).prefabName;
			child = (GameObject)Instantiate(Resources.Load(prefabName), spawnPos, rot);
		}
		
		UNIT_TYPE unitType = ClHelper.GetUnitType(unitID);
		ClUnit unit = null;
		
		// Heroes use ClChamp. Other units try ClMinion, then ClMinionRange. Audio is turned off
		// when the matching effect setting is off.
		if (unitType == UNIT_TYPE.HERO) {
			unit = child.GetComponent<ClChamp>();

			if (!SettingsMan.Instance.bPlayHeroEffects) {
				unit.audio.enabled= false;
			}
		}
		else {
			unit = child.GetComponent<ClMinion>();
			if (unit == null) {
				unit = child.GetComponent<ClMinionRange>();
			}

			if (!SettingsMan.Instance.bPlayMinionEffects) {
				unit.audio.enabled= false;
			}
		}
		
		// Start is called directly here, before the steps below that read unit fields such as
		// myTransform.
		unit.Start();
		InitUnitAnimEvent(unit);

		// Height is scaled by the transform's y scale but radius is not. A capsule with radius 0.5
		// and height 2 at y scale 1.5 gives radius 0.5 and height 3.
		CapsuleCollider cc = child.GetComponent<CapsuleCollider>();
		if (cc) {
			unit.unitRadius = cc.radius;
			unit.unitHeight = cc.height * unit.myTransform.localScale.y;
		}
		
		// IDs come from a pre-incremented counter. Dictionary.Add throws if the ID is already a
		// key.
		unit.ID = ++produceIndex;
		dicUnits.Add(unit.ID, unit);
		unit.teamType = teamType;
		// Layers are blue unit 14, blue hero 12, red unit 15 and red hero 13. A unit on neither
		// team keeps its prefab layer and joins no team list. Only blue units get insideFogReveal.
		if (teamType == ETeamType.TT_BLUE) {
			child.layer = 14;
			listUnitTeamBlue.Add(unit);
			if (unitType == UNIT_TYPE.HERO) {
				child.layer = 12;
				listChampTeamBlue.Add(unit as ClChamp);
			}

			unit.insideFogReveal = true; 
		} 
		else if (teamType == ETeamType.TT_RED) {
			child.layer = 15;
			listUnitTeamRed.Add(unit);
			if (unitType == UNIT_TYPE.HERO) {
				child.layer = 13;
				listChampTeamRed.Add(unit as ClChamp);
			}
		}
		
		// 특별하게 예외처리 되는 캐릭터
		if (missionInfo.type == MissionInfo.Type.TreasureHunt && unit.unitID == EUnitID.UIDC_Dahlia &&
			teamType == ETeamType.TT_BLUE && unit != currentControlUnit) 
		{
			// skip process
		}
		else {
			// Building bonus and strategy are skipped only for Dahlia in TreasureHunt on the blue
			// team when it is not currentControlUnit. Every other spawn applies both before
			// InitData.
			unit.ApplyBuildingBonus();
			unit.ApplyUnitStrategy();
		}

		unit.InitData();
		
		unit.InitHpBar(teamType, inGameUiHpPanelTransform);
		unit.smallTileIndexX = GetSmallTileXIndex(spawnPos.x);
		unit.smallTileIndexZ = GetSmallTileZIndex(spawnPos.z);

		unit.InitTrail();
		
		CreateMinimapIcon(unit, unitType, teamType);
		
		// Blue units start in sight and all others start out of sight.
		if (teamType == ETeamType.TT_BLUE) {
			unit.SetInsightState(true);
		}
		else {
			unit.SetInsightState(false);
		}

		// The team's sentry guard bonus is added on top of the sight range after InitData.
		unit.sightRange += ClBuildingBonus.GetSentryGuardBonus(teamType); 
		
		return child;
	}

	/// <summary>
	/// 챔프를 부활시킨다.
	/// </summary>
	public void RespawnChamp(ClUnit u) 
	{
		ClChamp chComponent = u.GetComponent<ClChamp>();
		chComponent.escapeProgress = false;

		// A hero flagged noRespawnHero is destroyed and removed from every list instead of being
		// revived.
		if (chComponent) {
			if (chComponent.noRespawnHero) {
				DestroyUnit(u);
			} 
			else {
				// 각성버닝 적용
				if (chComponent.teamType == ETeamType.TT_BLUE && ClStrategyHelper.HasStrategyAboutEncouragement()) {
					// The blue-side encouragement strategy resets its timer and fills
					// currentControlUnit's HP, whichever blue champion respawned. HPMax is raised
					// only while encouragementActOn is false, so repeated respawns do not stack
					// the bonus.
					rebirthEncouragementDeltaTime = 0.0f;
					if (!encouragementActOn) {
						currentControlUnit.HPMax += ClStrategyHelper.Encouragement_Value();
					}
					currentControlUnit.HP = currentControlUnit.HPMax;
					encouragementActOn = true;
				}
				RespawnChampProcess(chComponent, true, true);
			}
		}
	}
	public void RespawnChampProcess(ClChamp ch, bool useFullRecover, bool setBehavior)
	{
		// Moves the hero to its spawn point unless useSpawnDeathPosition is set. That flag is
		// cleared at the end, so it affects only one respawn.
		if (ch.useSpawnDeathPosition == false) {
			ch.myTransform.position = GetHeroSpawnPosition(ch);
		}
		
		// remainHP is also set to the full HP. Without useFullRecover, HP and SP stay as they are.
		if (useFullRecover) {
			ch.HP = ch.HPMax;
			ch.SP = ch.SPMax;
			ch.remainHP = ch.HP;
		}
		
		ch.ChangeUnitState(EUnitState.US_IDLE, true);
		
		ch.smallTileIndexX = GetSmallTileXIndex(ch.myTransform.position.x);
		ch.smallTileIndexZ = GetSmallTileZIndex(ch.myTransform.position.z);
		
		// The grid is indexed [z, x]. The hero's tile is marked blocked by a unit and records the
		// hero as standing there.
		smallTileInfo[ch.smallTileIndexZ, ch.smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
		smallTileInfo[ch.smallTileIndexZ, ch.smallTileIndexX].standingUnit = ch;
		
		if (ch.teamType == ETeamType.TT_BLUE) {
			ClNexus nx = ch.GetTargetNexus();
			
			if (nx) {
				ch.myTransform.LookAt(nx.spawnPos);
			}
			
			// When setBehavior is false, the hero keeps its current AI. For blue, the player gets
			// controlled AI and its revival timer is reset, while other blue heroes get hero AI
			// toward their target nexus.
			if (setBehavior) {
				if (ch == currentControlUnit) {
					revivalDeltaTime = 0.0f;
					ch.controller.SetBehavior(new ClAIBehaviorControlled(ch));
				}
				else {
					ch.controller.SetBehavior(new ClAIBehaviorHero(ch, nx, string.Empty));
				}
			}
		}
		else if (ch.teamType == ETeamType.TT_RED) {
			ClNexus nx = ch.GetTargetNexus();
			
			if (nx) {
				ch.myTransform.LookAt(nx.spawnPos);
			}
			
			if (setBehavior) {
				ch.controller.SetBehavior(new ClAIBehaviorHero(ch, nx, string.Empty));
			}
		}

		// The camera is reset to the champion view on every respawn, not only the player's.
		clCamera.InitLookAtChamp();
		ch.CrossFadeAnim("idle2");
		
		if (ch == currentControlUnit) {
			itemBoxUiAnchorManager.UpdateItemBoxHp((int)currentControlUnit.HP, 1.0f);
			alreadeShowRevivalWindow = false;
		}
		
		ch.UpdateHpBar(1.0f);
		ch.UpdateHpBarImmediate(1.0f); 
		
		// Clears the flag so the next respawn goes back to the spawn point.
		ch.useSpawnDeathPosition= false;

		// 부활 후에 타겟이었던 유닛을 초기화 시키는 부분
		foreach (ClUnit unit in dicUnits.Values) {
			if (unit.targetID == ch.ID) {
				unit.targetID = 0;
				unit.controller.SendEvent(EEventType.EVT_TARGET_LOST);
			}
		}
	}

	/// <summary>
	/// Makes the projectile pass through every listed unit except the target.
	/// </summary>
	private void SetPhysicsIgnoreCollision(ref List<ClUnit> unitList, ref GameObject projectileObject, ref ClUnit target)
	{
		foreach (ClUnit unit in unitList) {
			if (unit != target) {
				Physics.IgnoreCollision(projectileObject.collider, unit.collider);
			}
		}
	}

	private ClProjectile CreateProjectileObject(string prefabName, ClUnit parent, Vector3 firePos, Quaternion rot, int projectileLayer, bool isBaseAttack) {
		// An empty prefab name yields null and no object is created.
		if (prefabName == string.Empty) {
			return null;
		}
		return CreateProjectileObject(Resources.Load(prefabName) as GameObject, parent, firePos, rot, projectileLayer, isBaseAttack);
	}
	
	private ClProjectile CreateProjectileObject(GameObject projectileResource, ClUnit parent, Vector3 firePos, Quaternion rot, int projectileLayer, bool isBaseAttack) {
		GameObject obj = (GameObject)Instantiate(projectileResource, firePos, rot);
		// The tag and layer are set before the component is set up. The layer decides which
		// physics layers the projectile collides with.
		obj.tag = "Projectile";
		
		// projectileLayer에 따른 물리 충돌 설정
		// PROJECTILE_NORMAL = 8, PROJECTILE_BLUETEAM = 9, PROJECTILE_REDTEAM = 10
		obj.layer = projectileLayer;

		ClProjectile projectile= obj.GetComponent<ClProjectile>();
		projectile.game = this;
		// A projectile with no parent gets owner ID 0.
		projectile.ownerID= (parent != null) ? parent.ID : 0;
		projectile.isBaseAttack = isBaseAttack;

		return projectile;
	}

	public ClProjectile SpawnTargetProjectile(string prefabName, ClUnit parent, Vector3 firePos, ClUnit target, int projectileLayer, bool isBaseAttack = false) {
		Vector3 tpos = target.myTransform.position;
		tpos.y += target.unitHeight * 0.5f;

		// Aims at the target's root position, not the half-height point. If firePos equals that
		// position, null is returned and nothing is spawned.
		Quaternion rot = Quaternion.LookRotation(target.myTransform.position - firePos);
		if ((target.myTransform.position - firePos) == Vector3.zero) {
			return null;
		}
		ClProjectile projectile= CreateProjectileObject(prefabName, parent, firePos, rot, projectileLayer, isBaseAttack);
		projectile.targetType = EProjectileTargetType.PTT_UNIT;
		projectile.targetID = target.ID;
		GameObject obj= projectile.gameObject;

		// 투사체 레이어에 따라 대상 유닛 외의 물리 충돌을 무시한다.
		if (projectileLayer == 8) {
			// Layer 8 ignores red units, layer 9 ignores blue units and layer 10 ignores both,
			// always except the target. Other layers ignore none.
			SetPhysicsIgnoreCollision(ref listUnitTeamRed, ref obj, ref target);
		}
		else if (projectileLayer == 9) {
			SetPhysicsIgnoreCollision(ref listUnitTeamBlue, ref obj, ref target);
		}
		else if (projectileLayer == 10) {
			SetPhysicsIgnoreCollision(ref listUnitTeamRed, ref obj, ref target);
			SetPhysicsIgnoreCollision(ref listUnitTeamBlue, ref obj, ref target);
		}

		projectile.StartUnitTargetProjectileProcess();
		return projectile;
	}

	public ClProjectile SpawnGroundProjectile(string prefabName, ClUnit parent, Vector3 firePos, Vector3 groundPos, int projectileLayer, bool isBaseAttack) {
		// Ground projectiles set up no collision ignoring, whatever the layer.
		Quaternion rot = Quaternion.LookRotation(groundPos - firePos);
		ClProjectile projectile= CreateProjectileObject(prefabName, parent, firePos, rot, projectileLayer, isBaseAttack);
		projectile.targetType = EProjectileTargetType.PTT_GROUND;
		projectile.targetVec = groundPos;

		projectile.StartGroundProjectileProcess();
		return projectile;
	}

	public ClProjectile SpawnDirectionProjectile(string prefabName, ClUnit parent, Vector3 firePos, Vector3 fireDir, int projectileLayer, bool isBaseAttack = false) {
		Quaternion rot = Quaternion.LookRotation(fireDir);
		ClProjectile projectile= CreateProjectileObject(prefabName, parent, firePos, rot, projectileLayer, isBaseAttack);
		projectile.targetType = EProjectileTargetType.PTT_DIRECTION;
		// The rotation uses the raw fireDir, but targetVec stores it normalized, so (0,0,5)
		// becomes (0,0,1).
		projectile.targetVec = fireDir.normalized;

		projectile.StartDirectionProjectileProcess();
		return projectile;
	}

	/// <summary>
	/// Same as the string overload, but it takes a prefab object and isBaseAttack has no default.
	/// </summary>
	public ClProjectile SpawnDirectionProjectile(GameObject prefab, ClUnit parent, Vector3 firePos, Vector3 fireDir, int projectileLayer, bool isBaseAttack) {
		Quaternion rot = Quaternion.LookRotation(fireDir);
		ClProjectile projectile= CreateProjectileObject(prefab, parent, firePos, rot, projectileLayer, isBaseAttack);
		projectile.targetType = EProjectileTargetType.PTT_DIRECTION;
		projectile.targetVec = fireDir.normalized;

		projectile.StartDirectionProjectileProcess();
		return projectile;
	}

	public ClProjectile SpawnFollowProjectile(string prefabName, ClUnit parent, int projectileLayer, bool isBaseAttack = false) {
		// Spawns at the parent's position with the parent's rotation.
		Quaternion rot = parent.myTransform.rotation;
		ClProjectile projectile = CreateProjectileObject(prefabName, parent, parent.myTransform.position, rot, projectileLayer, isBaseAttack);
		projectile.targetType = EProjectileTargetType.PTT_FOLLOW_PARENT;

		projectile.StartFollowProjectileProcess();
		return projectile;
	}

	public ClProjectile SpawnMineProjectile(string prefabName, ClUnit parent, Vector3 pos, int projectileLayer) {
		// Mines use identity rotation, set up no collision ignoring and call no start process; the
		// caller gets the projectile as created.
		ClProjectile projectile = CreateProjectileObject(prefabName, parent, pos, Quaternion.identity, projectileLayer, false);
		projectile.targetType = EProjectileTargetType.PTT_MINE;

		return projectile;
	}

	public ClProjectile SpawnParabolaProjectile(string prefabName, ClUnit parent, Vector3 firepos, ClUnit target, int projectileLayer) {
		// Starts with identity rotation. Collision ignoring follows the same layer rules as
		// unit-targeted projectiles, and the target is passed to the parabola process.
		ClProjectile projectile = CreateProjectileObject(prefabName, parent, firepos, Quaternion.identity, projectileLayer, false);
		projectile.targetType = EProjectileTargetType.PTT_PARABOLA;
		projectile.targetID= target.ID;
		GameObject obj= projectile.gameObject;

		if (projectileLayer == 8) {
			SetPhysicsIgnoreCollision(ref listUnitTeamRed, ref obj, ref target);
		}
		else if (projectileLayer == 9) {
			SetPhysicsIgnoreCollision(ref listUnitTeamBlue, ref obj, ref target);
		}
		else if (projectileLayer == 10) {
			SetPhysicsIgnoreCollision(ref listUnitTeamRed, ref obj, ref target);
			SetPhysicsIgnoreCollision(ref listUnitTeamBlue, ref obj, ref target);
		}

		projectile.StartParabolaProjectileProcess(target);
		return projectile;
	}
	
	public void DestroyUnit(ClUnit u) {
		// Destroys immediately, with no delay.
		DestroyUnit(u, 0);
	}
	
	public void DestroyUnit(ClUnit u, float delayTime) {
		// A null unit is ignored. The unit leaves its champion list (when UT_CHAMP), its team list
		// and dicUnits at once, while the GameObject is destroyed only after delayTime.
		if(u!=null){
			if (u.teamType == ETeamType.TT_BLUE) {
				if (u.unitType == EUnitType.UT_CHAMP) {
					ClChamp chComponent = u.GetComponent<ClChamp>();
					listChampTeamBlue.Remove(chComponent);
				}
				listUnitTeamBlue.Remove(u);
			} 
			else if (u.teamType == ETeamType.TT_RED) {
				if (u.unitType == EUnitType.UT_CHAMP) {
					ClChamp chComponent = u.GetComponent<ClChamp>();
					listChampTeamRed.Remove(chComponent);
				}
				listUnitTeamRed.Remove(u);
			}
			dicUnits.Remove(u.ID);
			Destroy(u.gameObject, delayTime);
		}
	}
	#endregion
}
