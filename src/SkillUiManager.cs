/*
 * Keeps the four skill slot widgets in step with one champion. ConnectChampAndSkillUi binds a
 * champion, rebuilds the slot array from the Skill_1 to Skill_4 children, resets each slot and
 * loads its icon. The other methods read that champion's level-up points, mana, buffs, debuffs and
 * cooldowns to show add-skill buttons, block or unblock slots and fill cooldown bars. Slots call
 * back here through their manager field, so Init must run first.
 */
using UnityEngine;

public class SkillUiManager : MonoBehaviour {

	public SkillUiProcess[] skillUiProcess;
	
	public ClChamp champ;
	
	public ClGame game;

	[System.NonSerialized]
	public UIAnchor uiAnchor;
	
	public Transform myTransform;

	// Use this for initialization
	void Start ()
    {
		// A slot array that is already filled leaves Init unrun; only a null first slot triggers
		// the child lookup.
		if(skillUiProcess[0]==null){
			Init();
		}
	}
	
	public void Init(){
        myTransform = transform; //성능 최적화
        uiAnchor = GetComponent<UIAnchor>();

        // The array always gets exactly four slots, and each child Skill_1 to Skill_4 must exist,
        // since FindChild returns null for a missing name.
        skillUiProcess = new SkillUiProcess[4];
        GameObject skill_0 = myTransform.FindChild("Skill_1").gameObject;
        GameObject skill_1 = myTransform.FindChild("Skill_2").gameObject;
        GameObject skill_2 = myTransform.FindChild("Skill_3").gameObject;
        GameObject skill_3 = myTransform.FindChild("Skill_4").gameObject;

		
		skillUiProcess[0] = skill_0.GetComponent<SkillUiProcess>();
		skillUiProcess[1]= skill_1.GetComponent<SkillUiProcess>();
		skillUiProcess[2]= skill_2.GetComponent<SkillUiProcess>();
		skillUiProcess[3]= skill_3.GetComponent<SkillUiProcess>();
		for(int i =0; i < 4; i++){
			skillUiProcess[i].Init();
		}
	}
	
	public void HideAllAddSkillButton(){

		// One point is spent first, so the checks below see what is left: 2 points become 1 and
		// only slots that can no longer be upgraded lose their button, while 1 becoming 0 hides
		// them all.
		champ.skillLevelUpPoint--;

		
		if( champ.skillLevelUpPoint == 0){
			for(int i =0; i < skillUiProcess.Length; i++){
				skillUiProcess[i].addSkillMove.HideAddSkillButton();
			}			
		}else{
			for(int i =0; i < skillUiProcess.Length ; i++){
				if(!champ.IsAbleSkillUpgrade(i)){
					skillUiProcess[i].addSkillMove.HideAddSkillButton();
				}
			}
		}
	}

	public void ShowAllAddSkillButton(){
		if(champ.skillLevelUpPoint>0){
			for(int i =0; i < skillUiProcess.Length ; i++){
				if(champ.IsAbleSkillUpgrade(i)){
					skillUiProcess[i].addSkillMove.ShowAddSkillButton();
				}
			}
		}
	}
	
	public void SkillBlockProcessByMana(){
		if(!champ)return;
		for(int i =0; i < skillUiProcess.Length ; i++){
			// Slots in cooldown or not yet learned keep their block state; a learned level L reads
			// the cost at index L-1, so level 1 uses entry 0.
			if(skillUiProcess[i].IsCoolTimeState())	continue;
			int skillLevel = skillUiProcess[i].level;
			if(skillLevel==0)	continue;
			if(champ.GetManaCost(i,skillLevel-1) > champ.SP ){
				skillUiProcess[i].BlockSKillByMana();
			}else{
				skillUiProcess[i].UnBlockSkill();
			}
		}
	}
	
