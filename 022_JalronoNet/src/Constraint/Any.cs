/*
 * Base constraint that accepts any value: Clamp returns it unchanged and Valid returns true;
 * subclasses can set the protected type name that Type reports.
 */
using System;

namespace Jalrono.Net.Constraint
{
    public class Any
    {
        protected string m_sType;

        public Any()
        {
            m_sType = "Any";
        }

        public virtual object Clamp(object oValue)
        {
            return oValue;
        }

        public virtual bool Valid(object oValue)
        {
            return true;
        }

        public string Type
        {
            get
            {
                return m_sType;
            }   
        }
    }
}
