/*
 * One skill slot widget. It finds its icon, block overlay, level sprite and cooldown slider among
 * its children, then shows level, blocked state, toggle glow and cooldown fill as the manager
 * updates it. A tap either casts through the parent SkillUiManager's champion or shows a no-mana
 * notice, and the level-up button raises both this slot's level and the champion's stored skill
 * level.
 */
using UnityEngine;

public class SkillUiProcess : MonoBehaviour 
{
	public enum SKILLIDX
	{
		SKILL_1 = 0,
		SKILL_2 = 1,
		SKILL_3 = 2,
		SKILL_4 = 3
	}
	private Transform		myTransform;
	private UISprite 		uiSkillImage;
	private UISprite		blockImg;
	private UISprite 		levelImg;
	private UISlider 		progressImg;
	private GameObject progressObj;
	
	public SkillUiManager 	manager;
	public AddSkillMove		addSkillMove;
	
	public UISprite			toggleButton;
	
	public int 				level = 0;
	public SKILLIDX			skillIdx;
	
	private bool 			coolTimeOn = false;
	public float 			currentCoolTime= 0.0f;
	public float 			skillCoolTime= 2.0f;
	private float 			maxcurrentCoolTime = 0.0f;
	
	// Use this for initialization
	void Start () 
	{
		if(myTransform==null){
			Init();	
		}
	}
	
	public void Init()
	{
        myTransform = transform; //성능 최적화
		uiSkillImage = myTransform.FindChild("skill").GetComponent<UISprite>();
		blockImg  = myTransform.FindChild("skill_Block").GetComponent<UISprite>();
		levelImg = myTransform.FindChild("level").GetComponent<UISprite>();
		progressImg = myTransform.FindChild("Progress Bar").GetComponent<UISlider>();
		progressObj = progressImg.gameObject;
		addSkillMove = GetComponentInChildren<AddSkillMove>();
		
		progressObj.SetActiveRecursively(false);
		manager = myTransform.parent.GetComponent<SkillUiManager>(); //임시테스트용
		BlockSkill();

		toggleButton.enabled = false;

	}
	
    //스킬 UI 리셋
	public void Reset()
	{
		StopAllCoroutines();
		StopCoolTimeProgress();
		level=0;
		levelImg.spriteName ="lev0";
		BlockSkill();

	}

    //스킬을 막음.
	public void BlockSkill(){
        blockImg.enabled = true;        
	}
	
	public void BlockSKillByMana(){
		// The mana block tints the overlay dark and mostly opaque; UnBlockSkill restores a light
		// tint, which a later plain BlockSkill then shows.
		blockImg.color = new Color(0,0,0,0.74509805f);
        blockImg.enabled = true;        
	}
	
	public void UnBlockSkill(){
        blockImg.enabled = false;
		blockImg.color = new Color(1,1,1,0.43137255f);
	}
	
	public void ShowHideToggleEffect(bool toggleState){
		toggleButton.enabled = toggleState;
	}
	
	public void HideToggleEffect(){
		toggleButton.enabled= false;
	}
	
	void FixedUpdate () 
	{
		if(toggleButton.enabled){
			ClChamp champ = manager.champ;
			// While the toggle glow is on, lacking mana for the current level (cost index level-1)
			// blocks the slot and switches the glow off.
			if(champ.GetManaCost(((int)skillIdx),level-1) > champ.SP){
				BlockSKillByMana();
				toggleButton.enabled = false;
			}
		}
	}
	
    //쿨타임 프로그레스(최대시간)
	public void CoolTimeProgress(float coolTime)
    {
        maxcurrentCoolTime = coolTime;
        // With one argument the maximum equals the remaining time, so the bar starts full; zero or
        // less ends the cooldown at once.
        currentCoolTime = coolTime;
		if(currentCoolTime>0.0f){
			coolTimeOn = true;
		}else{
			coolTimeOn = false;
		}
        CoolTimeUiProgress();
    }
	
	public void CoolTimeProgress(float maxcoolTime, float coolTime)
    {
        maxcurrentCoolTime = maxcoolTime;
        currentCoolTime = coolTime;
		if(currentCoolTime>0.0f){
			coolTimeOn = true;
		}else{
			coolTimeOn = false;
		}
        CoolTimeUiProgress();
    }

    private void CoolTimeUiProgress()
    {
		if(coolTimeOn){
			// The fill is the remaining share, e.g. 3 s left of 10 s gives 0.3; the slider is only
			// updated while it is above zero.
			float cal = (currentCoolTime/maxcurrentCoolTime);

			if(progressImg.sliderValue > 0)
			{
				if(!progressObj.active)
				{
					progressObj.SetActiveRecursively(true);
				}
				progressImg.sliderValue = 1.0f-(1.0f-cal);
				
			}
		}else{
			StopCoolTimeProgress();
		}
    }

    public void AddSkillLevel(int _level){
		// A level below 1 only shows the lev0 sprite and leaves the skill blocked; levels above 4
		// are ignored.
		if(_level<1){
			levelImg.spriteName = "lev0";
			return;
		}else if(_level>4){
			return;
		}
		
		UnBlockSkill();
		
		level = _level;
        levelImg.spriteName = "lev"+level;
		levelImg.MakePixelPerfect();
		levelImg.transform.localScale = new Vector3(28,28,0);
    }

	public void StopCoolTimeProgress()
	{
		progressImg.sliderValue = 1.0f;
        progressObj.SetActiveRecursively(false);
		blockImg.enabled= false;
		coolTimeOn = false;
	}
	
	public bool IsCoolTimeState(){
		return progressObj.active;
	}
	
	
	
	public void TouchedSkillUpButton(){
		// The level rises first and is pulled back at the cap, 3 for SKILL_4 and 4 for the rest:
		// SKILL_4 at 3 becomes 4, is reset to 3, and nothing else changes.
		level++;
		if(skillIdx==SKILLIDX.SKILL_4){
			if(level > 3){
				level = 3;
				return;
			}
		}else{
			if(level > 4){
				level = 4;
				return;
			}
		}
		AddSkillLevel(level);
		
		ClChamp champ = manager.champ;
		// The champion's stored level rises too, then the manager spends one level-up point and
		// hides buttons that no longer apply.
		champ.arraySkillStatus[(int)skillIdx].level += 1;
		manager.HideAllAddSkillButton();
	}
	
	public void SetSkillImg(string skillImgName){
        // The fallback is built from the slot index, e.g. SKILL_2 gives testsk02.
        uiSkillImage.spriteName = Utilities.CheckSpriteName(uiSkillImage, skillImgName, "testsk0" + (((int)skillIdx) + 1));
	}
	
	//터치로 레벨업.
	void OnClick(){
		if(IsCoolTimeState())	return;
		
		if( ((int)skillIdx) < 4 ){ //평타가 아니면
			// Taps during cooldown are ignored; a castable skill is selected, otherwise a learned
			// skill short of mana shows the no-mana text.
			if(manager.champ.IsAbleSkillCast((int)skillIdx)){	
				manager.champ.OnSelectedSkill((int)skillIdx);	
			}else{
				if(level<1)	return;
				if(manager.IsNeedManaForUseSkill(((int)skillIdx), (level-1) ) ){
					manager.ShowNoManaText();
				}
			}
		}
		
	}
}
