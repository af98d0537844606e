using UnityEngine;

/// <summary>
/// The "+" button on a skill button: shown while a skill point can be spent on that skill, it
/// bobs up and down, and a touch spends the point on its skill (SkillUiProcess.TouchedSkillUpButton).
/// </summary>
public class AddSkillMove : MonoBehaviour
{
	public float moveRange = 4.0f;
	public float moveSpeed = 8.0f;
	
	private Transform myTransform;
	private Vector3 basePos;
	
	void Awake()
	{
		myTransform = transform;
		basePos = myTransform.localPosition;
	}
	
	public void ShowAddSkillButton()
	{
		gameObject.SetActiveRecursively(true);
	}
	
	public void HideAddSkillButton()
	{
		if(myTransform != null)
			myTransform.localPosition = basePos;
		gameObject.SetActiveRecursively(false);
	}
	
	void Update()
	{
		myTransform.localPosition = basePos + Vector3.up * (Mathf.Sin(Time.realtimeSinceStartup * moveSpeed) * moveRange);
	}
	
	void OnClick()
	{
		SkillUiProcess skillUiProcess = NGUITools.FindInParents<SkillUiProcess>(gameObject);
		if(skillUiProcess != null)
			skillUiProcess.TouchedSkillUpButton();
	}
}
