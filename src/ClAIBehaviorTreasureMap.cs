/// <summary>
/// Drives a champion through a treasure map. It first walks to the shrine, then repeatedly picks
/// the best treasure box and hunts it with a ClAIBehaviorHero child, returning to the shrine
/// whenever the shrine holds a buff. Target choice runs on EVT_PROCESS_AI, when a child finishes
/// through OnDone, and when the idle state calls ForceOutOfIdle. Hits only trigger a healing item
/// at low HP.
/// </summary>
public class ClAIBehaviorTreasureMap : ClAIBehavior
{
    private ClShrine shrine;
    private SpawnTreasureBoxManager[] treasureBoxes;
    private SpawnTreasureBoxManager previousTarget;

    private static System.Action<ClAIBehavior, EventArgs>[,] transitions;

    public ClAIBehaviorTreasureMap(ClUnit owner) : base(owner)
    {
        type = EBehaviorType.BT_TREASUREMAP;
    }

    static ClAIBehaviorTreasureMap()
    {
        transitions = new System.Action<ClAIBehavior, EventArgs>[13, 25];

        transitions[(int)EBehaviorType.BT_MOVE, (int)EEventType.EVT_HIT]                 = TAttacked;
        transitions[(int)EBehaviorType.BT_MOVE, (int)EEventType.EVT_PROCESS_AI]          = TChooseTarget;

        transitions[(int)EBehaviorType.BT_HERO, (int)EEventType.EVT_HIT]                 = TAttacked;
        transitions[(int)EBehaviorType.BT_HERO, (int)EEventType.EVT_PROCESS_AI]          = TChooseTarget;
    }

    protected override void OnBeginBehavior()
    {
        // The owner must be a ClChamp; the hero fields below are written through this cast.
        ClChamp hero = owner as ClChamp;

        hero.stayBehindFrontLine = false;

        for (int i = 0; i < 4; i++)
        {
            hero.skillShouldCastAgainstMinions[i] = true;
        }

        for (int i = 0; i < 16; i++)
        {
            hero.retreatHpThreshold[i] = 0;
        }

        // The scene is searched once here, and this array is reused by every later ChooseTarget.
        shrine = UnityEngine.Object.FindObjectOfType(typeof(ClShrine)) as ClShrine;
        treasureBoxes = UnityEngine.Object.FindObjectsOfType(typeof(SpawnTreasureBoxManager)) as SpawnTreasureBoxManager[];

        owner.responseRange = 40;
        
        // Stop within 1 unit of the shrine.
        DoTransition(new ClAIBehaviorMove(owner, shrine.transform.position, 1));
        
    }

    void ChooseTarget(EventArgs args)
    {
        if (currentBehavior != null)
        {
            // While walking to a shrine that holds a buff, the walk is left to finish.
            if (currentBehavior.CurrentBehaviorType() == EBehaviorType.BT_MOVE && shrine.currentBuff != null)
            {
                return;
            }
        }

        // Try chug mana.
        if (owner.SP < owner.SPMax * 0.5f)
        {
            owner.OnManaPotion(300, 0.0001f, 1);
        }

        // Choose closest target.
        SpawnTreasureBoxManager bestTarget = null;
        float bestScore = float.MinValue;

        foreach (SpawnTreasureBoxManager treasureBox in treasureBoxes)
        {
            // Score is the negative distance plus a type bonus: a gold box 20 away scores -10 and
            // beats a tree 12 away at -11. Box types without a bonus are skipped.
            float score = -(treasureBox.myTransform.position - owner.myTransform.position).magnitude;
            switch (treasureBox.CurrentBoxType())
            {
                case SpawnTreasureBoxManager.TREASUREBOXTYPE.TREE:
                    score += 1;
                    break;

                case SpawnTreasureBoxManager.TREASUREBOXTYPE.SILVER:
                    score += 5;
                    break;

                case SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD:
                    score += 10;
                    break;

                default:
                    continue;
            }
            // The strict comparison keeps the earlier box on ties.
            if (score > bestScore)
            {
                bestTarget = treasureBox;
                bestScore = score;
            }
        }

        // Change target.
        if (bestTarget != previousTarget)
        {
            // Check if it is time to go back to shrine.
            if (shrine.currentBuff != null)
            {
                // Clearing previousTarget lets the next choice pick a box again even if it is the
                // one just left.
                previousTarget = null;
                owner.targetID = 0;
                owner.SetTarget(null);
                DoTransition(new ClAIBehaviorMove(owner, shrine.transform.position, 1));
            }
            else
            {
                // If no box qualifies, previousTarget becomes null and the current child keeps
                // running.
                previousTarget = bestTarget;
                if (bestTarget != null)
                {
                    DoTransition(new ClAIBehaviorHero(owner, bestTarget.myTransform.position));
                }
            }
        }
    }

    void Attacked(EventArgs args)
    {
        // Panic in low HP.
        if (owner.HP < owner.HPMax * 0.5f)
        {
            ClItemBonus.ApplyGameItem(owner as ClChamp, ItemID.RejuvenationPotion);
        }
    }

    /// <summary>
    /// Called by a finishing None child, so each completed move or hunt leads straight into the
    /// next choice.
    /// </summary>
    public override void OnDone()
    {
        ChooseTarget(EventArgs.none);
    }

    public void ForceOutOfIdle()
    {
        ChooseTarget(EventArgs.none);
    }

    protected override System.Action<ClAIBehavior, EventArgs>[,] Transitions
    {
        get
        {
            return transitions;
        }
    }

    public override string GetDescription()
    {
        return "TreasureMap";
    }

    private static void TAttacked(ClAIBehavior b, EventArgs args)
    {
        (b as ClAIBehaviorTreasureMap).Attacked(args);
    }

    private static void TChooseTarget(ClAIBehavior b, EventArgs args)
    {
        (b as ClAIBehaviorTreasureMap).ChooseTarget(args);
    }

    protected override void RegisterEventListeners()
    {
    }

    protected override void DeregisterEventListeners()
    {
    }
}
