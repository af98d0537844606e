// Shared setup for the tests: one collection (the game keeps singletons and PlayerPrefs in statics), a fresh world
// and a temporary PlayerPrefs folder for each test, and the game-server stand-in for the network tests.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[CollectionDefinition("Game", DisableParallelization = true)]
public class GameCollection : ICollectionFixture<ServerFixture> { }

public sealed class ServerFixture : IDisposable
{
	public readonly GameServer.GameServerHost Server = GameServer.GameServerHost.Start();
	public void Dispose() { Server.Dispose(); }
}

[Collection("Game")]
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.ResetWorld();
		Host.PlayerPrefsFolder = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
	}

	public virtual void Dispose()
	{
		Host.ResetWorld();
		Environment.SetEnvironmentVariable("GAME_SERVER_ADDRESS", null);
		try { Directory.Delete(Host.PlayerPrefsFolder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
	}

	/// <summary>Boots the persistent managers as the start's boot scene does, with the given build.</summary>
	protected static void Boot(CustomBuild.BuildConfigType build = CustomBuild.BuildConfigType.Default, Action<UIDatabase> database = null, bool splash = true)
	{
		Host.RegisterScene("Boot", () => Scenes.Boot(build, database, splash));
		Application.LoadLevel("Boot");
		Host.Frame();
	}
}
