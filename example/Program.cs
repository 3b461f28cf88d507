// The start of Pixel Wizard: plays Unity's part. Loads the first scene of the build (Scenes), then reads
// stdin, a command a line: VC buttons and keys held for a frame ("MoveRight Jump x30": 30 frames, "x60":
// wait a second) or "click Component.Method" (a UI button), and prints the state after each line. At the
// end it saves PlayerPrefs, as Unity does on quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Engine.levels = Scenes.Levels;
		Engine.sceneBuilder = Scenes.Build;
		Engine.prefsFile = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		Engine.Reset();
		Application.LoadLevel(0);
		Engine.RunFrame();
		var shown = new Dictionary<UILabel, string>();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "click" && words.Length > 1)
			{
				Click(words[1]);
				Engine.RunFrame();
			}
			else
			{
				string times = words.FirstOrDefault(w => w.Length > 1 && w[0] == 'x' && w.Skip(1).All(char.IsDigit));
				string[] held = words.Where(w => w != times).ToArray();
				for (int i = times == null ? 1 : int.Parse(times.Substring(1)); i > 0; i--) Engine.RunFrame(held);
			}
			Print(shown);
		}
		PlayerPrefs.Save();
	}

	// What an NGUI button does: calls a public method of the component in the scene.
	static void Click(string target)
	{
		string[] parts = target.Split('.');
		Component component = Engine.ActiveComponents().FirstOrDefault(c => c.GetType().Name == parts[0]);
		var method = component == null || parts.Length < 2 ? null : component.GetType().GetMethod(parts[1], Type.EmptyTypes);
		if (method == null) Console.WriteLine("nothing to click: " + target);
		else method.Invoke(component, null);
	}

	static void Print(Dictionary<UILabel, string> shown)
	{
		WizardController wizard = WizardController.instance;
		Console.WriteLine("[{0}] wizard {1} health {2} coins {3} deaths {4} paused {5}", Application.loadedLevelName,
			wizard ? string.Format("({0:0.00}, {1:0.00})", wizard.transform.position.x, wizard.transform.position.y) : "-",
			PixelData.wizardHealth, PixelData.coins, PixelData.deaths, PixelData.paused);
		foreach (UILabel label in Engine.ActiveComponents().OfType<UILabel>())
		{
			string text;
			if ((shown.TryGetValue(label, out text) ? text : "") == label.text) continue;
			shown[label] = label.text;
			Console.WriteLine("  {0}: {1}", label.gameObject.name, label.text);
		}
	}
}
