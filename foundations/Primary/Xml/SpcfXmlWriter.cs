using System.Xml;

using Intuit.Spc.Foundations.Portability;

namespace Intuit.Spc.Foundations.Primary.Xml
{
	/// <summary>
	/// Writes XML into a SpcfStringBuilder, with no XML declaration.
	/// </summary>
	public class SpcfXmlWriter
	{
		#region Constructors
		private SpcfXmlWriter(SpcfStringBuilder builder)
		{
			mBuilder = builder;
		}
		#endregion

		#region Methods
		public static SpcfXmlWriter CreateInstance(SpcfStringBuilder builder)
		{
			return new SpcfXmlWriter(builder);
		}

		/// <summary>
		/// The platform writer, made when writing starts so that it takes the settings as they are then.
		/// </summary>
		internal XmlWriter ToSpecific()
		{
			if (mWriter == null)
			{
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = mSettings.Indented;
				settings.OmitXmlDeclaration = true;
				mWriter = XmlWriter.Create(mBuilder.ToSpecific(), settings);
			}
			return mWriter;
		}
		#endregion

		#region Accessors And Mutators
		public SpcfXmlWriterSettings Settings
		{
			get { return mSettings; }
		}
		#endregion

		#region Private Data Members
		private readonly SpcfStringBuilder mBuilder;
		private readonly SpcfXmlWriterSettings mSettings = new SpcfXmlWriterSettings();
		private XmlWriter mWriter;
		#endregion
	}
}
