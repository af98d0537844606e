/*
 * Main page that shows a localized warning popup when HQ reports illegal input; it subscribes in
 * Start and unsubscribes on destroy.
 */
using UnityEngine;

public class UIPageMainDummy : UIPage
{
    [SerializeField] private AudioClip _BGM = null;
    [SerializeField] private UIPageWarning _warningPage = null;

    private void IllegalInputDetected()
    {
        _warningPage.Set(Localization.instance.Get("Illegal_Input_Detected"));
        _warningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }

    private void Start()
    {
        HQ.RegistEvent(HQ.EventType.IllegalInputDetected, IllegalInputDetected);
    }

    private void OnDestroy()
    {
        HQ.RemoveEvent(HQ.EventType.IllegalInputDetected, IllegalInputDetected);
    }

    private void OnEnablePage()
    {
        if (SettingsMan.Instance.bPlayBGM)
        {
            SoundManager.Instance().PlayAudioProcess(_BGM, true);
        }
        else
        {
            // With music off, the clip is still assigned before stopping, so the sound manager
            // holds the main BGM either way.
            SoundManager.Instance().audio.clip = _BGM;
            SoundManager.Instance().StopAudio(true);
        }
    }
}
