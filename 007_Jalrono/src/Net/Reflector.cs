/*
 * Abstract base that binds to one object and looks up its public methods and properties by name
 * through reflection, caching each lookup so later calls only index a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Jalrono.Net
{
    public abstract class Reflector
    {
        Dictionary<string, MethodInfo> m_dictMethods;
        Dictionary<string, PropertyInfo> m_dictProperties;

        object m_xTypeInstance;
        Type m_xType;

        public Reflector(object xTypeInstance)
        {
            m_xTypeInstance = xTypeInstance;
            m_xType = xTypeInstance.GetType();

            m_dictMethods = new Dictionary<string, MethodInfo>();
            m_dictProperties = new Dictionary<string, PropertyInfo>();
        }

        /// <summary>
        /// A name must be added here before InvokeMethod uses it, or the dictionary throws
        /// KeyNotFoundException; adding it again overwrites, and a name the type lacks stores null.
        /// </summary>
        public void AddMethod(string sName)
        {
            m_dictMethods[sName] = m_xType.GetMethod(sName);
        }

        public void AddProperty(string sName)
        {
            m_dictProperties[sName] = m_xType.GetProperty(sName);
        }

        public object GetPropertyValue(string sName)
        {
            return m_dictProperties[sName].GetValue(m_xTypeInstance, null);
        }

        public object InvokeMethod(string sName, params object[] args)
        {
            return m_dictMethods[sName].Invoke(m_xTypeInstance, args);
        }
    }
}
