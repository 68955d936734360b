/*
 * Adapts a Spring.NET XmlObjectFactory to the SpcfComponentFactory contract. The factory is built
 * from a config file path or a stream, or an already built one is taken as given. Each lookup
 * first runs AssertInit and validates its arguments, then delegates to the wrapped factory.
 * Spring's ObjectsException family is rethrown as Spcf exceptions, with missing names and wrong
 * types mapped to their own subclasses. The parameterless constructor leaves the wrapped factory
 * null, so every lookup on such an instance fails in AssertInit. GetDefaultComponentOfType builds
 * on GetComponentsOfType, and the finalizer disposes whatever factory the field holds.
 */
using System;
using System.IO;
using Intuit.Spc.Foundations.Component;
using Intuit.Spc.Foundations.Component.Factory;
using Intuit.Spc.Foundations.Portability;
using Intuit.Spc.Foundations.Portability.Collections;
using Intuit.Spc.Foundations.Portability.Io;
using Spring.Core.IO;
using Spring.Objects;
using Spring.Objects.Factory;
using Spring.Objects.Factory.Support;
using Spring.Objects.Factory.Xml;

namespace Intuit.Spc.Foundations.ComponentSpecific.Factory
{
    /// <summary>
    /// <para> This class is implementation of SpcfComponentFactory for 
    /// PC platform. It is based on IoC framework of spring.net. </para>
    /// <para> SpringComponentFactory instance has static access with the key 
    /// to object in the XML config file. If assembly is used to package 
    /// the XML config, then SpringComponentFactory should be exposed with 
    /// assembly name included. </para>
    /// </summary>
    /// <seealso cref="SpcfComponentFactory"/>
    public class SpcfComponentFactoryImpl : SpcfComponentFactory
    {
        /// <summary>
        /// The wrapped Spring factory, and the single state every lookup reads; it is null only
        /// after the parameterless constructor, and the finalizer disposes it even when the caller
        /// passed it in.
        /// </summary>
        private XmlObjectFactory mPlatformSpecific; // for specific members in PC dll

        /// <inheritdoc />
        public SpcfComponentFactoryImpl()
            : base()
        {
            
        }

        /// <inheritdoc />
        public SpcfComponentFactoryImpl(SpcfFile configFile) : base()
        {
            // Null is rejected before Spring is touched; Spring errors raised while the
            // definitions are loaded from the file are wrapped as SpcfComponentFactoryException.
            SpcfParamValidator.CheckIsNotNull(configFile, "configFile");

            try
            {
                FileSystemResource res = new FileSystemResource(configFile.Path);
                mPlatformSpecific = new XmlObjectFactory(res);
            }
            catch (ObjectsException x)
            {
                throw new SpcfComponentFactoryException(x);
            }
        }

        /// <inheritdoc />
        ~SpcfComponentFactoryImpl()
        {
            // Guards instances built with the parameterless constructor, whose field stays null.
            if (mPlatformSpecific != null)
            {
                mPlatformSpecific.Dispose();
            }
        }

        /// <inheritdoc />
        public SpcfComponentFactoryImpl(Stream configStream) 
            : base()
        {
            SpcfParamValidator.CheckIsNotNull(configStream, "configStream");

            try
            {
                // The empty string is only the resource description; the object definitions are
                // read from the stream itself.
                InputStreamResource res = new InputStreamResource(configStream, string.Empty);
                mPlatformSpecific = new XmlObjectFactory(res);
            }
            catch (ObjectsException x)
            {
                throw new SpcfComponentFactoryException(x);
            }
        }
 
        /// <summary>
        /// Constructor with PC specific XmlObjectFactory instance.
        /// </summary>
        /// <exception cref="SpcfComponentFactoryException">if any error occurs</exception>
        /// <param name="platformSpecific"> PC specific XmlObjectFactory instance </param>
        public SpcfComponentFactoryImpl(XmlObjectFactory platformSpecific)
            : base()
        {
            SpcfParamValidator.CheckIsNotNull(platformSpecific, "platformSpecific");

            // The instance is kept by reference, so the caller, ToSpecific and the finalizer all
            // share the same factory.
            mPlatformSpecific = platformSpecific;
        }
        /// <inheritdoc />
        public override T GetComponent<T>(string name)
        {
            AssertInit();
            SpcfParamValidator.CheckIsNotNullOrBlankString(name, "name");

            try
            {
                // The cast to T runs inside the try, but only Spring exceptions are caught, so a
                // component of the wrong type escapes as an unwrapped InvalidCastException.
                return (T)mPlatformSpecific.GetObject(name);
            }
            catch (NoSuchObjectDefinitionException x)
            {
                // This catch precedes the general ObjectsException catch, so a missing name maps
                // to SpcfComponentNotFoundException rather than to the general wrapper.
                throw new SpcfComponentNotFoundException(x);
            }
            catch (ObjectsException x)
            {
                throw new SpcfComponentFactoryException(x);
            }
        }

