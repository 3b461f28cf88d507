// Stand-in for NGUI (Tasharen Entertainment's UI kit): the labels, panels, buttons, tweens, centring and
// localization that Pixel Wizard's scripts call; not NGUI's code. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1f, 1f, 1f);
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public Color defaultColor = new Color(1f, 1f, 1f), disabledColor = new Color(0.5f, 0.5f, 0.5f);
	public State state;

	public void SetState(State state, bool instant) { this.state = state; }
}

public class UIButton : UIButtonColor { }

/// <summary>Moves its factor from 0 to 1 (forward) or back (reverse) over duration seconds and applies it.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;
	int m_direction;

	public void PlayForward() { m_direction = 1; }
	public void PlayReverse() { m_direction = -1; }

	void Update()
	{
		if (m_direction == 0) return;
		tweenFactor = duration > 0f ? Mathf.Clamp01(tweenFactor + m_direction * Time.deltaTime / duration) : (m_direction > 0 ? 1f : 0f);
		OnUpdate(tweenFactor);
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

/// <summary>Sets the alpha of the UIPanel or UILabel on its object.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void OnUpdate(float factor)
	{
		float alpha = Mathf.Lerp(from, to, factor);
		UIPanel panel = GetComponent<UIPanel>();
		UILabel label = GetComponent<UILabel>();
		if (panel) panel.alpha = alpha;
		if (label) label.color.a = alpha;
	}
}

/// <summary>The centred child is the first until CenterOn picks another.</summary>
public class UICenterOnChild : MonoBehaviour
{
	GameObject m_centered;

	public GameObject centeredObject { get { return m_centered ? m_centered : transform.children[0].gameObject; } }
	public void CenterOn(Transform target) { m_centered = target.gameObject; }
}

public class UILocalize : MonoBehaviour { }

/// <summary>Reads one language column of Resources/Localization.txt (KEY,English,...).</summary>
public static class Localization
{
	static string s_language;
	static Dictionary<string, string> s_texts = new Dictionary<string, string>();

	public static string language
	{
		get { return s_language; }
		set
		{
			s_language = value;
			s_texts.Clear();
			string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt"));
			int column = Array.IndexOf(lines[0].Split(','), value);
			foreach (string line in lines)
			{
				string[] cells = line.Split(',', column + 1);
				if (column > 0 && cells.Length > column) s_texts[cells[0]] = cells[column];
			}
		}
	}

	public static string Get(string key)
	{
		string text;
		return s_texts.TryGetValue(key, out text) ? text : key;
	}
}
