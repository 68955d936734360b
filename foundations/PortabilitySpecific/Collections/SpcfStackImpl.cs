/*
 * Adapts Stack<T> to SpcfStack, delegating each call to one private stack, so items come back last
 * in, first out.
 */
using System.Collections.Generic;

using Intuit.Spc.Foundations.Portability.Collections;

namespace Intuit.Spc.Foundations.PortabilitySpecific.Collections
{
	/// <summary>
	/// SpcfStack over Stack.
	/// </summary>
	public class SpcfStackImpl<T> : SpcfStack<T>
	{
		#region Methods
		public override int Size
		{
			get { return mStack.Count; }
		}

		public override void Push(T item)
		{
			mStack.Push(item);
		}

		/// <summary>
		/// Popping an empty stack throws InvalidOperationException rather than returning a default
		/// value.
		/// </summary>
		public override T Pop()
		{
			return mStack.Pop();
		}

		public override void Clear()
		{
			mStack.Clear();
		}
		#endregion

		#region Private Data Members
		private readonly Stack<T> mStack = new Stack<T>();
		#endregion
	}
}