        // ==================================================

        /// <inheritdoc />
        public override T GetComponent<T>(string name, System.Type requiredType)
        {
            AssertInit();
            SpcfParamValidator.CheckIsNotNullOrBlankString(name, "name");
            SpcfParamValidator.CheckIsNotNull(requiredType, "requiredType");

            try
            {
                // Spring checks the object against requiredType first and the cast to T still
                // follows, so T and requiredType must agree.
                return (T)mPlatformSpecific.GetObject(name, requiredType);
            }
            catch (NoSuchObjectDefinitionException x)
            {
                throw new SpcfComponentNotFoundException(x);
            }
            catch (ObjectNotOfRequiredTypeException x)
            {
                // A component that exists but fails the requiredType check becomes
                // SpcfComponentTypeMismatchException.
                throw new SpcfComponentTypeMismatchException(x);
            }
            catch (ObjectsException x)
            {
                throw new SpcfComponentFactoryException(x);
            }
        }

        // ==================================================

        /// <inheritdoc />
        public override SpcfMap<string, T> GetComponentsOfType<T>(System.Type requiredType)
        {
            AssertInit();
            SpcfParamValidator.CheckIsNotNull(requiredType, "requiredType");

            System.Collections.IDictionary specificMap = null;
            try
            {
                // Spring returns a dictionary from name to object for each definition matching
                // requiredType, and it may be empty.
                specificMap = mPlatformSpecific.GetObjectsOfType(requiredType);
            }
            catch (ObjectsException x)
            {
                throw new SpcfComponentFactoryException(x);
            }

            // The map is sized to the result count and filled by copying. The key and value casts
            // run outside the try, so a value not assignable to T throws InvalidCastException
            // unwrapped.
            SpcfMap<string, T> specializedMap
                    = SpcfFactory.Instance.CreateHashMap<string, T>(specificMap.Count);

            var enumerator = specificMap.GetEnumerator();
            while (enumerator.MoveNext())
            {
                specializedMap.Add((string)enumerator.Key, (T)enumerator.Value);
            }

            return specializedMap;
        }

        /// <inheritdoc />
        public override T GetDefaultComponentOfType<T>(Type requiredType)
        {
            AssertInit();
            SpcfParamValidator.CheckIsNotNull(requiredType, "requiredType");

            T result = default(T);

            // Example: components a (IsDefault true) and b (false) give a. If both report true,
            // the loop throws. If none do, or the map is empty, default(T) is returned, which is
            // null for reference types.
            SpcfMap<string, T> components = GetComponentsOfType<T>(requiredType);

            if (components.Size > 0)
            {
                SpcfCollection<string> keys = components.KeyList;
                foreach (string key in keys)
                {
                    T curComp = components.GetItem(key);
                    if (IsDefaultComponent(curComp))
                    {
                        // The first default found is kept, and any later one is treated as
                        // ambiguous.
                        if (result == null)
                        {
                            result = curComp;
                        }
                        else
                        {
                            throw new SpcfComponentFactoryException("More than one default component exist.");
                        }
                    }
                }
            }

            return result;
        }

        /// <inheritdoc />
        public override bool ContainsComponent(string name)
        {
            AssertInit();
            SpcfParamValidator.CheckIsNotNullOrBlankString(name, "name");

            try
            {
                return mPlatformSpecific.ContainsObject(name);
            }
            catch (ObjectsException x)
            {
                throw new SpcfComponentFactoryException(x);
            }
        }

        /// <inheritdoc />
        public override System.Type GetComponentType(string name)
        {
            AssertInit();
            SpcfParamValidator.CheckIsNotNullOrBlankString(name, "name");

            try
            {
                // Returns the type Spring records for the named definition, with the same
                // exception mapping as GetComponent.
                return mPlatformSpecific.GetType(name);
            }
            catch (NoSuchObjectDefinitionException x)
            {
                throw new SpcfComponentNotFoundException(x);
            }
            catch (ObjectsException x)
            {
                throw new SpcfComponentFactoryException(x);
            }
        }

        /// <summary>
        /// Return the PC specific XmlObjectFactory instance wrapped in.
        /// </summary>
        /// <returns> The XmlObjectFactory instance</returns>
        public XmlObjectFactory ToSpecific()
        {
            // Gives callers direct access to the Spring factory; it is null for an instance made
            // with the parameterless constructor.
            return mPlatformSpecific;
        }

        // ==================================================

        private void AssertInit()
        {
            if (mPlatformSpecific == null)
            {
                throw new SpcfComponentFactoryException("Component factory is not initialized!");
            }
        }

        private bool IsDefaultComponent(object component)
        {
            bool result = false;

            if (component is ISpcfComponent)
            {
                // A component that does not implement ISpcfComponent is never treated as a
                // default.
                result = ((ISpcfComponent)component).IsDefault();
            }

            return result;
        }
    }
}
