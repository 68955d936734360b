/*
 * Holds a file path joined from a directory and a name; it is built only through Create and never
 * changes.
 */
using System;

namespace Intuit.Spc.Foundations.Portability.Io
{
	/// <summary>
	/// A file named by its directory and name.
	/// </summary>
	public class SpcfFile
	{
		#region Constructors
		private SpcfFile(String path)
		{
			mPath = path;
		}
		#endregion

		#region Methods
		public static SpcfFile Create(String directory, String name)
		{
			// Path.Combine drops the directory when name is rooted, e.g. ("/app", "/etc/x.xml")
			// gives "/etc/x.xml".
			return new SpcfFile(System.IO.Path.Combine(directory, name));
		}
		#endregion

		#region Accessors And Mutators
		public String Path
		{
			get { return mPath; }
		}
		#endregion

		#region Private Data Members
		private readonly String mPath;
		#endregion
	}
}
