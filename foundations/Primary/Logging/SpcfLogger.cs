using System;
using System.Diagnostics;

namespace Intuit.Spc.Foundations.Primary.Logging
{
	/// <summary>
	/// Writes lines through Trace with their level and the type's name; the host's trace
	/// listeners decide where they show.
	/// </summary>
	public class SpcfLogger
	{
		#region Constructors
		internal SpcfLogger(String name)
		{
			mName = name;
		}
		#endregion

		#region Methods
		public void Debug(String message)
		{
			Write("DEBUG", message);
		}

		public void Info(String message)
		{
			Write("INFO", message);
		}

		public void Error(String message)
		{
			Write("ERROR", message);
		}

		public void Fatal(String message)
		{
			Write("FATAL", message);
		}

		/// <summary>
		/// True while any trace listener is there to take the lines.
		/// </summary>
		public bool IsDebugEnabled()
		{
			return Trace.Listeners.Count > 0;
		}

		private void Write(String level, String message)
		{
			Trace.WriteLine(message, level + " " + mName);
		}
		#endregion

		#region Private Data Members
		private readonly String mName;
		#endregion
	}
}
