/*
 * Gives a java.util.Vector style method set over a List<T>. The non-generic Vector stores objects,
 * which callers cast back.
 */
using System.Collections.Generic;

namespace java.util {
	public class Vector<T> {
		List<T> list_ = new List<T>();

		public void AddElement(T obj) {
			list_.Add(obj);
		}

		public T ElementAt(int index) {
			return list_[index];
		}

		public void InsertElementAt(T obj, int index) {
			list_.Insert(index, obj);
		}

		public T LastElement() {
			// Throws on an empty list, as ElementAt does for an out-of-range index.
			return list_[list_.Count - 1];
		}

		public void RemoveElementAt(int index) {
			list_.RemoveAt(index);
		}

		public bool RemoveElement(T obj) {
			return list_.Remove(obj);
		}

		public int Size() {
			return list_.Count;
		}
	}

	public class Vector : Vector<object> {
	}
}
