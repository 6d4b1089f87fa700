// Stand-in for the UnityScript runtime that Unity ships for scripts compiled from UnityScript:
// UnityScript.Lang.Array.
// Only the members that the game calls. Not their makers' code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> elementos = new List<object>();

		public Array() { }

		public Array(int capacity) { for (int i = 0; i < capacity; i++) elementos.Add(null); }

		public static implicit operator Array(System.Array builtin)
		{
			Array a = new Array();
			foreach (object o in builtin) a.elementos.Add(o);
			return a;
		}

		public int length { get { return elementos.Count; } }

		public object this[int index]
		{
			get { return elementos[index]; }
			set {
				while (elementos.Count <= index) elementos.Add(null);
				elementos[index] = value;
			}
		}

		public int Push(object value) { elementos.Add(value); return elementos.Count; }
		public void RemoveAt(int index) { elementos.RemoveAt(index); }
		public void Sort() { elementos.Sort(); }

		public System.Array ToBuiltin(Type type)
		{
			System.Array a = System.Array.CreateInstance(type, elementos.Count);
			for (int i = 0; i < elementos.Count; i++) a.SetValue(elementos[i], i);
			return a;
		}

		public IEnumerator GetEnumerator() { return elementos.ToArray().GetEnumerator(); }
	}
}
