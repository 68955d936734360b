using System;
using System.Xml.Linq;

namespace Intuit.Spc.Foundations.Primary.Config
{
	/// <summary>
	/// Reads configuration modules from the file &lt;moduleId&gt;.xml in the application's base
	/// directory: a Configuration root holding Entry elements, each with a Key attribute.
	/// </summary>
	public class SpcfConfigurationManager
	{
		#region Variables
		private static readonly SpcfConfigurationManager mInstance = new SpcfConfigurationManager();
		#endregion

		#region Accessors And Mutators
		public static SpcfConfigurationManager Instance
		{
			get { return mInstance; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// The file is read on each call, so a changed file is seen at once; a missing one throws.
		/// </summary>
		public ISpcfConfiguration GetConfiguration(String moduleId)
		{
			return new Configuration(XDocument.Load(System.IO.Path.Combine(AppContext.BaseDirectory, moduleId + ".xml")));
		}
		#endregion

		#region Private Classes
		private class Configuration : ISpcfConfiguration
		{
			public Configuration(XDocument document)
			{
				mDocument = document;
			}

			public String GetString(String key)
			{
				foreach (XElement entry in mDocument.Root.Elements("Entry"))
				{
					if (key.Equals((String)entry.Attribute("Key")))
					{
						return entry.Value;
					}
				}
				return null;
			}

			private readonly XDocument mDocument;
		}
		#endregion
	}
}
