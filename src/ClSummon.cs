/*
 * A champion's summon that dies on its own after timeToLive seconds. Start schedules the expiry
 * with Invoke. The first OnDeath cancels that timer, tells the owner and then runs the base death.
 */
using UnityEngine;

public class ClSummon : ClMinion
{
    public ClChamp      owner       = null;
    public float        timeToLive  = 0f;
    public int          extraParam  = 0;

    /// <summary>
    /// This flag guards OnDeath, so a kill and the timer expiry cannot both notify the owner.
    /// </summary>
    bool    dying               = false;

    public ClSummon()
    { }
	
    public override void Start()
    {
        base.Start();

        unitType		= EUnitType.UT_SUMMON_CREATURE;

        Invoke("OnSummonTimeExpired", timeToLive);
    }
	
    public override void OnDeath(ClUnit attacker)
    {
        if( ! dying )
        {
            dying           = true;

            CancelInvoke();
            owner.OnSummonDeath(this);
            base.OnDeath(attacker);
        }
    }
	
    void OnSummonTimeExpired()
    {
        OnDeath( null );
    }
}
