/*
 * Defines conversions between an internal and an external value space. Any and Identity return
 * their input unchanged. Linear<T> maps between the external range EMin to EMax and the internal
 * range IMin to IMax along a straight line, clamps the result into the target range, and converts
 * it back to the input's runtime type.
 */
using System;

namespace Jalrono.NET.ValueMap
{
	public class Any
	{
		public Any()
		{
			m_sTypeName = "Any";
		}

		public virtual object MapToIntern(object oValue)
		{
			return oValue;
		}

		public virtual object MapToExtern(object oValue)
		{
			return oValue;
		}

		protected String m_sTypeName;
	}


	public class Identity : Any
	{
		public override object MapToIntern(object oValue)
		{
			return oValue;
		}

		public override object MapToExtern(object oValue)
		{
			return oValue;
		}

		protected String m_sType;
	}

	public class Linear<T> : Identity where T : IConvertible
	{
		public Linear(T tIMin, T tIMax, T tEMin, T tEMax)
		{
			m_dIMin = Convert.ToDouble(tIMin); m_dIMax = Convert.ToDouble(tIMax);
			m_dEMin = Convert.ToDouble(tEMin); m_dEMax = Convert.ToDouble(tEMax);
			// The factor is the internal span divided by the external span; internal 0 to 255
			// against external 0 to 100 gives 2.55.
			m_dFactorE2I = (m_dIMax - m_dIMin) / (m_dEMax - m_dEMin);
		}

		public override object MapToIntern(object oValue)
		{
			// The unboxing cast requires oValue to be boxed as exactly T. With the 2.55 factor, 50
			// maps to 127.5, and Convert.ChangeType to int rounds half to even, giving 128.
			double dVal = Convert.ToDouble((T)oValue);
			double dRes = (dVal - m_dEMin) * m_dFactorE2I + m_dIMin;

			if(dRes < m_dIMin)
			{
				dRes = m_dIMin;
			}
			else if(dRes > m_dIMax)
			{
				dRes = m_dIMax;
			}

			return Convert.ChangeType(dRes, oValue.GetType());
		}

		public override object MapToExtern(object oValue)
		{
			double dVal = Convert.ToDouble((T)oValue);
			// Inverts MapToIntern by dividing by the same factor; 128 maps back to about 50.2,
			// which an int input then rounds to 50.
			double dRes = (dVal - m_dIMin) / m_dFactorE2I + m_dEMin;
			
			//limit to extern value space
			if(dRes < m_dEMin)
			{
				dRes = m_dEMin;
			}
			else if(dRes > m_dEMax)
			{
				dRes = m_dEMax;
			}

			return Convert.ChangeType(dRes, oValue.GetType());
		}

		protected double m_dIMin;
		protected double m_dIMax;
		protected double m_dEMin;
		protected double m_dEMax;
		protected double m_dFactorE2I;
	}
}
