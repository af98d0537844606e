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

	/// <summary>
	/// From the main menu ("UI Main"), the player opens the collection's HQ through its collection buttons, the menu
	/// unlocked and a campaign completed, as UITitleCollection.OnHQ asks.
	/// </summary>
	protected static void OpenCollectionHq()
	{
		UITitleCollection collection = GameObject.Find("Buttons 03 - Collection").GetComponent<UITitleCollection>();
		Scenes.Wire(collection, "_isLock", false);
		HQ.instance._complatedCampaignCount = 1;
		collection.SendMessage("OnHQ");
	}

	/// <summary>The main menu page in front: pages are hidden far back, popups stack nearer.</summary>
	protected static string PageOnTop()
	{
		Transform top = null;
		foreach (Transform page in GameObject.Find("_UI Menues").transform.FindChild("Main Pages"))
			if (top == null || page.localPosition.z < top.localPosition.z)
				top = page;
		return top.name;
	}

	/// <summary>A new object of the given name under the parent (a root object when the parent is null).</summary>
	internal static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>A new child of the given name carrying a new T (or, for T = Transform, its own transform).</summary>
	protected static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = Child(parent, name);
		return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
	}
}
