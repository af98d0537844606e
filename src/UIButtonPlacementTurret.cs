/*
 * Shows the player's first placed turret and opens the turret popup on click. Outside Challenge, a
 * mission that disallows player turrets shows "turret_not_used" and ignores clicks. In Challenge,
 * only a started challenge blocks clicks.
 */
using UnityEngine;

public class UIButtonPlacementTurret : MonoBehaviour
{
	[SerializeField] private UIPagePlacementTurret _turretPage;

	private Transform _transform;
	private UISprite _illustration;

	public void Init()
	{
		if (_transform == null)
		{
			_transform = transform;
			_illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
		}
	}

	private void OnEnablePage()
	{
		Init();
		Rebuild();
	}

	public void Rebuild()
	{
		if(HQ.instance.gameMode != GameMode.Challenge && HQ.instance.selectedMissionInfo.availablePlayerTurret == false)
		{
			_illustration.alpha = 1.0f;
			_illustration.spriteName = "turret_not_used";
			return;
		}

		TurretData[] turretData = HQ.instance.playerData.placement.GetTurrets();
		// Only the first turret is shown. An empty array, or a null first entry, hides the
		// illustration.
		if (turretData.Length > 0 && turretData[0] != null)
		{
			_illustration.alpha = 1.0f;
			_illustration.spriteName = turretData[0].ID.ToString();
		}
		else
		{
			_illustration.alpha = 0.0f;
		}
	}

	private void OnClick()
	{
		if (HQ.instance.gameMode == GameMode.Challenge)
		{
			if (HQ.instance.challengeInfo.clearCount != ChallengeInfo.DO_NOT_START_CHALLENGE)
			{
				return;
			}
		}
		else if(HQ.instance.selectedMissionInfo.availablePlayerTurret == false)
		{
			return;
		}

		_turretPage.Set(this);
		_turretPage.Show(UIPageRoot.ActivateOption.ShowPopup);
	}
}
