// Stand-in for Unity 4's built-in components and assets that the game's scripts use: renderers, texts,
// GUI textures, the camera, sound, particles, Animator and Animation. They keep what a player would see or
// hear as state; nothing is drawn or played. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioClip : Object { }

	public class Sprite : Object
	{
		public Bounds bounds = new Bounds { size = new Vector3(1, 1, 0) };
		public Texture2D texture = new Texture2D();
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public Material material = new Material();

		internal override Component Clonar(Dictionary<Object, Object> copias)
		{
			Renderer r = (Renderer)base.Clonar(copias);
			r.material = new Material { color = material.color, mainTexture = material.mainTexture };
			return r;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>Whether the screen point falls on the texture: its position and scale are viewport fractions.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			if (!enabled || !gameObject.activeInHierarchy) return false;
			Vector3 p = transform.position, s = transform.localScale;
			float x = screenPosition.x / Screen.width, y = screenPosition.y / Screen.height;
			return Math.Abs(x - p.x) <= s.x / 2 && Math.Abs(y - p.y) <= s.y / 2;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Color backgroundColor;

		public static Camera main
		{
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.camera;
			}
		}

		float Ancho { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * Ancho, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		/// <summary>The screen point of a world point (for the host's part, to place touches).</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2 * Ancho) + 0.5f) * Screen.width, ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}

		internal bool Ve(Vector3 p)
		{
			Vector3 c = transform.position;
			return Math.Abs(p.x - c.x) <= Ancho && Math.Abs(p.y - c.y) <= orthographicSize;
		}
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The clips that PlayClipAtPoint played, in order.</summary>
		public static List<AudioClip> playedAtPoint = new List<AudioClip>();

		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true until Stop in this stub, unlike Unity, where it turns false when a
		/// clip that does not loop ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		/// <summary>
		/// This stub only records the clip, unlike Unity, which makes a temporary object with an
		/// AudioSource at that position to play it.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { playedAtPoint.Add(clip); }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		/// <summary>The parameters set, and the state last played.</summary>
		public Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string state;

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void Play(string stateName) { state = stateName; }

		internal override Component Clonar(Dictionary<Object, Object> copias)
		{
			Animator a = (Animator)base.Clonar(copias);
			a.parameters = new Dictionary<string, object>(parameters);
			return a;
		}
	}

	public enum WrapMode { Default = 0, Loop = 2 }

	public class AnimationState
	{
		public float speed = 1;
		public float normalizedTime;
		public float length = 1;
		public string name;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> estados = new Dictionary<string, AnimationState>();
		AnimationState actual;
		public WrapMode wrapMode;
		/// <summary>The clips played, in order ("" for the default clip).</summary>
		public List<string> played = new List<string>();

		public AnimationState this[string name]
		{
			get {
				// A name with no clip gives a new state in this stub, unlike Unity, which gives
				// null.
				if (!estados.ContainsKey(name)) estados[name] = new AnimationState { name = name };
				return estados[name];
			}
		}

		public bool isPlaying { get { return actual != null; } }

		public bool Play() { return Play(""); }

		public bool Play(string animation)
		{
			actual = this[animation];
			if (actual.normalizedTime >= 1 && actual.speed > 0 || actual.normalizedTime <= 0 && actual.speed < 0)
				actual.normalizedTime = actual.speed > 0 ? 0 : 1;
			played.Add(animation);
			// This stub always returns true, unlike Unity, which returns false when there is no
			// clip of that name.
			return true;
		}

		public void Stop() { actual = null; }

		internal void Avanzar(float dt)
		{
			if (actual == null || !enabled) return;
			actual.normalizedTime += dt * actual.speed / actual.length;
			if (actual.normalizedTime >= 0 && actual.normalizedTime <= 1) return;
			if (wrapMode == WrapMode.Loop) actual.normalizedTime -= (float)Math.Floor(actual.normalizedTime);
			else {
				actual.normalizedTime = Mathf.Clamp01(actual.normalizedTime);
				actual = null;
			}
		}

		internal override Component Clonar(Dictionary<Object, Object> copias)
		{
			Animation a = (Animation)base.Clonar(copias);
			a.estados = new Dictionary<string, AnimationState>();
			a.actual = null;
			a.played = new List<string>();
			foreach (var e in estados) a.estados[e.Key] = new AnimationState { name = e.Key, speed = e.Value.speed, length = e.Value.length };
			return a;
		}
	}
}
