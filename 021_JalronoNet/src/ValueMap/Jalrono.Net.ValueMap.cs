using System;
using System.Runtime;

namespace Jalrono.Net.ValueMap
{
	/// <summary>
	/// Any provides a wildcard, that allows any externally offered value.
	/// No specific value range is implemented.
	/// </summary>
	public class Any
	{
		protected String m_sType;

		/// <summary>Constructor</summary>
		public Any()
		{
			// The type tag only records which kind of map this is; the values themselves pass
			// through unchanged.
			m_sType = "Any";
		}

		/// <summary>
		/// Maps a value 1:1 towards the internal value range.
		/// </summary>
		public virtual Object MapToIntern(Object oValue)
		{
			return oValue;
		}

		/// <summary>
		/// Maps a value 1:1 towards the external value range.
		/// </summary>
		public virtual Object MapToExtern(Object oValue)
		{
			return oValue;
		}
	}
}
