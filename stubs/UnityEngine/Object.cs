// Stand-in for Unity 4's UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour and Transform:
// only what the game's scripts call, done the plainest way. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destruido;
		string nombre = "";

		public virtual string name { get { return nombre; } set { nombre = value; } }

		static bool Nulo(Object o) { return (object)o == null || o.destruido; }

		public static bool operator ==(Object a, Object b)
		{
			if (Nulo(a) || Nulo(b)) return Nulo(a) && Nulo(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !Nulo(o); }

		public static Object Instantiate(Object original)
		{
			if (original is Component c) {
				GameObject copia = (GameObject)Instantiate(c.gameObject);
				return copia.GetComponent(c.GetType());
			}
			return Host.Copiar((GameObject)original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored here, unlike Unity, which gives the new copy that
			// rotation.
			return Host.Copiar((GameObject)original, position);
		}

		public static void Destroy(Object obj) { Host.Destruir(obj); }

		public static void Destroy(Object obj, float t) { Host.DestruirLuego(obj, t); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.conservar = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component>();
		internal bool activo = true;
		internal bool conservar;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			componentes.Add(t);
			Host.escena.Add(this);
		}

		public Transform transform { get { return (Transform)componentes[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activo; } }
		public bool active { get { return activo; } set { SetActive(value); } }

		public bool activeInHierarchy
		{
			get { return activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool antes = activeInHierarchy;
			activo = value;
			if (!antes && activeInHierarchy) Host.Activado(this);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in componentes)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			componentes.Add(c);
			if ((c is TextMesh || c is ParticleSystem) && GetComponent(typeof(Renderer)) == null) {
				Renderer r = new Renderer();
				r.gameObject = this;
				componentes.Add(r);
			}
			if (c is MonoBehaviour mb && Host.jugando && activeInHierarchy) Host.Despertar(new List<MonoBehaviour> { mb });
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component[] GetComponentsInChildren(Type type) { return transform.GetComponentsInChildren(type); }

		public void SendMessage(string methodName) { Host.Mensaje(this, methodName, null, false); }

		public void SendMessage(string methodName, object value) { Host.Mensaje(this, methodName, value, true); }

		/// <summary>
		/// Only the object's own name is compared here, unlike Unity, where a name containing
		/// slashes is read as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.escena.ToArray())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] todos = FindGameObjectsWithTag(tag);
			return todos.Length > 0 ? todos[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here (and null from
			// FindGameObjectWithTag), unlike Unity, which throws an exception for an undefined
			// tag.
			return Host.escena.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return transform.GetComponentsInChildren(type); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		// The copy that Instantiate makes of this component.
		internal virtual Component Clonar(Dictionary<Object, Object> copias)
		{
			Component c = (Component)MemberwiseClone();
			c.destruido = false;
			return c;
		}

		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
	}

	public class Behaviour : Component
	{
		bool habilitado = true;

		public bool enabled
		{
			get { return habilitado; }
			set {
				bool antes = habilitado;
				habilitado = value;
				if (!antes && value && this is MonoBehaviour mb && mb.despierto && gameObject.activeInHierarchy)
					Host.Llamar(mb, "OnEnable", null, false);
			}
		}
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto, iniciado;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.Corrutina(this, routine); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = Host.Llamar(this, methodName, value, value != null);
			return r is IEnumerator e ? Host.Corrutina(this, e) : null;
		}

		public void StopAllCoroutines() { Host.corrutinas.RemoveAll(c => c.dueno == this); }

		public void Invoke(string methodName, float time) { Host.Invocar(this, methodName, time); }

		// The console is nobody's to see here.
		public static void print(object message) { }

		internal override Component Clonar(Dictionary<Object, Object> copias)
		{
			MonoBehaviour c = (MonoBehaviour)Activator.CreateInstance(GetType());
			c.enabled = enabled;
			foreach (FieldInfo f in Host.CamposCopiados(GetType())) f.SetValue(c, f.GetValue(this));
			return c;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> hijos = new List<Transform>();
		Transform padre;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// The world position here is only the parents' positions added together, unlike Unity,
			// which also applies each parent's rotation and scale.
			get { return padre == null ? localPosition : padre.position + localPosition; }
			set { localPosition = padre == null ? value : value - padre.position; }
		}

		public Transform parent
		{
			get { return padre; }
			set {
				Vector3 mundo = position;
				if (padre != null) padre.hijos.Remove(this);
				padre = value;
				if (padre != null) padre.hijos.Add(this);
				position = mundo;
			}
		}

		public int childCount { get { return hijos.Count; } }

		/// <summary>
		/// The translation is added to localPosition as given, unlike Unity, whose default
		/// Translate moves along the object's own rotated axes.
		/// </summary>
		public void Translate(Vector3 translation) { localPosition += translation; }

		public Transform FindChild(string name) { return hijos.Find(h => h.name == name); }

		internal List<Transform> Descendientes()
		{
			List<Transform> lista = new List<Transform> { this };
			foreach (Transform h in hijos) lista.AddRange(h.Descendientes());
			return lista;
		}

		public IEnumerator GetEnumerator() { return hijos.ToArray().GetEnumerator(); }

		public new Component[] GetComponentsInChildren(Type type)
		{
			List<Component> lista = new List<Component>();
			Juntar(type, lista);
			return lista.ToArray();
		}

		void Juntar(Type type, List<Component> lista)
		{
			if (!gameObject.activeInHierarchy) return;
			foreach (Component c in gameObject.componentes)
				if (type.IsInstanceOfType(c)) lista.Add(c);
			foreach (Transform h in hijos) h.Juntar(type, lista);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
