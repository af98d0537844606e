/*
 * Handles a ranged champion's basic-attack animation event by spawning a projectile aimed at the
 * locked target, then setting its crit roll, damage split and blind miss flag.
 */
using UnityEngine;

public class ClChampRanged : ClChamp
{
    public string		projectileName	= string.Empty;
    public string		fireNode	= string.Empty;
    public Vector3      firePos = new Vector3(0,0,0);

    public override void AnimEventBaseAttack(int param)
    {
        if (!isAttackTarget) return;

        ClUnit target = null;
        game.dicUnits.TryGetValue(targetID, out target);
        if (target == null) return;

        EGameObjectLayer	layer	= GetProjectileLayer();
        Transform			trans	= null;
        // The spawn point is the named child transform if fireNode is set, otherwise the champion
        // itself; firePos is then added as an unrotated world-space offset.
        if ( fireNode.Length > 0 ) 	trans	= ClGlobal.FindChild( myTransform, fireNode );
        else 						trans	= myTransform;
        
        Vector3 totalFirePos = trans.position + firePos;
        ClProjectile projectile = game.SpawnTargetProjectile(projectileName, this, totalFirePos, target, (int) layer, true);
        if (projectile == null) return;

        // 크리티컬 여부 결정
        projectile.isCrit = curCriticalRatio > Random.value;

        if (baseAttackType == EBaseAttackType.BAT_PHYSICAL) {
            // Against turrets and the nexus, half of AP is added to AD; for example AD 60 and AP
            // 40 give 80, or 160 on a crit.
            float apAdjust = target.unitType == EUnitType.UT_TURRET ||
                             target.unitType == EUnitType.UT_NEXUS
                             ? 0.5f * curAP : 0f;

            projectile.PhysicalDamage = (curAD + apAdjust) * ( projectile.isCrit ? 2 : 1 );
            projectile.MagicalDamage  = 0;
        }
        else if (baseAttackType == EBaseAttackType.BAT_MAGICAL) {
            projectile.PhysicalDamage = 0;
            projectile.MagicalDamage  = curAP * ( projectile.isCrit ? 2 : 1 );
        }

        // Miss 판정
        if ((CCState & ECCStatus.CC_BLIND) > 0) {
            // Miss
            projectile.isMiss = true;
        }
    }
}
