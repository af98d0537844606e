/*
 * Shows the selected target's portrait, HP and combat stats. UpdateTargetInfo stores the target
 * and fills portrait and stats once; each physics step then refreshes HP and stats until the
 * target is cleared or dies, when every field falls back to the empty state.
 */
using UnityEngine;

public class TargetBoxUiManager : MonoBehaviour 
{
	public UISprite		targetImgSprite;
	public UISlider		targetHpSliderBar;
	public UILabel		targetHpText;
	public UILabel		attackDamageText;
	public UILabel		abilityPowerText;
	public UILabel		armorText;
	public UILabel		magicResistText;
	
	private UiShowHideManager uiShowHideManager;
	
	private ClGame		game;
	private ClUnit		target;
	
	// Use this for initialization
	void Start () 
	{
		game = ClGame.Instance();
		uiShowHideManager = GetComponent<UiShowHideManager>();
		SetNoneInfo();
	}
	
	void FixedUpdate () 
	{
		// A null or dead target resets the box on every step instead of refreshing it.
		if(target==null || target.unitState==EUnitState.US_DEAD){
			SetNoneInfo();
			return;
		}
		// The refresh goes through the game's targetBoxUiManager reference rather than this
		// instance directly.
		game.targetBoxUiManager.UpdateTargetHp();
	}
	

	public void UpdateTargetInfo(ClUnit _target){
		target = _target;
		if(target==null){
			SetNoneInfo();
			return;
		}
		SetTargetImage();
		SetTargetInfo();
	}
	
	void SetTargetImage(){

		EUnitID unitID = target.unitID;
		UNIT_TYPE type = ClHelper.GetUnitType(unitID);
		
		string spriteName = string.Empty;
		// Each unit type casts the id to its own enum for the sprite name; any other type leaves
		// the name empty, with no_icon passed as fallback.
		if(type==UNIT_TYPE.HERO){
			HeroID e = (HeroID)unitID;
			spriteName = e.ToString();
		}else if(type==UNIT_TYPE.MINION || type==UNIT_TYPE.NEUTRAL){
			MinionID e = (MinionID)unitID;
			spriteName = e.ToString();
		}else if(type==UNIT_TYPE.NEXUS){
		    BuildingID e = (BuildingID)unitID;
            spriteName = e.ToString();
        }else if(type==UNIT_TYPE.TURRET){
		    TurretID e = (TurretID)unitID;
            spriteName = e.ToString();
        }
        targetImgSprite.spriteName = Utilities.CheckSpriteName(targetImgSprite, spriteName.ToString(), "no_icon");
	}

	//공격력,마법력,방어력, 마법저항력 을 셋팅
	void SetTargetInfo(){
		attackDamageText.text	= ((int)target.curAD).ToString();
		abilityPowerText.text	= ((int)target.curAP).ToString();
		armorText.text			= ((int)target.curArmor).ToString();
		magicResistText.text	= ((int)target.curMR).ToString();
	}
	
	void SetNoneInfo(){
		targetImgSprite.spriteName = "None";
		attackDamageText.text	= "0";
		abilityPowerText.text	= "0";
		armorText.text			= "0";
		magicResistText.text	= "0";
		targetHpText.text		= "0";
		targetHpSliderBar.sliderValue	= 1;
	}
	
	public void UpdateTargetHp(){
		float maxHp = target.HPMax;
		int currentHp = (int)target.HP;
		
		// HP is truncated before the ratio, e.g. 350.7 of 500 shows 350 and a 0.7 fill.
		float calculateValue = (float)currentHp/maxHp;
		targetHpSliderBar.sliderValue = calculateValue;
		targetHpText.text	= currentHp.ToString();
		
		SetTargetInfo();

	}

    public void HideWindow()
    {
		uiShowHideManager.HideWindow();
    }
    public void ShowWindow()
    {
		uiShowHideManager.ShowWindow();
    }
}
