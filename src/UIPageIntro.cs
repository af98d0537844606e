/*
 * Starts the campaign intro: on enable it sets campaign mode, selects mission 0,0 and plays the
 * cutscene. Disabling stops the cutscene, and skipping loads the "UI Loading" scene.
 */
using UnityEngine;

public class UIPageIntro : UIPage
{
    [SerializeField]
    private UICutScene _cutScene;

    public override void OnInit()
    {
        _cutScene.Init();
    }

    private void OnEnablePage()
    {
        HQ.instance.gameMode = GameMode.Campaign;
        HQ.instance.SelectMissionIndex(0, 0);

        _cutScene.Play();
    }

    private void OnDisablePage()
    {
        _cutScene.Stop();
    }

    private void OnSkip()
    {
        Application.LoadLevel("UI Loading");
    }
}
