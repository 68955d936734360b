namespace Intuit.Spc.Foundations.Primary.Xml
{
	/// <summary>
	/// How a SpcfXmlWriter lays out what it writes.
	/// </summary>
	public class SpcfXmlWriterSettings
	{
		#region Accessors And Mutators
		public bool Indented
		{
			get { return mIndented; }
			set { mIndented = value; }
		}
		#endregion

		#region Private Data Members
		private bool mIndented;
		#endregion
	}
}
