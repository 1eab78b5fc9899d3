/*
 * Lets arbitrary objects be used through the IDeviceConnector and IDeviceDriver interfaces by late
 * binding. Each subclass constructor registers member names with Reflector. Reflector looks each
 * name up once and caches the resulting MethodInfo or PropertyInfo in a dictionary. Later calls
 * fetch the cached entry and invoke it on the wrapped object.
 * IDeviceDriverReflector.GetDeviceConnectors wraps every element the driver returns in a new
 * IDeviceConnectorReflector, so connectors are reached the same way without compile-time
 * references to the wrapped types.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Jalrono.Camera;
using Jalrono.InteropNet.Runtime30.Camera;

namespace Jalrono.Camera.Net
{
    class Reflector
    {
        /// <summary>
        /// Keyed by member name. A name must be registered with AddMethod before InvokeMethod uses
        /// it; otherwise the dictionary lookup throws KeyNotFoundException.
        /// </summary>
        protected Dictionary<string, MethodInfo> m_xMethods;
        protected Dictionary<string, PropertyInfo> m_xProperties;
        protected Object m_xObj;

        public Reflector(Object xObj)
        {
            m_xObj = xObj;
            m_xMethods = new Dictionary<string, MethodInfo>();
            m_xProperties = new Dictionary<string, PropertyInfo>();
        }

        public void AddMethod(string sMethodName)
        {
            // Adding the same name again replaces the cached entry. Type.GetMethod returns null
            // when no public method of that name exists, and throws AmbiguousMatchException when
            // several overloads share the name.
            m_xMethods[sMethodName] = m_xObj.GetType().GetMethod(sMethodName);
        }

        public void AddProperty(string sPropertyName)
        {
            m_xProperties[sPropertyName] = m_xObj.GetType().GetProperty(sPropertyName);
        }

        public object GetPropertyValue(string sPropertyName)
        {
            // Reads the property with no index arguments, so only non-indexed properties can be
            // used this way.
            return m_xProperties[sPropertyName].GetValue(m_xObj, null);
        }

        public object InvokeMethod(string sMethodName, params object[] args)
        {
            // Passes the arguments through unchanged and returns the boxed result. A void method
            // yields null.
            return m_xMethods[sMethodName].Invoke(m_xObj, args);
        }
    }

    partial class IDeviceConnectorReflector : Reflector, IDeviceConnector
    {
        public IDeviceConnectorReflector(Object xObj)
            : base(xObj)
        {
            AddMethod("DiscoverDevices");
            AddMethod("Release");
            AddMethod("CreateNativeDeviceDriver");
            AddMethod("GetDependencies");
            AddProperty("ConnectorName");
            AddProperty("DeviceCount");
            AddProperty("Type");
        }

        virtual public string[] GetDependencies()
        {
            object[] args = { };
            // The result is cast directly, so a wrapped method that returns anything other than a
            // string array throws InvalidCastException.
            return (string[])InvokeMethod("GetDependencies", args);
        }
    
        virtual public string ConnectorName
        {
            get { return (string)GetPropertyValue("ConnectorName"); }
        }

        virtual public int DeviceCount
        {
            get { return (int)GetPropertyValue("DeviceCount"); }
        }

        virtual public EConnectorType Type
        {
            // The cast is an unboxing conversion, so the wrapped property must return a boxed
            // value whose underlying type matches that of EConnectorType.
            get { return (EConnectorType)GetPropertyValue("Type"); }
        }
    }

    class IDeviceDriverReflector : Reflector, IDeviceDriver
    {
        public IDeviceDriverReflector(Object xObj)
            : base(xObj)
        {
            AddMethod("Initialize");
            AddMethod("ReleaseDriver");
            AddMethod("GetDeviceConnectors");
            AddProperty("DriverName");
            AddProperty("DriverType");
        }

        virtual public void Initialize()
        {
            object[] args = { };
            InvokeMethod("Initialize", args);
        }

        virtual public void ReleaseDriver()
        {
            object[] args = { };
            InvokeMethod("ReleaseDriver", args);
        }

        virtual public List<IDeviceConnector> GetDeviceConnectors()
        {
            var arg = new object[] { };
            var xObj = InvokeMethod("GetDeviceConnectors", arg);
            var result = new List<IDeviceConnector>();
            // The result is treated as a plain IEnumerable, so any collection type from the
            // wrapped driver works. Each element gets its own reflector, which does its member
            // lookups when it is constructed.
            foreach (var o in (System.Collections.IEnumerable)xObj)
                result.Add(new IDeviceConnectorReflector(o));
            return result;
        }

        virtual public string DriverName
        {
            get { return (string)GetPropertyValue("DriverName"); }
        }

        virtual public EDriverType DriverType
        {
            get { return (EDriverType)GetPropertyValue("DriverType"); }
        }
    }
}
