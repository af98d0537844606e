/*
 * A nexus building that spawns minions in waves, reports the spawn countdown to the game, and
 * plays a timed destruction sequence when it dies. OnUpdate runs the spawn loop only while the
 * game is running and nexusInfo is set. NexusSpawnUnitProcess steps curWaveIndex and curSpawnIndex
 * through nexusInfo's wave tables, sets each new unit's lane, AI and training, and schedules the
 * next spawn. On death, ChangeUnitState clears path flags around the nexus, updates the game's
 * live flags and starts DestroyNexusProcess, which staggers effects over about four seconds,
 * retargets units that were heading here and then removes the nexus. While any linked turret
 * lives, damage is ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


[RequireComponent(typeof(UnityEngine.Animation))]
public class ClNexus : ClUnit
{
    [System.NonSerialized]
    public NexusInfo nexusInfo;
    /// <summary>
    /// Seconds until the next spawn. Each update subtracts deltaTime, and each spawn adds that
    /// unit's delay.
    /// </summary>
    [System.NonSerialized]
    public float spawnTime;
    /// <summary>
    /// Wave index and position within the wave of the next unit to spawn; together they index
    /// nexusInfo's two-dimensional tables.
    /// </summary>
    [System.NonSerialized]
    public int curWaveIndex;
    [System.NonSerialized]
    public int curSpawnIndex;
    [System.NonSerialized]
    public int spawnX;
    [System.NonSerialized]
    public int spawnZ;
    [System.NonSerialized]
    public Vector3 spawnPos;
    [System.NonSerialized]
    public int nexusIndex;
    /// <summary>
    /// Each destruction stage has a one-shot guard, so its effects fire only once.
    /// </summary>
    bool spawnDestroyEff0 = false;
    bool spawnDestroyEff1 = false;
    bool spawnDestroyEff2 = false;
    bool spawnDestroyEff3 = false;
    /// <summary>
    /// Records whether the animation was playing last frame, so LateUpdate applies the offset once
    /// more after it stops.
    /// </summary>
    bool wasPlayingDestroyAnimation = false;
    public Vector3 animationLocalPos;
    /// <summary>
    /// World position captured at death. It is the origin of the destruction effects and is copied
    /// into the game's team position.
    /// </summary>
    public Vector3 firstPos;
    ClCamera gameCamera;
    [System.NonSerialized]
    public ClChamp myChamp;
    /// <summary>
    /// True from the first spawn of a cycle until the last wave wraps around. While it is set, the
    /// reported countdown is 0.
    /// </summary>
    bool nowWaveTime = false;
    Vector3 destroyPos;
    /// <summary>
    /// Size in tiles of the area whose path flags are cleared on death, centred on nexusInfo.posX
    /// and posZ.
    /// </summary>
    public int blockWidth = 5;
    public int blockHeight = 5;
    /// <summary>
    /// ReduceHP ignores all damage while any turret in this list is alive.
    /// </summary>
    public List<ClUnit> linkTurretList = new List<ClUnit>();

    public string destroyAnimationName = "destroy building";


		/// <summary>
		/// An HQ nexus spawns units into lane 1 and reports the countdown. A CAMP nexus spawns into
		/// lane 2.
		/// </summary>
		public TurretInfo.CAMPTYPE campType = TurretInfo.CAMPTYPE.HQ;

    public ClNexus()
    {
        hpBarPrefabBaseName = "TurretHpBar_";
    }

    public override void Start()
    {
        base.Start();
        unitType = EUnitType.UT_NEXUS;

        animationLocalPos = myTransform.position;  //nexus 스폰 Animation 시작지점

        gameCamera = ClCamera.Instance().camera.GetComponent<ClCamera>();


        // Starts the periodic gold coroutine only when the team's Ganesh bonus is nonzero.
        if (ClBuildingBonus.GetGanesh(teamType) != 0)
        {
            StartCoroutine(GaneshProcess());
        }
    }

    public override void InitData()
    {
        base.InitData();

        HP = HPMax;
    }

    public override void OnUpdate(float deltaTime)
    {
        // Spawning is skipped with no game, in editor mode, before nexusInfo is assigned, or while
        // waiting to start. When the game finishes, every coroutine on this nexus is stopped.
        if (game == null)
        {
            return;
        }

        if (game.isEditorMode)
        {
            return;
        }

        if (nexusInfo == null)
        {
            return;
        }

        if (game.finishProcess)
        {
            StopAllCoroutines();
            return;
        }

        if (game.isWaitForStart)
        {
            return;
        }

        NexusSpawnUnitProcess(deltaTime);
    }

    public override void ChangeUnitState(EUnitState eState, bool force)
    {
        // Only the dead state is handled; any other requested state is ignored.
        if (eState == EUnitState.US_DEAD)
        {
            unitState = eState;
            HP = 0.0f;

            firstPos = myTransform.position;
            // Walks a blockWidth by blockHeight area from its high corner downward. With 5 by 5 at
            // posX 10 and posZ 20, rows z 22 to 18 and columns x 12 to 8 lose AddedByMinon, and
            // tiles outside the grid are skipped.
            int length = blockWidth / 2;
            int height = blockHeight / 2;
            int tempZ = nexusInfo.posZ + height;
            for (int i = 0; i < blockHeight; i++)
            {
                if (tempZ >= 0 && tempZ < game.smallTileHeightNum)
                {
                    int tempX = nexusInfo.posX + length;
                    for (int j = 0; j < blockWidth; j++)
                    {
                        if (tempX >= 0 && tempX < game.smallTileWidthNum)
                        {
                            game.smallTileInfo[tempZ, tempX].pathType &= ~EPathType.AddedByMinon;
                        }
                        tempX--;
                    }
                }
                tempZ--;
            }

            // Marks whichever of the team's two nexus slots this is as no longer alive, then
            // stores its position for the team.
            if (teamType == ETeamType.TT_BLUE)
            {
                if (game.blueNexus == this)
                {
                    game.blueNexusLive = false;
                }
                else if (game.blueNexus2 == this)
                {
                    game.blueNexus2Live = false;
                }
                game.blueFirstPos = this.firstPos;
            }
            else if (teamType == ETeamType.TT_RED)
            {
                if (game.redNexus == this)
                {
                    game.redNexusLive = false;
                }
                else if (game.redNexus2 == this)
                {
                    game.redNexus2Live = false;
                }
                game.redFirstPos = this.firstPos;
            }

            // Stops the spawn-related and Ganesh coroutines before the destruction sequence
            // begins.
            StopAllCoroutines();
            StartCoroutine(DestroyNexusProcess());
            animation.Play(destroyAnimationName);

            // An AI champion tied to this nexus is sent toward the enemy's first nexus, or toward
            // the second if the first is null.
            if (myChamp != null && myChamp != game.currentControlUnit)
            {
                string spawnObjectName = game.GetHeroSpawnName(myChamp);
                ClNexus targetNexus = null;
                if (myChamp.teamType == ETeamType.TT_BLUE)
                {
                    if (game.redNexus != null)
                    {
                        targetNexus = game.redNexus;
                    }
                    else
                    {
                        targetNexus = game.redNexus2;
                    }
                }
                else if (myChamp.teamType == ETeamType.TT_RED)
                {
                    if (game.blueNexus != null)
                    {
                        targetNexus = game.blueNexus;
                    }
                    else
                    {
                        targetNexus = game.blueNexus2;
                    }
                }
                myChamp.controller.SetBehavior(new ClAIBehaviorHero(myChamp, targetNexus, spawnObjectName));
            }
        }
    }

    void LateUpdate()
    {
        // Runs while the animation plays and for one frame after it stops, adding
        // animationLocalPos to the animated local position.
        if (animation.isPlaying || wasPlayingDestroyAnimation)
        {
            myTransform.localPosition = myTransform.localPosition + animationLocalPos;
            wasPlayingDestroyAnimation = animation.isPlaying;
        }
    }

    private void NexusSpawnUnitProcess(float deltaTime)
    {
        if (unitState == EUnitState.US_DEAD)
        {
            return;
        }

        // Nothing spawns when the spawn table is empty.
        if (nexusInfo.spawnUnitID.Length <= 0)
        {
            return;
        }

        spawnTime -= deltaTime;
        // Only one unit spawns per frame, and any overshoot carries over. For example, spawnTime
        // 0.1 with deltaTime 0.2 leaves -0.1; the next delay is then added to -0.1.
        if (spawnTime < 0.0f)
        {
            nowWaveTime = true;
            Quaternion rot = Quaternion.AngleAxis(nexusInfo.spawnRotAngleY, Vector3.up);
            GameObject newUnit = game.SpawnUnit(nexusInfo.spawnUnitID[curWaveIndex, curSpawnIndex], nexusInfo.teamType, spawnPos, rot);

						ClUnit unit = newUnit.GetComponent<ClUnit>();
						if (campType == TurretInfo.CAMPTYPE.HQ)
						{
							unit.lane = 1;
						}
						else if (campType == TurretInfo.CAMPTYPE.CAMP)
						{
							unit.lane = 2;
						}

            // AI is attached only when the unit reports a target nexus.
            ClNexus targetNexus = unit.GetTargetNexus();

            if (targetNexus != null)
            {
                unit.SetMinionAIAtNextFrame(targetNexus);
            }

            // Training levels for this slot are applied only when an HQ instance exists.
            if (HQ.instance != null)
            {
                unit.ApplyTrainingValueForMinion(nexusInfo.trainingHpLevel[curWaveIndex, curSpawnIndex], nexusInfo.trainingAttackDamageLevel[curWaveIndex, curSpawnIndex], nexusInfo.trainingDefenseLevel[curWaveIndex, curSpawnIndex]);
            }


            // 다음 생성 정보
            spawnTime += nexusInfo.spawnDelay[curWaveIndex, curSpawnIndex];
            curSpawnIndex++;
            // After a wave's last unit, the next wave starts; after the last wave, it wraps to
            // wave 0 and wave time ends. For example, spawnNumPerWave[0] of 3 spawns indices 0, 1
            // and 2 before wave 1.
            if (curSpawnIndex >= nexusInfo.spawnNumPerWave[curWaveIndex])
            {
                curSpawnIndex = 0;
                curWaveIndex++;
                if (curWaveIndex >= nexusInfo.waveCount)
                {
                    nowWaveTime = false;
                    curWaveIndex = 0;
                }
            }
        }
        else
        {
					// Between spawns, an HQ nexus sends its countdown to the game for its team
					// (blue, otherwise red), or sends 0 while a wave cycle is in progress.
					if (campType == TurretInfo.CAMPTYPE.HQ)
					{
						if (teamType == ETeamType.TT_BLUE)
						{
							if (nowWaveTime == false)
							{
								game.SetBlueSpawnTime(spawnTime);
							}
							else
							{
								game.SetBlueSpawnTime(0.0f);
							}
						}
						else
						{
							if (nowWaveTime == false)
							{
								game.SetRedSpawnTime(spawnTime);
							}
							else
							{
								game.SetRedSpawnTime(0.0f);
							}
						}
					}
        }
    }

    IEnumerator DestroyNexusProcess()
    {
        // Waits one frame, then advances unitStateTime each frame. Stages switch above 1.5, 2.8
        // and 3.3, and the loop ends at 4.
        yield return null;
        while (unitStateTime < 4.0f)
        {
            unitStateTime += Time.deltaTime;
            if (unitStateTime > 3.3f)
            {
                OnDestroyEffect3();
            }
            else if (unitStateTime > 2.8f)
            {
                OnDestroyEffect2();
            }
            else if (unitStateTime > 1.5f)
            {
                OnDestroyEffect1();
            }
            else if (unitStateTime <= 1.5f)
            {
                OnDestroyEffect0();
            }
            yield return new WaitForEndOfFrame();
        }

        // Once the sequence ends, the footprint tiles are cleared again, the same way as on death.
        ClearNexusTileInfo();

        // Units of both teams whose attack-move behavior targets this nexus get a fresh target
        // from GetTargetNexus. The new behavior keeps the old behavior's type.
        foreach (ClUnit unit in game.listUnitTeamBlue.Concat(game.listUnitTeamRed))
        {
            ClAIBehaviorAttackMove behavior = unit.controller.currentBehavior as ClAIBehaviorAttackMove;
            if (behavior != null && behavior.targetNexus == this)
            {
                ClNexus newTarget = unit.GetTargetNexus();
                if (newTarget != null)
                {
                    // If the lookup still returns this nexus, it is flagged dead directly.
                    if (newTarget == this)
                    {
                        newTarget.unitState = EUnitState.US_DEAD;
                    }

                    string spawnObjectName = game.GetHeroSpawnName(unit);
                    if (behavior.CurrentBehaviorType() == EBehaviorType.BT_ATTACKMOVE)
                    {
                        unit.controller.SetBehavior(new ClAIBehaviorAttackMove(unit, newTarget));
                    }
                    else if (behavior.CurrentBehaviorType() == EBehaviorType.BT_HERO)
                    {
                        unit.controller.SetBehavior(new ClAIBehaviorHero(unit, newTarget, spawnObjectName));
                    }
                }
            }
        }

        if (myChamp != null && myChamp != game.currentControlUnit)
        {
            string spawnObjectName = game.GetHeroSpawnName(myChamp);
            ClNexus targetNexus = null;
            if (myChamp.teamType == ETeamType.TT_BLUE)
            {
                if (game.redNexus != null)
                {
                    targetNexus = game.redNexus;
                }
                else
                {
                    targetNexus = game.redNexus2;
                }
            }
            else if (myChamp.teamType == ETeamType.TT_RED)
            {
                if (game.blueNexus != null)
                {
                    targetNexus = game.blueNexus;
                }
                else
                {
                    targetNexus = game.blueNexus2;
                }
            }
            // Unlike the death handler, this retarget is skipped while waiting to start or when
            // the champion is dead.
            if (!game.isWaitForStart && myChamp.unitState != EUnitState.US_DEAD)
            {
                myChamp.controller.SetBehavior(new ClAIBehaviorHero(myChamp, targetNexus, spawnObjectName));
            }
        }
        // The nexus is removed through the game only after all retargeting is done.
        game.DestroyUnit(this);
        yield return null;
    }

    /// <summary>
    /// Stage 0 spawns smoke and the first destroy effect at the death position, and sets destroyPos
    /// for the later stages.
    /// </summary>
    void OnDestroyEffect0()
    {
        if (spawnDestroyEff0)
        {
            return;
        }
        spawnDestroyEff0 = true;
        destroyPos = firstPos;
        ParticleHelper.StartParticleEffect(null, "effect/etc/destroy building smoke", destroyPos);
        ParticleHelper.StartParticleEffect(null, "effect/etc/nexus effect/nexus destroy effect1", destroyPos);
    }


    /// <summary>
    /// Stage 1 starts the camera shake, plays the destroy sound if one is assigned, and spawns the
    /// second effect.
    /// </summary>
    void OnDestroyEffect1()
    {
        if (spawnDestroyEff1)
        {
            return;
        }
        spawnDestroyEff1 = true;
        gameCamera.CameraShakeOn();
        if (game.nexusDestroySound)
        {
            audio.PlayOneShot(game.nexusDestroySound);
        }
        ParticleHelper.StartParticleEffect(null, "effect/etc/nexus effect/nexus destroy effect2", destroyPos);
    }

    /// <summary>
    /// Stage 2 only sets its guard flag.
    /// </summary>
    void OnDestroyEffect2()
    {
        if (spawnDestroyEff2)
        {
            return;
        }
        spawnDestroyEff2 = true;
    }

    /// <summary>
    /// Stage 3 stops the camera shake that stage 1 started.
    /// </summary>
    void OnDestroyEffect3()
    {
        if (spawnDestroyEff3)
        {
            return;
        }
        spawnDestroyEff3 = true;
        gameCamera.CameraShakeOff();
    }

    /// <summary>
    /// Uses the same footprint walk and bounds checks as ChangeUnitState.
    /// </summary>
    void ClearNexusTileInfo()
    {
        int length = blockWidth / 2;
        int height = blockHeight / 2;
        int tempZ = nexusInfo.posZ + height;
        for (int i = 0; i < blockHeight; i++)
        {
            if (tempZ >= 0 && tempZ < game.smallTileHeightNum)
            {
                int tempX = nexusInfo.posX + length;
                for (int j = 0; j < blockWidth; j++)
                {
                    if (tempX >= 0 && tempX < game.smallTileWidthNum)
                    {
                        game.smallTileInfo[tempZ, tempX].pathType &= ~EPathType.AddedByMinon;
                    }
                    tempX--;
                }
            }
            tempZ--;
        }
    }

    /// <summary>
    /// Damage is dropped while any linked turret is non-null and not dead. Once none remain, the
    /// list is cleared and damage passes to the base class.
    /// </summary>
    public override void ReduceHP(float damage, ClUnit attacker = null)
    {
        foreach (ClUnit unit in linkTurretList)
        {
            if (unit != null && unit.unitState != EUnitState.US_DEAD)
            {
                return;
            }
        }
        linkTurretList.Clear();
        base.ReduceHP(damage, attacker);
    }

    /// <summary>
    /// Level n gives n + 1 units, so level 1 gives 2.
    /// </summary>
    public int GetUnitCapacity(int level)
    {
        return ((level * 1) + 1);
    }

    /// <summary>
    /// 28 seconds at level 1, minus 2 per extra level. Level 5 gives 20, and level 15 gives 0.
    /// </summary>
    public float GetUnitProductionInterval(int level)
    {
        return (28 - (level - 1) * 2);
    }


    /// <summary>
    /// Waits a frame, then picks the controlled champion for blue or the enemy champion for red.
    /// Every 5 seconds it gives that champion the team's Ganesh gold; with no champion, the loop
    /// never runs.
    /// </summary>
    IEnumerator GaneshProcess()
    {
        yield return null;
        ClChamp champ = (ClChamp)ClGame.Instance().currentControlUnit;

        if (champ == null)
        {
            yield return null;
        }

        int addGold = ClBuildingBonus.GetGanesh(teamType);
        if (teamType == ETeamType.TT_BLUE)
        {
            champ = game.currentControlUnit as ClChamp;
        }
        else if (teamType == ETeamType.TT_RED)
        {
            champ = game.enemyChamp as ClChamp;
        }

        bool infinityLoop = true;
        if (champ == null)
        {
            infinityLoop = false;
        }

        while (infinityLoop)
        {
            yield return new WaitForSeconds(5.0f);
            champ.GetGold(addGold);
        }
    }

    /// <summary>
    /// HP max rises and HP refills. The armor amount is added to magic resist as well.
    /// </summary>
    public override void ApplyUpgradeValueForBuilding(int buildingLevel)
    {
        HPMax += AdditionalStatPerLevel(buildingLevel, Stat.HP);
        HP = HPMax;
        float dekArmor = AdditionalStatPerLevel(buildingLevel, Stat.Armor);
        armor += dekArmor;
        magicResist += dekArmor;
    }

    /// <summary>
    /// Level is reduced by one first, so level 1 adds nothing. Level 3 adds 1000 HP and 60 armor.
    /// </summary>
    public override float AdditionalStatPerLevel(int level, Stat stat)
    {
        level--;
        float extra = 0;
        if (stat == Stat.HP)
        {
            extra = (level) * 500.0f;
        }
        else if (stat == Stat.Armor || stat == Stat.MagicResist)
        {
            extra = (level) * 30.0f;
        }
        return extra;
    }
}
