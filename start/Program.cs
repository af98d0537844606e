// The start: does Unity's part for the game's scripts and nothing more. It runs the game-server stand-in on this
// machine and points the server setting at it, registers a builder per scene (the root objects the scripts hang on,
// named as the scripts look them up), loads the boot scene and runs frames until the game quits or time runs out.
using System;
using UnityEngine;

static class Start
{
	const int MaxFrames = 30 * 60;

	static int Main(string[] args)
	{
		using (GameServer.GameServerHost server = GameServer.GameServerHost.Start())
		{
			server.Log = Console.WriteLine;
			Environment.SetEnvironmentVariable("GAME_SERVER_ADDRESS", server.Prefix);
			CustomBuild.BuildConfigType build = CustomBuild.BuildConfigType.GoogleGlobal;
			if (args.Length > 0)
				build = (CustomBuild.BuildConfigType)Enum.Parse(typeof(CustomBuild.BuildConfigType), args[0]);

			Register("Boot", () => Scenes.Boot(build));
			Register("UI Main", Scenes.MainMenu);
			Register("UI Loading", Scenes.Loading);
			Application.LoadLevel("Boot");
			Host.Frame();
			Debug.Log("Start: build config '" + CustomBuild.instance.buildConfigName + "', game server " + CustomBuild.instance.webServerAddressPrefix);
			int frames = Host.RunUntilQuit(MaxFrames);
			string shown = "";
			foreach (UIPage page in UnityEngine.Object.FindObjectsOfType(typeof(UIPage)))
				if (page.transform.localPosition == Vector3.zero)
					shown += " '" + page.name + "'";
			Debug.Log("Start: ran " + frames + " frames in scene '" + Application.loadedLevelName + "', pages in front:" + shown);
		}
		return 0;
	}

	static void Register(string scene, Action build)
	{
		Host.RegisterScene(scene, () =>
		{
			Debug.Log("Start: scene '" + scene + "' loaded");
			build();
		});
	}
}
