/*
 * Challenge mode page. It shows the player's HQ placement buttons, the stage markers, the current
 * enemy hero with its inventory, and the elapsed challenge time. OnInit caches and configures the
 * buttons once. Each enable switches the game mode to Challenge and refreshes the buttons, enemy
 * and timer; each disable returns to Main mode and saves. Start and Give Up visibility is
 * re-evaluated every FixedUpdate while the page is active, so it follows changes to the placement.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPageChallenge : UIPage
{
	[SerializeField] private UIPageConfirm _confirmPage = null;
	[SerializeField] private UIPageHeroInformations _heroInformationPage = null;
	[SerializeField] private UILabel _time_label = null;
	[SerializeField] private UILabel _time = null;
	[SerializeField] private AudioClip _BGM = null;
	
	/// <summary>
	/// The fields below hold the time as split by the last OnTime call.
	/// </summary>
	private int _totalPlaySeconds = 0;
	private int _hour = 0;
	private int _minute = 0;
	private string s_minute = null;
	private string s_sec = null;
	private int _sec = 0;
	
	private Transform _transform = null;
	private UISprite _enemy = null;
	private UIInventory _enemyInventory = null;
	private Transform _startButton = null;
	private Transform _giveUpButton = null;
	private UIButtonPlacementBuilding _buildingUI = null;
	private UIButtonPlacementHero _heroUI = null;
	private List<UIButtonPlacementMinion> _minionUIs = new List<UIButtonPlacementMinion>();
	private List<UIChallengeMarker> _markerUIs = new List<UIChallengeMarker>();
	
	private HeroData _enemyData = null;
	
	public override void OnInit()
	{
		_transform = transform;
		
		_enemy = Utilities.FindComponent<UISprite>( _transform, "Enemy" );
		_enemyInventory = Utilities.FindComponent<UIInventory>( _transform, "Inventory" );
		
		_buildingUI = Utilities.FindComponent<UIButtonPlacementBuilding>( _transform, "Button - Building" );
		// All placement buttons on this page edit the HQ camp.
		_buildingUI.Set( Placement.CampType.HQ );
		
		_heroUI = Utilities.FindComponent<UIButtonPlacementHero>( _transform, "Button - Hero" );
		_heroUI.Set( Placement.CampType.HQ );
		
		_minionUIs.AddRange(
			Utilities.Find( _transform, "Minions" ).GetComponentsInChildren<UIButtonPlacementMinion>()
		);
		
		foreach( UIButtonPlacementMinion minionUI in _minionUIs )
		{
			minionUI.Set( Placement.CampType.HQ );
		}
		
		// Sorted by name so that Init hands out indices in name order.
		_minionUIs.Sort(
			delegate( UIButtonPlacementMinion lhs, UIButtonPlacementMinion rhs )
			{
				return lhs.name.CompareTo( rhs.name );
			}
		);
		
		for( int i = 0; i < _minionUIs.Count; ++i )
		{
			_minionUIs[i].Init( i );
		}
		
		Transform stages = Utilities.Find( _transform, "Stages" );
		_markerUIs.AddRange( Utilities.Find( stages, "Grid" ).GetComponentsInChildren<UIChallengeMarker>() );
		
		_startButton = Utilities.Find( _transform, "Button - Start" );
		_giveUpButton = Utilities.Find( _transform, "Button - Give Up" );
	}
	
	private void CheckState()
	{
		ChallengeInfo info = HQ.instance.challengeInfo;
		
		// Before any stage is cleared, Start appears only with a playable placement and Give Up
		// stays hidden. After a clear, both are shown whatever the placement.
		if( info.clearCount == 0 )
		{
			if( IsPlayable() == true )
			{
				Utilities.SetActive( _startButton, true );
				Utilities.SetActive( _giveUpButton, false );
			}
			else
			{
				Utilities.SetActive( _startButton, false );
				Utilities.SetActive( _giveUpButton, false );
			}
		}
		else
		{
			Utilities.SetActive( _startButton, true );
			Utilities.SetActive( _giveUpButton, true );
		}
	}
	
	private void EnemyDisplay()
	{
		// EnemyDisplay needs _enemyData to be set and non-null. The sprite falls back to
		// no_illustrations.
		_enemy.spriteName = Utilities.CheckSpriteName( _enemy, _enemyData.ID.ToString(), "no_illustrations" );
		_enemyInventory.inventory = _enemyData.inventory;
	}
	
	private void OnEnemyInformation()
	{
		_heroInformationPage.Set( _enemyData );
		_heroInformationPage.Show( ActivateOption.ShowPopup );
	}
	
	private void FixedUpdate()
	{
		// Runs at the fixed physics rate, so the buttons track placement changes without explicit
		// callbacks.
		if (isActive)
			CheckState();
	}
	
	private void OnEnablePage()
	{
		if( SettingsMan.Instance.bPlayBGM == true )
			SoundManager.Instance().PlayAudioProcess( _BGM, true );
		HQ.instance.gameMode = GameMode.Challenge;
		
		if( _transform != null )
		{
			_buildingUI.Rebuild();
			_heroUI.Rebuild();
			
			foreach( UIButtonPlacementMinion minionUI in _minionUIs )
			{
				minionUI.Rebuild();
			}
			
			CheckState();
			
			// The enemy is the HQ hero from HQ.instance.enemyPlacement.
			_enemyData = HQ.instance.enemyPlacement.GetHero( Placement.CampType.HQ );
			EnemyDisplay();
			OnTime();
		}
	}
	
	private void OnDisablePage()
	{
		HQ.instance.gameMode = GameMode.Main;
		HQ.instance.Save();
	}
	
	private void OnStart()
	{
		if( IsPlayable() == true )
		{
			// Start re-checks the placement before loading the UI Loading scene.
			Application.LoadLevel( "UI Loading" );
		}
	}
	
	private void OnConfirmGiveUp()
	{
		Localization localization = Localization.instance;
		
		// The confirm page calls OnGiveUp with the player's answer.
		_confirmPage.Set( localization.Get( "Warning" ), localization.Get( "Challenge_GiveUp_Confirm_Message" ), OnGiveUp );
		_confirmPage.Show( ActivateOption.ShowPopup );
	}
	
	private void OnGiveUp( bool isGiveUp )
	{
		if( isGiveUp == true )
		{
			// After challengeInfo.Create, the markers, buttons and enemy are refreshed. The play
			// time is then set to zero before the timer redraws.
			HQ.instance.challengeInfo.Create();
			
			foreach( UIChallengeMarker markerUI in _markerUIs )
			{
				markerUI.Rebuild();
			}
			
			CheckState();
			
			_enemyData = HQ.instance.enemyPlacement.GetHero( Placement.CampType.HQ );
			EnemyDisplay();
			
			HQ.instance.challengeInfo.totalPlaySeconds = 0;
			OnTime();
		}
	}
	
	private bool IsPlayable()
	{
		Placement playerPlacement = HQ.instance.playerData.placement;
		
		// Playable means the placement has an HQ hero, an HQ building, at least one turret and at
		// least six HQ minions.
		return playerPlacement.GetHero( Placement.CampType.HQ ) != null &&
		 	playerPlacement.GetBuilding( Placement.CampType.HQ ) != null &&
			playerPlacement.GetTurrets().Length > 0 &&
			playerPlacement.GetMinions( Placement.CampType.HQ ).Length > 5;
	}
	
	private void OnTime()
	{
		_totalPlaySeconds = HQ.instance.challengeInfo.totalPlaySeconds;
		// Example: 3725 seconds gives 62 minutes and 1 hour, then 5 seconds, and finally 2
		// minutes, shown as 1 : 02 : 05.
		_minute = _totalPlaySeconds / 60;
		_hour = _minute / 60;
		_sec = _totalPlaySeconds - (_minute) * 60;
		_minute = _minute - _hour * 60;
		
		// Minutes and seconds are zero-padded to two digits; hours are not padded.
		if( _minute < 10)
			this.s_minute = string.Format("0"+_minute);
		else
			this.s_minute = _minute.ToString();
		
		if( _sec < 10)
			this.s_sec = string.Format("0"+_sec);
		else
			this.s_sec = _sec.ToString();
			 		
		_time_label.text = Localization.instance.Get("ChallengeTime");
		_time.text = string.Format(_hour+" : "+s_minute+" : "+s_sec);
		
		Debug.Log("Challenge Time - "+_hour+" : "+_minute+" : "+_sec );
		Debug.Log("Challenge Time - "+_hour+" : "+s_minute+" : "+s_sec );
	}
}
