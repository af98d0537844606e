/*
 * Kill announcement showing a killer and a victim hero sprite, named after their HeroID values.
 * ShowEvent resets the popup and then scales the group from zero to full size over 0.3 s. When
 * that tween completes, OnComplete starts a timer that Update advances each frame, and the popup
 * hides itself after 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class HeroKillUi : MonoBehaviour
{
    public UISprite killer;
    public UISprite victim;
    public Transform group;

    private bool hideTimerOn = false;
    private float deltaTime = 0f;

    public void  SetKiller(HeroID heroID)
    {
        killer.spriteName = heroID.ToString();
    }

    public void SetVictim(HeroID heroID)
    {
        victim.spriteName = heroID.ToString();
    }

	public void ShowEvent()
    {
        // Stops any running tween and resets the popup, so a new kill restarts the animation and
        // the 2-second timer.
        iTween.Stop(gameObject);
        HideUi();

        this.gameObject.SetActiveRecursively(true);
        killer.gameObject.SetActiveRecursively(true);
        victim.gameObject.SetActiveRecursively(true);

        Hashtable iTweenHashTable = new Hashtable();
        iTweenHashTable.Add("scale", new Vector3(1f, 1f, 1f));
        iTweenHashTable.Add("time", .3f);
        iTweenHashTable.Add("easetype", iTween.EaseType.easeOutBack);
        iTweenHashTable.Add("oncompletetarget", gameObject);
        // iTween calls OnComplete on this object, not on the scaled group.
        iTweenHashTable.Add("oncomplete", "OnComplete");

        iTween.ScaleTo(group.gameObject, iTweenHashTable);
    }

    public void HideUi()
    {
        // Zero scale keeps the group invisible while it stays active, and the next ScaleTo grows
        // it from this size.
        group.localScale = Vector3.zero;
        
        this.gameObject.SetActiveRecursively(false);
        gameObject.active = true;
        group.gameObject.SetActiveRecursively(true);

        // Clearing the flag and the counter stops Update from hiding the popup again until a new
        // tween completes.
        hideTimerOn = false;
        deltaTime = 0f;
        
    }

    void OnComplete()
    {
        hideTimerOn = true;
    }

    void Update()
    {
        if( hideTimerOn )
        {
            deltaTime += Time.deltaTime;
            if (deltaTime > 2f)
                HideUi();
        }
    }
}
