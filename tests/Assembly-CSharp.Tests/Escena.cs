// Builds the few objects that a job's scripts look up, with blank art, and plays the player's touches.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every helper acts on the one shared scene, Input and static state. The assembly turns off test
/// parallelization so tests never overlap.
/// </summary>
static class Escena
{
	// A new scene in that level, with the main camera.
	public static GameObject Nueva(string nivel = "")
	{
		Host.Reset(nivel);
		GameObject camara = Obj("Main Camera", typeof(Camera));
		camara.tag = "MainCamera";
		return camara;
	}

	public static GameObject Obj(string nombre, params Type[] tipos) { return Hijo(null, nombre, tipos); }

	public static GameObject Hijo(GameObject padre, string nombre, params Type[] tipos)
	{
		GameObject go = new GameObject(nombre);
		if (padre != null) {
			go.transform.parent = padre.transform;
			// A child starts at its parent's origin, so it sits where the parent is until moved.
			go.transform.localPosition = Vector3.zero;
		}
		foreach (Type t in tipos) go.AddComponent(t);
		return go;
	}

	// A collider of that name at a world point, for touches and contacts.
	public static GameObject Tocable(string nombre, float x, float y, params Type[] tipos)
	{
		GameObject go = Obj(nombre, tipos);
		go.AddComponent<CircleCollider2D>();
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	// A GUITexture button at a viewport point.
	public static GameObject Boton(string nombre, float x, float y, params Type[] tipos)
	{
		GameObject go = Obj(nombre, tipos);
		go.AddComponent<GUITexture>();
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		return go;
	}

	public static GameObject Prefab(string nombre, params Type[] tipos) { return Host.Prefab(Obj(nombre, tipos)); }

	public static Vector2 EnPantalla(GameObject go)
	{
		Vector3 p = go.transform.position;
		// A GUITexture position is in viewport units, scaled by the screen size. For example, x
		// 0.5 on an 800 px width gives 400. Anything else goes through the main camera.
		return go.GetComponent<GUITexture>() ? new Vector2(p.x * Screen.width, p.y * Screen.height) : (Vector2)Camera.main.WorldToScreenPoint(p);
	}

	// One frame with a finger on the object in that phase.
	public static void Tocar(GameObject go, TouchPhase fase)
	{
		Input.SetTouches(new Touch(EnPantalla(go), fase));
		Host.Frame();
		// The touch is cleared after its frame, so the next frame sees no finger unless one is set
		// again.
		Input.SetTouches();
	}

	// A tap: the finger goes down, stays a frame and lifts.
	public static void Tap(GameObject go)
	{
		Tocar(go, TouchPhase.Began);
		Tocar(go, TouchPhase.Stationary);
		Tocar(go, TouchPhase.Ended);
	}

	// A click of the mouse's left button on the object.
	public static void Clic(GameObject go)
	{
		Input.SetMouse(EnPantalla(go), true);
		Host.Frame();
		// The button goes up at the same point, one frame after it went down.
		Input.SetMouse(EnPantalla(go), false);
		Host.Frame();
	}

	public static void Tecla(KeyCode tecla)
	{
		Input.SetKey(tecla, true);
		Host.Frame();
		// The release is set without running a frame, so the next frame is the first to see the
		// key up.
		Input.SetKey(tecla, false);
	}

	public static T De<T>(string nombre) where T : Component { return GameObject.Find(nombre).GetComponent<T>(); }
}
