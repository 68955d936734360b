// Stand-in for Spring.NET, which no registry here serves: own code, written from its two callers in src/.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Spring.Objects.Factory.Support
{
	/// <summary>
	/// One parsed &lt;object&gt; element: its id, its type, whether it is a singleton and its
	/// &lt;property&gt; elements.
	/// </summary>
	public class ObjectDefinition
	{
		public ObjectDefinition(XElement element)
		{
			mId = (String)element.Attribute("id");
			String typeName = (String)element.Attribute("type");
			if (mId == null || typeName == null)
			{
				throw new ObjectsException("An object needs an id and a type: " + element);
			}
			try
			{
				mType = Type.GetType(typeName, true);
			}
			catch (Exception e)
			{
				throw new ObjectsException("Cannot load type " + typeName + " of object '" + mId + "'", e);
			}
			mSingleton = !"false".Equals((String)element.Attribute("singleton"));
			mProperties = element.Elements().Where(e => e.Name.LocalName == "property").ToList();
		}

		public String Id
		{
			get { return mId; }
		}

		public Type ObjectType
		{
			get { return mType; }
		}

		public bool IsSingleton
		{
			get { return mSingleton; }
		}

		public IList<XElement> Properties
		{
			get { return mProperties; }
		}

		private readonly String mId;
		private readonly Type mType;
		private readonly bool mSingleton;
		private readonly IList<XElement> mProperties;
	}
}
