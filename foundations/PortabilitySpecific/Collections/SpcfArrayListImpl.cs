/*
 * Adapts List<T> to the SpcfArrayList API, passing each call straight through to one private list
 * created in the constructor.
 */
using System.Collections.Generic;

using Intuit.Spc.Foundations.Portability.Collections;

namespace Intuit.Spc.Foundations.PortabilitySpecific.Collections
{
	/// <summary>
	/// SpcfArrayList over List.
	/// </summary>
	public class SpcfArrayListImpl<T> : SpcfArrayList<T>
	{
		#region Constructors
		public SpcfArrayListImpl()
		{
			mList = new List<T>();
		}

		/// <summary>
		/// Capacity only presizes the list: Size stays 0, and a negative capacity throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public SpcfArrayListImpl(int capacity)
		{
			mList = new List<T>(capacity);
		}
		#endregion

		#region Methods
		public override int Size
		{
			get { return mList.Count; }
		}

		public override void Add(T item)
		{
			mList.Add(item);
		}

		public override bool Contains(T item)
		{
			return mList.Contains(item);
		}

		/// <summary>
		/// An index outside 0 to Size - 1 throws ArgumentOutOfRangeException, e.g. index 1 on a
		/// one-item list.
		/// </summary>
		public override T GetItem(int index)
		{
			return mList[index];
		}

		public override IEnumerator<T> GetEnumerator()
		{
			return mList.GetEnumerator();
		}
		#endregion

		#region Private Data Members
		private readonly List<T> mList;
		#endregion
	}
}
