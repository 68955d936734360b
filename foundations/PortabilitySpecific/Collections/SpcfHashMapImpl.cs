using System.Collections.Generic;

using Intuit.Spc.Foundations.Portability.Collections;

namespace Intuit.Spc.Foundations.PortabilitySpecific.Collections
{
	/// <summary>
	/// SpcfMap over Dictionary.
	/// </summary>
	public class SpcfHashMapImpl<K, V> : SpcfMap<K, V>
	{
		#region Constructors
		public SpcfHashMapImpl(int capacity)
		{
			mMap = new Dictionary<K, V>(capacity);
		}
		#endregion

		#region Methods
		public override int Size
		{
			get { return mMap.Count; }
		}

		public override void Add(K key, V value)
		{
			mMap.Add(key, value);
		}

		public override V GetItem(K key)
		{
			return mMap[key];
		}

		/// <summary>
		/// A copy of the keys, so the map may change while it is walked.
		/// </summary>
		public override SpcfCollection<K> KeyList
		{
			get
			{
				SpcfArrayListImpl<K> keys = new SpcfArrayListImpl<K>(mMap.Count);
				foreach (K key in mMap.Keys)
				{
					keys.Add(key);
				}
				return keys;
			}
		}
		#endregion

		#region Private Data Members
		private readonly Dictionary<K, V> mMap;
		#endregion
	}
}
