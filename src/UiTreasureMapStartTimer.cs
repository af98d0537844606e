using UnityEngine;

/// <summary>
/// The countdown before a treasure hunt. When it ends the hunt starts (ClGame.FinishReadyTimer)
/// and the timer goes.
/// </summary>
public class UiTreasureMapStartTimer : MonoBehaviour
{
	public UILabel timerLabel;
	public float readyTime = 3.0f;
	
	private float remainTime;
	private bool isTimerStart = false;
	
	public void Init()
	{
		if(timerLabel == null)
			timerLabel = GetComponentInChildren<UILabel>();
		
		isTimerStart = false;
		remainTime = readyTime;
		ShowTime();
	}
	
	public void StartTimer()
	{
		isTimerStart = true;
	}
	
	void Update()
	{
		if(!isTimerStart)
			return;
		
		remainTime -= Time.deltaTime;
		
		if(remainTime > 0f)
		{
			ShowTime();
		}
		else
		{
			// Runs once: the timer stops and removes itself.
			isTimerStart = false;
			ClGame.Instance().SendMessage("FinishReadyTimer");
			Destroy(gameObject);
		}
	}
	
	private void ShowTime()
	{
		if(timerLabel != null)
			timerLabel.text = Mathf.CeilToInt(remainTime).ToString();
	}
}
