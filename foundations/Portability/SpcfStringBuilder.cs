using System;
using System.Text;

namespace Intuit.Spc.Foundations.Portability
{
	/// <summary>
	/// A text buffer that writers such as SpcfXmlWriter write into.
	/// </summary>
	public class SpcfStringBuilder
	{
		#region Variables
		private readonly StringBuilder mBuilder = new StringBuilder();
		#endregion

		#region Methods
		public static SpcfStringBuilder CreateInstance()
		{
			return new SpcfStringBuilder();
		}

		/// <summary>
		/// The platform buffer, for writers of this library.
		/// </summary>
		internal StringBuilder ToSpecific()
		{
			return mBuilder;
		}

		public override String ToString()
		{
			return mBuilder.ToString();
		}
		#endregion
	}
}
