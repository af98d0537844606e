/*
 * Holds one skill's level, cooldown flag, and current and maximum cooldown times.
 */
using UnityEngine;

public class ClSkillStatus
{
    public int level = 0;
    public bool isCoolDown = false;
    public float coolDownTime = 0f;
    public float coolDownTimeMax = 0f;
}
