// Stand-in for Spring.NET, which no registry here serves: own code, written from its two callers in src/.
using System;

namespace Spring.Objects.Factory
{
	/// <summary>
	/// Raised when an object is not of the type asked for.
	/// </summary>
	public class ObjectNotOfRequiredTypeException : ObjectsException
	{
		public ObjectNotOfRequiredTypeException(String name, Type requiredType, Type actualType)
			: base("Object named '" + name + "' is of type " + actualType + ", not " + requiredType)
		{}
	}
}
