/*
 * Switches between the arena and battleground profile popups, marking the selected tab button at
 * full alpha and the other at half alpha.
 */
using UnityEngine;

public class UIPageMultiProfile : MonoBehaviour
{
    [SerializeField] private UISprite buttonBattleGround = null;
    [SerializeField] private UIPageBattleGroundProfile _BattlegroundProfile = null;

    [SerializeField] private UISprite buttonArena = null;
    [SerializeField] private UIPageArenaProfile _ArenaProfile = null;

    private Transform _transform = null;

    void OnEnable()
    {
        // Arena is the default tab each time this opens. The battleground button's parent object
        // is deactivated together with all its children.
        buttonBattleGround.alpha = 0.5f;
        buttonBattleGround.gameObject.transform.parent.transform.gameObject.SetActiveRecursively( false );
        buttonArena.alpha = 1.0f;
        _ArenaProfile.Show(UIPageRoot.ActivateOption.ShowPopup);
    }

    void OnBattlegroundProfile()
    {
        buttonBattleGround.alpha = 1.0f;
        buttonArena.alpha = 0.5f;
        _BattlegroundProfile.Show(UIPageRoot.ActivateOption.ShowPopup);
    }

    void OnArenaProfile()
    {
        buttonBattleGround.alpha = 0.5f;
        buttonArena.alpha = 1.0f;
        _ArenaProfile.Show(UIPageRoot.ActivateOption.ShowPopup);
    }

    void SetupChat()
    {
    }
}
