// Stands in for Prime31's Facebook plug-in for Android (FBManager's sign-in, dialogs and sign-out).
// A sign-in service that is not rebuilt here: the session is never valid, and login, publish permission
// and dialogs report failure through the FacebookManager events FBManager listens to.
using System.Collections.Generic;

namespace Prime31
{
	public static class FacebookAndroid
	{
		internal const string NotSignedIn = "Facebook is not available: no session is open";

		public static void init(bool printDebugOutput)
		{
		}

		public static bool isSessionValid()
		{
			return false;
		}

		public static void loginWithReadPermissions(string[] permissions)
		{
			FacebookManager.RaiseLoginFailed(NotSignedIn);
		}

		public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience defaultAudience)
		{
			FacebookManager.RaiseReauthorizationFailed(NotSignedIn);
		}

		public static void logout()
		{
		}

		public static void showDialog(string dialogType, Dictionary<string, string> options)
		{
			FacebookManager.RaiseDialogFailed(NotSignedIn);
		}
	}
}
