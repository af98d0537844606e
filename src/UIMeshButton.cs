/*
 * Swaps a renderer's material for the normal, hover and pressed states. Each material is loaded
 * from Resources under the localized form of its configured name.
 */
using UnityEngine;

public class UIMeshButton : MonoBehaviour
{
	[SerializeField]
	private Renderer _target;
	
	[SerializeField]
	private string _normalMaterialName;
	
	[SerializeField]
	private string _hoverMaterialName;
	
	[SerializeField]
	private string _pressedMaterialName;
	
	private Material _normalMaterial;
	private Material _hoverMaterial;
	private Material _pressedMaterial;
	
	private void Start()
	{
		if(_target == null)
		{
			_target = renderer;
		}
		
		if(_target != null)
		{
			_target.material = _normalMaterial;
		}
	}
	
	private void OnHover(bool isOver)
	{
		// Events are ignored while the component is disabled or has no target.
		if(!enabled) return;
		if(_target == null) return;
		
		_target.material = isOver ? _hoverMaterial : _normalMaterial;
	}
	
	private void OnPress(bool pressed)
	{
		if(!enabled) return;
		if(_target == null) return;
		
		_target.material = pressed ? _pressedMaterial : _normalMaterial;
	}
	
	/// <summary>
	/// Unity calls OnEnable before Start, so the materials are already loaded when Start applies
	/// the normal one to a target found there.
	/// </summary>
	private void OnEnable()
	{
		OnLocalize(Localization.instance);
	}
	
	private void OnLocalize(Localization localization)
	{
		Material normalMaterial = Resources.Load(localization.Get(_normalMaterialName)) as Material;
		// A name that loads nothing keeps the material loaded earlier for that state.
		if(normalMaterial != null)
		{
			_normalMaterial = normalMaterial;
			
			if(_target != null)
			{
				_target.material = _normalMaterial;
			}
		}
		
		Material hoverMaterial = Resources.Load(localization.Get(_hoverMaterialName)) as Material;
		if(hoverMaterial != null)
		{
			_hoverMaterial = hoverMaterial;
		}
		
		Material pressedMaterial = Resources.Load(localization.Get(_pressedMaterialName)) as Material;
		if(pressedMaterial != null)
		{
			_pressedMaterial = pressedMaterial;
		}
	}
}
