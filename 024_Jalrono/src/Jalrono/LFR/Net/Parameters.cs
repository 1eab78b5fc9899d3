using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Jalrono.Net;

namespace Jalrono.LFR.Net
{
	/// <summary>
	/// The settings store over the IDs TEnum declares (None excluded). An ID takes the type of its
	/// first value; a value of another type, an undeclared ID, NaN or an infinity is out of range.
	/// Reset goes to the initial value (the last import) or to the default (unset).
	/// </summary>
	public class Parameters<TEnum> : IParameters<TEnum> where TEnum : struct, Enum
	{
		private readonly Dictionary<TEnum, object> m_xValues = new Dictionary<TEnum, object>();

		private Dictionary<TEnum, object> m_xInitial = new Dictionary<TEnum, object>();

		private static EValueType _TypeOf(object x)
		{
			return x is uint ? EValueType.UInt : x is double ? EValueType.Double : x is string ? EValueType.String
				: x is uint[] ? EValueType.UIntArray : x is double[] ? EValueType.DoubleArray : x is string[] ? EValueType.StringArray : EValueType.None;
		}

		private EValueType _Type(TEnum eID)
		{
			object x;
			return m_xValues.TryGetValue(eID, out x) ? _TypeOf(x) : EValueType.None;
		}

		private bool _IsValid(TEnum eID, object x)
		{
			EValueType eType = _Type(eID);
			IEnumerable<object> ax = x is Array ? ((Array)x).Cast<object>() : new[] { x };
			return Enum.IsDefined(typeof(TEnum), eID) && Convert.ToInt64(eID) != 0 && (eType == EValueType.None || eType == _TypeOf(x))
				&& ax.All(v => v != null && !(v is double && (double.IsNaN((double)v) || double.IsInfinity((double)v))));
		}

		private void _Set(TEnum eID, object x)
		{
			if (!_IsValid(eID, x))
				throw new ArgumentOutOfRangeException(eID.ToString(), x, "Parameter value out of range");
			m_xValues[eID] = x is Array ? ((Array)x).Clone() : x;
		}

		private T _Get<T>(TEnum eID, T xDefault)
		{
			object x;
			if (!m_xValues.TryGetValue(eID, out x))
				return xDefault;
			if (!(x is T))
				throw new InvalidCastException(eID + " holds " + _TypeOf(x));
			return x is Array ? (T)((Array)x).Clone() : (T)x;
		}

		public bool IsValueValid(TEnum eID, uint uValue) { return _IsValid(eID, uValue); }
		public bool IsValueValid(TEnum eID, double dValue) { return _IsValid(eID, dValue); }
		public bool IsValueValid(TEnum eID, string sValue) { return _IsValid(eID, sValue); }
		public bool IsValueValid(TEnum eID, uint[] auValue) { return _IsValid(eID, auValue); }
		public bool IsValueValid(TEnum eID, double[] adValue) { return _IsValid(eID, adValue); }
		public bool IsValueValid(TEnum eID, string[] asValue) { return _IsValid(eID, asValue); }

		public void GetValueRange(TEnum eID, out uint uMin, out uint uMax) { uMin = uint.MinValue; uMax = uint.MaxValue; }
		public void GetValueRange(TEnum eID, out double dMin, out double dMax) { dMin = double.MinValue; dMax = double.MaxValue; }

		public void GetValueRange(TEnum eID, out ulong nArrayLenMin, out ulong nArrayLenMax, out uint uMin, out uint uMax)
		{
			nArrayLenMin = 0; nArrayLenMax = int.MaxValue;
			GetValueRange(eID, out uMin, out uMax);
		}

		public void GetValueRange(TEnum eID, out ulong nArrayLenMin, out ulong nArrayLenMax, out double dMin, out double dMax)
		{
			nArrayLenMin = 0; nArrayLenMax = int.MaxValue;
			GetValueRange(eID, out dMin, out dMax);
		}

		public void GetDefinition(TEnum eID, out string sName, out string sGUID)
		{
			byte[] ab = typeof(TEnum).GUID.ToByteArray();
			BitConverter.GetBytes(Convert.ToInt32(eID)).CopyTo(ab, 0);
			sName = eID.ToString();
			sGUID = new Guid(ab).ToString();
		}

