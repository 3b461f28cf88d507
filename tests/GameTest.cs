using System;
using System.IO;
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
}