	public bool SkillBlockProcessBySilence(){
		if(!champ)return false;
		if(champ.listDebuff.Count==0){
			return false;
		}
		
		bool isSilence = false;	
		// A single silence debuff is enough to block every learned, off-cooldown slot with the
		// same dark overlay used for lack of mana; the return value tells the caller whether one
		// was found.
		foreach(ClDebuff buff in champ.listDebuff){
            if (buff.type == EUnitDebuffType.UDB_SILENCE)
            {
				isSilence = true;
				break;
			}
		}
		if(isSilence){
			for(int i =0; i < skillUiProcess.Length ; i++){
				if(skillUiProcess[i].IsCoolTimeState())	continue;
				int skillLevel = skillUiProcess[i].level;
				if(skillLevel==0)	continue;
				skillUiProcess[i].BlockSKillByMana();
			}
		}else{
			for(int i =0; i < skillUiProcess.Length ; i++){
				if(skillUiProcess[i].IsCoolTimeState())	continue;
				int skillLevel = skillUiProcess[i].level;
				if(skillLevel==0)	continue;
				skillUiProcess[i].UnBlockSkill();
			}			
		}
		return isSilence;
	}
	
	
    public bool Find_CoolDown_Increase_Debuff()
    {

        if (!champ) return false;
        if (champ.listDebuff.Count == 0)
        {
            return false;
        }
        bool isSilence = false;
        foreach (ClDebuff buff in champ.listDebuff)
        {
            if (buff.type == EUnitDebuffType.UDB_INCREASE_COOLDOWN)
            {
                isSilence = true;
                break;
            }
        }

        return isSilence;
    }

    public bool Find_CoolDown_Decrease_Buff()
    {

        if (!champ) return false;
        if (champ.listBuff.Count == 0)
        {
            return false;
        }
        bool woai = false;
        foreach (ClBuff buff in champ.listBuff)
        {
            if (buff.type == EUnitBuffType.UB_DECREASE_COOLDOWN)
            {
                woai = true;
                break;
            }
        }

        return woai;

    }
	
	public void SetChamp(ClChamp _champ){
		champ = _champ;
	}
	
	public void SkillUiProgress(int skillIdx){
		float maxSkillCoolTime = champ.GetMaxCoolDownTime(skillIdx);
		float skillCool = champ.GetCoolDownTime(skillIdx);
        skillUiProcess[skillIdx].CoolTimeProgress(maxSkillCoolTime,skillCool);
	}
	
	public void ShowSkillUi(){
		// Zero puts the anchored panel at its anchor; HideSkillUi's -1 moves it one full relative
		// unit left without deactivating it.
		uiAnchor.relativeOffset.x = 0;
	}
	
	public void HideSkillUi(){
		uiAnchor.relativeOffset.x = -1.0f;		
	}
	
	public void ConnectChampAndSkillUi(ClChamp _champ){
		// Rebinding the same champion is skipped, so its slots are not reset.
		if(champ==_champ)	return;
		SetChamp(_champ);
		Init();
		HeroID heroid = (HeroID)_champ.unitID;
		string heroName = heroid.ToString();
        for (int i = 0; i < skillUiProcess.Length; i++)
        {
			skillUiProcess[i].Reset();
			// Icon names come from the hero enum name plus the slot number, e.g. X_Skill_1 to
			// X_Skill_4 for a hero named X.
			string skillName = heroName+"_Skill_"+(i+1);
			skillUiProcess[i].SetSkillImg(skillName);			
		}
		Invoke("ShowAllAddSkillButton",0.5f);
	}
	
	public void ShowNoManaText(){
		game.CreateInGameText(champ.gameObject,UITEXTTYPE.NOMANA);		
	}

	public bool IsNeedManaForUseSkill(int skillIdx, int skillLevel){
		// True only when that cost exceeds current SP and the champion is alive; skillLevel is
		// already the zero-based cost index.
		return (champ.GetManaCost(skillIdx,skillLevel) > champ.SP ) && (champ.unitState != EUnitState.US_DEAD);
	}
	
	public void ShowHideToggleEffect(ClChamp champ){
		for(int i =0; i < 4 ;i++){
			skillUiProcess[i].ShowHideToggleEffect(champ.toggleSkillState[i]);	
		}
	}

	public void UpdateSkillUi(ClChamp _champ){
		skillUiProcess[0].AddSkillLevel(_champ.arraySkillStatus[0].level);
		skillUiProcess[1].AddSkillLevel(_champ.arraySkillStatus[1].level);
		skillUiProcess[2].AddSkillLevel(_champ.arraySkillStatus[2].level);
		skillUiProcess[3].AddSkillLevel(_champ.arraySkillStatus[3].level);
		Invoke("ShowAllAddSkillButton",0.5f);
	}
}
