/*
 * Rotates among five event pages on the title screen and highlights the button of the page being
 * shown. OnEnable finds each button's sprite, sets all of them to half alpha and enlarges button
 * 1. Update picks a random page about every five seconds, and the Onbutton handlers show a chosen
 * page directly. The active button is scaled to 0.7 and the others to 0.5. The manual handlers
 * don't reset ChangeTick, so the random timer keeps running through a manual choice.
 */
using UnityEngine;

public class UITitleEventButton : MonoBehaviour 
{
	Transform	_transform;
	
	/// <summary>
	/// Seconds since the last random change. It is reset to 0 after each change.
	/// </summary>
	float		ChangeTick;
	
	public UIPage		event1page;
	public UIPage		event2page;
	public UIPage		event3page;
	public UIPage		event4page;
	public UIPage		event5page;
	
	public Transform	event1button;
	private UISprite 	event1sprite;
	
	public Transform	event2button;
	private UISprite 	event2sprite;
	
	public Transform	event3button;
	private UISprite 	event3sprite;
	
	public Transform	event4button;
	private UISprite 	event4sprite;
	
	public Transform	event5button;
	private UISprite 	event5sprite;
		
	/// <summary>
	/// Alpha applied to every button sprite in OnEnable. Nothing in this class changes it
	/// afterwards.
	/// </summary>
	float buttonalpha = 0.5f;
	
	void OnEnable()
	{
        if(_transform == null)
        {
            _transform = transform;
        }
		
		// Each sprite is looked up by name under its own button transform, so each button field
		// has to be assigned.
		event1sprite  = Utilities.FindComponent<UISprite>(event1button,"button1");
		event2sprite  = Utilities.FindComponent<UISprite>(event2button,"button2");
		event3sprite  = Utilities.FindComponent<UISprite>(event3button,"button3");
		event4sprite  = Utilities.FindComponent<UISprite>(event4button,"button4");
		event5sprite  = Utilities.FindComponent<UISprite>(event5button,"button5");
		
		event1sprite.alpha = buttonalpha;
		event2sprite.alpha = buttonalpha;
		event3sprite.alpha = buttonalpha;
		event4sprite.alpha = buttonalpha;
		event5sprite.alpha = buttonalpha;
		
		// This starting scale marks button 1 as the active one.
		event1button.localScale = new Vector3(0.7f,0.7f,1);
		event2button.localScale = new Vector3(0.5f,0.5f,1);
		event3button.localScale = new Vector3(0.5f,0.5f,1);
		event4button.localScale = new Vector3(0.5f,0.5f,1);
		event5button.localScale = new Vector3(0.5f,0.5f,1);
		
	}
	
