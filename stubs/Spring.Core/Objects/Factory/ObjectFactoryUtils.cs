// Stand-in for Spring.NET, which no registry here serves: own code, written from its two callers in src/.
using System;
using System.Collections;

using Spring.Objects.Factory.Xml;

namespace Spring.Objects.Factory
{
	/// <summary>
	/// Look-ups across a factory.
	/// </summary>
	public static class ObjectFactoryUtils
	{
		/// <summary>
		/// Id to object of the factory's singletons of the type, and its prototypes too when asked;
		/// the stand-in has no parent factories and no factory objects.
		/// </summary>
		public static IDictionary ObjectsOfTypeIncludingAncestors(XmlObjectFactory factory, Type type,
			bool includePrototypes, bool includeFactoryObjects)
		{
			return factory.GetObjectsOfType(type, includePrototypes);
		}
	}
}
