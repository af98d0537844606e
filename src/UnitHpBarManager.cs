using UnityEngine;

/// <summary>
/// Base of the unit HP bars. The bar sits in the in-game HP panel and follows its unit's head each
/// frame; it goes when the unit goes.
/// </summary>
public class UnitHpBarManager : MonoBehaviour
{
	public Transform myTransform;

	protected ClUnit ownerUnit;
	private UiPositionHelper uiPositionHelper;
	private bool isShowUi = true;

	public virtual void Init()
	{
		myTransform = transform;
	}

	public void InitHpBarManager(ClUnit unit)
	{
		if (myTransform == null)
			myTransform = transform;

		ownerUnit = unit;
		uiPositionHelper = new UiPositionHelper(unit.gameObject, gameObject);
		ShowAndCalcCurrentPositionUi();
	}

	public virtual void UpdateHpBar(float percent)
	{
	}

	public virtual void UpdateHpBarImmediate(float percent)
	{
		UpdateHpBar(percent);
	}

	public virtual void UpdateSpBar(float percent)
	{
	}

	public virtual void UpdateLevelText(int level, float hpMax)
	{
	}

	public void ShowAndCalcCurrentPositionUi()
	{
		isShowUi = true;
		UpdateUiPosition();
	}

	/// <summary>
	/// Moves the bar off screen until it is shown again.
	/// </summary>
	public void HideUi()
	{
		isShowUi = false;
		if (myTransform != null)
			myTransform.position = Vector3.one * 1000f;
	}

	void LateUpdate()
	{
		if (ownerUnit == null)
		{
			if (uiPositionHelper != null)
				Destroy(gameObject);
			return;
		}

		if (isShowUi)
			UpdateUiPosition();
	}

	void OnDestroy()
	{
		// ClUnit.InitHpBar destroys only this component before making a new bar.
		if (gameObject != null)
			Destroy(gameObject);
	}

	private void UpdateUiPosition()
	{
		if (ownerUnit == null || uiPositionHelper == null || UiPositionHelper.worldCamera == null || UiPositionHelper.guiCamera == null)
			return;

		uiPositionHelper.UpdateUiPosition(ownerUnit.myTransform.position + Vector3.up * ownerUnit.unitHeight, ref myTransform);
	}
}
