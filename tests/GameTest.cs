using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a reset engine, empty PlayerPrefs and a fresh game state, with the console captured.</summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter m_console = Console.Out;
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Engine.prefsFile = null;
		Engine.levels = Scenes.Levels;
		Engine.sceneBuilder = Scenes.Build;
		Engine.Reset();
		PixelData.paused = false;
		PoolManager.pools.Clear();
		GameBillingManagerExample.storeAnswersPaid = false;
		Console.SetOut(log);
	}

	public void Dispose() { Console.SetOut(m_console); }

	protected static void Frames(int count, params string[] held)
	{
		for (int i = 0; i < count; i++) Engine.RunFrame(held);
	}

	/// <summary>Loads a level (by index or name) and runs the frame in which it loads.</summary>
	protected static void Load(object level)
	{
		if (level is int) Application.LoadLevel((int)level); else Application.LoadLevel((string)level);
		Engine.RunFrame();
	}

	/// <summary>Starts the game (level 0), then loads the level and runs its first frame.</summary>
	protected static void Play(object level)
	{
		Load(0);
		Load(level);
		Engine.RunFrame();
	}

	protected static T Find<T>() where T : Component { return Engine.ActiveComponents().OfType<T>().First(); }
	protected static UILabel Label(string name) { return GameObject.Find(name).GetComponent<UILabel>(); }
	protected static WizardController Wizard { get { return WizardController.instance; } }
	protected static Vector3 Position { get { return Wizard.transform.position; } }
	protected static void Place(float x, float y) { Wizard.transform.position = new Vector3(x, y, 0f); }
}
