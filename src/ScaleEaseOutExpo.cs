using UnityEngine;

/// <summary>
/// Pops an object in: its scale grows from zero to the scale it has when Play is called, over the
/// given time, on an ease-out-expo curve. Stop ends it at that scale.
/// </summary>
public class ScaleEaseOutExpo : MonoBehaviour
{
	private Transform myTransform;
	private Vector3 targetScale = Vector3.one;
	private float duration;
	private float elapsedTime;
	private bool isPlaying = false;
	
	public void Play(float time)
	{
		if(myTransform == null)
			myTransform = transform;
		
		// A Play during a running one keeps the first target, not the half-grown scale.
		if(!isPlaying)
			targetScale = myTransform.localScale;
		
		duration = time;
		elapsedTime = 0f;
		isPlaying = true;
		myTransform.localScale = Vector3.zero;
	}
	
	public void Stop()
	{
		if(!isPlaying)
			return;
		
		isPlaying = false;
		myTransform.localScale = targetScale;
	}
	
	void Update()
	{
		if(!isPlaying)
			return;
		
		elapsedTime += Time.deltaTime;
		
		if(duration <= 0f || elapsedTime >= duration)
		{
			Stop();
			return;
		}
		
		// 1 - 2^(-10t): fast at first, settling at the target.
		float t = elapsedTime / duration;
		myTransform.localScale = targetScale * (1f - Mathf.Pow(2f, -10f * t));
	}
}
