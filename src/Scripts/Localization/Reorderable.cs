/*
 * Defines an attribute that carries add, remove, drag and header options, and a serializable array
 * wrapper whose add and remove operations build a new array. The parameterless and header-only
 * constructors turn on all three options.
 */
using UnityEngine;
using System;

namespace Malee
{
	public class ReorderableAttribute : PropertyAttribute
	{
		public bool add;
		public bool remove;
		public bool draggable; 
		public string headerNameProperty;
		
		public ReorderableAttribute() : this(null) {}
		
		public ReorderableAttribute(string headerNameProperty) : this(true, true, true, headerNameProperty) {}
		
		public ReorderableAttribute(bool add, bool remove, bool draggable, string headerNameProperty = null) {

			this.add = add;
			this.remove = remove;
			this.draggable = draggable;
			this.headerNameProperty = headerNameProperty;
		}
	}
	
	[Serializable]
	public abstract class ReorderableArray<T>
	{
		[SerializeField]
		private int id;
		
		[SerializeField]
		private T[] array = new T[0];

		public ReorderableArray() : this(0) {}
		
		public ReorderableArray(int length) {
			array = new T[length];
		}

		public T this[int index] {
			get { return array[index]; }
			set { array[index] = value; }
		}

		public int Length {
			get { return array.Length; }
		}

		public T[] Array {
			get { return array; }
		}

		public void Add (T value) {

			// Resize copies the elements into an array one slot longer, then the value goes into
			// the last slot.
			System.Array.Resize(ref array, array.Length + 1);
			array[array.Length - 1] = value;
		}
		
		public void Remove (T value) {

			// Only the first match is removed, and with no match the array is unchanged. For
			// [a,b,c], removing b copies a, then copies c into index 1, giving [a,c].
			int index = System.Array.IndexOf(array, value);

			if (index >= 0) {

				int length = array.Length;
				T[] newArray = new T[length - 1];

				System.Array.Copy(array, newArray, index);
				System.Array.Copy(array, index + 1, newArray, index, length - (index + 1));

				array = newArray;
			}
		}
	}
}
