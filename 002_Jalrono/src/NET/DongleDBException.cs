using System;

namespace Jalrono.NET
{
	/// <summary>
	/// Exception telling that no dongle was selected
	/// </summary>
	public class NoDongleSelected : Exception
	{
		/// <summary>
		/// Thrown when a dongle is required but none is selected.
		/// </summary>
		public NoDongleSelected()
			: base("No dongle selected")
		{
		}
	}

	/// <summary>
	/// Exception telling that no licence was selected
	/// </summary>
	public class NoLicenceSelected : Exception
	{
		/// <summary>
		/// Thrown by licence accessors when no licence is selected.
		/// </summary>
		public NoLicenceSelected()
			: base("No licence selected")
		{
		}
	}

	/// <summary>
	/// Element not found
	/// </summary>
	public class ElementNotAvailable : Exception
	{
		/// <summary>
		/// Thrown when an expected child element is missing from the selected dongle or licence.
		/// </summary>
		public ElementNotAvailable()
			: base("Element not available")
		{
		}
	}

	/// <summary>
	/// Attribute not found
	/// </summary>
	public class AttributeNotAvailable : Exception
	{
		/// <summary>
		/// Thrown when a required attribute such as id or type is missing.
		/// </summary>
		public AttributeNotAvailable()
			: base("Attribute not available")
		{
		}
	}

	/// <summary>
	/// The value does not fit the expected value
	/// </summary>
	public class InvalidElementData : Exception
	{
		public InvalidElementData()
			: base("Invalid element data")
		{
		}
	}

	/// <summary>
	/// Exception telling that an XML element is invalid
	/// </summary>
	public class ExXmlInvalidElement : Exception
	{
		public ExXmlInvalidElement()
			: base("Invalid XML Element")
		{
		}
	}

	/// <summary>
	/// Exception telling that an XML document is invalid
	/// </summary>
	public class ExXmlInvalidDocument : Exception
	{
		public ExXmlInvalidDocument()
			: base("Invalid XML Document")
		{
		}
	}
}
