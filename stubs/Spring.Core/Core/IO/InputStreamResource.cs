// Stand-in for Spring.NET, which no registry here serves: own code, written from its two callers in src/.
using System;
using System.IO;

namespace Spring.Core.IO
{
	/// <summary>
	/// A stream that the caller has opened.
	/// </summary>
	public class InputStreamResource : IResource
	{
		public InputStreamResource(Stream stream, String description)
		{
			mStream = stream;
			mDescription = description;
		}

		public Stream InputStream
		{
			get { return mStream; }
		}

		public String Description
		{
			get { return mDescription; }
		}

		private readonly Stream mStream;
		private readonly String mDescription;
	}
}
