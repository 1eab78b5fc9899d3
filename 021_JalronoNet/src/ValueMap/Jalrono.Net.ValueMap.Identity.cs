/*
 * Passes values through unchanged in both directions and declares a new m_sType field, hiding
 * Any's field, which Linear sets.
 */
using System;
using System.Runtime;

namespace Jalrono.Net.ValueMap
{
	public class Identity : Any
	{
		protected new String m_sType;

		public override Object MapToIntern(Object oValue)
		{
			return oValue;
		}

		public override Object MapToExtern(Object oValue)
		{
			return oValue;
		}
	}
}