	void Update()
	{
		// f and ef are the whole seconds before and after adding this frame's time. They differ
		// only on the frame that crosses a whole second.
		int f = (int)ChangeTick;
		ChangeTick += Time.deltaTime;
		int ef = (int)ChangeTick;
		
		// A change fires on the first whole-second crossing after the timer passes 5. Example:
		// going from 4.98 to 5.01 gives f 4 and ef 5, and 5.01 > 5 holds, so a page is picked.
		if(f != ef && ChangeTick > 5)
		{
			// With int arguments Random.Range excludes the upper bound, so rnd is 1 to 5 and one
			// case always matches. The same page can be picked twice in a row.
			int rnd =  Random.Range(1,6);
			switch(rnd)
			{
			case 1:
				event1page.Show(UIPageRoot.ActivateOption.ShowOnly);
			
				event1button.localScale = new Vector3(0.7f,0.7f,1);
				event2button.localScale = new Vector3(0.5f,0.5f,1);
				event3button.localScale = new Vector3(0.5f,0.5f,1);
				event4button.localScale = new Vector3(0.5f,0.5f,1);
				event5button.localScale = new Vector3(0.5f,0.5f,1);
				break;
			case 2:
				event2page.Show(UIPageRoot.ActivateOption.ShowOnly);
			
				event1button.localScale = new Vector3(0.5f,0.5f,1);
				event2button.localScale = new Vector3(0.7f,0.7f,1);
				event3button.localScale = new Vector3(0.5f,0.5f,1);
				event4button.localScale = new Vector3(0.5f,0.5f,1);
				event5button.localScale = new Vector3(0.5f,0.5f,1);
				break;
			case 3:
				event3page.Show(UIPageRoot.ActivateOption.ShowOnly);
			
				event1button.localScale = new Vector3(0.5f,0.5f,1);
				event2button.localScale = new Vector3(0.5f,0.5f,1);
				event3button.localScale = new Vector3(0.7f,0.7f,1);
				event4button.localScale = new Vector3(0.5f,0.5f,1);
				event5button.localScale = new Vector3(0.5f,0.5f,1);
				break;
			case 4:
				event4page.Show(UIPageRoot.ActivateOption.ShowOnly);
			
				event1button.localScale = new Vector3(0.5f,0.5f,1);
				event2button.localScale = new Vector3(0.5f,0.5f,1);
				event3button.localScale = new Vector3(0.5f,0.5f,1);
				event4button.localScale = new Vector3(0.7f,0.7f,1);
				event5button.localScale = new Vector3(0.5f,0.5f,1);
				break;
			case 5:
				event5page.Show(UIPageRoot.ActivateOption.ShowOnly);
			
				event1button.localScale = new Vector3(0.5f,0.5f,1);
				event2button.localScale = new Vector3(0.5f,0.5f,1);
				event3button.localScale = new Vector3(0.5f,0.5f,1);
				event4button.localScale = new Vector3(0.5f,0.5f,1);
				event5button.localScale = new Vector3(0.7f,0.7f,1);
				break;
			}
			
			// Reset only here, so the next random change comes about five seconds after this one.
			ChangeTick = 0.0f;
		}
		
	}
	
	/// <summary>
	/// Shows page 1 and makes its button the enlarged one. Onbutton2 to Onbutton5 do the same for
	/// their own page and button.
	/// </summary>
	void Onbutton1()
	{
		event1page.Show(UIPageRoot.ActivateOption.ShowOnly);
	
		event1button.localScale = new Vector3(0.7f,0.7f,1);
		event2button.localScale = new Vector3(0.5f,0.5f,1);
		event3button.localScale = new Vector3(0.5f,0.5f,1);
		event4button.localScale = new Vector3(0.5f,0.5f,1);
		event5button.localScale = new Vector3(0.5f,0.5f,1);
	}
	
	void Onbutton2()
	{
		event2page.Show(UIPageRoot.ActivateOption.ShowOnly);
		
		event1button.localScale = new Vector3(0.5f,0.5f,1);
		event2button.localScale = new Vector3(0.7f,0.7f,1);
		event3button.localScale = new Vector3(0.5f,0.5f,1);
		event4button.localScale = new Vector3(0.5f,0.5f,1);
		event5button.localScale = new Vector3(0.5f,0.5f,1);
	}
	
	void Onbutton3()
	{
		event3page.Show(UIPageRoot.ActivateOption.ShowOnly);
	
		event1button.localScale = new Vector3(0.5f,0.5f,1);
		event2button.localScale = new Vector3(0.5f,0.5f,1);
		event3button.localScale = new Vector3(0.7f,0.7f,1);
		event4button.localScale = new Vector3(0.5f,0.5f,1);
		event5button.localScale = new Vector3(0.5f,0.5f,1);
	}
	
	void Onbutton4()
	{
		event4page.Show(UIPageRoot.ActivateOption.ShowOnly);
	
		event1button.localScale = new Vector3(0.5f,0.5f,1);
		event2button.localScale = new Vector3(0.5f,0.5f,1);
		event3button.localScale = new Vector3(0.5f,0.5f,1);
		event4button.localScale = new Vector3(0.7f,0.7f,1);
		event5button.localScale = new Vector3(0.5f,0.5f,1);
	}
	
	void Onbutton5()
	{
		event5page.Show(UIPageRoot.ActivateOption.ShowOnly);
	
		event1button.localScale = new Vector3(0.5f,0.5f,1);
		event2button.localScale = new Vector3(0.5f,0.5f,1);
		event3button.localScale = new Vector3(0.5f,0.5f,1);
		event4button.localScale = new Vector3(0.5f,0.5f,1);
		event5button.localScale = new Vector3(0.7f,0.7f,1);
	}
}
