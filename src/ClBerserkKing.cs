/*
 * Champion whose base attacks apply its damage-over-time debuff and whose skill event 100 deals
 * 400 plus AP magical damage to its target.
 */
using UnityEngine;
using Spine.Unity;
using Boomlagoon.JSON;

public class ClBerserkKing : ClChamp
{
	private ClBerserkKing()
		: base()
	{
		unitID = EUnitID.UIDC_BerserkKing;
	}

	public override void AnimEventBaseAttack(int param)
	{
		base.AnimEventBaseAttack(param);

		ClUnit unit = null;
		game.dicUnits.TryGetValue(targetID, out unit);

		if (unit)
		{
			// Only one such debuff per maker: if this champion already has one on the target, no
			// new one is added, and debuffs made by others do not count.
			for (int i = 0; i < unit.listDebuff.Count; i++ )
			{
				ClDebuff debuff = unit.listDebuff[i];
				if (debuff.type == EUnitDebuffType.UDB_DOT_BESERKERKING && debuff.makerID == ID)
				{
					return;
				}
			}

			unit.MakeDebuff(EUnitDebuffType.UDB_DOT_BESERKERKING, ID, 4, 0, 1.0f, 1.0f, 60.0f, 0.0f);
		}
	}

	public override void AnimEventSkill(int param)
	{
		base.AnimEventSkill(param);
		if (param == 100)
		{
			ClUnit unit;
			game.dicUnits.TryGetValue(targetID, out unit);
		
			if (unit)
				unit.TakeMagicalDamage(400.0f + curAP, this, false);
		}
	}
}
