using System.Collections;
using System.Collections.Generic;

namespace Intuit.Spc.Foundations.Portability.Collections
{
	/// <summary>
	/// A group of items that can be counted, added to and enumerated.
	/// </summary>
	public abstract class SpcfCollection<T> : IEnumerable<T>
	{
		#region Methods
		public abstract int Size { get; }

		public abstract void Add(T item);

		public abstract bool Contains(T item);

		public abstract IEnumerator<T> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion
	}
}
