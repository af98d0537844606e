/*
 * Plays a list of reward windows through an AddCollectionManager. Play stores the data, resets the
 * index and shows the dialog. Each NextWindow hides the manager's current window and, half a
 * second later, reinitialises it, shows the entry at the index by its window style and advances
 * the index. Once the index passes the end or the data is null, Stop clears the data, hides the
 * window and deactivates the dialog.
 */
using UnityEngine;
using System.Collections;

public class RewardDialog : MonoBehaviour {
	[System.Serializable]
	public class RewardData {
		/// <summary>
		/// value is read according to windowStyle: it is cast to a hero, minion, building, strategy
		/// or achievement ID, or used as a gold amount, and it is ignored for the other styles.
		/// </summary>
		public AddCollectionManager.CURRENTWINDOWSTYLE windowStyle;
		public int value;
		public string extra;		
	}
	
	
	Transform _transform;
	public AddCollectionManager manager;
	
	RewardData[] _datas;
	int _index;
	
	void Awake ()
	{
		Utilities.SetActive( transform, false );
		// 여기 때문에 문제가 발생할 수도 있습니다.
		gameObject.active = true;
	}
	
	public void Play ( RewardData[] datas ) {
		// Stop uses _transform, and this is the only place it is set.
		if( _transform == null ) {
			_transform = transform;
		}
		
		_index = 0;
		_datas = datas;
		
		Utilities.SetActive( transform, true );
		NextWindow();
	}
	
	void NextWindow() {
		manager.HideWindow();
		StartCoroutine( WindowProcess() );
	}
	
	IEnumerator WindowProcess() {
		yield return new WaitForSeconds( 0.5f );
		
		manager.Init();
		
		// For example, with 2 entries the first pass shows index 0, the second shows index 1, and
		// the third finds the index equal to the length and stops.
		if( _datas != null && _index < _datas.Length ) {
			RewardData data = _datas[_index];
			// A style with no case here shows nothing but still advances the index.
			switch( data.windowStyle ) {
				case AddCollectionManager.CURRENTWINDOWSTYLE.HERO:
					manager.Show((HeroID)data.value);
					break;
				case AddCollectionManager.CURRENTWINDOWSTYLE.MINION:
					manager.Show((MinionID)data.value);
					break;
				case AddCollectionManager.CURRENTWINDOWSTYLE.BUILDING:
					manager.Show((BuildingID)data.value);
					break;
				case AddCollectionManager.CURRENTWINDOWSTYLE.STRATEGY:
					manager.Show((StrategyID)data.value);
					break;
				case AddCollectionManager.CURRENTWINDOWSTYLE.GOLD:
					manager.Show((int)data.value);
					break;
				case AddCollectionManager.CURRENTWINDOWSTYLE.TURRET:
					manager.ShowTurretCollect();
					break;
				case AddCollectionManager.CURRENTWINDOWSTYLE.INVENTORY:
					manager.ShowInventoryItemCollect();
					break;
				case AddCollectionManager.CURRENTWINDOWSTYLE.COMPLETE_MISSION:
					manager.CompleteButton();	
					break;
				case AddCollectionManager.CURRENTWINDOWSTYLE.COMPLETE_CAMPAIGN:
					manager.ShowCompleteCampaignWindow();
					break;
				case AddCollectionManager.CURRENTWINDOWSTYLE.TREASUREBOX:
					manager.ShowTreasureBox();
					break;
				case AddCollectionManager.CURRENTWINDOWSTYLE.HIDDENHERO:
					manager.ShowHiddeonHero((HeroID)data.value);
					break;
				case AddCollectionManager.CURRENTWINDOWSTYLE.ACHIVEMENT:
					manager.ShowAchivement((AchievementInfo.Type)data.value);
					break;
			}
			++_index;
		} else {
			Stop();
		}
	}
	
	public bool isDone {
		get {
			return !( _datas != null && _index <= _datas.Length );
		}
	}
	
	public void Stop() {
		_datas = null;
		manager.HideWindow();
		Utilities.SetActive( _transform, false );
	}
}
