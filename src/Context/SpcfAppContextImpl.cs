using System;
using System.Collections;
using System.Collections.Generic;

using Intuit.Spc.Foundations.Portability.Collections;
using Intuit.Spc.Foundations.Portability.Io;
using Intuit.Spc.Foundations.Primary.Xml;
using Intuit.Spc.Foundations.Primary.Logging;
using Intuit.Spc.Foundations.Primary.Config;

using Intuit.Spc.Foundations.Component;
using Intuit.Spc.Foundations.Component.Context;
using Intuit.Spc.Foundations.Component.Factory;
using Intuit.Spc.Foundations.Component.Event;
using Intuit.Spc.Foundations.Component.Managed;

using Intuit.Spc.Foundations.ComponentSpecific.Factory;

namespace Intuit.Spc.Foundations.ComponentSpecific.Context
{
	/// <summary>
	/// Installs the process-wide component factory, and through the ComponentFactory and
	/// EventManager setters the event manager, from a configuration.
	/// </summary>
	public class SpcfAppContextImpl : SpcfAppContext
	{
		#region Constructors
        /// <summary> Default Constructor</summary>
        public SpcfAppContextImpl():base()
		{
		}

	    /// <summary>
	    /// Convenience constructor.
        /// </summary> 
	    /// <param name="configFile">Configuration file to be loaded.</param>
        /// <exception cref="SpcfAppContextException">In case of any error.<see cref="SpcfAppContextException"/>
        /// <example>
        /// A configuration file may be created, placed in the application root
        /// directory and then created like so:
        /// <code>
        /// SpcfAppContextImpl context = new SpcfAppContextImpl(SpcfFile.Create(SpcfRuntimeWrapper.BaseDir, "AppCtx.xml"));
        /// </code>
        /// </example>
	    public SpcfAppContextImpl(SpcfFile configFile)
	    {
	        // Assigns the global factory instance, so building a second context replaces the
	        // factory that the first one uses.
	        try
	        {
	            SpcfComponentFactory.Instance = new SpcfComponentFactoryImpl(configFile);
	        }
	        catch (SpcfComponentFactoryException e)
	        {
	            throw new SpcfAppContextException(e);
	        }
	    }

	    /// <summary>
	    /// Convenience constructor.
	    /// </summary>
	    /// <param name="configStream">Stream to be loaded.</param>
        /// <exception cref="SpcfAppContextException">In case of any error.<see cref="SpcfAppContextException"/>
        /// <example>
        /// A configuration file may be created, placed in the application root
        /// directory and then created like so:
        /// <code>
        /// SpcfAppContextImpl context = new SpcfAppContextImpl(AssemblyResourceUtils.GetEmbeddedResourceStream("Config.Spring.AwardsAndBadgesAccess.AwardsAndBadgesAccess.xml"));
        /// </code>
        /// </example>
	    public SpcfAppContextImpl(System.IO.Stream configStream)
	    {
	        try
	        {
	            SpcfComponentFactory.Instance = new SpcfComponentFactoryImpl(configStream);
	        }
	        catch (SpcfComponentFactoryException e)
	        {
	            throw new SpcfAppContextException(e);
	        }
	    }

	    /// <summary>
	    /// Lazily get the ISpcfManaged components from the Component Factory.
	    /// </summary>
	    /// <returns>The list of ISpcfManaged components</returns>
	    protected override SpcfList<ISpcfManaged> DoGetManagedComponentsFromComponentFactory()
	    {
	        // Kept empty when no Spring factory is available, so callers never get null.
	        SpcfList<ISpcfManaged> initializables = SpcfCollectionsUtil.EmptyList<ISpcfManaged>();
            ISpcfComponentFactory componentFactory = SpcfComponentFactory.Instance;
	        // Only the exact factory type exposes its Spring factory. A subclass or any other
	        // factory yields an empty list.
	        if (componentFactory != null && componentFactory.GetType() == typeof(SpcfComponentFactoryImpl))
	        {
                Spring.Objects.Factory.Xml.XmlObjectFactory objectFactory = ((SpcfComponentFactoryImpl)componentFactory).ToSpecific();
	            if (objectFactory != null)
	            {
	                // Takes only this factory's ISpcfManaged objects, including ancestors but no
	                // prototypes or factory objects; the list is presized to the count found.
	                IDictionary managedObjects = Spring.Objects.Factory.ObjectFactoryUtils.ObjectsOfTypeIncludingAncestors(
	                    objectFactory, typeof(ISpcfManaged), false, false);

	                initializables = SpcfArrayList<ISpcfManaged>.CreateInstance<ISpcfManaged>(managedObjects.Count);
	                foreach (Object managedObject in managedObjects.Values)
	                {
	                    initializables.Add((ISpcfManaged) managedObject);
	                }
	            }
	        }

	        return initializables;
	    }

		#endregion

        #region Virtual Properties
	    /// <summary>
	    /// Set the component factory.
	    /// </summary>
	    public virtual ISpcfComponentFactory ComponentFactory
	    {
	        // Write-only. Factory errors are rethrown wrapped as SpcfAppContextException.
	        set
	        {
	            try
	            {
	                SpcfComponentFactory.Instance = value;
	            }
	            catch (SpcfComponentFactoryException e)
	            {
	                throw new SpcfAppContextException(e);
	            }
	        }
	    }

	    /// <summary>
	    /// Set the event manager.
	    /// </summary>
	    public virtual ISpcfAppEventManager EventManager
	    {
	        set
	        {
	            try
	            {
	                SpcfAppEventManager.Instance = value;
	            }
	            catch (SpcfAppEventManagerException e)
	            {
	                throw new SpcfAppContextException(e);
	            }
	        }
	    }
        #endregion
	}
}
