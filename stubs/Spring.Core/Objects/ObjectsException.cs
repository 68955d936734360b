// Stand-in for Spring.NET, which no registry here serves: own code, written from its two callers in src/.
using System;

namespace Spring.Objects
{
	/// <summary>
	/// Raised when object definitions cannot be read or an object cannot be made.
	/// </summary>
	public class ObjectsException : Exception
	{
		public ObjectsException(String message) : base(message)
		{}

		public ObjectsException(String message, Exception inner) : base(message, inner)
		{}
	}
}
