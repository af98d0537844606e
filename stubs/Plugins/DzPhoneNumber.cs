// Stands in for the device plug-in that reads the phone's number (the player's login identity, HQ.GetPhoneNumber).
// Here the number is a setting: the environment variable DZ_PHONE_NUMBER, empty when unset.
using System;

public static class DzPhoneNumber
{
	public static string phoneNumber
	{
		get { return Environment.GetEnvironmentVariable("DZ_PHONE_NUMBER") ?? string.Empty; }
	}
}
