/*
 * Pairs a value with its EUnit, and XML serialization writes both as attributes of the element.
 */
using System.Xml;
using System.Xml.Serialization;
using Jalrono.NET;

namespace Jalrono.NET
{
  public class UnitType<UType> : XmlSerializable<UnitType<UType>>
  {
    [XmlAttribute]
    public EUnit Unit;
    [XmlAttribute]
    public UType Value;

    public UnitType() : base()
    {
    }

    public UnitType(UType value, EUnit unit)
    {
      Value = value;
      Unit = unit;
    }
  }
}
