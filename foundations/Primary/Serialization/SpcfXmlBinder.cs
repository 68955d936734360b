using System;
using System.Xml;
using System.Xml.Serialization;

using Intuit.Spc.Foundations.Primary.Xml;

namespace Intuit.Spc.Foundations.Primary.Serialization
{
	/// <summary>
	/// Binds objects to XML with System.Xml.Serialization.
	/// </summary>
	public class SpcfXmlBinder
	{
		#region Methods
		public static SpcfXmlBinder CreateInstance()
		{
			return new SpcfXmlBinder();
		}

		/// <summary>
		/// Writes obj as the given type, or as its own type where type is null, and flushes.
		/// </summary>
		public void Serialize(SpcfXmlWriter writer, Object obj, Type type, SpcfXmlDefaultNamespaceResolver resolver)
		{
			XmlSerializer serializer = new XmlSerializer(type != null ? type : obj.GetType());
			XmlWriter xmlWriter = writer.ToSpecific();
			serializer.Serialize(xmlWriter, obj, resolver.ToSpecific());
			xmlWriter.Flush();
		}
		#endregion
	}
}
