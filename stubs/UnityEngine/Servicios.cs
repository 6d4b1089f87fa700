// Stand-in for Unity 4's engine services that the game's scripts call: Time, Input and Touch, Screen,
// Application, PlayerPrefs, Resources, Handheld, WaitForSeconds and the enums. Each keeps its state where the
// host's part can set or read it. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float segundos;

		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { Escape = 27, Space = 32 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;

		public Touch(Vector2 position, TouchPhase phase) : this() { this.position = position; this.phase = phase; }
	}

	public static class Input
	{
		static Touch[] toques = new Touch[0];
		static HashSet<KeyCode> teclas = new HashSet<KeyCode>(), bajadas = new HashSet<KeyCode>();
		static bool boton, botonBajado;
		internal static bool soltado;

		public static Vector3 mousePosition;
		public static Touch[] touches { get { return (Touch[])toques.Clone(); } }
		public static int touchCount { get { return toques.Length; } }

		public static Touch GetTouch(int index) { return toques[index]; }
		public static bool GetKey(KeyCode key) { return teclas.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return bajadas.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && botonBajado; }

		/// <summary>The touches on the screen from the next frame on.</summary>
		public static void SetTouches(params Touch[] touches) { toques = touches; }

		/// <summary>Holds a key down (or lets it go) from the next frame on.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down && teclas.Add(key)) bajadas.Add(key);
			if (!down) teclas.Remove(key);
		}

		/// <summary>Puts the mouse at a screen point, its left button down or up, from the next frame on.</summary>
		public static void SetMouse(Vector3 position, bool down)
		{
			mousePosition = position;
			botonBajado = down && !boton;
			soltado = !down && boton;
			boton = down;
		}

		internal static void FinDeCuadro() { bajadas.Clear(); botonBajado = soltado = false; }

		internal static void Clear()
		{
			toques = new Touch[0];
			teclas.Clear(); bajadas.Clear();
			boton = botonBajado = soltado = false;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel { get { return Host.scenes.IndexOf(loadedLevelName); } }
		/// <summary>The URLs opened, and whether the game quit.</summary>
		public static List<string> openedURLs = new List<string>();
		public static bool quit;

		public static void LoadLevel(string name) { Host.PedirNivel(name); }
		public static void LoadLevel(int index) { Host.PedirNivel(Host.scenes[index]); }
		public static void OpenURL(string url) { openedURLs.Add(url); }
		public static void Quit() { quit = true; }


		internal static void Clear(string nivel)
		{
			openedURLs.Clear();
			quit = false;
			loadedLevelName = nivel;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> valores = new Dictionary<string, int>();

		public static int GetInt(string key) { int v; return valores.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { valores[key] = value; }
		public static bool HasKey(string key) { return valores.ContainsKey(key); }
		public static void DeleteAll() { valores.Clear(); }
	}

	public static class Resources
	{
		/// <summary>The prefabs that the host's part hands over, by name.</summary>
		public static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		public static Object Load(string path) { Object o; return prefabs.TryGetValue(path, out o) ? o : null; }
		public static Object Load(string path, Type systemTypeInstance) { return Load(path); }
	}

	public static class Handheld
	{
		/// <summary>How many times the phone vibrated.</summary>
		public static int vibrations;

		public static void Vibrate() { vibrations++; }
	}
}
