/*
 * Holds one named, boxed value with read-only, active and available flags, and defines exceptions
 * for a missing property and a wrong value type. Setting Value requires the same runtime type as
 * the current value, clamps the new value through ValueConstraint, stores it, and raises
 * OnPropertyChanged only when the property is active and the value changed. Turning Active on or
 * off raises OnPropertyActivated or OnPropertyDeactivated, but only on an actual change. Init
 * replaces the value with none of these checks.
 */
using System;

namespace Jalrono.NET
{
	public class PropertyNotFound : Exception
	{
		public PropertyNotFound() : base("Property not found")
		{
		}
	}


	public class PropertyInvalidType : Exception
	{
		public PropertyInvalidType() : base("Property attempted set with invalid type")
		{
		}
	}


	public class Property
	{
		/// <summary>
		/// Only this constructor subscribes a change handler. Every constructor starts with the
		/// boxed int 0, so until Init stores another type, only int values can be set.
		/// </summary>
		public Property(string sName, bool bReadOnly, bool bActive, bool bAvailable, PropertyEventHandler OnPropChanged)
		{
			m_bActive = bActive;
			m_bReadOnly = bReadOnly;
			m_sName = sName;
			m_bAvailable = bAvailable;
			m_oValue = 0;

			m_xConstraint = new Jalrono.NET.Constraint.Any();
			m_xMapping = new Jalrono.NET.ValueMap.Identity();

			OnPropertyChanged += OnPropChanged;
		}

		public Property(string sName, bool bReadOnly, bool bActive, bool bAvailable)
		{
			m_bActive = bActive;
			m_bReadOnly = bReadOnly;
			m_sName = sName;
			m_bAvailable = bAvailable;
			m_oValue = 0;

			m_xConstraint = new Jalrono.NET.Constraint.Any();
			m_xMapping = new Jalrono.NET.ValueMap.Identity();
		}

		public Property(string sName, bool bReadOnly, bool bActive)
		{
			m_bActive = bActive;
			m_bReadOnly = bReadOnly;
			m_sName = sName;
			m_bAvailable = true;
			m_oValue = 0;

			m_xConstraint = new Jalrono.NET.Constraint.Any();
			m_xMapping = new Jalrono.NET.ValueMap.Identity();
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
			// Assigning the current state raises no event.
			set
			{
				bool bActive = m_bActive;

				if(!bActive && value)
				{
					m_bActive = value;

					if(OnPropertyActivated != null)
					{
						OnPropertyActivated(this);
					}
				}
				else if(bActive && !value)
				{
					m_bActive = false;

					if(OnPropertyDeactivated != null)
					{
						OnPropertyDeactivated(this);
					}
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
				// On a read-only property a set is silently ignored. The type check is exact: with
				// an int stored, setting 1.0 throws PropertyInvalidType. A null value throws
				// NullReferenceException from GetType.
				if(!m_bReadOnly)
				{
					if(m_oValue.GetType() != value.GetType())
						throw new PropertyInvalidType();
						
					value = m_xConstraint.Clamp(value);
					
					// Equality is tested after clamping, so a value clamped to the current one
					// raises no event. The value is stored even while the property is inactive.
					bool bSame = m_oValue.Equals(value);
					m_oValue = value;

					if(m_bActive && !bSame)
					{
                        raise_OnPropertyChanged(this);
					}
				}
			}
		}

		public Jalrono.NET.Constraint.Any ValueConstraint
		{
			get
			{
				return m_xConstraint;
			}
			set
			{
				m_xConstraint = value;
			}
		}

		public Jalrono.NET.ValueMap.Any ValueMapping
		{
			get
			{
				return m_xMapping;
			}
			set
			{
				m_xMapping = value;
			}
		}

		/// <summary>
		/// Skips the read-only flag, the type check, the constraint and the events. The type of
		/// oVal becomes the type every later Value set must match.
		/// </summary>
		public virtual void Init(object oVal)
		{
			m_oValue = oVal;
		}

		public override string ToString()
		{
			return Convert.ToString(m_oValue);
		}

		public System.Type GetValueType()
		{
			return m_oValue.GetType();
		}

		public event PropertyEventHandler OnPropertyChanged;
	    /// <summary>
	    /// Copying the delegate to a local first means a handler removed between the check and the
	    /// call cannot cause a null invocation.
	    /// </summary>
	    protected void raise_OnPropertyChanged(Property value0)
	    {
	        PropertyEventHandler handler = OnPropertyChanged;
	        if (null != handler)
	            handler(value0);
	    }

		public event PropertyEventHandler OnPropertyActivated;
	    protected void raise_OnPropertyActivated(Property value0)
	    {
	        PropertyEventHandler handler = OnPropertyActivated;
	        if (null != handler)
	            handler(value0);
	    }

		public event PropertyEventHandler OnPropertyDeactivated;
	    protected void raise_OnPropertyDeactivated(Property value0)
	    {
	        PropertyEventHandler handler = OnPropertyDeactivated;
	        if (null != handler)
	            handler(value0);
	    }

		private Constraint.Any m_xConstraint;
		private ValueMap.Any m_xMapping;

		protected string m_sName;
		protected bool m_bReadOnly;
		protected bool m_bActive;
		protected bool m_bAvailable;
		protected object m_oValue;
	}
}
