using System;

public class BuffData
{

	/// <summary>
	/// Time the buff was received.
    /// Values are yyyy-mm-dd-hh-mm
	/// </summary>
	public int _year;
	public int _month;
	public int _day;
	public int _hour;
	public int _min;

	/// <summary>
	/// BuffData constructor generates buff data with the given time.
    /// Values are yyyy-mm-dd-hh-mm
	/// </summary>
	public BuffData(int year,int month, int day, int hour, int min)
	{
		this._year = year;
		this._month = month;
		this._day = day;
		this._hour = hour;
		this._min = min;
	}
	/// <summary>
	/// Zeroes every field; a zeroed year never matches the current year, so the check then returns
	/// false.
	/// </summary>
	public void Clear()
	{
		this._year = 0;
		this._month = 0;
		this._day = 0;
		this._hour = 0;
		this._min = 0;
	}

	/// <summary>
	/// _isleftBuffData returns bool whether the buff is still running.
	/// </summary>
	/// <returns>
	/// Returns true if the buff was received today or less than a day ago
	/// </returns>
	public bool _isleftBuffData()
	{
		// True when the received day and the current day are the same, or the current day is one
		// later and its clock time is still earlier. A buff from the last day of a month or year
		// is checked first against the next calendar day.
		DateTime now = DateTime.Now;
		if ((_year == now.Year || _year + 1 == now.Year) && now.Day == 1)
		{
			DateTime received = new DateTime(_year, _month, _day);
			if (received.AddDays(1) == now.Date && (_hour > now.Hour || (_hour == now.Hour && _min > now.Minute)))
			{
				return true;
			}
		}
		if (_year == DateTime.Now.Year)
		{
			if (_month == DateTime.Now.Month)
			{
				if (_day == DateTime.Now.Day)
				{
					return true;
				}
				else if (_day + 1 == DateTime.Now.Day)
				{
					if (_hour > DateTime.Now.Hour)
					{
						return true;
					}
					else if (_hour == DateTime.Now.Hour)
					{
						if (_min > DateTime.Now.Minute)
						{
							return true;
						}
					}
					return false;
				}
			}
		}
		return false;
	}


}
