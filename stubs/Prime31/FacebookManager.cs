// Stands in for Prime31's Facebook event hub (the events FBManager.OnReady listens to).
// Facebook is never signed in here, so only the failure events are ever raised (by FacebookAndroid).
using System;

namespace Prime31
{
	public static class FacebookManager
	{
		public static event Action sessionOpenedEvent;
		public static event Action<string> loginFailedEvent;
		public static event Action<string> dialogCompletedWithUrlEvent;
		public static event Action<string> dialogFailedEvent;
		public static event Action<object> graphRequestCompletedEvent;
		public static event Action<string> graphRequestFailedEvent;
		public static event Action<object> restRequestCompletedEvent;
		public static event Action<string> restRequestFailedEvent;
		public static event Action<bool> facebookComposerCompletedEvent;
		public static event Action reauthorizationSucceededEvent;
		public static event Action<string> reauthorizationFailedEvent;

		internal static void RaiseLoginFailed(string error)
		{
			if (loginFailedEvent != null)
			{
				loginFailedEvent(error);
			}
		}

		internal static void RaiseDialogFailed(string error)
		{
			if (dialogFailedEvent != null)
			{
				dialogFailedEvent(error);
			}
		}

		internal static void RaiseReauthorizationFailed(string error)
		{
			if (reauthorizationFailedEvent != null)
			{
				reauthorizationFailedEvent(error);
			}
		}
	}
}
