/*
 * Shows a hero skill's icon and, on click, fills and opens a skill info popup. SetSkill builds the
 * skill key and picks the icon. OnClick uses that key to look up the localized name and
 * description.
 */
using UnityEngine;

//db 테이블의 dependency 문제가 발생함 hero>모든 스킬> 모든 아이템 > 모든 banner >아이템효과 
//수동으로 String 입력하여 dependency 처리 

public class UIButtonSkillDesc : MonoBehaviour
{
	
    public GameObject _skillInfoPopup;
    private UISprite _iconSprite;
    private string _skillName;

    private UISkillInformation _skillInformation;   	

    void Awake()
    {
        _iconSprite = gameObject.transform.GetComponent<UISprite>();
        if (_skillInfoPopup != null)
        {
            _skillInformation = _skillInfoPopup.GetComponent<UISkillInformation>();
        }
            
    }
	
    void OnClick()
    {
        // If SetSkill has not run, _skillName is null and the lookups use the bare _Name and _Desc
        // keys.
        if (Localization.instance == null || _skillInfoPopup == null || _skillInformation == null)
        {
            return;
        }
		
        string skullName = Localization.instance.Get(_skillName + "_Name");
        string skullDesc = Localization.instance.Get(_skillName + "_Desc");

        _skillInformation.SetInfo(skullName , skullDesc, _iconSprite.spriteName);
        _skillInfoPopup.SetActiveRecursively(true);
    }

    public void SetSkill(HeroID ID, int skillNum)
    {
        
        // skillNum is clamped to 0 through 4, so a hero ID printing as H with skill 7 gives
        // H_Skill_4.
        _skillName = ID.ToString() + "_Skill_" + Mathf.Clamp(skillNum, 0, 4);
        
        // When the atlas lacks this skill's sprite, the no_icon sprite is shown instead.
        if (_iconSprite.atlas.GetSprite(_skillName)!= null)
        {
            _iconSprite.spriteName = _skillName;
        }
        else
        {
            _iconSprite.spriteName = "no_icon";
        }
    }
}
