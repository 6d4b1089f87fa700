// The host's part of the Unity stand-in: the scene, the frame loop that calls the scripts' messages,
// coroutines, Invoke, delayed Destroy, Instantiate's copies and level loading. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Rutina
		{
			public MonoBehaviour dueno;
			public IEnumerator pasos;
			public float hasta;
			public int cuadro;
		}

		internal static List<GameObject> escena = new List<GameObject>();
		internal static List<Rutina> corrutinas = new List<Rutina>();
		static List<Tuple<MonoBehaviour, string, float>> invocaciones = new List<Tuple<MonoBehaviour, string, float>>();
		static List<Tuple<Object, float>> destrucciones = new List<Tuple<Object, float>>();
		static HashSet<Tuple<Collider2D, Collider2D>> contactos = new HashSet<Tuple<Collider2D, Collider2D>>();
		static HashSet<Renderer> visibles = new HashSet<Renderer>();
		static GameObject presionado;
		internal static bool jugando;
		static int cuadro;
		static string nivelPendiente;

		/// <summary>Scenes in build order, for Application.LoadLevel(int) and loadedLevel.</summary>
		public static List<string> scenes = new List<string>();

		/// <summary>Called after a level loads, with its name, so that the host's part can build its objects.</summary>
		public static Action<string> onLevelLoaded;

		/// <summary>The scene's objects, in the order they were made.</summary>
		public static GameObject[] objects { get { return escena.ToArray(); } }

		/// <summary>Empties the scene, the build order and everything the stand-in keeps, as a fresh start of the game in a level of that name.</summary>
		public static void Reset(string level = "")
		{
			escena.Clear(); corrutinas.Clear(); invocaciones.Clear(); destrucciones.Clear();
			contactos.Clear(); visibles.Clear();
			jugando = false; presionado = null; nivelPendiente = null; scenes.Clear();
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
			Input.Clear(); PlayerPrefs.DeleteAll(); Resources.prefabs.Clear(); Physics2D.ignorados.Clear();
			Application.Clear(level);
			AudioSource.playedAtPoint.Clear(); Handheld.vibrations = 0;
			Random.seed = 1;
			global::AdvertisementHandler.enabled = global::AdvertisementHandler.shown = global::StartAppHandler.initialized = false;
			global::StartAppHandler.interstitials = global::ShareHandler.shares = 0;
			global::GoogleAnalytics.instance = null;
		}

		/// <summary>Takes an object out of the scene: it stays as a prefab that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform t in go.transform.Descendientes()) escena.Remove(t.gameObject);
			return go;
		}

		/// <summary>Runs frames until that much unscaled time has passed.</summary>
		public static void Wait(float seconds, float dt = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
		}

		/// <summary>Runs one frame of dt unscaled seconds.</summary>
		public static void Frame(float dt = 0.02f)
		{
			cuadro++;
			if (!jugando) {
				jugando = true;
				Despertar(escena.SelectMany(go => go.componentes.OfType<MonoBehaviour>()).ToList());
			}
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (MonoBehaviour mb in Vivos())
				if (!mb.iniciado) {
					mb.iniciado = true;
					object r = Llamar(mb, "Start", null, false);
					if (r is IEnumerator e) Corrutina(mb, e);
				}
			foreach (MonoBehaviour mb in Vivos()) if (mb.iniciado) Llamar(mb, "FixedUpdate", null, false);
			Physics2D.Paso(contactos);
			foreach (MonoBehaviour mb in Vivos()) if (mb.iniciado) Llamar(mb, "Update", null, false);
			Raton();

			foreach (Rutina r in corrutinas.ToArray())
				if (r.cuadro < cuadro && Time.time >= r.hasta) Avanzar(r);
			foreach (var i in invocaciones.ToArray())
				if (Time.time >= i.Item3) {
					invocaciones.Remove(i);
					if (i.Item1) Llamar(i.Item1, i.Item2, null, false);
				}
			foreach (Animation a in Todos<Animation>()) a.Avanzar(Time.deltaTime);
			Visibilidad();
			foreach (var d in destrucciones.ToArray())
				if (Time.time >= d.Item2) { destrucciones.Remove(d); Destruir(d.Item1); }
			Input.FinDeCuadro();
			if (nivelPendiente != null) CargarNivel();
		}

		static IEnumerable<MonoBehaviour> Vivos()
		{
			return Todos<MonoBehaviour>().Where(mb => mb.enabled && mb.gameObject.activeInHierarchy);
		}

		internal static List<T> Todos<T>() where T : Component
		{
			return escena.ToArray().SelectMany(go => go.componentes.OfType<T>()).Where(c => !c.destruido).ToList();
		}

		internal static void Despertar(List<MonoBehaviour> lista)
		{
			lista = lista.Where(mb => !mb.despierto && mb.gameObject.activeInHierarchy).ToList();
			// Every Awake in the list runs before any OnEnable, unlike Unity, which calls each
			// script's OnEnable right after its own Awake.
			foreach (MonoBehaviour mb in lista) {
				mb.despierto = true;
				if (!mb.destruido) Llamar(mb, "Awake", null, false);
			}
			foreach (MonoBehaviour mb in lista)
				if (mb.enabled && !mb.destruido && mb.gameObject.activeInHierarchy) Llamar(mb, "OnEnable", null, false);
		}

		internal static void Activado(GameObject go)
		{
			if (!jugando) return;
			List<MonoBehaviour> nuevos = new List<MonoBehaviour>();
			foreach (Component c in go.transform.GetComponentsInChildren(typeof(MonoBehaviour))) {
				MonoBehaviour mb = (MonoBehaviour)c;
				if (!mb.despierto) nuevos.Add(mb);
				else if (mb.enabled) Llamar(mb, "OnEnable", null, false);
			}
			Despertar(nuevos);
		}

		static MethodInfo Metodo(Type t, string nombre, bool conValor)
		{
			MethodInfo[] ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.Name == nombre && m.GetParameters().Length <= 1).ToArray();
			return ms.FirstOrDefault(m => m.GetParameters().Length == (conValor ? 1 : 0)) ?? ms.FirstOrDefault();
		}

		/// <summary>Calls a message on one behaviour, public or not; returns what it returned.</summary>
		internal static object Llamar(MonoBehaviour mb, string nombre, object valor, bool conValor)
		{
			MethodInfo m = Metodo(mb.GetType(), nombre, conValor);
			if (m == null) return null;
			try {
				return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { valor } : null);
			} catch (TargetInvocationException e) {
				// An exception in a script's message comes out of Frame and stops the run, unlike
				// Unity, which logs the exception and goes on with the other scripts.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		internal static void Mensaje(GameObject go, string nombre, object valor, bool conValor)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.componentes.OfType<MonoBehaviour>().ToArray()) {
				object r = Llamar(mb, nombre, valor, conValor);
				if (r is IEnumerator e) Corrutina(mb, e);
			}
		}

		internal static Coroutine Corrutina(MonoBehaviour dueno, IEnumerator pasos)
		{
			Rutina r = new Rutina { dueno = dueno, pasos = pasos };
			corrutinas.Add(r);
			Avanzar(r);
			return new Coroutine();
		}

		static void Avanzar(Rutina r)
		{
			if (!r.dueno || !r.dueno.gameObject.activeInHierarchy || !r.pasos.MoveNext()) {
				corrutinas.Remove(r);
				return;
			}
			r.cuadro = cuadro;
			WaitForSeconds w = r.pasos.Current as WaitForSeconds;
			r.hasta = w == null ? 0 : Time.time + w.segundos;
		}

		internal static void Invocar(MonoBehaviour mb, string nombre, float t)
		{
			invocaciones.Add(Tuple.Create(mb, nombre, Time.time + t));
		}

		internal static void DestruirLuego(Object obj, float t)
		{
			destrucciones.Add(Tuple.Create(obj, Time.time + t));
		}

		internal static void Destruir(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go) {
				foreach (Transform t in go.transform.Descendientes()) {
					escena.Remove(t.gameObject);
					t.gameObject.destruido = true;
					foreach (Component c in t.gameObject.componentes) c.destruido = true;
				}
				if (go.transform.parent != null) go.transform.parent.hijos.Remove(go.transform);
			} else if (obj is Component c && !(obj is Transform)) {
				c.gameObject.componentes.Remove(c);
				c.destruido = true;
			} else obj.destruido = true;
		}

		internal static GameObject Copiar(GameObject original, Vector3? posicion)
		{
			Dictionary<Object, Object> copias = new Dictionary<Object, Object>();
			GameObject copia = CopiarObjeto(original, copias);
			foreach (Object o in copias.Values)
				if (o is MonoBehaviour mb)
					foreach (FieldInfo f in CamposCopiados(mb.GetType()))
						f.SetValue(mb, Remapear(f.GetValue(mb), copias));
			copia.name = original.name + "(Clone)";
			if (posicion.HasValue) copia.transform.position = posicion.Value;
			if (jugando) Despertar(copia.transform.GetComponentsInChildren(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList());
			return copia;
		}

		static GameObject CopiarObjeto(GameObject original, Dictionary<Object, Object> copias)
		{
			GameObject copia = new GameObject(original.name);
			copias[original] = copia;
			copias[original.transform] = copia.transform;
			copia.tag = original.tag;
			copia.layer = original.layer;
			copia.activo = original.activo;
			copia.transform.localPosition = original.transform.localPosition;
			copia.transform.localScale = original.transform.localScale;
			foreach (Component c in original.componentes.Skip(1)) {
				Component nuevo = c.Clonar(copias);
				nuevo.gameObject = copia;
				copia.componentes.Add(nuevo);
				copias[c] = nuevo;
			}
			foreach (Transform h in original.transform.hijos) {
				GameObject hijo = CopiarObjeto(h.gameObject, copias);
				hijo.transform.parent = copia.transform;
				hijo.transform.localPosition = h.localPosition;
			}
			return copia;
		}

		internal static IEnumerable<FieldInfo> CamposCopiados(Type t)
		{
			// Only public fields are copied and remapped, unlike Unity's Instantiate, which also
			// copies private fields marked SerializeField.
			for (; t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute))) yield return f;
		}

		/// <summary>A reference into the copied hierarchy points at the copy, as Instantiate does.</summary>
		internal static object Remapear(object valor, Dictionary<Object, Object> copias)
		{
			if (valor is Object o && copias.TryGetValue(o, out Object copia)) return copia;
			if (valor is Object[] lista) {
				Object[] nueva = (Object[])lista.Clone();
				for (int i = 0; i < nueva.Length; i++) nueva[i] = (Object)Remapear(nueva[i], copias);
				return nueva;
			}
			return valor;
		}

		static void Raton()
		{
			if (Input.GetMouseButtonDown(0)) {
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				presionado = hit ? hit.collider.gameObject : null;
				if (presionado) Mensaje(presionado, "OnMouseDown", null, false);
			} else if (Input.soltado && presionado) {
				Mensaje(presionado, "OnMouseUp", null, false);
				presionado = null;
			}
		}

		static void Visibilidad()
		{
			Camera cam = Camera.main;
			if (!cam) return;
			foreach (Renderer r in Todos<Renderer>()) {
				// A renderer counts as seen when its position falls inside the main camera's view,
				// unlike Unity, which tests the renderer's bounds against every camera.
				bool ve = r.enabled && r.gameObject.activeInHierarchy && cam.Ve(r.transform.position);
				if (ve == visibles.Contains(r)) continue;
				if (ve) visibles.Add(r); else visibles.Remove(r);
				Mensaje(r.gameObject, ve ? "OnBecameVisible" : "OnBecameInvisible", null, false);
			}
		}

		internal static void PedirNivel(string nombre) { nivelPendiente = nombre; }

		static void CargarNivel()
		{
			string nombre = nivelPendiente;
			nivelPendiente = null;
			foreach (GameObject go in escena.ToArray())
				if (go.transform.parent == null && !go.conservar) Destruir(go);
			// Every pending Invoke is dropped, including those of objects kept across the load,
			// unlike Unity, where an object kept across a load keeps its pending Invoke calls.
			invocaciones.Clear();
			contactos.Clear();
			Application.loadedLevelName = nombre;
			jugando = false;
			if (onLevelLoaded != null) onLevelLoaded(nombre);
		}
	}
}
