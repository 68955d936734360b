// Stand-in for Spring.NET, which no registry here serves: own code, written from its two callers in src/.
using System;

namespace Spring.Objects.Factory
{
	/// <summary>
	/// Raised when no object has the name asked for.
	/// </summary>
	public class NoSuchObjectDefinitionException : ObjectsException
	{
		public NoSuchObjectDefinitionException(String name)
			: base("No object named '" + name + "' is defined")
		{}
	}
}
