/*
 * Checks and clamps values that arrive as Object: Any accepts every value unchanged, Range<T>
 * compares against an inclusive minimum and maximum set by SetRange, and ValueList<T> accepts only
 * members of a stored array. Each subclass casts the argument to T, so a value of another type
 * throws InvalidCastException.
 */
using System;

namespace Jalrono.NET.Constraint
{
public class Any
{
	protected String m_sType;

	public Any()
	{
		m_sType = "Any";
	}

	public virtual Object Clamp(Object oValue)
	{
		return(oValue);                     // default
	}

	public virtual Boolean Valid(Object oValue)
	{
		return(true);                       // default
	}

	public String Type
	{
		get
		{
			return(m_sType);
		}
	}
}

public class Range<T> : Any  where T : IComparable<T>
{
	protected T m_tMin;
	protected T m_tMax;

	public override Object Clamp(Object oValue)
	{
		T tValue = (T) oValue;

		// With a range 0 to 10, Clamp(15) returns 10, Clamp(-3) returns 0 and Clamp(4) returns the
		// argument itself.
		if (tValue.CompareTo(m_tMin) < 0) return(m_tMin);
		if (tValue.CompareTo(m_tMax) > 0) return(m_tMax);
		return(oValue);
	}

	public override Boolean Valid(Object oValue)
	{
		T tValue = (T) oValue;

		if (tValue.CompareTo(m_tMin) < 0) return(false);
		if (tValue.CompareTo(m_tMax) > 0) return(false);
		return(true);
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

	public override Boolean Valid(Object oValue)
	{
		T tValue = (T) oValue;

		return(0 <= Array.IndexOf(m_atList, tValue));
	}

	public void SetValueList(T[] atList)
	{
		// Clone copies the array, so later changes to the caller's array do not alter the list.
		m_atList = (T[]) atList.Clone();
	}

	public T[] GetValueList()
	{
		return(m_atList);
	}
}

}   // namespace
