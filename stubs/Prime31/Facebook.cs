// Stands in for Prime31's Facebook graph API client (Facebook.instance in FBManager).
// Never signed in: every graph request and post fails through its callback with an error and no result.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public class Facebook
	{
		static Facebook _instance;

		public static Facebook instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new Facebook();
				}
				return _instance;
			}
		}

		public void graphRequest(string path, Action<string, object> completionHandler)
		{
			if (completionHandler != null)
			{
				completionHandler(FacebookAndroid.NotSignedIn, null);
			}
		}

		public void post(string path, Dictionary<string, object> parameters, Action<string, object> completionHandler)
		{
			if (completionHandler != null)
			{
				completionHandler(FacebookAndroid.NotSignedIn, null);
			}
		}
	}
}
