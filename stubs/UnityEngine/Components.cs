// Stand-in for Unity 4's renderer, animator, audio and particle components and Gizmos, written for Pixel
// Wizard's scripts; not Unity's code. Nothing is drawn or heard: each keeps the state the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;

		// A unit square scaled by the transform.
		public Bounds bounds { get { Vector3 s = transform.localScale; return new Bounds { center = transform.position, extents = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) * 0.5f }; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Vector3 size { get { return extents * 2f; } }
	}

	public class Animator : Component
	{
		Dictionary<int, float> m_parameters = new Dictionary<int, float>();

		public static int StringToHash(string name) { return name.GetHashCode(); }
		public void SetBool(string name, bool value) { m_parameters[StringToHash(name)] = value ? 1f : 0f; }
		public void SetFloat(int id, float value) { m_parameters[id] = value; }
		public void SetTrigger(int id) { m_parameters[id] = 1f; }
		public bool GetBool(string name) { return GetFloat(name) != 0f; }
		public float GetFloat(string name) { float v; return m_parameters.TryGetValue(StringToHash(name), out v) ? v : 0f; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public class ParticleSystem : Component
	{
		public float duration = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
