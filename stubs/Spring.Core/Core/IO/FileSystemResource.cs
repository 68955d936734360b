// Stand-in for Spring.NET, which no registry here serves: own code, written from its two callers in src/.
using System;
using System.IO;

namespace Spring.Core.IO
{
	/// <summary>
	/// A file, opened when it is read.
	/// </summary>
	public class FileSystemResource : IResource
	{
		public FileSystemResource(String path)
		{
			mPath = path;
		}

		public Stream InputStream
		{
			get { return File.OpenRead(mPath); }
		}

		public String Description
		{
			get { return "file [" + mPath + "]"; }
		}

		private readonly String mPath;
	}
}
