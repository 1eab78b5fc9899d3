/*
 * Maps values linearly between an external range and an internal range, clamping each result into
 * the target range. Inputs are converted to double and results are converted back to the input's
 * runtime type. The scale factor is computed once in the constructor, and both directions use it.
 */
using System;
using System.Runtime;
using Jalrono.Net;

namespace Jalrono.Net.ValueMap
{
	public class Linear<T> : Identity
		where T : IConvertible
	{
		protected Double m_dIMin;
		protected Double m_dIMax;

		protected Double m_dEMin;
		protected Double m_dEMax;

		protected Double m_dFactorE2I;

		public Linear(T tIMin, T tIMax, T tEMin, T tEMax)
		{
			try
			{
				m_sType = "Linear";
				m_dIMin = Convert.ToDouble(tIMin);
				m_dIMax = Convert.ToDouble(tIMax);

				m_dEMin = Convert.ToDouble(tEMin);
				Double dEMax = Convert.ToDouble(tEMax);
				m_dEMax = dEMax;

				// For example, internal 0..100 and external 0..10 give a factor of 10; if the two
				// external bounds are equal, the double division yields infinity or NaN instead of
				// throwing.
				m_dFactorE2I = (m_dIMax - m_dIMin) / (dEMax - m_dEMin);
			}
			catch (Exception ex)
			{
				throw RxException.Create("Error creating value map",
					"Jalrono.Net.ValueMap.cpp", "Jalrono::Net::ValueMap::Linear<T>::Linear", 65, ex);
			}
		}

		public override Object MapToIntern(Object oValue)
		{
			Double dValue;
			try
			{
				// The unboxing cast requires the boxed value to be exactly of type T; any other
				// type throws, and that exception is wrapped below.
				Double dValueE = Convert.ToDouble((T)oValue);
				Double dMinI = m_dIMin;

				// With the example ranges, external 5 maps to 50, while external 12 gives 120 and
				// is clamped to 100.
				dValue = (dValueE - m_dEMin) * m_dFactorE2I + dMinI;
				if (dValue < dMinI)
					dValue = dMinI;
				else
				{
					Double dMaximum = m_dIMax;
					if (dValue > dMaximum)
						dValue = dMaximum;
				}

				// For integer types, ChangeType rounds to the nearest value, with ties going to
				// even, so 50.5 becomes 50.
				return Convert.ChangeType(dValue, oValue.GetType());
			}
			catch (Exception ex)
			{
				throw RxException.Create("Error mapping external value to internal value",
					"Jalrono.Net.ValueMap.cpp", "Jalrono::Net::ValueMap::Linear<T>::MapToIntern", 91, ex);
			};
		}

		public override Object MapToExtern(Object oValue)
		{
			Double dValue;
			try
			{
				Double dValueI = Convert.ToDouble((T)oValue);
				Double dMinE = m_dEMin;

				// This is the inverse mapping: internal 50 divided by the factor 10 gives external
				// 5, and the result is then clamped into the external range.
				dValue = (dValueI - m_dIMin) / m_dFactorE2I + dMinE;
				if (dValue < dMinE)
					dValue = dMinE;
				else
				{
					Double dMaximum = m_dEMax;
					if (dValue > dMaximum)
						dValue = dMaximum;
				}

				return Convert.ChangeType(dValue, oValue.GetType());
			}
			catch (Exception ex)
			{
				throw RxException.Create("Error mapping internal value to external value",
					"Jalrono.Net.ValueMap.cpp", "Jalrono::Net::ValueMap::Linear<T>::MapToExtern", 117, ex);
			};
		}
	}
}
