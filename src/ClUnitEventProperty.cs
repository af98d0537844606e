/*
 * Describes animation events per unit type. AnimEventInfo pairs an animation name with a time, and
 * the subclasses add a sound clip, an integer parameter, particle spawn data or trail settings.
 * UnitInfo keeps one list per kind, filled by helper methods that only construct and append, so
 * entries keep insertion order and duplicates are allowed.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimEventInfo
{
	public string ani;
	public float time;

	public AnimEventInfo(string ani, float time)
	{
		this.ani = ani;
		this.time = time;
	}
}
public class SoundEventInfo : AnimEventInfo
{
	public AudioClip clip;
	public SoundEventInfo(string ani, float time, string clip) : base (ani, time)
	{
		// The clip is loaded from Resources when the event is built; a path with nothing behind it
		// leaves clip null.
		this.clip = (AudioClip)Resources.Load(clip);
	}
}
public class BaseAttackEventInfo : AnimEventInfo
{
	public int param;
	public BaseAttackEventInfo(string ani, float time, int param) : base (ani, time)
	{
		this.param = param;
	}
}
public class AnimEndEventInfo : AnimEventInfo
{
	public int param;
	public AnimEndEventInfo(string ani, float time, int param) : base (ani, time)
	{
		this.param = param;
	}
}
public class SkillEventInfo : AnimEventInfo
{
	public int param;
	public SkillEventInfo(string ani, float time, int param) : base (ani, time)
	{
		this.param = param;
	}
}
public class ParticleEventInfo : AnimEventInfo
{
	public string obj;
	public string node;
	/// <summary>
	/// pos and rot stay zero unless a constructor overload sets them.
	/// </summary>
	public Vector3 pos = Vector3.zero;
	public Vector3 rot = Vector3.zero;
	public float advance;
	public bool bEnable = true;
	public EPSpawnType spawnType;

	/// <summary>
	/// The three overloads differ only in whether pos and rot are set; bEnable starts true in all
	/// of them.
	/// </summary>
	public ParticleEventInfo(string ani, float time, string obj, string node, float advance, EPSpawnType spawnType) : base (ani, time)
	{
		this.obj = obj;
		this.node = node;
		this.advance = advance;
		this.spawnType = spawnType;
	}
	public ParticleEventInfo(string ani, float time, string obj, string node, Vector3 pos, float advance, EPSpawnType spawnType) : base (ani, time)
	{
		this.obj = obj;
		this.node = node;
		this.pos = pos;
		this.advance = advance;
		this.spawnType = spawnType;
	}
	public ParticleEventInfo(string ani, float time, string obj, string node, Vector3 pos, Vector3 rot, float advance, EPSpawnType spawnType) : base (ani, time)
	{
		this.obj = obj;
		this.node = node;
		this.pos = pos;
		this.rot = rot;
		this.advance = advance;
		this.spawnType = spawnType;
	}
}
public class AnimTrailEventInfo : AnimEventInfo
{
	public ETrailEventType evtType;
	public float trailTime;
	public float fadeTime;
	public ETrailApplyFlag applyFlag;

	public AnimTrailEventInfo(string ani, float time, ETrailEventType _evtType, float _trailTime, float _fadeTime, ETrailApplyFlag _applyFlag) : base (ani, time)
	{
		evtType = _evtType;
		trailTime = _trailTime;
		fadeTime = _fadeTime;
		applyFlag = _applyFlag;
	}
}

public class UnitInfo {
	public string prefabName;
	public List<SoundEventInfo> animEventSounds = new List<SoundEventInfo>();
	public List<BaseAttackEventInfo> animEventBaseAttacks = new List<BaseAttackEventInfo>();
	public List<SkillEventInfo> animEventSkills = new List<SkillEventInfo>();
	public List<AnimEndEventInfo> animEventAnimEnds = new List<AnimEndEventInfo>();
	public List<ParticleEventInfo> animEventParticles = new List<ParticleEventInfo>();

	/// <summary>
	/// Starts false, and no method here changes it.
	/// </summary>
	public bool animEventInserted = false;

	public void SoundEvt(string anim, float time, string clip)
	{
		animEventSounds.Add(new SoundEventInfo(anim, time, clip));
	}
	/// <summary>
	/// When omitted, param defaults to 0.
	/// </summary>
	public void BaseAttackEvt(string anim, float time, int param = 0)
	{
		animEventBaseAttacks.Add(new BaseAttackEventInfo(anim, time, param));
	}
	public void SkillEvt(string anim, float time, int param)
	{
		animEventSkills.Add(new SkillEventInfo(anim, time, param));
	}
	public void AnimEndEvt(string anim, float time, int param)
	{
		animEventAnimEnds.Add(new AnimEndEventInfo(anim, time, param));
	}
	/// <summary>
	/// Each ParticleEvt overload takes spawnType before advance, the reverse of the
	/// ParticleEventInfo constructors, and reorders them for the constructor.
	/// </summary>
	public void ParticleEvt(string anim, float time, string obj, string node, EPSpawnType spawnType, float advance)
	{
		animEventParticles.Add(new ParticleEventInfo(anim, time, obj, node, advance, spawnType));
	}
	public void ParticleEvt(string anim, float time, string obj, string node, EPSpawnType spawnType, float advance, Vector3 pos)
	{
		animEventParticles.Add(new ParticleEventInfo(anim, time, obj, node, pos, advance, spawnType));
	}
	public void ParticleEvt(string anim, float time, string obj, string node, EPSpawnType spawnType, float advance, Vector3 pos, Vector3 rot)
	{
		animEventParticles.Add(new ParticleEventInfo(anim, time, obj, node, pos, rot, advance, spawnType));
	}
	/// <summary>
	/// Removes only the first particle event whose animation name matches; the loop breaks right
	/// after Remove, so the changed list is never enumerated further. A name with no match changes
	/// nothing.
	/// </summary>
	public void Remove_ParticleEvt(string anim)
	{
		foreach (ParticleEventInfo eventInfo in animEventParticles)
		{
			if (eventInfo.ani == anim)
			{
				animEventParticles.Remove(eventInfo);
				break;
			}
		}
	}
}
