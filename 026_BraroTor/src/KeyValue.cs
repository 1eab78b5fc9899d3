/*
 * Pairs an arbitrary object key with a display string; ToString returns only the string, so
 * controls that show items through ToString display the text while the key travels with the item.
 */
namespace BraroTor
{
  using Jalrono.NET;
  using System;
  using System.Windows.Forms;

  //==================================================================================================================
  public class KeyValue
  {
    private object m_oKey;
    private string m_sValue;

    public KeyValue( object iNewKey, string sNewValue )
    {
      m_oKey = iNewKey;
      m_sValue = sNewValue;
    }

    public override string ToString()
    {
      return m_sValue;
    }

    public Object Key { get { return m_oKey; } set { m_oKey = value; } }
    public string Value { get { return m_sValue; } set { m_sValue = value; } }
  }
}
