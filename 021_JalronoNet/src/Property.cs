/*
 * Holds one named, typed value with read-only, active and available flags, and notifies
 * subscribers through three events. A value written through Value must keep the runtime type of
 * the current value. It is then passed through the constraint's Clamp, and OnPropertyChanged is
 * raised only when the property is active and the clamped value differs from the old one. Init
 * replaces the value without any of those checks, so it decides which type later writes must
 * match. Changing Active raises OnPropertyActivated or OnPropertyDeactivated only on an actual
 * transition.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Jalrono.Net;
using Jalrono.Net.Constraint;
using Jalrono.Net.ValueMap;

namespace Jalrono.Net
{
    /// <summary>
    /// Handler type shared by all three property events; it receives the property that raised the
    /// event.
    /// </summary>
    public delegate void PropertyEventHandler(Property theProp);

    public class Property
    {
        /// <summary>
        /// Same as the four-argument form but also subscribes the given handler to
        /// OnPropertyChanged. The value starts as boxed int 0, so later Value writes must pass an
        /// int until Init changes the type.
        /// </summary>
        public Property(string sName, bool bReadOnly, bool bActive, bool bAvailable, PropertyEventHandler OnPropChanged)
        {
            m_bActive = bActive;
            m_bReadOnly = bReadOnly;
            m_sName = sName;
            m_bAvailable = bAvailable;
            m_oValue = 0;
            m_oValueConstraint = new Constraint.Any();
            m_oValueMapping = new ValueMap.Identity();
            OnPropertyChanged +=  OnPropChanged;
        }

        public Property(string sName, bool bReadOnly, bool bActive, bool bAvailable)
        {
            m_bActive = bActive;
            m_bReadOnly = bReadOnly;
            m_sName = sName;
            m_bAvailable = bAvailable;
            m_oValue = 0;
            m_oValueConstraint = new Constraint.Any();
            m_oValueMapping = new ValueMap.Identity();
        }

        /// <summary>
        /// Available defaults to true in this form.
        /// </summary>
        public Property(string sName, bool bReadOnly, bool bActive)
        {
            m_bActive = bActive;
            m_bReadOnly = bReadOnly;
            m_sName = sName;
            m_bAvailable = true;
            m_oValue = 0;
            m_oValueConstraint = new Constraint.Any();
            m_oValueMapping = new ValueMap.Identity();
        }

        public string Name
        {
            get
            {
                return m_sName;
            }
        }
        public bool ReadOnly
        {
            get
            {
                return m_bReadOnly;
            }
        }
        public bool Active
        {
            get
            {
                return m_bActive;
            }
            // Only a change of state does anything. Setting true on an inactive property sets the
            // flag and raises OnPropertyActivated; setting false on an active one clears it and
            // raises OnPropertyDeactivated. The flag is updated before handlers run, so they see
            // the new state.
            set
            {
                PropertyEventHandler OnPropertyActivated = null;
                PropertyEventHandler OnPropertyDeactivated = null;
                bool state = m_bActive;
                if (!state && value)
                {
                    m_bActive = value;
                    // The field is read into a local before the null check, so the delegate that
                    // is checked is the same one that is invoked.
                    OnPropertyActivated = m_OnPropertyActivated;
                    if (OnPropertyActivated != null)
                        OnPropertyActivated(this);
                }
                else if (state && !value)
                {
                    m_bActive = false;
                    OnPropertyDeactivated = m_OnPropertyDeactivated;
                    if (OnPropertyDeactivated != null)
                        OnPropertyDeactivated(this);
                }
            }
        }
        public bool Available
        {
            get
            {
                return m_bAvailable;
            }
            set
            {
                m_bAvailable = value;
            }
        }
        public object Value
        {
            get
            {
                return m_oValue;
            }
            set
            {
                // Writes to a read-only property are ignored without any error.
                if (!m_bReadOnly)
                {
                    try
                    {
                        bool equal = false;
                        // The type check is exact. With the initial boxed int 0, assigning 1.0 (a
                        // double) fails here, and a null value fails on GetType; both end up
                        // wrapped by the catch below.
                        if (m_oValue.GetType() != value.GetType())
                            throw RxException.CreateFirst("Property attempted set with invalid type", "Rx.Net.Property.cpp", "Rx::Net::Property::Value::set", 56);
                        // Equality is checked against the clamped value, so a write that clamps to
                        // the current value raises nothing.
                        value = m_oValueConstraint.Clamp(value);
                        equal = m_oValue.Equals(value);
                        m_oValue = value;
                        // An inactive property still stores the new value but raises no event.
                        if (m_bActive && !equal)
                            raise_OnPropertyChanged(this);
                    }
                    catch (Exception e)
                    {
                        // Every failure, including the type mismatch thrown above, reaches callers
                        // wrapped in this exception with the original as its inner exception.
                        throw RxException.Create("Error setting value", "Rx.Net.Property.cpp", "Rx::Net::Property::Value::set", 73, e);
                    }
                }
            }
        }
        public Constraint.Any ValueConstraint
        {
            get
            {
                return m_oValueConstraint;
            }
            set
            {
                m_oValueConstraint = value;
            }
        }
        public ValueMap.Any ValueMapping
        {
            get
            {
                return m_oValueMapping;
            }
            set
            {
                m_oValueMapping = value;
            }
        }
        /// <summary>
        /// Sets the value directly, skipping the read-only flag, type check, constraint and change
        /// event. For example, Init(2.5) makes double the type that later Value writes must match.
        /// </summary>
        public virtual void Init(object oVal)
        {
            m_oValue = oVal;
        }

        public override string ToString()
        {
            return Convert.ToString(m_oValue);
        }

        public Type GetValueType()
        {
            return m_oValue.GetType();
        }

        /// <summary>
        /// Add and remove are synchronized on the instance so concurrent subscriptions don't lose
        /// handlers; the other two events use the same pattern.
        /// </summary>
        public event PropertyEventHandler OnPropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_OnPropertyChanged = (PropertyEventHandler)Delegate.Combine(m_OnPropertyChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_OnPropertyChanged = (PropertyEventHandler)Delegate.Remove(m_OnPropertyChanged, value);
            }
        }
        protected void raise_OnPropertyChanged(Property value0)
        {
            // Copying the field to a local means a handler removed on another thread after the
            // null check cannot make this call throw.
            PropertyEventHandler combinedDelegate = m_OnPropertyChanged;
            if (combinedDelegate != null)
                combinedDelegate(value0);
        }

        public event PropertyEventHandler OnPropertyActivated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_OnPropertyActivated = (PropertyEventHandler)Delegate.Combine(m_OnPropertyActivated, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_OnPropertyActivated = (PropertyEventHandler)Delegate.Remove(m_OnPropertyActivated, value);
            }
        }
        protected void raise_OnPropertyActivated(Property value0)
        {
            PropertyEventHandler combinedDelegate = m_OnPropertyActivated;
            if (combinedDelegate != null)
                combinedDelegate(value0);
        }

        public event PropertyEventHandler OnPropertyDeactivated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_OnPropertyDeactivated = (PropertyEventHandler)Delegate.Combine(m_OnPropertyDeactivated, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_OnPropertyDeactivated = (PropertyEventHandler)Delegate.Remove(m_OnPropertyDeactivated, value);
            }
        }
        protected void raise_OnPropertyDeactivated(Property value0)
        {
            PropertyEventHandler combinedDelegate = m_OnPropertyDeactivated;
            if (combinedDelegate != null)
                combinedDelegate(value0);
        }

        private Constraint.Any m_oValueConstraint;
        private ValueMap.Any m_oValueMapping;
        /// <summary>
        /// Backing delegates for the three events; null means there is no subscriber.
        /// </summary>
        private PropertyEventHandler m_OnPropertyChanged = null;
        private PropertyEventHandler m_OnPropertyActivated = null;
        private PropertyEventHandler m_OnPropertyDeactivated = null;
        protected string m_sName;
        protected bool m_bReadOnly;
        protected bool m_bActive;
        protected bool m_bAvailable;
        /// <summary>
        /// Starts as boxed int 0 in every constructor; its runtime type is what the Value setter
        /// enforces.
        /// </summary>
        protected object m_oValue;
    }
}
