// Stand-in for Spring.NET, which no registry here serves: own code, written from its two callers in src/.
using System;
using System.IO;

namespace Spring.Core.IO
{
	/// <summary>
	/// Where object definitions are read from.
	/// </summary>
	public interface IResource
	{
		/// <summary>
		/// A stream over the resource, which the reader closes.
		/// </summary>
		Stream InputStream { get; }

		String Description { get; }
	}
}
