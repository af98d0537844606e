/*
 * Keyboard driver for floating UI text. On key release it instantiates a prefab loaded from
 * Resources under the HpBarPanel object, initialises its UiTextShowProcess with null and shows a
 * value. A, S and D spawn XP, gold and damage text with random numbers; the other keys call
 * ShowTest, which loads the prefab named after a UITEXTTYPE value and passes -1.
 */
using UnityEngine;

public class TestScript : MonoBehaviour {

	public Transform uiBarPanel;
	
	// Use this for initialization
	void Start () {
		// HpBarPanel must exist when Start runs, since every spawned text is parented under it.
		uiBarPanel = GameObject.Find("HpBarPanel").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.A)){
			// Integer Random.Range excludes its upper bound, so XP values run from 100 to 99999.
			GameObject obj = NGUITools.AddChild(uiBarPanel.gameObject, Resources.Load("text_XP") as GameObject);
			Transform myTransform = obj.transform;
			// The parent is set again after AddChild, keeping the new object under the panel.
			myTransform.parent = uiBarPanel;
			UiTextShowProcess upm = obj.GetComponent<UiTextShowProcess>();
			upm.Init(null);
			upm.ShowText(Random.Range(100,100000));
		}
		
		if(Input.GetKeyUp(KeyCode.S)){
			// Gold and damage values both run from 10 to 98.
			GameObject obj = NGUITools.AddChild(uiBarPanel.gameObject, Resources.Load("text_GOLD") as GameObject);
			Transform myTransform = obj.transform;
			myTransform.parent = uiBarPanel;
			UiTextShowProcess upm = obj.GetComponent<UiTextShowProcess>();
			upm.Init(null);
			upm.ShowText(Random.Range(10,99));
		}
		
		if(Input.GetKeyUp(KeyCode.D)){
			GameObject obj = NGUITools.AddChild(uiBarPanel.gameObject, Resources.Load("text_DAMAGE") as GameObject);
			Transform myTransform = obj.transform;
			myTransform.parent = uiBarPanel;
			UiTextShowProcess upm = obj.GetComponent<UiTextShowProcess>();
			upm.Init(null);
			upm.ShowText(Random.Range(10,99));
		}

		if(Input.GetKeyUp(KeyCode.Q)){
			ShowTest(UITEXTTYPE.LEVELUP);
		}
		
		if(Input.GetKeyUp(KeyCode.W)){
			ShowTest(UITEXTTYPE.CRITICAL);
		}
		
		if(Input.GetKeyUp(KeyCode.E)){
			ShowTest(UITEXTTYPE.AIRBORNED);
		}
		
		if(Input.GetKeyUp(KeyCode.Z)){
			ShowTest(UITEXTTYPE.FEARED);
		}
		
		if(Input.GetKeyUp(KeyCode.X)){
			ShowTest(UITEXTTYPE.BLINDED);
		}
		
		if(Input.GetKeyUp(KeyCode.C)){
			ShowTest(UITEXTTYPE.STUNNED);
		}
		
		if(Input.GetKeyUp(KeyCode.V)){
			ShowTest(UITEXTTYPE.SILENCED);
		}
		
		if(Input.GetKeyUp(KeyCode.F)){
			ShowTest(UITEXTTYPE.MISS);
		}
		
		if(Input.GetKeyUp(KeyCode.R)){
			ShowTest(UITEXTTYPE.DODGE);
		}
		
		if(Input.GetKeyUp(KeyCode.T)){
			ShowTest(UITEXTTYPE.SLOWED);
		}
		
		if(Input.GetKeyUp(KeyCode.G)){
			ShowTest(UITEXTTYPE.BLOCKED);
		}
		
		if(Input.GetKeyUp(KeyCode.Y)){
			ShowTest(UITEXTTYPE.IMMUNE);
		}
		
		if(Input.GetKeyUp(KeyCode.H)){
			ShowTest(UITEXTTYPE.KNOCKBACK);
		}
		
		if(Input.GetKeyUp(KeyCode.N)){
			ShowTest(UITEXTTYPE.NOMANA);
		}
		
		if(Input.GetKeyUp(KeyCode.U)){
			ShowTest(UITEXTTYPE.RECOVERHP);
		}
		
		if(Input.GetKeyUp(KeyCode.K)){
			ShowTest(UITEXTTYPE.STAGETITLE);
		}
	}
	
	void ShowTest(UITEXTTYPE textType)
	{
		// Prefab names follow the enum name, e.g. UITEXTTYPE.MISS loads text_MISS, so a prefab
		// with that name must sit in a Resources folder.
		string textName = "text_"+textType.ToString();
		GameObject obj = NGUITools.AddChild(uiBarPanel.gameObject, Resources.Load(textName) as GameObject);
		Transform myTransform = obj.transform;
		myTransform.parent = uiBarPanel;
		UiTextShowProcess upm = obj.GetComponent<UiTextShowProcess>();
		upm.Init(null);
			
		upm.ShowText(-1);
	}
}
