/*
 * Range<T> and ValueList<T> check boxed values against a constraint. Range accepts values within
 * inclusive bounds and can clamp other values onto those bounds. ValueList accepts only values
 * found in a stored array. Each method first casts the object to T and wraps a failed cast in an
 * RxException that keeps the original as its inner exception.
 */
using System;


//##############################################################################
namespace Jalrono.Net.Constraint
{
	public class Range<T> : Any where T : IComparable<T>
	{
		protected T m_tMin;
		protected T m_tMax;

		public override object Clamp(object oValue)
		{
			try{
				// Unboxing needs the exact type, so a boxed int with T as long fails here and
				// lands in the catch.
				T tTmp = (T)oValue; // oValue is defined in any...
				// Both bounds are inclusive: with range 0..10, Clamp(15) returns 10, Clamp(-3)
				// returns 0 and Clamp(7) returns the original object.
				if(tTmp.CompareTo(m_tMin) < 0)
					return m_tMin;
				if(tTmp.CompareTo(m_tMax) > 0)
					return m_tMax;
				return oValue;
			}catch(InvalidCastException ex){
				throw RxException.Create("Error on clamp operation", "Jalrono.Net.Constraint.cpp", "Jalrono::Net::Constraint::Range<T>::Clamp", 61, ex, new object[0]);
			}
		}

		public override bool Valid(object oValue)
		{
			try{
				T tTmp = (T)oValue; // oValue is defined in any...
				if(tTmp.CompareTo(m_tMin) >= 0 && tTmp.CompareTo(m_tMax) <= 0)
					return true;
				return false;
			}catch(InvalidCastException ex){
				throw RxException.Create("Error checking validity", "Jalrono.Net.Constraint.cpp", "Jalrono::Net::Constraint::Range<T>::Valid", 85, ex, new object[0]);
			}
		}

		public void SetRange(T tMin, T tMax)
		{
			m_tMin = tMin;
			m_tMax = tMax;
		}

		public void GetRange(ref T tMin, ref T tMax)
		{
			tMin = m_tMin;
			tMax = m_tMax;
		}
	}



	public class ValueList<T> : Any where T : IComparable<T>
	{
		protected T[] m_atList;

		public override bool Valid(object oValue)
		{
			try{
				T tTmp = (T)oValue; // oValue is defined in any...
				// Array.IndexOf matches with default equality, not CompareTo, so membership
				// follows T's Equals.
				if(Array.IndexOf<T>(m_atList, tTmp) < 0)
					return false;
				return true;
			}catch(InvalidCastException ex){
				throw RxException.Create("Error Checking validity", "Jalrono.Net.Constraint.cpp", "Jalrono::Net::Constraint::ValueList<T>::Valid", 212, ex, new object[0]);
			}
		}

		public void SetValueList(T[] atList)
		{
			try{
				// Clone copies the array, so later changes to the caller's array don't alter the
				// list.
				m_atList = (T[])atList.Clone();
			}catch(InvalidCastException ex){
				throw RxException.Create("Error Setting Value List", "Jalrono.Net.Constraint.cpp", "Jalrono::Net::Constraint::ValueList<T>::SetValueList", 132, ex, new object[0]);
			}
		}

		/// <summary>
		/// Returns the stored array itself, so writing into it changes which values Valid accepts.
		/// </summary>
		public T[] GetValueList(){return m_atList;}
	}
}
