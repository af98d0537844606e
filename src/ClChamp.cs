/*
 * Implements a champion unit on top of the mobile unit base: four skill slots with levels, mana
 * costs and cooldowns, plus experience, levels and gold, and stat bonuses from items, enchantment
 * scrolls, strategies and team buildings. Each OnUpdate ticks the skill cooldowns, sends
 * EVT_SKILL_READY to the controller and refreshes the skill UI when this champion is the one the
 * player controls. A cast runs SelectSkill, then IsAbleSkillCast, then OnStartSkill, which deducts
 * mana and starts the cooldown; the skill ends when its animation ends, or at once when it has no
 * animation. GetEXP calls OnLevelUp and LevelUpProcess, which take back some level-scaled bonuses,
 * add the per-level growth and then apply building and item bonuses again. Many branches compare
 * this unit with game.currentControlUnit, game.myTeamAiChamp and the two enemy champions to decide
 * which UI and battle statistics to update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClChamp : ClMobileUnit
{
    /// <summary>
    /// Size of every per-skill array. Several methods test skill IDs against the literal 4 instead
    /// of this constant, so both must change together.
    /// </summary>
    public const int MAX_SKILLS = 4;

    public string champName;
    /// <summary>
    /// Animation name per skill. An empty name makes OnStartSkill finish the skill at once instead
    /// of cross-fading and waiting for AnimEventAnimEnd.
    /// </summary>
    public string[] skillAnimations = new string[MAX_SKILLS];
    /// <summary>
    /// Mana cost per skill, read at index level - 1 through the SkillValueByLevel indexer.
    /// GetValManaCost reads the val array directly instead.
    /// </summary>
    public SkillValueByLevel[] skillManaCost = new SkillValueByLevel[MAX_SKILLS];
    /// <summary>
    /// Base cooldown per skill and level. GetMaxCoolDownTime rewrites the entry for the current
    /// level in place while cooldown buffs or debuffs apply, so these values can differ from the
    /// configured ones during play.
    /// </summary>
    public SkillValueByLevel[] skillCooldownTime = new SkillValueByLevel[MAX_SKILLS];
    /// <summary>
    /// Set when the controlled champion casts the skill and cleared when its cooldown ends. While
    /// it is set, OnUpdate refreshes that slot's cooldown progress in the UI every frame.
    /// </summary>
    public bool[] is_skilluiprogress = new bool[MAX_SKILLS];

    /// <summary>
    /// Range per skill and level. SelectSkill copies the entry for the current level into
    /// currentSkillRange.
    /// </summary>
    public SkillValueByLevel[] skillRange = new SkillValueByLevel[MAX_SKILLS];
    public float[] skillValidAttackRange = new float[MAX_SKILLS];
    /// <summary>
    /// Sent with the skill-ready and skill-selected events. ST_PASSIVE makes IsAbleSkillCast refuse
    /// the skill.
    /// </summary>
    public SkillType[] skillTypes = new SkillType[MAX_SKILLS];
    /// <summary>
    /// The constructor sets every slot to STF_OPPOSITE_TEAM_AND_NEUTRAL.
    /// </summary>
    public SkillTargetFilter[] skillTargetFilter = new SkillTargetFilter[MAX_SKILLS];

    public bool[] skillShouldCastAgainstMinions = new bool[MAX_SKILLS];
    public bool[] skillAutoCastOnCurrentTarget = new bool[MAX_SKILLS];
    public int[] skillLevelUpTable = new int[16];
    public int[] retreatHpThreshold = new int[16];

    /// <summary>
    /// Growth added by LevelUpProcess on each level-up. ApplyMorale raises HPUp, so a morale bonus
    /// shows up only on later level-ups.
    /// </summary>
    public float HPUp;
    public float SPUp;
    public float ADUp;
    public float APUp;
    public float attackSpeedUp;
    public float HPRegenUp;
    public float SPRegenUp;
    public float armorUp;
    public float magicResistUp;

    /// <summary>
    /// Starts at 1 and GetEXP never raises it past 15. It indexes the experience tables as [lev]
    /// (threshold for the next level) and [lev - 1] (start of the current level).
    /// </summary>
    public int lev = 1;
    public bool stayBehindFrontLine;
    public float ConfidentThreshold;

    /// <summary>
    /// These flags stop GetCoolDownTime (isinc_col, isdec_col) and GetMaxCoolDownTime (the Maxcol
    /// pair) from scaling a cooldown on every call. Each pair is one field for the whole unit and
    /// not one per skill.
    /// </summary>
    public bool isinc_col;
    public bool isinc_Maxcol;
    public bool isdec_col;
    public bool isdec_Maxcol;

    /// <summary>
    /// Total experience over all levels, compared against the cumulative table in GetEXP.
    /// </summary>
    public float exp;
    public float gold;
    /// <summary>
    /// Effect prefab and local offset per skill, spawned and destroyed by ProcessSkillEffect.
    /// </summary>
    public GameObject[] skillEffect = new GameObject[MAX_SKILLS];
    public Vector3[] skillEffectPos = new Vector3[MAX_SKILLS];
    /// <summary>
    /// Live instance per skill slot. It has one more slot than skillEffect, but ProcessSkillEffect
    /// reads skillEffect at the same index first, so only indices 0 to 3 are used.
    /// </summary>
    [System.NonSerialized]
    private GameObject[] skillEffectObj = new GameObject[MAX_SKILLS + 1];

    /// <summary>
    /// Captured from HP at the end of InitData.
    /// </summary>
    [System.NonSerialized]
    public float remainHP;

    /// <summary>
    /// Prefab and offset for the effect that ProcessAttributeEffect attaches to this unit's
    /// transform.
    /// </summary>
    public GameObject attributeEffect;
    public Vector3 attributeEffectPos;
    [System.NonSerialized]
    private GameObject attributeEffectObj = null;

    /// <summary>
    /// Read by the parameterless GetManaCost and by OnStartSkill. A value of MAX_SKILLS or more
    /// makes OnStartSkill end the skill without spending mana or starting a cooldown.
    /// </summary>
    [System.NonSerialized]
    public int currentSkillID = 0;   // 현재 선택된 스킬
    [System.NonSerialized]
    public float currentSkillRange = 0.0f;       // 현재 선택된 스킬의 공격 사거리

    [System.NonSerialized]
    public float directionSkillWidth = 1.0f;       // 현재 선택된 스킬의 공격 가로 폭

    [System.NonSerialized]
    public bool[] toggleSkillState = new bool[MAX_SKILLS];

    /// <summary>
    /// Incremented in OnLevelUp only for the controlled champion, so AI champions never gain points
    /// here.
    /// </summary>
    public int skillLevelUpPoint;

    /// <summary>
    /// A null array means no items: the item, scroll and rank helpers return early or report
    /// nothing.
    /// </summary>
    [System.NonSerialized]
    public ItemData[] haveItems;

    /// <summary>
    /// Counts casts that OnStartSkill accepted with a valid skill ID.
    /// </summary>
    [System.NonSerialized]
    public int skillUseCnt;

    /// <summary>
    /// Extra gold fraction added by GetGold. The Fortune enchantment adds to it; with 0.2, 100 gold
    /// received becomes 120.
    /// </summary>
    [System.NonSerialized]
    public float getGoldRatio = 0;

    [System.NonSerialized]
    public bool noRespawnHero;
    
    public int treasureBoxPoint;

    /// <summary>
    /// Cleared by ToggleWitchCraftEffect; no method in this class sets it to true.
    /// </summary>
    public bool bProcessWitchCraftEffect = false;
	public bool bCanDive = false;

    /// <summary>
    /// While set, OnUpdate adds frame time to instantRebirthCoolDeltatTime and clears both fields
    /// once the sum passes the Phoenix scroll value.
    /// </summary>
    [System.NonSerialized] 
    public bool usedInstantRebirth = false;

    [System.NonSerialized] 
    public float instantRebirthCoolDeltatTime = 0;

    [System.NonSerialized]
    public bool useSpawnDeathPosition = false;     // igg 위치에서 부활하는지 여부

    /// <summary>
    /// Cleared by ItemSpellEscape on every exit, whether the escape completes or is cancelled.
    /// </summary>
    [System.NonSerialized] 
    public bool escapeProgress = false;     // 탈출 진행 여부

    /// <summary>
    /// Position the escape channel compares against. The caller must set it before starting
    /// ItemSpellEscape, because moving more than about 0.32 units (squared distance 0.1) from it
    /// cancels the escape for the controlled champion.
    /// </summary>
    [System.NonSerialized]
    public Vector3 spellEscapeUsePosition;     // 스펠 사용 위치
    
    public float giveGold = 100.0f;
    public int giveExp = 100;
    
    public float attackPerSecond = 1.0f;

    /// <summary>
    /// Sets the default champion stats and growth values. HP and SP are assigned after HPMax and
    /// SPMax, so a new champion starts full.
    /// </summary>
    public ClChamp()
    {
        HPMax = 500.0f;
        SPType = ESubPointType.SPT_MANA;
        SPMax = 300.0f;
        AD = 55.0f;

        HPRegen = 5.0f;
        SPRegen = 5.0f;

        armor = 15.0f;
        magicResist = 30.0f;

        attackRange = 5.0f;
        moveSpeed = 4.5f;

        responseRange = 10.0f;

        unitType = EUnitType.UT_CHAMP;
        
        isinc_col = false;
        isinc_Maxcol = false;
        isdec_col = false;
        isdec_Maxcol = false;

        HPUp = 80.0f;
        SPUp = 40.0f;
        ADUp = 2.5f;
        attackSpeedUp = 0.025f;
        HPRegenUp = 1.0f;
        SPRegenUp = 1.0f;
        armorUp = 3.0f;
        magicResistUp = 0;

        currentSkillID = 0;
        currentSkillRange = 0.0f;

        stayBehindFrontLine = true;

        HP = HPMax;
        SP = SPMax;

        lev = 1;
        exp = 0.0f;
        gold = 0.0f;

        drawHpBarXOffset = 27.0f;
        drawHpBarYOffset = 10.0f;

        hpBarPrefabBaseName = "HeroHpBar_";

        // arraySkillStatus belongs to the base class and must have at least MAX_SKILLS slots. Each
        // slot gets its own status object, so level and cooldown are tracked per skill.
        for (int i = 0; i < MAX_SKILLS; ++i)
        {
            arraySkillStatus[i] = new ClSkillStatus();
        }

        for (int i = 0; i < MAX_SKILLS; ++i)
        {
            skillTargetFilter[i] = SkillTargetFilter.STF_OPPOSITE_TEAM_AND_NEUTRAL;
        }

        for (int i = 0; i < MAX_SKILLS; ++i)
        {
            toggleSkillState[i] = false;
            is_skilluiprogress[i] = false;
        }
    }

    /// <summary>
    /// Only clears the flag; it never sets it.
    /// </summary>
    void ToggleWitchCraftEffect()
    {
        bProcessWitchCraftEffect = false;
    }

    public override void Start()
    {
        // unitType is assigned again after base.Start, so it is UT_CHAMP from here on whatever the
        // base start-up set.
        base.Start();

        unitType = EUnitType.UT_CHAMP;
    }

    public override void OnPreUpdate(float deltaTime)
    {
        base.OnPreUpdate(deltaTime);
    }

    public override void OnUpdateStat(float deltaTime)
    {
        // The scroll auras run after the base stat update, once per stat tick, because their buffs
        // last only 2 seconds and must be renewed.
        base.OnUpdateStat(deltaTime);

        ApplyPowerScrollBonusForAreaEffect();
    }

    /// <summary>
    /// Per frame: skill cooldowns, the Phoenix rebirth timer, toggle effects for the controlled
    /// champion, and the stack and frost-stack feedback.
    /// </summary>
    public override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        for (int i = 0; i < MAX_SKILLS; ++i)
        {
            ClSkillStatus skillStatus = arraySkillStatus[i];

            // Counts down only while isCoolDown is set. When the time falls to zero or below, the
            // flag is cleared and EVT_SKILL_READY is sent. With 0.05 s left and a 0.1 s frame, the
            // time becomes -0.05 and the skill is ready in that frame.
            if (skillStatus.isCoolDown == true)
            {
                skillStatus.coolDownTime -= deltaTime;
                if(is_skilluiprogress[i] == true)
                {
                    game.skillUiManager.SkillUiProgress(i);
                }
                if (skillStatus.coolDownTime <= 0.0f)
                {
                    skillStatus.isCoolDown = false;
                    is_skilluiprogress[i] = false;
                    controller.SendEvent(EEventType.EVT_SKILL_READY, new SkillEventArgs(i, skillTypes[i]));
                }
            }
            // This runs for every learned skill whose time is zero or below, including the frame
            // just handled above and every later frame. EVT_SKILL_READY is therefore sent again
            // each frame, and the controlled champion's button is set again to blocked or ready
            // depending on current SP.
            if (skillStatus.coolDownTime <= 0.0f&&skillStatus.level>0)
            {
                skillStatus.isCoolDown = false;
                is_skilluiprogress[i] = false;
                controller.SendEvent(EEventType.EVT_SKILL_READY, new SkillEventArgs(i, skillTypes[i]));
              
                if(game.currentControlUnit == this)
                {
                    // The UI's level is one-based, so level - 1 is the zero-based index that the
                    // two-argument GetManaCost expects.
                    int level = game.skillUiManager.skillUiProcess[i].level;
                    float skillcost = GetManaCost(i,level-1);

                    if(skillcost > this.SP)
                    {
                        game.skillUiManager.skillUiProcess[i].BlockSKillByMana();
                    }
                    else
                    {
                         game.skillUiManager.skillUiProcess[i].StopCoolTimeProgress();
                    }
                }
            }
        }

        // Phoenix rebirth lockout: usedInstantRebirth stays true until more time has passed than
        // ClItemBonus.GetPowerScroll_Phoenix returns.
        if (usedInstantRebirth == true)
        {
            instantRebirthCoolDeltatTime += deltaTime;
            if (instantRebirthCoolDeltatTime > ClItemBonus.GetPowerScroll_Phoenix())
            {
                usedInstantRebirth = false;
                instantRebirthCoolDeltatTime = 0;
            }
        }

        if(this == game.currentControlUnit)
        {
            for (int i = 0; i < MAX_SKILLS; ++i)
            {
                // Runs only when a skill UI manager exists; it refreshes the toggle effects from
                // this champion's state.
                if(game.skillUiManager)
                    game.skillUiManager.ShowHideToggleEffect(this);
            }
        }

        // stackTime keeps growing while any stack remains. The number is shown only once per
        // change, because isStackChange is cleared right after.
        if (stack > 0)
        {
            stackTime += deltaTime;
            if (isStackChange)
            {
                game.CreateInGameText(gameObject, UITEXTTYPE.STACK, stack);
                isStackChange = false;
            }
        }
        if (Frost_stack > 0)
        {
            Frost_stackTime += deltaTime;
            if (Frost_isStackChange)
            {
                // Stacks 1 to 4 each show their own effect for 5 seconds. Any other count shows
                // nothing, but the change flag is still cleared.
                switch (Frost_stack)
                {
                    case 1:
                        game.CreateInGameObject_Destroy(gameObject, "effect/frosty/ice blossom/ice blossom stack1", 5f);
                        break;
                    case 2:
                        game.CreateInGameObject_Destroy(gameObject, "effect/frosty/ice blossom/ice blossom stack2", 5f);
                        break;
                    case 3:
                        game.CreateInGameObject_Destroy(gameObject, "effect/frosty/ice blossom/ice blossom stack3", 5f);
                        break;
                    case 4:
                        game.CreateInGameObject_Destroy(gameObject, "effect/frosty/ice blossom/ice blossom stack4", 5f);
                        break;
                }

                Frost_isStackChange = false;
            }
        }
    }

    public override void InitData()
    {
        base.InitData();
        
        // A team other than blue or red keeps its existing tag.
        if (teamType == ETeamType.TT_BLUE)
        {
            tag = "BlueHero";
        }
        else if (teamType == ETeamType.TT_RED)
        {
            tag = "RedHero";
        }

        // Taken after base.InitData, so it reflects the HP the base initialisation leaves.
        remainHP = HP;
    }

    /// <summary>
    /// Returns the remaining cooldown of a skill and may rescale it first. An increase-cooldown
    /// debuff with fParam2 &gt; 0 multiplies the remaining time once while isinc_col is clear. Once
    /// the debuff's fParam1 is 0.01 or less, the time is divided by the same factor. With 6 s left
    /// and fParam2 1.5, the result is 9 s, and later 9 / 1.5 = 6 s. Decrease-cooldown buffs work
    /// the same way with isdec_col. IDs of 4 or more return 0.
    /// </summary>
    public float GetCoolDownTime(int SkillID)
    {
        if (SkillID < 4)
        {
            int index = arraySkillStatus[SkillID].level - 1;

            foreach (ClDebuff debuff in listDebuff)
            {
                if (debuff.type == EUnitDebuffType.UDB_INCREASE_COOLDOWN)
                {
                    if(debuff.fParam2 > 0.0f && isinc_col == false)
                    {
                        isinc_col = true;
                        arraySkillStatus[SkillID].coolDownTime = arraySkillStatus[SkillID].coolDownTime * debuff.fParam2;
                    }
                    if(debuff.fParam1 <= 0.01f)
                    {
                        isinc_col = false;
                        arraySkillStatus[SkillID].coolDownTime = arraySkillStatus[SkillID].coolDownTime / debuff.fParam2;
                    }
                }
            }

            // Buff version of the same rule: scale once while isdec_col is clear, and undo only
            // while it is set and the buff's fParam1 has reached 0 or less.
            foreach (ClBuff buff in listBuff)
            {
                if (buff.type == EUnitBuffType.UB_DECREASE_COOLDOWN)
                {
                    if(buff.fParam2 > 0.0f && isdec_col == false)
                    {
                        isdec_col = true;
                        arraySkillStatus[SkillID].coolDownTime = arraySkillStatus[SkillID].coolDownTime * buff.fParam2;
                    }
                    if(buff.fParam1 <= 0.0f && isdec_col == true)
                    {
                        isdec_col = false;
                        arraySkillStatus[SkillID].coolDownTime = arraySkillStatus[SkillID].coolDownTime / buff.fParam2;
                    }
                }
            }

            float curcooldowntime = arraySkillStatus[SkillID].coolDownTime;
            return curcooldowntime;
        }
        else
        {
            return 0.0f;
        }
    }

    /// <summary>
    /// Cooldown used when a cast starts. Buffs and debuffs rescale the stored table entry for the
    /// current level in place, guarded by the Maxcol flags. The result is then cut by
    /// curCDReduction, with the cut capped at 2 s. A 10 s base at 0.1 reduction gives 9 s; a 30 s
    /// base gives 28 s, because the 3 s cut is capped. The skill must be learned (level ≥ 1) so
    /// that the level index is not -1.
    /// </summary>
    public float GetMaxCoolDownTime(int SkillID)
    {
        if (SkillID < 4)
        {
            int index = arraySkillStatus[SkillID].level - 1;

            foreach (ClDebuff debuff in listDebuff)
            {
                if (debuff.type == EUnitDebuffType.UDB_INCREASE_COOLDOWN)
                {
                    if (debuff.fParam2 > 0.0f && isinc_Maxcol == false)
                    {
                        isinc_Maxcol = true;
                        skillCooldownTime[SkillID][index] = skillCooldownTime[SkillID][index] * debuff.fParam2;
                    }
                    if (debuff.fParam1 <= 0.01f)
                    {
                        isinc_Maxcol = false;
                        skillCooldownTime[SkillID][index] = skillCooldownTime[SkillID][index] / debuff.fParam2;
                    }
                }
            }

            foreach (ClBuff buff in listBuff)
            {
                if (buff.type == EUnitBuffType.UB_DECREASE_COOLDOWN)
                {
                    if (buff.fParam2 > 0.0f && isdec_Maxcol == false)
                    {
                        isdec_Maxcol = true;
                        skillCooldownTime[SkillID][index] = skillCooldownTime[SkillID][index] * buff.fParam2;
                    }
                    if (buff.fParam1 <= 0.0f && isdec_Maxcol == true)
                    {
                        isdec_Maxcol = false;
                        skillCooldownTime[SkillID][index] = skillCooldownTime[SkillID][index] / buff.fParam2;
                    }
                }
            }

            float curcooldowntime = skillCooldownTime[SkillID][index];

            // The 2 s cap limits the reduction on long cooldowns.
            float add = curcooldowntime * curCDReduction;
            if (add > 2.0f)
                add = 2.0f;
            curcooldowntime -= add;

            return curcooldowntime;
        }
        else
        {
            return 0.0f;
        }
    }

    /// <summary>
    /// Mana cost of currentSkillID at its current level. Each increase-mana-cost debuff replaces
    /// the cost with base * fParam2 + fParam3, always starting from the table value, so several
    /// such debuffs do not stack and the last one in listDebuff wins. A base of 60 with factors 1.5
    /// and 10 costs 100.
    /// </summary>
    public float GetManaCost()
    {
        if (currentSkillID < 4)
        {
            int index = arraySkillStatus[currentSkillID].level - 1;
            float curManaCost = skillManaCost[currentSkillID][index];

            foreach (ClDebuff debuff in listDebuff)
            {
                if (debuff.type == EUnitDebuffType.UDB_INCREASE_MANA_COST)
                {
                    curManaCost = skillManaCost[currentSkillID][index] * debuff.fParam2 + debuff.fParam3;
                }
            }

            return curManaCost;
        }
        else
        {
            return 0.0f;
        }
    }

    /// <summary>
    /// Same calculation as the parameterless overload, for a given skill instead of currentSkillID.
    /// IsAbleSkillCast uses it to compare against SP.
    /// </summary>
    public float GetManaCost(int skillID)
    {
        if (skillID < 4)
        {
            int index = arraySkillStatus[skillID].level - 1;
            float curManaCost = skillManaCost[skillID][index];

            foreach (ClDebuff debuff in listDebuff)
            {
                if (debuff.type == EUnitDebuffType.UDB_INCREASE_MANA_COST)
                {
                    curManaCost = skillManaCost[skillID][index] * debuff.fParam2 + debuff.fParam3;
                }
            }
            return curManaCost;
        }
        else
        {
            return 0.0f;
        }
    }

    /// <summary>
    /// Takes a zero-based level index from the caller instead of reading the skill's status.
    /// OnUpdate passes the UI level minus 1.
    /// </summary>
    public float GetManaCost(int skillindex, int skilllevel)
    {
        if (skillindex < 4)
        {
            float curManaCost = skillManaCost[skillindex][skilllevel];

            foreach (ClDebuff debuff in listDebuff)
            {
                if (debuff.type == EUnitDebuffType.UDB_INCREASE_MANA_COST)
                {
                    curManaCost = skillManaCost[skillindex][skilllevel] * debuff.fParam2 + debuff.fParam3;
                }
            }

            return curManaCost;
        }
        else
        {
            return 0.0f;
        }
    }

    /// <summary>
    /// Like the two-argument overload, but reads the raw val array of SkillValueByLevel instead of
    /// its indexer.
    /// </summary>
    public float GetValManaCost(int skillindex,int skilllevel)
    {
        if (skillindex < 4)
        {
            float curManaCost = skillManaCost[skillindex].val[skilllevel];

            foreach (ClDebuff debuff in listDebuff)
            {
                if (debuff.type == EUnitDebuffType.UDB_INCREASE_MANA_COST)
                {
                    curManaCost = skillManaCost[skillindex].val[skilllevel] * debuff.fParam2 + debuff.fParam3;
                }
            }

            return curManaCost;
        }
        else
        {
            return 0.0f;
        }
    }

    /// <summary>
    /// Starts a cast that has already been allowed. It counts the use, deducts the debuff-adjusted
    /// mana, then stores GetMaxCoolDownTime as both the maximum and the remaining cooldown, so the
    /// UI progress starts full. Without an animation the skill finishes at once; otherwise
    /// AnimEventAnimEnd finishes it.
    /// </summary>
    public override void OnStartSkill()
    {
        base.OnStartSkill();

        if (currentSkillID < MAX_SKILLS)
        {
            skillUseCnt++;
            int index = arraySkillStatus[currentSkillID].level - 1;
            // Mana is read before the cooldown is set, at the skill's current level, and SP is
            // clamped at 0 if the cost is larger.
            SpDrawProcessForItemBox(GetManaCost());

            float skillCooldownTime = GetMaxCoolDownTime(currentSkillID);
            arraySkillStatus[currentSkillID].isCoolDown = true;
            arraySkillStatus[currentSkillID].coolDownTimeMax = skillCooldownTime;
            arraySkillStatus[currentSkillID].coolDownTime = skillCooldownTime;

            if (skillAnimations[currentSkillID].Length == 0)
            {
                isAbleNextAction = true;
                controller.SendEvent(EEventType.EVT_FINISHED_SKILL, null);
            }
            else
            {
                if (skillAnimations[currentSkillID] == String.Empty)
                {
                }
                else
                {
                    CrossFadeAnim(skillAnimations[currentSkillID]);
                }
            }

                // 쿨타임 ui 시작
            if(this == game.currentControlUnit && game.skillUiManager)
            {
                is_skilluiprogress[currentSkillID] = true;
                game.skillUiManager.SkillUiProgress(currentSkillID);
            }
        }
        else
        {
            // An out-of-range skill ID ends the skill state without cost or cooldown, so the
            // controller is not left waiting.
            isAbleNextAction = true;
            controller.SendEvent(EEventType.EVT_FINISHED_SKILL, null);
        }
    }

    public override void OnSelectedSkill(int skill_Index)
    {
        // Only forwards the selection to the controller; currentSkillID changes in SelectSkill.
        controller.SendEvent(EEventType.EVT_SELECTED_SKILL,new SkillEventArgs(skill_Index, skillTypes[skill_Index]) );
    }

    /// <summary>
    /// Checks in order: alive and not US_DONT, skill learned, not cooling down, not passive, slot
    /// within skillManaCost, enough SP for the debuff-adjusted cost, and not silenced. The first
    /// failure returns false.
    /// </summary>
    public override bool IsAbleSkillCast(int skillID)
    {
        if (unitState == EUnitState.US_DEAD ||
            unitState == EUnitState.US_DONT)
        {
            return false;
        }

        if (arraySkillStatus[skillID].level == 0)
        {
            return false;
        }

        if (arraySkillStatus[skillID].isCoolDown == true)
        {
            return false;
        }

        if (skillTypes[skillID] == SkillType.ST_PASSIVE)
        {
            return false;
        }

        if (skillManaCost.Length <= skillID)
        {
            return false;
        }

        // Uses the same cost that OnStartSkill deducts when currentSkillID is this skill.
        if (SP < GetManaCost(skillID))
        {
            return false;
        }
        
        // Silence blocks skill casting.
        if( (CCState & ECCStatus.CC_SILENCE) > 0 )
        {
            return false;
        }

        return true;
    }

    public override bool IsAbleSkillUpgrade(int skillID)
    {
        // Skills 0 to 2 can rise to level 4. Skill 3 is capped at lev / 5 (integer division) and
        // at most 3: levels 1-4 allow 0, 5-9 allow 1, 10-14 allow 2 and 15 allows 3. Other IDs
        // return false. Upgrade points are not checked here.
        if (skillID >= 0 && skillID < 3)
        {
            if (arraySkillStatus[skillID].level < 4)
            {
                return true;
            }
        }
        else if (skillID == 3)
        {
            return arraySkillStatus[skillID].level < Math.Min(lev / 5, 3);
        }

        return false;
    }

    /// <summary>
    /// An empty override, so the base implementation does not run for champions.
    /// </summary>
    public override void UpdateUnitStat()
    {

    }

    public override void AnimEventAnimEnd(int param)
    {
        // Ends an active skill before the base handler processes the animation end.
        if (unitState == EUnitState.US_SKILL)
        {
            isAbleNextAction = true;
            controller.SendEvent(EEventType.EVT_FINISHED_SKILL);
        }

        base.AnimEventAnimEnd(param);
    }

    /// <summary>
    /// -1 means no skill and leaves the current selection alone. The range is read at level - 1, so
    /// the skill must be learned.
    /// </summary>
    public void SelectSkill(int skillIndex)
    {
        if (skillIndex == -1)
        {
            return;
        }

        currentSkillID = skillIndex;
        int index = arraySkillStatus[skillIndex].level - 1;
        currentSkillRange = skillRange[skillIndex][index];

    }

    public void GetEXP(float recv_EXP)
    {
        // The strategy experience multiplier applies only to the player side (the controlled
        // champion and its AI teammate); the building multiplier applies to every champion.
        if (this == game.currentControlUnit ||  this == game.myTeamAiChamp)
        {
            recv_EXP *= ClStrategyHelper.Experience_Value();
        }

        recv_EXP *= ClBuildingBonus.GetOutwardNexus(teamType);
        
        exp += recv_EXP;

        // levelEXPAccumTable[lev] is the total experience needed to leave level lev, so one large
        // gain can raise several levels. At lev 2, if exp reaches table[2] and table[3] but not
        // table[4], OnLevelUp runs twice and lev becomes 4. Levelling stops at 15.
        while ( lev < 15 )
        {
            if ( exp < ClGlobal.levelEXPAccumTable[lev] )
            {
                break;
            }

            OnLevelUp();
        }

        if( this == game.currentControlUnit)
        {
            game.CreateInGameText(gameObject, UITEXTTYPE.XP, (int)recv_EXP);
            UpdateExpBar(false);
        }
    }
    
    /// <summary>
    /// Fill ratio of the current level: (exp - levelEXPAccumTable[lev - 1]) / levelEXPNeedTable[lev
    /// - 1]. With 280 accumulated, 380 needed and exp 470, the ratio is 0.5.
    /// </summary>
    public void UpdateExpBar(bool immediate)
    {
        float curExp = ClGlobal.levelEXPAccumTable[lev-1];
        float fRatio = ( exp - curExp ) / ClGlobal.levelEXPNeedTable[lev-1];

        if( immediate )
            game.heroInfoUiManager.UpdateExpImmediate(fRatio);
        else
            game.heroInfoUiManager.UpdateExp(fRatio);
    }

    /// <summary>
    /// Adds gold, including the getGoldRatio bonus, then records the event for this champion's
    /// slot. giver is the unit that yielded the gold. A hero giver counts as a hero kill for this
    /// champion and a death for the giver's slot; a minion or neutral giver counts as a minion
    /// kill. Slots: player1 is the controlled champion, player2 the AI teammate, player3 and
    /// player4 the two enemy champions.
    /// </summary>
    public void GetGold(float recv_gold, ClUnit giver = null)
    {
        if (getGoldRatio > 0)
        {
            recv_gold += recv_gold * getGoldRatio;
        }

        gold += recv_gold;

        if ( this == game.currentControlUnit )
        {
            if ( UiIngameGold.Instance() )
            {
                // The UI shows gold truncated to an integer; the float total keeps its fraction.
                UiIngameGold.Instance().UpdateGold((int)gold);
            }

            if (giver)
            {
                UNIT_TYPE gettype = ClHelper.GetUnitType(giver.unitID);
                if (gettype == UNIT_TYPE.HERO)
                {
                    game.AddHeroKillCnt((HeroID)unitID, (HeroID)giver.unitID);
                    BattleInfoWindow.AddHeroKillCnt(BattleInfoWindow.player1);

                    if (giver == game.enemyChamp)
                        BattleInfoWindow.AddDeathCnt(BattleInfoWindow.player3);
                    else if (giver == game.enemyChamp2)
                        BattleInfoWindow.AddDeathCnt(BattleInfoWindow.player4);
                }
                else if (gettype == UNIT_TYPE.MINION || gettype == UNIT_TYPE.NEUTRAL)
                {
                    game.AddMinionKillCnt();
                    BattleInfoWindow.AddMinionKillCnt(BattleInfoWindow.player1);
                }

                game.CreateInGameText( giver.gameObject, UITEXTTYPE.GOLD, (int)recv_gold); 
                // The gold effect is moved 0.2 units above the giver's unitHeight.
                GameObject goldEffect = ClHelper.CreateItemParticleForUnit(giver.myTransform, "effect/etc/gold gain", 2.0f);
                goldEffect.transform.position = giver.myTransform.position + new Vector3(0f, giver.unitHeight + 0.2f, 0.0f); 
            }
            else
            {
                game.CreateInGameText(gameObject, UITEXTTYPE.GOLD, (int)recv_gold);
            }
            
        }
        else if(this == game.myTeamAiChamp)
        {
            if (giver)
            {
                UNIT_TYPE gettype = ClHelper.GetUnitType(giver.unitID);
                if (gettype == UNIT_TYPE.HERO)
                {
                    BattleInfoWindow.AddHeroKillCnt(BattleInfoWindow.player2);

                    if (giver == game.enemyChamp)
                        BattleInfoWindow.AddDeathCnt(BattleInfoWindow.player3);
                    else if (giver == game.enemyChamp2)
                        BattleInfoWindow.AddDeathCnt(BattleInfoWindow.player4);
                }
                else if (gettype == UNIT_TYPE.MINION || gettype == UNIT_TYPE.NEUTRAL)
                {
                    BattleInfoWindow.AddMinionKillCnt(BattleInfoWindow.player2);
                }
            }
        }
        else if(this == game.enemyChamp)
        {
            if (giver)
            {
                UNIT_TYPE gettype = ClHelper.GetUnitType(giver.unitID);
                if (gettype == UNIT_TYPE.HERO)
                {
                    BattleInfoWindow.AddHeroKillCnt(BattleInfoWindow.player3);

                    if (giver == game.currentControlUnit)
                        BattleInfoWindow.AddDeathCnt(BattleInfoWindow.player1);
                    else if(giver == game.myTeamAiChamp)
                        BattleInfoWindow.AddDeathCnt(BattleInfoWindow.player2);
                }
                else if (gettype == UNIT_TYPE.MINION || gettype == UNIT_TYPE.NEUTRAL)
                {
                    BattleInfoWindow.AddMinionKillCnt(BattleInfoWindow.player3);
                }
            }
        }
        else if(this == game.enemyChamp2)
        {
            if (giver)
            {
                UNIT_TYPE gettype = ClHelper.GetUnitType(giver.unitID);
                if (gettype == UNIT_TYPE.HERO)
                {
                    BattleInfoWindow.AddHeroKillCnt(BattleInfoWindow.player4);

                    if (giver == game.currentControlUnit)
                        BattleInfoWindow.AddDeathCnt(BattleInfoWindow.player1);
                    else if(giver == game.myTeamAiChamp)
                        BattleInfoWindow.AddDeathCnt(BattleInfoWindow.player2);
                }
                else if (gettype == UNIT_TYPE.MINION || gettype == UNIT_TYPE.NEUTRAL)
                {
                    BattleInfoWindow.AddMinionKillCnt(BattleInfoWindow.player4);
                }
            }
        }

        // The hero-kill announcement runs for any champion whose giver is a hero, outside the slot
        // branches above.
        if(giver)
        {
            UNIT_TYPE gettype = ClHelper.GetUnitType(giver.unitID);
            if (gettype == UNIT_TYPE.HERO)
                game.ShowKillUiForHero((HeroID)unitID, (HeroID)giver.unitID);
                
        }
    }

    /// <summary>
    /// LevelUpProcess runs for every champion. Skill points, the add-skill buttons (invoked by name
    /// after 0.1 s) and the level-up text are only for the controlled champion. EVT_LEVEL_UP always
    /// goes to the controller.
    /// </summary>
    public void OnLevelUp()
    {
        if(insideFogReveal == true)
        {
        }
        
        LevelUpProcess();

        if ( this == game.currentControlUnit )
        {
			skillLevelUpPoint++;
			
            if (this == game.currentControlUnit
                && game.skillUiManager != null)
            {
                game.skillUiManager.Invoke("ShowAllAddSkillButton", 0.1f);
            }

            game.CreateInGameText(gameObject, UITEXTTYPE.LEVELUP );
        }
		
        controller.SendEvent( EEventType.EVT_LEVEL_UP, EventArgs.none );
    }

    
    /// <summary>
    /// The order matters. lev rises first, so the HP bar shows the new level with the HPMax from
    /// before growth. RolbackBonus then removes the graveyard regen computed from the old HPMax and
    /// the old Wisdom AP. Growth is added next, and then the graveyard, machine-city and per-level
    /// item bonuses run with the new HPMax and SPMax.
    /// </summary>
    public void LevelUpProcess()
    {
        lev++; //levelup 합니다.

        if (unitHpBarManager)
        {
            unitHpBarManager.UpdateLevelText(lev, HPMax);
        }

        RolbackBonus();
        //효과
        HPMax += HPUp;
        // HP and SP grow by the same amounts as their maximums, so the amount already missing
        // stays the same.
        HP += HPUp;

        SPMax += SPUp;
        SP += SPUp;

        AD += ADUp;
        AP += APUp;
        attackSpeedRatio += attackSpeedUp;

        ApplyGraveyard();
        ApplyMachineCity();

        ApplyItemBonus_AddValueByLevel();

        HPRegen += HPRegenUp;
        SPRegen += SPRegenUp;

        armor += armorUp;
        magicResist += magicResistUp;

        if (this == game.currentControlUnit)
        {
            game.UpdateCurrentPlayerInfo();
            UpdateHpBar(HP / HPMax);
            UpdateHpBarImmediate(HP / HPMax);
        }
    }

    protected void ProcessSkillEffect(int skillIndex, bool toggle, Transform node = null)
    {
        // Nothing happens when the slot has no prefab. The slot holds one instance reference, so
        // each true call should be followed by a false call before the next true.
        if (skillEffect[skillIndex] != null)
        {
            if (toggle)
            {
                skillEffectObj[skillIndex] = ParticleHelper.StartParticleEffect(node, skillEffect[skillIndex], skillEffectPos[skillIndex]);
            }
            else
            {
                Destroy(skillEffectObj[skillIndex]);
                skillEffectObj[skillIndex] = null;
            }
        }
    }

    protected void ProcessAttributeEffect(bool toggle)
    {
        // Same start and stop pattern as ProcessSkillEffect, for the one attribute effect on this
        // unit's transform.
        if (attributeEffect != null)
        {
            if (toggle)
            {
                attributeEffectObj = ParticleHelper.StartParticleEffect(myTransform, attributeEffect, attributeEffectPos);
            }
            else
            {
                Destroy(attributeEffectObj);
                attributeEffectObj = null;
            }
        }
    }

    

    /// <summary>
    /// Empty hook that derived champions can override.
    /// </summary>
    public virtual void OnSummonDeath(ClSummon summon)
    {
        
    }

    /// <summary>
    /// Deducts SP and clamps it at 0; a cost of 60 with 40 SP leaves 0. The item box display
    /// updates only for the controlled champion.
    /// </summary>
    protected void SpDrawProcessForItemBox(float useSp)
    {
        SP -= useSp;
        if (SP < 0.0f)
        {
            SP = 0;
        }

        if (this == game.currentControlUnit)
        {
            float cur_ratio = SP / SPMax;

            //  11_5_24   박스 안의 체력마나에서 갱신 해주는 것
            game.itemBoxUiAnchorManager.UpdateItemBoxSp((int)SP, cur_ratio);
        }
    }

    #region ItemBonus

    /// <summary>
    /// Raises per-level HP growth, not current HP.
    /// </summary>
    protected override void ApplyMorale()
    {
        HPUp += ClStrategyHelper.Morale_Value();
    }

    protected override void ApplyWisdom()
    {
        AP += ClStrategyHelper.Wisdom_Value();
    }

    protected override void ApplyValor()
    {
        AD += ClStrategyHelper.Valor_Value();
    }

    /// <summary>
    /// The building methods below add the bonus that ClBuildingBonus returns for this champion's
    /// team.
    /// </summary>
    protected override void ApplyRoninInn()
    {
        criticalRatio += ClBuildingBonus.GetRoninInn(teamType);
    }

    protected override void ApplyMuseum()
    {
        AP += ClBuildingBonus.GetMuseum(teamType);
    }

    protected override void ApplyMonastery()
    {
        armor += ClBuildingBonus.GetMonastery(teamType);
    }

    /// <summary>
    /// The nano shield is a fraction of HPMax and is refilled to full each time this runs, with
    /// regen at 5% of the shield. With HPMax 580 and factor 0.1, the shield is 58 and regen 2.9.
    /// The shield effect is created once, and only when regen is positive.
    /// </summary>
    protected override void ApplyMachineCity()
    {
        nanoshieldMaxHP = HPMax * ClBuildingBonus.GetMachineCity(teamType);

		nanoshieldHP = nanoshieldMaxHP;
		nanoshieldHPRegen = nanoshieldMaxHP*0.05f;


        if(nanoShieldEffect == null)
        {
            if(nanoshieldHPRegen > 0)
            {
                nanoShieldEffect = ClHelper.CreateItemParticleForUnit(myTransform, "effect/buildings effect/machine city/nano shield", -1.0f);
            }
        }
    }

    /// <summary>
    /// Removes HPMax * graveyard from HPRegen using the current HPMax, which is why LevelUpProcess
    /// calls it before HPMax grows. With Wisdom, AP becomes exactly beforeAP, the value saved just
    /// before the Wisdom bonus was added.
    /// </summary>
    private void RolbackBonus()
    {
        HPRegen -= HPMax * ClBuildingBonus.GetGraveyard(teamType);
        if (HavePowerScroll(ItemEnchantment.Wisdom))
        {
            AP = AP - (AP - beforeAP);
        }
    }

    protected override void ApplySpartanCamp()
    {
        moveSpeed += ClBuildingBonus.GetSpartanCamp(teamType);
    }

    protected override void ApplyAuraTemple()
    {
        AD += ClBuildingBonus.GetAuraTemple(teamType);
    }

    protected override void ApplyMonkeyComplex()
    {
        magicResist += ClBuildingBonus.GetMonkeyComplex(teamType);
    }

    public void ApplyAlliesBuff()
    {
        if (HQ.instance != null)
        {
            // Each buff counted by HQ adds 40 to both HPMax and HP.
            int buffcount = HQ.instance.Countbuff();
            HPMax += buffcount * 40;
            HP += buffcount * 40;
            Debug.Log("buffcount : " + buffcount);
        }
    }

    /// <summary>
    /// Adds item stats by type. Sword, Bow, Belt, Claw, Lifestone, Tome, Ring, Crystal, Armor and
    /// Robe add once per matching item, so duplicates stack. Gloves, Gem and Boots use only the
    /// highest rank from GetItemRank. Scroll multipliers run last, so they scale the values after
    /// item bonuses.
    /// </summary>
    public override void ApplyItemBonus() // 아이템 적용 입력 스킬 추가 
    {
        if (haveItems == null)
        {
            return;
        }

        int itemRank = 0;
        int itemCount = 0;
        string itemname = "No Item ";

        foreach (ItemData item in haveItems)
        {
            if (item.ID == ItemID.Sword)
            {
                itemCount++;
                itemRank = item.rank;
                AD += ClItemBonus.GetSwordDamage(itemRank);
            }
        }
        itemCount = 0;
        itemname = "No Item ";
        //Gloves
        if ((itemRank = GetItemRank(ItemID.Gloves)) != 0)
        {
            criticalRatio += ClItemBonus.GetGloves(itemRank);
        }

        //Bow
        foreach (ItemData item in haveItems)
        {
            if (item.ID == ItemID.Bow)
            {
                itemCount++;
                itemRank = item.rank;
                attackSpeedRatio += ClItemBonus.GetBow(itemRank);
            }
            // The cap is checked on every item in the loop, so attack speed ratio ends at 2 or
            // below even if it was higher before.
            if (attackSpeedRatio > 2f)
            {
                attackSpeedRatio = 2f;
            }
        }
        itemCount = 0;
        itemname = "No Item ";
        //Belt
        foreach (ItemData item in haveItems)
        {
            if (item.ID == ItemID.Belt)
            {
                itemCount++;
                itemRank = item.rank;
                HPMax += ClItemBonus.GetBelt(itemRank);
                // Each belt also refills HP to the new HPMax.
                HP = HPMax;
            }
        } 
        itemCount = 0;
        itemname = "No Item ";
        //Claw
        foreach (ItemData item in haveItems)
        {
            if (item.ID == ItemID.Claw)
            {
                itemCount++;
                itemRank = item.rank;
                ADVamp += ClItemBonus.GetClaw(itemRank);
            }
            // Life steal from claws is capped at 0.4.
            if (ADVamp > 0.4f)
            {
                ADVamp = 0.4f;
            }
        }
        itemCount = 0;
        itemname = "No Item ";
        //LifeStone
        foreach (ItemData item in haveItems)
        {
            if (item.ID == ItemID.Lifestone)
            {
                itemCount++;
                itemRank = item.rank;
                HPRegen += ClItemBonus.GetLifeStone(itemRank);
            }
            

            // HP regen is capped at 80.
            if (HPRegen > 80.0f)
            {
                HPRegen = 80.0f;
            }
        }
        itemCount = 0;
        itemname = "No Item ";
        //Tome
        foreach (ItemData item in haveItems)
        {
            if (item.ID == ItemID.Tome)
            {
                itemCount++;
                itemRank = item.rank;
                AP += ClItemBonus.GetTome(itemRank);
            }
        }
        itemCount = 0;
        itemname = "No Item ";
        //Ring
        foreach (ItemData item in haveItems)
        {
            if (item.ID == ItemID.Ring)
            {
                itemCount++;
                itemRank = item.rank;
                // The ring adds to current SP, not to SPMax.
                SP += ClItemBonus.GetRing(itemRank);
                itemname = item.ID.ToString();
            }
        }
        itemCount = 0;
        itemname = "No Item ";
        //Crystal
        foreach (ItemData item in haveItems)
        {
            if (item.ID == ItemID.Crystal)
            {
                itemCount++;
                itemRank = item.rank;
                SPRegen += ClItemBonus.GetCristal(itemRank);
                itemname = item.ID.ToString();
            }
            // SP regen is capped at 30.
            if (SPRegen > 30.0f)
            {
                SPRegen = 30.0f;
            }
        }
        itemCount = 0;
        itemname = "No Item ";
        //Gem
        if ((itemRank = GetItemRank(ItemID.Gem)) != 0)
        {
            CDReduction += ClItemBonus.GetGem(itemRank);
        }
        //Armor
        foreach (ItemData item in haveItems)
        {
            if (item.ID == ItemID.Armor)
            {
                itemCount++;
                itemRank = item.rank;
                armor += ClItemBonus.GetArmor(itemRank);
                itemname = item.ID.ToString();
            }
        }

        itemCount = 0;
        itemname = "No Item ";
        //Robe
        foreach (ItemData item in haveItems)
        {
            if (item.ID == ItemID.Robe)
            {
                itemCount++;
                itemRank = item.rank;
                magicResist += ClItemBonus.GetRobe(itemRank);
            }
        }
        itemCount = 0;
        itemname = "No Item ";
        //Boots
        if ((itemRank = GetItemRank(ItemID.Boots)) != 0)
        {
            moveSpeed += ClItemBonus.GetBoots(itemRank);
        }

        ApplyPowerScrollBonus();
    }
    /// <summary>
    /// Per-level item increments, called from LevelUpProcess after the level rises. Item types
    /// without a case here get no increment. The belt raises only HPMax, while Titan raises HPMax
    /// and HP. Wisdom is applied again from the new SPMax after RolbackBonus removed the old
    /// amount.
    /// </summary>
    public override void ApplyItemBonus_AddValueByLevel() // 아이템 레벨당 추가대미지 계산 부분 
    { 

        if (haveItems == null)
        {
            return;
        }

        foreach (ItemData item in haveItems)
        {
            int rank = item.rank;

            switch (item.ID)
            {
                case ItemID.Sword:
                    {
                        AD += ClItemBonus.GetSwordDamage_AddValueByLevel(rank);
                        break;
                    }
                case ItemID.Bow:
                    {
                        attackSpeedRatio += ClItemBonus.GetBow_AddValueByLevel(rank);
                        // Same 2.0 cap as in ApplyItemBonus.
                        if (attackSpeedRatio > 2f)
                        {
                            attackSpeedRatio = 2f;
                        }
                        break;
                    }
                case ItemID.Belt:
                    {
                        HPMax += ClItemBonus.GetBelt_AddValueByLevel(rank);
                        break;
                    }
                case ItemID.Lifestone:
                    {
                        HPRegen += ClItemBonus.GetLifeStone_AddValueByLevel(rank);
                        if (HPRegen > 80.0f)
                        {
                            HPRegen = 80.0f;
                        }
                        break;
                    }
                case ItemID.Tome:
                    {
                        AP += ClItemBonus.GetTome_AddValueByLevel(rank);
                        break;
                    }
                case ItemID.Ring:
                    {
                        SP += ClItemBonus.GetRing_AddValueByLevel(rank);
                        break;
                    }
                case ItemID.Armor:
                    {
                        armor += ClItemBonus.GetArmor_AddValueByLevel(rank);
                        break;
                    }
                case ItemID.Robe:
                    {
                        magicResist += ClItemBonus.GetRobe_AddValueByLevel(rank);
                        break;
                    }
            }
        }

        if (HavePowerScroll(ItemEnchantment.Titan)) //괴력
        {
            HPMax += ClItemBonus.GetPowerScroll_Titan();
            HP += ClItemBonus.GetPowerScroll_Titan();
        }

        if (HavePowerScroll(ItemEnchantment.Wisdom))
        {
            beforeAP = AP;
            AP += SPMax * ClItemBonus.GetPowerScroll_Wisdom();
        }
    }

    // 레벨업시에 증가량이 미비한, 별 표시로만 표시되는 주문서는 레벨업시에 아이템보너스 적용 함수에서 별도로 처리 해줘야 함. 
    public override void ApplyPowerScrollBonus()
    {
        // Multiplying enchantments scale the current stat, so two items with the same one
        // compound: AD 100 with a 1.2 factor twice becomes 144. Piercing is assigned rather than
        // added, so duplicates do not stack. Enchantments without a case here have no effect in
        // this method.
        if (haveItems == null)
        {
            return;
        }

        for (int i = 0; i < haveItems.Length; ++i)
        {
            if (haveItems[i] == null)
            {
                continue;
            }
            switch (haveItems[i].enchantment)
            {
                case ItemEnchantment.None:
                    break;
                case ItemEnchantment.Destruction:  //파괴
                    AD *= ClItemBonus.GetPowerScroll_Destruction();
                    break;
                case ItemEnchantment.Sorcery: //주술
                    AP *= ClItemBonus.GetPowerScroll_Socery();
                    break;
                case ItemEnchantment.Piercing: //관통
                    piercingDamage = ClItemBonus.GetPowerScroll_Piercing();
                    break;
                case ItemEnchantment.MagicPenetration: //마법 관통
                    MRPenRatio += ClItemBonus.GetPowerScroll_MagicPenetration();
                    break;
                case ItemEnchantment.Fortune: //행운
                    getGoldRatio += ClItemBonus.GetPowerScroll_Fortune();
                    break;
                case ItemEnchantment.Wisdom: //현자
                    // beforeAP is saved so that RolbackBonus can remove this addition later.
                    beforeAP = AP;
                    AP += SPMax * ClItemBonus.GetPowerScroll_Wisdom();
                    break;
                case ItemEnchantment.Ravage: //황폐
                    AD *= ClItemBonus.GetPowerScroll_Ravage();
                    break;
                case ItemEnchantment.Apocalypse: //종말
                    AP *= ClItemBonus.GetPowerScroll_Apocalypse();
                    break;
                case ItemEnchantment.Adamant: //강철
                    armor *= ClItemBonus.GetPowerScroll_Adamant();
                    break;
                case ItemEnchantment.Divinity: //신성
                    magicResist *= ClItemBonus.GetPowerScroll_Divinity();
                    break;
                case ItemEnchantment.Flash: //섬광
                    moveSpeed += ClItemBonus.GetPowerScroll_Flash();
                    break;
            }
        }
    }
    // AP, AD   레벨 반영 X
    protected virtual void ApplyPowerScrollBonusForAreaEffect()
    {
        // Every stat tick, gives allied living units within radius 4 of this champion 2-second
        // buffs. The value is base + per-level * (lev - 1); with base 10, per-level 2 and lev 6,
        // that is 20. A buff is added only when the unit can take one more stack of that type, and
        // the effect plays only when at least one buff was added.
        float duration = 2f;

        if (HavePowerScroll(ItemEnchantment.Saint)) //성자
        {
            GetAreaUnit(myTransform.position, 0f, 4f, EUnitType.UT_LIFE, teamType, delegate (ClUnit unit, float dist)
            {
                bool bApply = false;
                float addValue = ClItemBonus.GetPowerScroll_Saint() + ClItemBonus.GetPowerScroll_Saint_AddValueByLevel() * (lev - 1);
                if (unit.CanAddBuffBySuperpositionCnt(EUnitBuffType.UB_INCREASE_ARMOR_POWERSCROLL, 1))
                {
                    unit.MakeBuff(EUnitBuffType.UB_INCREASE_ARMOR_POWERSCROLL, ID, 0, 0, duration, 1f, addValue, 0f);
                    bApply = true;
                }
                if (unit.CanAddBuffBySuperpositionCnt(EUnitBuffType.UB_INCREASE_MR_POWERSCROLL, 1))
                {
                    unit.MakeBuff(EUnitBuffType.UB_INCREASE_MR_POWERSCROLL, ID, 0, 0, duration, 1f, addValue, 0f);
                    bApply = true;
                }

                if (bApply == true)
                {
                    GameObject power_effect = ClHelper.CreateItemParticleForUnit(myTransform, "effect/items effect/saint", 2.0f);
                    power_effect.transform.position = unit.myTransform.position + new Vector3(0.0f, 0.1f, 0.0f);
                    // The saint effect is parented to the buffed unit, so it moves with it.
                    power_effect.transform.parent = unit.myTransform;
                }
            });
        }
        if (HavePowerScroll(ItemEnchantment.Commander)) //지휘관
        {
            GetAreaUnit(myTransform.position, 0f, 4f, EUnitType.UT_LIFE, teamType, delegate (ClUnit unit, float dist)
            {
                bool bApply = false;
                float addValue = ClItemBonus.GetPowerScroll_Commander() + ClItemBonus.GetPowerScroll_Commander_AddValueByLevel() * (lev - 1);
                if (unit.CanAddBuffBySuperpositionCnt(EUnitBuffType.UB_INCREASE_AD_POWERSCROLL, 1))
                {
                    unit.MakeBuff(EUnitBuffType.UB_INCREASE_AD_POWERSCROLL, ID, 0, 0, duration, 1f, addValue, 0f);
                    bApply = true;
                }
                if (unit.CanAddBuffBySuperpositionCnt(EUnitBuffType.UB_INCREASE_AP_POWERSCROLL, 1))
                {
                    unit.MakeBuff(EUnitBuffType.UB_INCREASE_AP_POWERSCROLL, ID, 0, 0, duration, 1f, addValue, 0f);
                    bApply = true;
                }

                if (bApply == true)
                {
                    GameObject power_effect = ClHelper.CreateItemParticleForUnit(unit.myTransform, "effect/items effect/heros item/commander", 0.0f);
                    // The commander effect is placed 1 unit above the unit's head height and is
                    // not parented.
                    power_effect.transform.position = unit.myTransform.position + new Vector3(0.0f, unit.unitHeight + 1f, 0.0f);
                }
            });
        }
    }

    /// <summary>
    /// Highest rank among held items with this ID. Returns 0 when none are held or the array is
    /// null, and callers read 0 as not owned.
    /// </summary>
    private int GetItemRank(ItemID id)
    {
        if (haveItems == null)
        {
            return 0;
        }

        int rank = 0;
        for (int i = 0; i < haveItems.Length; i++)
        {
            if (haveItems[i] != null && haveItems[i].ID == id)
            {
                if (rank < haveItems[i].rank)
                {
                    rank = haveItems[i].rank;
                }
            }
        }
        return rank;
    }

    /// <summary>
    /// True when any held item has this enchantment, whatever its type or rank.
    /// </summary>
    public bool HavePowerScroll(ItemEnchantment haveItemEnchantment)
    {
        if (haveItems == null)
        {
            return false;
        }

        for (int i = 0; i < haveItems.Length; i++)
        {
            if (haveItems[i] != null && haveItems[i].enchantment == haveItemEnchantment)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Coroutine for the escape spell. After one frame it channels for sec seconds, adding
    /// Time.deltaTime after each fixed-update wait. The channel is cancelled when the controlled
    /// champion moves away from spellEscapeUsePosition or when the unit dies.
    /// </summary>
    public IEnumerator ItemSpellEscape(float sec)
    {
        yield return null;
        
        GameObject particleObj = ClHelper.CreateItemParticleForUnit(myTransform, "effect/items effect/escape", 4f);

        float deltaTime = 0f;
        while(deltaTime < sec)
        {
            if(game.currentControlUnit == this)
            {
                if( (spellEscapeUsePosition - myTransform.position).sqrMagnitude > 0.1f)
                {
                    escapeProgress = false;
                    Destroy(particleObj);
                    break;
                }
            }

            if(IsDead() == true)
            {
                escapeProgress = false;
                Destroy(particleObj);
                break;
            }

            deltaTime += Time.deltaTime;
            yield return new WaitForFixedUpdate();
        }
        
        // Completion is recognised by elapsed time, because a cancel exits the loop with less than
        // sec elapsed.
        if(deltaTime >= sec)
        {
            transform.position = game.GetHeroSpawnPosition(this);
            ChangeUnitState(EUnitState.US_IDLE, true);
            
            smallTileIndexX = game.GetSmallTileXIndex(myTransform.position.x);
            smallTileIndexZ = game.GetSmallTileZIndex(myTransform.position.z);

            // The arrival tile is marked as blocked by this unit so pathing avoids it.
            game.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
            game.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;

            // Every unit that targeted this champion drops it and gets EVT_TARGET_LOST, because
            // the champion has teleported away.
            foreach( ClUnit unit in game.dicUnits.Values)
            {
                if( unit.targetID == ID )
                {
                    unit.targetID = 0;
                    unit.controller.SendEvent(EEventType.EVT_TARGET_LOST, null);
                }
            }

            if(unitID == EUnitID.UIDC_Dahlia && game.missionInfo.type == MissionInfo.Type.TreasureHunt)
            {
                HP = HPMax;
            }
        }

        // Cleared on both the completed and the cancelled path.
        escapeProgress = false;
    }

    /// <summary>
    /// Picks this team's nexus and the opposing one. A team other than blue or red leaves both
    /// null.
    /// </summary>
    public void SpawnSteelKnight()
    {
        ClGame gameInstance = ClGame.Instance();

        ClNexus targetNexus = null;
        ClNexus otherNexus = null;

        if (teamType == ETeamType.TT_BLUE)
        {
            targetNexus = gameInstance.blueNexus;
            otherNexus = gameInstance.redNexus;
        }
        else if (teamType == ETeamType.TT_RED)
        {
            targetNexus = gameInstance.redNexus;
            otherNexus = gameInstance.blueNexus;
        }

        GameObject steelKnightObj = null;

        // With no nexus for the team the knight spawns 1 unit behind the controlled hero. The
        // knight attacks toward the opposing nexus if there is one, and otherwise follows this
        // hero at a distance of 3.
        if (targetNexus)
        {
            steelKnightObj = gameInstance.SpawnUnit(EUnitID.UIDM_PlayerUnit_1, teamType, targetNexus.spawnPos, Quaternion.identity);
        }
        else
        {
            Transform heroTransform = ClGame.Instance().currentControlUnit.myTransform;
            Vector3 spawnPos = heroTransform.position + (-heroTransform.forward * 1f);
            steelKnightObj = gameInstance.SpawnUnit(EUnitID.UIDM_PlayerUnit_1, teamType, spawnPos, Quaternion.identity);
        }

        ClUnit steelUnitEntity = steelKnightObj.GetComponent<ClUnit>();

        ClAIBehavior behavior;

        if (otherNexus != null) {
            behavior = new ClAIBehaviorAttackMove(steelUnitEntity, otherNexus);
        } else {
            behavior = new ClAIBehaviorFollow(steelUnitEntity, this, 3f, new List<ClUnit>());
        }

        // The new unit's controller receives the behaviour at once, so it acts from its first
        // update.
        steelUnitEntity.controller.SetBehavior(behavior);
    }

    /// <summary>
    /// Plays the escape effect where this champion stands, then removes it from the game.
    /// </summary>
    void TimerForBonusHero()
    {
        ParticleHelper.StartParticleEffect(null, "effect/items effect/escape", myTransform.position);
        ClGame.Instance().DestroyUnit(this);
    }

    /*
	 * 기본 공격 속도 조절 함수.
	 */

    protected override void ApplyAttackSpeed()
    {
        // Does nothing in the editor's interior mode.
        if (game.isEditorMode && game.editorTBMode == ClGame.TBMode.TB_MODE_INTERIOR)
        {
            return;
        }

        if (animation && game)
        {
            if (animation["run"])
            {
                animation["run"].speed = curMoveSpeedRatio;
            }

            if (animation["attack"])
            {
                // speed = clip length * ratio, so one attack always takes 1 / ratio seconds
                // whatever the clip length: with ratio 1.25, one attack lasts 0.8 s.
                animation["attack"].speed = animation["attack"].length * curAttackSpeedRatio;
            }

            if (animation["attack2"])
            {
                animation["attack2"].speed = animation["attack2"].length * curAttackSpeedRatio;
            }
        }
    }

    #endregion
}
