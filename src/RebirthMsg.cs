/*
 * Shows a localized respawn countdown on its label. Init(ClUnit) must supply the dead unit,
 * because each text update reads that unit's state end time and destroys the message once it is
 * near zero. ShowRibrthMsg restarts the coroutine, which waits a frame, runs a garbage collection
 * and then lowers the remaining time each step until it is gone. Pressing P replays the countdown.
 */
using UnityEngine;
using System.Collections;

public class RebirthMsg : MonoBehaviour
{
	private Transform myTransform;
	private UILabel uiLabel;
	public float remainTime = 10.0f;
	private string text;
	
	private ClUnit deathUnit;
	
	void Start ()
	{
		// 만약 function이 attach될 당시에 무시되었다면 풀어줌.
		if( this.myTransform == null )
			Init();
	}

	public void Init( ClUnit _deathUnit )
	{
		this.deathUnit = _deathUnit;
		Init ();
	}
	
	private void Init()
	{
		this.myTransform = transform;
		text = Localization.instance.Get("Ingame_Rebirth_Msg");
		uiLabel = GetComponent<UILabel>();
	}
	
	void UpdateText( int time )
	{
		// 부활 도중 다시 죽었다면 소멸.
		if( deathUnit.unitStateEndTime < 0.0000001f )
		{
			Destroy( gameObject );
			return;
		}
		
		// Whole seconds are shown plus one. For example, 2.4 s left is cast to 2 and shows 3.
		uiLabel.text = string.Format( text, ( time + 1 ) );
	}
	
	void Update()
	{
		if( Input.GetKeyUp( KeyCode.P ))// 디버깅용.
			ShowRibrthMsg(remainTime);
	}
	
	public void ShowRibrthMsg( float time )
	{
		this.remainTime = time;
		StopAllCoroutines();
		StartCoroutine( RebirthTimeProcess() );
	}
	
	IEnumerator RebirthTimeProcess()
	{
		yield return null;
		
		System.GC.Collect();
		
		float deltaTime = this.remainTime;
		
		while( deltaTime > 0 )
		{
			deltaTime -= Time.deltaTime;
			UpdateText((int)deltaTime );
			yield return new WaitForSeconds( 0.001f );

		}
		
		Destroy( gameObject );
	}
	
}
