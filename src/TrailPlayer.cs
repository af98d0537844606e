/*
 * Switches emission of the TrailMaker components on and off during a set time window of one
 * animation clip. Start turns the window's seconds into fractions of the clip, and Update tracks
 * progress through the clip to toggle Emit as each bound is passed. When the clip stops, the state
 * resets once, so the next play starts again from zero.
 */
using UnityEngine;

public class TrailPlayer : MonoBehaviour {
	public string animationName = string.Empty;
	AnimationClip _animation;
	AnimationState _animationState;
	public float _startTimeSec;					
	public float _endTimeSec;					
	float _startN;
	float _endN;
	float _time;
	float _prevTime;
	float _prevAnimTime;
	
	public TrailMaker[] _trails;
	
	public bool autoSettingTrailMaker = true;
	
	bool isInit = false;
	
	bool _firstFrame = true;
	
	float animationBaseFrame = 30;
	
	// Use this for initialization
	void Start () {
		_animation = animation.GetClip(animationName);
		if(_animation == null)
		{
			animationName = "attack";
			_animation = animation.GetClip(animationName);
		}
		
		// The clip's length in frames. For a 30 fps clip 2 s long this is 60, so a start of 0.5 s
		// gives _startN = 15 / 60 = 0.25.
		float time = _animation.frameRate * _animation.length;
		
		_startN = (_startTimeSec * animationBaseFrame) / time;
		_endN = (_endTimeSec * animationBaseFrame) / time;
		
		_animationState = animation [_animation.name];
		
		if(autoSettingTrailMaker)
		{
			_trails = GetComponentsInChildren<TrailMaker>();
			foreach(TrailMaker trail in _trails)
			{
				trail.Emit = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(animation.IsPlaying( animationName) == false)
		{
			if(isInit == false)
			{
				isInit = true;
				_firstFrame = true;
				_time = 0.0f;
				_prevTime = 0.0f;
				_prevAnimTime = 0;
				foreach(TrailMaker trail in _trails)
				{
					trail.Emit = false;
				}
			}
			return;
		}
		
		// Adds only the change in normalizedTime since the last frame. The value wraps by
		// subtracting 1 once it goes past 1.0, but not on the first frame.
		_time += _animationState.normalizedTime - _prevAnimTime;
		if( _time > 1.0f || _firstFrame)
		{
			if(false == _firstFrame)
			{
				_time -= 1;
			}
			_firstFrame = false;
		}
		
		// 시작, 이미터.
		if(_prevTime < _startN &&
			_time >= _startN)
		{
			// Progress has just passed _startN. Because of the else-if, a frame that passes both
			// bounds turns emission on only.
			foreach(TrailMaker trail in _trails)
			{
				trail.Emit = true;
				trail.animationSpeed = _animationState.speed;
			}
		}
		// 종료 조건.
		else if(_prevTime <  _endN &&
			_time >= _endN)
		{
			foreach(TrailMaker trail in _trails)
			{
				trail.Emit = false;
				trail.animationSpeed = _animationState.speed;
			}
		}
		
		_prevTime = _time;
		_prevAnimTime = _animationState.normalizedTime;
		// Clearing this lets the reset run again the next time the clip stops.
		isInit = false;
	}
}
