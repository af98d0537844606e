/*
 * Plays a cut scene while the page is active. OnNext advances it while it plays and shows the main
 * page once it has finished.
 */
using UnityEngine;

public class UIPageEnding : UIPage
{
    [SerializeField]
    private UICutScene _cutScene;
    [SerializeField]
    private UIPage _mainPage;

    public override void OnInit()
    {
        _cutScene.Init();
    }

    private void OnEnablePage()
    {
        _cutScene.Play();
    }

    private void OnDisablePage()
    {
        _cutScene.Stop();
    }

    private void OnNext()
    {
        if (_cutScene.isPlay == true)
        {
            _cutScene.Next();
        }
        else
        {
            _mainPage.Show(ActivateOption.ShowOnly);
        }
    }
}
