/*
 * Floating text over a 3D object, such as damage, XP, gold or stack counts. Init resolves the
 * target, falling back to an object named "Champ", and creates a UiPositionHelper to map world
 * positions onto the UI. ShowText sets the text and scale for the text type, places the label over
 * the target and starts ShowProcess. ShowProcess optionally fades in, then rises while fading out
 * and finally destroys the object. SetText only replaces the text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UiTextShowProcess : MonoBehaviour {

	public GameObject   _3dObject;
    public UITEXTTYPE uiTextType;

	private UiPositionHelper uiPositionHelper;
	private UILabel uiLabel;

    private Transform myTransform;

	/// <summary>
	/// moveUpSpeed is added per second to a running offset; alphaSpeed is the alpha change per
	/// second once alphaDelayTime has passed.
	/// </summary>
	public float moveUpSpeed = 10;
	public float alphaSpeed = 1;
	public bool useFadeInOut = false;
	public float alphaDelayTime = 0.0f;
	
	// Use this for initialization
	void Start () {
		Init(_3dObject);
	}

	public void Init(GameObject obj)
	{
        myTransform = transform;

		_3dObject = obj;
		
		if(_3dObject == null)
		{
			_3dObject = GameObject.Find("Champ");
		}
		
		uiPositionHelper = new UiPositionHelper(_3dObject, gameObject);
		uiLabel = GetComponent<UILabel>();
	}
	
	//num 을 스폰시킬때 초기화
	public void ShowText(int num)
	{
		// Zero has nothing to show, so the object is destroyed after 0.01 seconds instead.
		if(num == 0)
		{
			Destroy(gameObject,0.01f);
			return;	
		}
		// Ends a running ShowProcess so that a repeated call restarts the animation.
		StopAllCoroutines();
		
		Vector3 backUpPos = Get3dobjectPosition();
		UpdateUiTextPos(backUpPos);
			
		SetTextAndLocalScaleByUiTextType(num);
			
		StartCoroutine(ShowProcess());
	}
	
	//num 이 텍스트로 입력된 경우 따로 효과 일체 시키지 않고 넘겨주기만 할때 사용
	public void SetText(string text)
	{
		uiLabel.text = text;
	}
	
	//UI TEXT 유형에 따라 Local Scale 을 변경하고 텍스트를 변경해 줌
	private void SetTextAndLocalScaleByUiTextType(int num)
	{
        // Every branch passes the same five scale values to ClGame when a game instance exists,
        // otherwise to ClHelper.
        ClGame clgame = ClGame.Instance();
		
		// 시작 크기 + 도착 크기 / 2 이다
        if (uiTextType == UITEXTTYPE.DAMAGE || uiTextType == UITEXTTYPE.RECOVERHP)
		{
			uiLabel.text = num.ToString();		
            if (clgame)
            {
                clgame.SetScaleByResolution(myTransform, 70f, 35f, 29f, 24.5f, 24f);
            }
            else
            {
                ClHelper.SetScaleByResolution(myTransform, 70f, 35f, 29f, 24.5f, 24f);
            }
		}
        else if (uiTextType == UITEXTTYPE.XP)
        {
            // For example, 25 becomes "+25 xp".
            uiLabel.text = "+" + num.ToString() + " xp";
			
			if (clgame)
			{
				clgame.SetScaleByResolution(myTransform, 96f, 48f, 40.8f, 33.6f, 33f);
			}
			else
			{
				ClHelper.SetScaleByResolution(myTransform, 96f, 48f, 40.8f, 33.6f, 33f);
			}
        }
        else if (uiTextType == UITEXTTYPE.GOLD)
		{
			uiLabel.text = "+" + num.ToString() + " g";
            if (clgame)
			{
				clgame.SetScaleByResolution(myTransform, 76f, 38f, 32.3f, 26.6f, 26f);
			}
			else
			{
				ClHelper.SetScaleByResolution(myTransform, 76f, 38f, 32.3f, 26.6f, 26f);
			}
		}
        else if (uiTextType == UITEXTTYPE.LEVELUP)
		{
			// LEVELUP and STAGETITLE change only the scale and keep whatever text the label
			// already has.
			if (clgame)
			{
				clgame.SetScaleByResolution(myTransform, 96f, 48f, 40.8f, 33.6f, 33f);
			}
			else
			{
				ClHelper.SetScaleByResolution(myTransform, 96f, 48f, 40.8f, 33.6f, 33f);
			}
		}
        else if (uiTextType == UITEXTTYPE.STAGETITLE)
		{
            if (clgame)
            {
                clgame.SetScaleByResolution(myTransform, 50f, 45f, 38f, 38f, 37f);
            }
            else
            {
                ClHelper.SetScaleByResolution(myTransform, 50f, 45f, 38f, 38f, 37f);
            }
		}
        else if (uiTextType == UITEXTTYPE.STACK)
		{
			// For example, 3 becomes "3 Stack".
			uiLabel.text = num.ToString() + " Stack";
            if (clgame)
            {
                clgame.SetScaleByResolution(myTransform, 96f, 48f, 40.8f, 33.6f, 33f);
            }
            else
            {
                ClHelper.SetScaleByResolution(myTransform, 96f, 48f, 40.8f, 33.6f, 33f);
            }
		}
        else if (uiTextType == UITEXTTYPE.SECOND)
        {
            uiLabel.text = num.ToString() + " Sec";
            if (clgame)
            {
                clgame.SetScaleByResolution(myTransform, 96f, 48f, 40.8f, 33.6f, 33f);
            }
            else
            {
                ClHelper.SetScaleByResolution(myTransform, 96f, 48f, 40.8f, 33.6f, 33f);
            }
        }
        else // 크리티컬
		{
			// Covers every remaining text type: only the scale is set and the text is left
			// unchanged.
			if (clgame)
			{
				clgame.SetScaleByResolution(myTransform, 84f, 42f, 35.7f, 29.4f, 29f);
			}
			else
			{
				ClHelper.SetScaleByResolution(myTransform, 70f, 35f, 29f, 24.5f, 24f);
			}
		}
	}
	
	private IEnumerator ShowProcess()
	{
		// The spawn position is kept, so the text goes on from there if the target is destroyed.
		// It is read before the wait, while the target still exists.
		Vector3 backUpPos = Get3dobjectPosition();

		yield return null;
		
		float alphaDelayDeltaTime = 0;
		// UpdateUiTextPos resets the position each step and the cumulative offset is then added,
		// so the rise grows linearly; for STAGETITLE there is no reset, so the offset keeps piling
		// onto y.
		float offset = 0;
		
		if(useFadeInOut)
		{
			uiLabel.alpha = 0;
			
			while(uiLabel.alpha < 1)
			{
				Vector3 update3dPos = backUpPos;
				
				if(_3dObject)
				{
					update3dPos = Get3dobjectPosition();
				}
				
				UpdateUiTextPos(update3dPos);
				
				offset += moveUpSpeed * Time.smoothDeltaTime;
				Vector3 pos = myTransform.localPosition;
				pos.y += offset;
				myTransform.localPosition = pos;
				
				// Alpha starts changing only after alphaDelayTime seconds of smoothed frame time
				// have passed.
				if(alphaDelayDeltaTime > alphaDelayTime)
				{
					uiLabel.alpha += (alphaSpeed * Time.smoothDeltaTime);
				}
				else
				{
					alphaDelayDeltaTime += Time.smoothDeltaTime;
				}
				
				yield return new WaitForSeconds(0.005f);
			}
			
			// Holds the text at full alpha for half a second between fading in and fading out.
			yield return new WaitForSeconds(0.5f);
		}
		
		uiLabel.alpha = 1;
		
		// Resets the delay counter so the fade-out also waits alphaDelayTime before it starts.
		alphaDelayDeltaTime = 0;
		
		while(uiLabel.alpha > 0)
		{
			Vector3 update3dPos = backUpPos;
			
			if(_3dObject)
			{
				update3dPos = Get3dobjectPosition();
			}
			
			UpdateUiTextPos(update3dPos);
			
			offset += moveUpSpeed * Time.smoothDeltaTime;
			Vector3 pos = myTransform.localPosition;
			pos.y += offset;
			myTransform.localPosition = pos;
			
			if(alphaDelayDeltaTime > alphaDelayTime)
			{
				uiLabel.alpha -= (alphaSpeed * Time.smoothDeltaTime);
			}
			else
			{
				alphaDelayDeltaTime += Time.smoothDeltaTime;
			}
			
			yield return new WaitForSeconds(0.005f);
		}
		
		Destroy(gameObject);
	}

	/// <summary>
	/// A ClUnit target gives its position raised by unitHeight; any other object gives its position
	/// raised by 1. _3dObject must be non-null here.
	/// </summary>
	private Vector3 Get3dobjectPosition()
	{
        Vector3 result = Vector3.zero;
        ClUnit unit = _3dObject.GetComponent<ClUnit>();
        if (unit)
        {
            result = unit.myTransform.position;
            result.y += unit.unitHeight;
        }
        else
        {
            result = _3dObject.transform.position;
            result.y += 1;
        }
        return result;
    }
	
	private void UpdateUiTextPos(Vector3 pos)
	{
        // Stage titles keep their own UI layout position instead of following a world object.
        if (uiTextType != UITEXTTYPE.STAGETITLE)
        {
		    uiPositionHelper.UpdateUiPosition(pos, ref myTransform);
        }
	}
}