		public void GetDefinition(TEnum eID, out string sName, out string sGUID, out bool bReadable, out bool bWritable, out EValueType eType)
		{
			GetDefinition(eID, out sName, out sGUID);
			bReadable = bWritable = Enum.IsDefined(typeof(TEnum), eID);
			eType = _Type(eID);
		}

		public void Reset(TEnum eID, bool bResetToInitial)
		{
			object x;
			if (bResetToInitial && m_xInitial.TryGetValue(eID, out x))
				m_xValues[eID] = x;
			else
				m_xValues.Remove(eID);
		}

		public void Reset(bool bResetToInitial)
		{
			foreach (TEnum e in Enum.GetValues(typeof(TEnum)))
				Reset(e, bResetToInitial);
		}

		public void SetValue(TEnum eID, uint uValue) { _Set(eID, uValue); }
		public void SetValue(TEnum eID, double dValue) { _Set(eID, dValue); }
		public void SetValue(TEnum eID, string sValue) { _Set(eID, sValue); }
		public void SetValue(TEnum eID, uint[] auValue) { _Set(eID, auValue); }
		public void SetValue(TEnum eID, double[] adValue) { _Set(eID, adValue); }
		public void SetValue(TEnum eID, string[] asValue) { _Set(eID, asValue); }

		public void GetValue(TEnum eID, out uint uValue) { uValue = _Get(eID, 0u); }
		public void GetValue(TEnum eID, out double dValue) { dValue = _Get(eID, 0.0); }
		public void GetValue(TEnum eID, out string sValue) { sValue = _Get(eID, ""); }
		public void GetValue(TEnum eID, out uint[] auValue) { auValue = _Get(eID, new uint[0]); }
		public void GetValue(TEnum eID, out double[] adValue) { adValue = _Get(eID, new double[0]); }
		public void GetValue(TEnum eID, out string[] asValue) { asValue = _Get(eID, new string[0]); }

		public string GetGroupName(Params.EGroup eGroup) { return eGroup.ToString(); }

		public void ImportFromFile(string sFilename) { ImportFromString(File.ReadAllText(sFilename)); }

		/// <summary>
		/// Reads the XML that ExportToString writes; the imported values become the initial values.
		/// </summary>
		public void ImportFromString(string sXmlString)
		{
			foreach (XElement x in XElement.Parse(sXmlString).Elements("Parameter"))
			{
				TEnum eID = (TEnum)Enum.Parse(typeof(TEnum), (string)x.Attribute("name"));
				EValueType eType = (EValueType)Enum.Parse(typeof(EValueType), (string)x.Attribute("type"));
				string[] as_ = x.Elements("Item").Select(v => v.Value).ToArray();
				switch (eType)
				{
					case EValueType.UInt: _Set(eID, uint.Parse(x.Value, CultureInfo.InvariantCulture)); break;
					case EValueType.Double: _Set(eID, double.Parse(x.Value, CultureInfo.InvariantCulture)); break;
					case EValueType.String: _Set(eID, x.Value); break;
					case EValueType.UIntArray: _Set(eID, as_.Select(v => uint.Parse(v, CultureInfo.InvariantCulture)).ToArray()); break;
					case EValueType.DoubleArray: _Set(eID, as_.Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()); break;
					case EValueType.StringArray: _Set(eID, as_); break;
				}
			}
			m_xInitial = new Dictionary<TEnum, object>(m_xValues);
		}

		public void ImportFromMetaData(MetaData xMetaData)
		{
			throw new NotSupportedException("Metadata is read by the native runtime");
		}

		public void ExportToFile(string sFilename)
		{
			string sXml;
			ExportToString(out sXml);
			File.WriteAllText(sFilename, sXml);
		}

		public void ExportToString(out string sXmlString)
		{
			Func<object, string> xText = v => Convert.ToString(v is double ? ((double)v).ToString("R", CultureInfo.InvariantCulture) : v, CultureInfo.InvariantCulture);
			sXmlString = new XElement("Parameters", new XAttribute("type", typeof(TEnum).Name),
				m_xValues.Select(p => new XElement("Parameter", new XAttribute("name", p.Key), new XAttribute("type", _TypeOf(p.Value)),
					p.Value is Array ? (object)((Array)p.Value).Cast<object>().Select(v => new XElement("Item", xText(v))) : xText(p.Value)))).ToString();
		}
	}
}
