/*
 * A turret that fires parabolic projectiles and deals area damage where they land.
 * TurretAttackProcess spawns the projectile and clears canAttack. OnProjectileCollision then
 * instantiates an overlap sphere on the ground at the impact point and deals true damage to each
 * unit the sphere returns within damageApplyRadius.
 */
using UnityEngine;

public class ClSplashTurret : ClTurret
{
    public float damageApplyRadius = 2f;

    public ClSplashTurret()
    {
        unitID              = EUnitID.UIDT_SplashTurret;
        HPMax               = 2500f;
        SPType              = ESubPointType.SPT_NONE;
        SPMax               = 0.0f;
        AD                  = 164.0f;
        attackSpeed         = 1.083f;
        HPRegen             = 0.0f;
        SPRegen             = 0.0f;
        armor               = 203.0f;
        magicResist         = 253.0f;
        attackRange         = 8.0f;
        moveSpeed           = 0.0f;
        responseRange       = 8.0f;
        giveGold            = 50.0f;
        giveExp             = 100;
        HP                  = HPMax;      
        SP                  = SPMax;
        hpBarPrefabBaseName = "TurretHpBar_";
    }

    public override void Start()
    {
        base.Start();
    }

    public override void TurretAttackProcess(ClUnit target)
    {
		int     projectileLayer	= (int)GetProjectileLayer();	
		
        Vector3	firePos			= myTransform.position + fireOffset;
		
		if(fireSound != null)
			audio.PlayOneShot(fireSound);

		// No damage is written onto this projectile, unlike the base turret's. The hit damage
		// comes only from OnProjectileCollision.
		ClProjectile projectile = game.SpawnParabolaProjectile( projectileName, this, firePos, target, projectileLayer );		 

        // canAttack is cleared here whether or not spawning returned a projectile.
        canAttack = false;


    }


    public override void OnProjectileCollision(ClUnit target, ClProjectile projectile, float damageDealt)
    {
	    GameObject	go				= (GameObject) Object.Instantiate(Resources.Load("environment/object/turret/OverlapSphere") );
        ClEnergyTurretSphere sphere = go.GetComponent<ClEnergyTurretSphere>();
        // A new sphere is created for every impact, and Init runs before the sphere is moved or
        // queried.
        sphere.Init();

        // sphere가 위치할 좌표 얻어내기
        Vector3 spherePosition = projectile.myTransform.position;
        // y is zeroed so the sphere sits at ground level rather than at the projectile's height
        // along its arc.
        spherePosition.y = 0;
        sphere.myTransform.position = spherePosition;


        // apply damage
        System.Collections.Generic.List<ClUnit> units = sphere.GetUnitsInSphere(damageApplyRadius, teamType);
        foreach (ClUnit unit in units)
        {
            if (unit == null)
                continue;

            // Each unit takes half of curAD, for example 82 at the base AD of 164, whatever its
            // distance from the centre.
            float damage = curAD * 0.5f;

            //만약 챔프일 경우에는 건물 보너스만큼 데미지 감소
            if( unit.unitType == EUnitType.UT_CHAMP )
            {
                // Champions take less by their own team's building bonus; if the bonus exceeds the
                // damage the result goes negative.
                damage -= ClBuildingBonus.GetMatherTree( unit.teamType );
            }

            unit.TakeTrueDamage( damage, this );

            if( unit.unitType == EUnitType.UT_CHAMP )
            {
                // Floating damage numbers are only shown for champions.
                ClGame.Instance().CreateInGameText(unit.gameObject, UITEXTTYPE.DAMAGE, (int) damage);
            }
        }
    }

}
