// Stand-in for the two script runtimes that the converted scripts call (Boo.Lang.Runtime and
// UnityScript.Lang): each call does the plain work its name says.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type to_type)
		{
			return value == null || to_type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, to_type);
		}

		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }

		public static string op_Addition(string left, object right) { return left + right; }

		/// <summary>Engine objects compare as the engine compares them (a destroyed one equals null).</summary>
		public static bool EqualityOperator(object left, object right)
		{
			if (left is UnityEngine.Object || right is UnityEngine.Object) return (left as UnityEngine.Object) == (right as UnityEngine.Object);
			return Equals(left, right);
		}
	}
}

namespace UnityScript.Lang
{
	/// <summary>The scripts' growable list of objects.</summary>
	public class Array : IEnumerable
	{
		internal List<object> m_items;

		public Array() { m_items = new List<object>(); }

		public Array(object[] items) { m_items = new List<object>(items); }

		public int length { get { return m_items.Count; } }

		public object this[int index] { get { return m_items[index]; } set { m_items[index] = value; } }

		public void Push(object item) { m_items.Add(item); }

		public void RemoveAt(int index) { m_items.RemoveAt(index); }

		public IEnumerator GetEnumerator() { return new Enumerator { m_array = this }; }

		internal class Enumerator : IEnumerator
		{
			internal Array m_array;
			internal int m_index = -1;

			public object Current { get { return m_array.m_items[m_index]; } }
			public bool MoveNext() { return ++m_index < m_array.length; }
			public void Reset() { m_index = -1; }
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection) { return ((IEnumerable)collection).GetEnumerator(); }

		/// <summary>Writes the value back at the enumerator's current place.</summary>
		public static void Update(IEnumerator enumerator, object value)
		{
			if (enumerator is Array.Enumerator e) e.m_array[e.m_index] = value;
		}
	}
}
