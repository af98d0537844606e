using UnityEngine;

//스폰 시간이 돌아오는 타이머 UI Script
public class UiSpawnTimer : MonoBehaviour {
	public UILabel timerText;
	
	/// <summary>
	/// The root stays active after its children are hidden, so ShowUi can turn them back on.
	/// </summary>
	public void HideUi()
	{
		base.gameObject.SetActiveRecursively(false);
		base.gameObject.active = true;
	}
	
	public void ShowUi()
	{
		base.gameObject.SetActiveRecursively(true);
	}
	
	// 넘겨받은 값을 출력
	public void SetSpawnTimer(string time)
	{
		timerText.text = time;
	}
}
