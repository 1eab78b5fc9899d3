using System;

namespace Jalrono.Net.ValueMap
{
	// Mapping class interface to give all classes the same interface but
	// additional default implementations of virtual functions.
	public class Any
	{
		// constructors
		public Any()
		{
			m_sName = "Any";
		}

		// Internal value is the value the value maps to in defined space
		// External value is the value in the machine / system adapters
		// Both values are maintained as generic system.object
		// derived classes must build generic instance from the object via
		// casting to a typed instance. Please note: the functions may throw
		// an InvalidCast exception.
		
		public virtual System.Object MapToIntern( System.Object oValue )
		{
			return oValue;
		}
		public virtual System.Object MapToExtern( System.Object oValue )
		{
			return oValue;
		}
		protected System.String	m_sName;
	}

	public class Identity: Any
	{
		public override System.Object MapToIntern( System.Object oValue )
		{
			return oValue;
		}
		public override System.Object MapToExtern( System.Object oValue )
		{
			return oValue;
		}

		#region Protected Members

		protected System.String m_sType;
		#endregion
	}

	// maps numerical values via linear mapping
	public class Linear<T> : Identity where T : System.IConvertible
	{
		#region public

		/// <summary>
		/// Stores the ranges as doubles. Example: internal 0..100, external 0..10 gives factor 10.
		/// </summary>
		public Linear( T tIMin, T tIMax, T tEMin, T tEMax )
		{
			try
			{
				m_sType		= "Linear";
				m_dIMin		= System.Convert.ToDouble( tIMin );
				m_dIMax		= System.Convert.ToDouble( tIMax );
				m_dEMin		= System.Convert.ToDouble( tEMin );
				double tE	= m_dEMax = System.Convert.ToDouble( tEMax );
				// Equal external bounds give a zero divisor, which yields an infinite or NaN
				// factor rather than an exception.
				m_dFactorE2I = ( m_dIMax - m_dIMin ) / ( tE - m_dEMin );
			}
			catch( System.Exception xGen )
			{
				throw RxException.Create( "Error creating value map", "Jalrono.Net.ValueMap.cpp", "Jalrono::Net::ValueMap::Linear<T>::Linear", 65, xGen, new object[0] );
			}
		}

		public override System.Object MapToIntern( System.Object oValue )
		{
			double	dTemp;
			double dMin;
			double dMax;
			try
			{
				// The value must be boxed as T; another numeric type throws InvalidCast, rethrown
				// as RxException.
				dTemp =  System.Convert.ToDouble( (T) oValue );
				dMin = m_dIMin;
				// Example with 0..100 / 0..10: external 2.5 becomes (2.5 - 0) * 10 + 0 = 25.
				dTemp =  ( dTemp - m_dEMin ) * m_dFactorE2I + dMin;
				// Results are clamped to the internal range, so external 12 gives 100, not 120.
				// Clamping assumes min is below max.
				if ( dTemp < dMin )
				{		// clamping
					dTemp = dMin;
				}
				else
				{
					dMax = m_dIMax;
					if ( dTemp > dMax )
					{	// clamping
						dTemp = dMax;
					}
				}
				// Converted back to the caller's type; for integer types Convert rounds to the
				// nearest value.
				return System.Convert.ChangeType( dTemp, oValue.GetType() );
			}
			catch( System.Exception xGen )
			{
				throw RxException.Create( "Error mapping external value to internal value", "Jalrono.Net.ValueMap.cpp", "Jalrono::Net::ValueMap::Linear<T>::MapToIntern", 91, xGen, new object[0] );
			}
		}
		public override System.Object MapToExtern( System.Object oValue )
		{
			double	dTemp;
			double	dMin;
			double	dMax;
			try
			{
				dTemp =  System.Convert.ToDouble( (T) oValue );
				dMin = m_dEMin;
				// Inverse mapping: internal 25 becomes (25 - 0) / 10 + 0 = 2.5, then clamped to
				// the external range.
				dTemp =  ( dTemp - m_dIMin ) / m_dFactorE2I + dMin;
				if ( dTemp < dMin )
				{		// clamping
					dTemp = dMin;
				}
				else
				{
					dMax = m_dEMax;
					if ( dTemp > dMax )
					{	// clamping
						dTemp = dMax;
					}
				}
				return System.Convert.ChangeType( dTemp, oValue.GetType() );
			}
			catch( System.Exception xGen )
			{
				throw RxException.Create( "Error mapping internal value to external value", "Jalrono.Net.ValueMap.cpp", "Jalrono::Net::ValueMap::Linear<T>::MapToExtern", 117, xGen, new object[0] );
			}
		}
		#endregion

		#region Protected Member

		protected double	m_dIMin;
		protected double	m_dIMax;
		protected double	m_dEMin;
		protected double	m_dEMax;
		protected double	m_dFactorE2I;
		#endregion
	}
}
