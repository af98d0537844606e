/*
 * A three-digit number picker: the hundreds, tens and ones digits each cycle 0 to 9 with
 * wraparound through their own button handlers. OnOK combines the digits and passes the value to
 * the callback given to Set. The one-limit Set starts the digits at the limit and hides the page
 * on a valid OK. The two-limit Set starts at 000 and reports range errors to the callback as -1 or
 * -2 without hiding.
 */
using UnityEngine;

public class UIPageInputEditor : UIPage
{
	public delegate void Callback(int value);

	private Transform _transform;

	private UILabel _hundred;
	private UILabel _decimal;
	private UILabel _final;
	private bool 	_doublemax = false;

	private int _maxValue1;
	private int _maxValue2;
	
	/// <summary>
	/// Digits in order: hundreds, tens, ones.
	/// </summary>
	private int[] _values = new int[3];

	private Callback _callback;
	
	public override void OnInit()
	{
		_transform	= transform;

		_hundred	= Utilities.FindComponent<UILabel>(_transform, "Label - Hundred");
		_hundred.text	= "0";
		
		_decimal	= Utilities.FindComponent<UILabel>(_transform, "Label - Decimal");
		_decimal.text	= "0";

		_final		= Utilities.FindComponent<UILabel>(_transform, "Label - Final");
		_final.text	= "0";
	}
	
	
	
	public void Set(int maxValue1, Callback callback)
	{
		_doublemax = false;
		// Clamped to 0 to 999 because there are only three digits; for example, 472 splits into 4,
		// 7, 2, and 1200 becomes 999.
		_maxValue1	= Mathf.Clamp(maxValue1, 0, 999);
		_callback	= callback;
		
		_values[0] = _maxValue1 / 100;
		_values[1] = (_maxValue1 / 10) % 10;
		_values[2] = _maxValue1 % 10;
		
		_hundred.text	= _values[0].ToString();
		_decimal.text	= _values[1].ToString();
		_final.text		= _values[2].ToString();
	}

	public void Set(int maxValue1,int maxValue2, Callback callback1)
	{
		_doublemax = true;
		_maxValue1	= Mathf.Clamp(maxValue1, 0, 999);
		_maxValue2 = Mathf.Clamp(maxValue2 , 0 ,999 );
		_callback	= callback1;
		
		_values[0] = 0;
		_values[1] = 0;
		_values[2] = 0;

		_hundred.text	= "0";
		_decimal.text	= "0";
		_final.text		= "0";
	}

	void OnIncrease100()
	{
		// Wraps 9 to 0; the other five handlers work the same way on their own digit, wrapping in
		// their own direction.
		++_values[0];
		if (_values[0] > 9)
		{
			_values[0]	= 0;
		}
		
		_hundred.text	= _values[0].ToString();
	}
	
	void OnDecrease100()
	{
		--_values[0];
		if (_values[0] < 0)
		{
			_values[0]	= 9;
		}
		
		_hundred.text	= _values[0].ToString();
	}

	void OnIncrease10()
	{
		++_values[1];
		if (_values[1] > 9)
		{
			_values[1]	= 0;
		}
		
		_decimal.text	= _values[1].ToString();
	}
	
	void OnDecrease10()
	{
		--_values[1];
		if (_values[1] < 0)
		{
			_values[1]	= 9;
		}
		
		_decimal.text	= _values[1].ToString();
	}
	
	void OnIncrease1()
	{
		++_values[2];
		if (_values[2] > 9)
		{
			_values[2]	= 0;
		}
		
		_final.text	= _values[2].ToString();
	}
	
	void OnDecrease1()
	{
		--_values[2];
		if (_values[2] < 0)
		{
			_values[2]	= 9;
		}
		
		_final.text	= _values[2].ToString();
	}
	
	void OnOK()
	{
		// Example: digits 0, 4, 5 give 45.
		int value	= _values[0] * 100 + _values[1] * 10 + _values[2];
		
		if( _doublemax == true )
		{
			// -1 means 0 or above the first limit, and -2 means within the first limit but above
			// the second; the page stays open in every case, including success.
			if( value > 0 && value <= _maxValue1)
			{
				if( value <= _maxValue2)
				{
					if (_callback != null)
					{
						_callback.Invoke(value);
					}
				}
				else
				{
					_callback.Invoke( -2);
					return ;
				}
			}
			else
			{

				_callback.Invoke( -1);
				return ;
			}

			
		}
		else
		{
			// Out-of-range values, including 0, get no callback and leave the page open.
			if (value > 0 && value <= _maxValue1)
			{
				Show(UIPageRoot.ActivateOption.Hide);
				
				if (_callback != null)
				{
					_callback.Invoke(value);
				}
			}
		}
	}
}
