/*
 * HUD portraits and HP bars for the player's AI ally and up to two enemy champions. Each Set
 * method stores the unit, sets the portrait sprite to the hero ID name and shows the group. Hide
 * methods only hide the group and keep the stored unit, so its bar keeps updating. FixedUpdate
 * refreshes each bar from HP over HPMax. The enemy touch handlers ask the currently controlled
 * unit to target that enemy unless it is dead. Start hides the children but keeps this object
 * active so it can be shown later.
 */
using UnityEngine;

public class UiSimpleTargetHero : MonoBehaviour {
	public UISprite myAiChamp; 				//아군의 나의 AI 챔프 스프라이트... 
	public UISprite enemyChamp1; 			//적군의 첫번째 챔프 스프라이트... 
	public UISprite enemyChamp2; 			// 적군의 두번째 챔프 스프라이트...2v2의 경우...
	public GameObject myAiChampGroup;		// 아군 챔프 컨트롤 버튼 부모 GameObject
	public GameObject enemyChamp1Group;		// 적군 챔프 컨트롤 버튼 부모 GameObject
	public GameObject enemyChamp2Group;		// 적군 챔프 컨트롤 버튼 부모 GameObject
	public UISlider myAiChampSlider; 		// 아군 챔프 hp바 
	public UISlider enemyChamp1Slider; 		// 적군 챔프 hp바 
	public UISlider enemyChamp2Slider; 		// 적군 챔프 hp바
	//돈 표시를 위한거 설정
	public UiIngameGold uiIngameGold;
	
	private ClUnit _myAiChamp;
	private ClUnit _enemyChampUnit1;
	private ClUnit _enemyChampUnit2;
	
	private ClGame game;
	
	
	public void SetMyAiChamp(ClUnit myTeamAiChamp)
	{

		HeroID champ1Id = (HeroID)myTeamAiChamp.unitID;
		myAiChamp.spriteName = champ1Id.ToString(); 
		myAiChampGroup.SetActiveRecursively(true);
		_myAiChamp = myTeamAiChamp;
	}
	public void HideMyAiChamp()
	{
		myAiChampGroup.SetActiveRecursively(false);
	}
	/// <summary>
	/// Only this setter ignores a null unit; the ally and second-enemy setters read unitID at once.
	/// </summary>
	public void SetEnemyChamp1(ClUnit enemyChampUnit)
	{
		if(enemyChampUnit == null)
		{
			return;
		}
		_enemyChampUnit1 = enemyChampUnit;
		HeroID champ2Id = (HeroID)_enemyChampUnit1.unitID;
		enemyChamp1.spriteName = champ2Id.ToString(); 
		
		enemyChamp1Group.SetActiveRecursively(true);
	}
	public void HideEnemyChamp1()
	{
		enemyChamp1Group.SetActiveRecursively(false);
	}
	public void SetEnemyChamp2(ClUnit enemyChamp2Unit)
	{
		_enemyChampUnit2 = enemyChamp2Unit;
		HeroID champ3Id = (HeroID)enemyChamp2Unit.unitID;
		enemyChamp2.spriteName = champ3Id.ToString(); 
		enemyChamp2Group.SetActiveRecursively(true);
	}
	public void HideEnemyChamp2()
	{
		enemyChamp2Group.SetActiveRecursively(false);
	}

	void Start () {
		game = ClGame.Instance();
		
		// Deactivates every child, then reactivates only the root so the component keeps running.
		base.gameObject.SetActiveRecursively(false);
		base.gameObject.active = true;
	}
	
	void FixedUpdate()
	{
		UpdateEnemyChampHpBar();
	}

	void TouchMyAiChamp()
	{
	}
	void TouchEnemyChamp()
	{
		// Needs SetEnemyChamp1 to have stored a unit first.
		if(_enemyChampUnit1.unitState != EUnitState.US_DEAD)
		{
			game.currentControlUnit.controller.SendEvent(EEventType.EVT_CLICKED_UNIT, new AttackEventArgs(_enemyChampUnit1));
		}
	}
	
	void TouchEnemyChamp2()
	{
		if(_enemyChampUnit2.unitState != EUnitState.US_DEAD)
		{
			game.currentControlUnit.controller.SendEvent(EEventType.EVT_CLICKED_UNIT, new AttackEventArgs(_enemyChampUnit2));
		}
	}
	
	void UpdateEnemyChampHpBar()
	{
		// Unity's bool conversion on the unit skips units that were never set or have been
		// destroyed.
		if(_myAiChamp)
		{
			// A dead unit's HP is forced to 0 so its bar empties.
			if(_myAiChamp.unitState == EUnitState.US_DEAD)
			{
				_myAiChamp.HP = 0.0f;
			}
			// The bar fills by HP over HPMax; for example 250 of 500 gives 0.5.
			myAiChampSlider.sliderValue = _myAiChamp.HP/_myAiChamp.HPMax;
		}
		if(_enemyChampUnit1)
		{
			if(_enemyChampUnit1.unitState == EUnitState.US_DEAD)
			{
				_enemyChampUnit1.HP = 0.0f;
			}
			enemyChamp1Slider.sliderValue = _enemyChampUnit1.HP/_enemyChampUnit1.HPMax;
		}
		if(_enemyChampUnit2)
		{
			if(_enemyChampUnit2.unitState == EUnitState.US_DEAD)
			{
				_enemyChampUnit2.HP = 0.0f;
			}
			enemyChamp2Slider.sliderValue = _enemyChampUnit2.HP/_enemyChampUnit2.HPMax;
		}
	}
	
	public UiIngameGold InGameGold()
	{
		return uiIngameGold;	
	}
}
