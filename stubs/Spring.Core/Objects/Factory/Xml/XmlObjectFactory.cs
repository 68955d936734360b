// Stand-in for Spring.NET, which no registry here serves: own code, written from its two callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

using Spring.Core.IO;
using Spring.Objects.Factory.Support;

namespace Spring.Objects.Factory.Xml
{
	/// <summary>
	/// Makes objects from the &lt;object&gt; definitions of an XML resource, matched by local name.
	/// A singleton is made on first use and kept; a prototype is made anew each time.
	/// </summary>
	public class XmlObjectFactory : IDisposable
	{
		public XmlObjectFactory(IResource resource)
		{
			XDocument document;
			try
			{
				using (Stream stream = resource.InputStream)
				{
					document = XDocument.Load(stream);
				}
			}
			catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException)
			{
				throw new ObjectsException("Cannot read object definitions from " + resource.Description + ": " + e.Message, e);
			}
			foreach (XElement element in document.Root.Elements())
			{
				if (element.Name.LocalName == "object")
				{
					ObjectDefinition definition = new ObjectDefinition(element);
					mDefinitions.Add(definition.Id, definition);
				}
			}
		}

		public Object GetObject(String name)
		{
			ObjectDefinition definition = GetDefinition(name);
			Object obj;
			if (definition.IsSingleton && mSingletons.TryGetValue(name, out obj))
			{
				return obj;
			}
			obj = CreateObject(definition);
			if (definition.IsSingleton)
			{
				mSingletons[name] = obj;
			}
			return obj;
		}

		public Object GetObject(String name, Type requiredType)
		{
			Object obj = GetObject(name);
			if (!requiredType.IsInstanceOfType(obj))
			{
				throw new ObjectNotOfRequiredTypeException(name, requiredType, obj.GetType());
			}
			return obj;
		}

		/// <summary>
		/// Id to object of every definition whose type is assignable to the given one.
		/// </summary>
		public IDictionary GetObjectsOfType(Type type, bool includePrototypes = true)
		{
			IDictionary objects = new Dictionary<String, Object>();
			foreach (ObjectDefinition definition in mDefinitions.Values)
			{
				if (type.IsAssignableFrom(definition.ObjectType) && (includePrototypes || definition.IsSingleton))
				{
					objects.Add(definition.Id, GetObject(definition.Id));
				}
			}
			return objects;
		}

		public bool ContainsObject(String name)
		{
			return mDefinitions.ContainsKey(name);
		}

		public Type GetType(String name)
		{
			return GetDefinition(name).ObjectType;
		}

		/// <summary>
		/// Drops the singletons made so far.
		/// </summary>
		public void Dispose()
		{
			mSingletons.Clear();
		}

		private ObjectDefinition GetDefinition(String name)
		{
			ObjectDefinition definition;
			if (!mDefinitions.TryGetValue(name, out definition))
			{
				throw new NoSuchObjectDefinitionException(name);
			}
			return definition;
		}

		/// <summary>
		/// Public parameterless constructor, then each property: a value converted to the
		/// property's type, or a ref to another object of this factory.
		/// </summary>
		private Object CreateObject(ObjectDefinition definition)
		{
			try
			{
				Object obj = Activator.CreateInstance(definition.ObjectType);
				foreach (XElement property in definition.Properties)
				{
					PropertyInfo info = definition.ObjectType.GetProperty((String)property.Attribute("name"));
					String reference = (String)property.Attribute("ref");
					Object value = reference != null
						? GetObject(reference)
						: Convert.ChangeType((String)property.Attribute("value"), info.PropertyType);
					info.SetValue(obj, value);
				}
				return obj;
			}
			catch (Exception e) when (!(e is ObjectsException))
			{
				throw new ObjectsException("Error creating object '" + definition.Id + "': " + e.Message, e);
			}
		}

		private readonly Dictionary<String, ObjectDefinition> mDefinitions = new Dictionary<String, ObjectDefinition>();
		private readonly Dictionary<String, Object> mSingletons = new Dictionary<String, Object>();
	}
}
