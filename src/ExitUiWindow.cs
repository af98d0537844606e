/*
 * Exit confirmation window. OK quits the application. Show pauses time except in PvP missions.
 * Cancel restores normal time and hides the window.
 */
using UnityEngine;

public class ExitUiWindow : MonoBehaviour {

    void OnOK()
    {
        Application.Quit();
    }

    void OnCancel()
    {
        Time.timeScale = 1f;
        this.gameObject.SetActiveRecursively(false);
        // The recursive call switches off every child; turning the root back on leaves it active
        // while its children stay hidden.
        gameObject.active = true;
    }

    /// <summary>
    /// Hides the window like OnCancel but leaves Time.timeScale as it is.
    /// </summary>
    public void HideUI()
    {
        this.gameObject.SetActiveRecursively(false);
        gameObject.active = true;
    }

    public void Show()
    {
        if (ClGame.Instance().missionInfo.type != MissionInfo.Type.PvP)
            Time.timeScale = 0f;

        this.gameObject.SetActiveRecursively(true);
        gameObject.active = true;
    }
}
