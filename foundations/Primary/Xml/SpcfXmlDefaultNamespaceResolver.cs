using System.Xml.Serialization;

namespace Intuit.Spc.Foundations.Primary.Xml
{
	/// <summary>
	/// Declares no namespace beyond the default one, so no xsi or xsd declarations are written.
	/// </summary>
	public class SpcfXmlDefaultNamespaceResolver
	{
		#region Constructors
		private SpcfXmlDefaultNamespaceResolver()
		{
			mNamespaces.Add("", "");
		}
		#endregion

		#region Methods
		public static SpcfXmlDefaultNamespaceResolver CreateInstance()
		{
			return new SpcfXmlDefaultNamespaceResolver();
		}

		internal XmlSerializerNamespaces ToSpecific()
		{
			return mNamespaces;
		}
		#endregion

		#region Private Data Members
		private readonly XmlSerializerNamespaces mNamespaces = new XmlSerializerNamespaces();
		#endregion
	}
}
