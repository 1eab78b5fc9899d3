using System;

namespace Jalrono.Net.Network
{
  /// <summary>
  /// This class represents a filter driver for a specific network interface.
  /// </summary>
  /// <remarks>
  /// You can enable or disable the driver or check the installation status of it.
  /// </remarks>
  public partial class FilterDriver : System.IDisposable
  {
    /// <summary>
    /// Creates an instance of the FilterDriver class.
    /// </summary>
    /// <param name="sIDName">Name used for identification of the filter driver on the specified interface.</param>
    /// <param name="sDescription">Description of the filter driver.</param>
    /// <param name="sNetworkInterfaceID">ID of the network interface where the filter driver should get attached.</param>
    public FilterDriver(string sIDName, string sDescription, string sNetworkInterfaceID)
    {
      // Only stores strings. No driver state is queried or changed on construction.
      m_sIDName = sIDName;
      m_sDescription = sDescription;
      m_sNetworkInterfaceID = sNetworkInterfaceID;
    }
    /// <summary>
    /// Finalizes an instance of the FilterDriver class.
    /// </summary>
	  ~FilterDriver()
	  {
      _Destroy();
    }
    /// <summary>
    /// Gets the filter driver's ID name.
    /// </summary>
    public string IDName
    {
      get { return m_sIDName; }
    }
    /// <summary>
    /// Gets the filter driver's description.
    /// </summary>
    public string Description
    {
      get { return m_sDescription; }
    }

    /// <summary>
    /// Evaluated on every access, with no caching.
    /// </summary>
    public bool Active
    {
      get { return _IsActive(); }
      set { FilterBindings.SetActive(m_sNetworkInterfaceID, m_sIDName, value); }
    }

    public bool Installed
    {
      get 
      {
        return _IsInstalled();
      }
    }

    #region Private members
    /// <summary>
    /// Currently releases nothing, so Dispose and the finalizer have no effect.
    /// </summary>
    private void _Destroy()
    {      
    }

    private bool _IsActive()
    {
      return FilterBindings.IsActive(m_sNetworkInterfaceID, m_sIDName);
    }

    private bool _IsInstalled()
    {
      return FilterBindings.Installed.ContainsKey(m_sIDName);
    }

    private string m_sNetworkInterfaceID;
    private string m_sIDName;
    private string m_sDescription;
    #region Dispose-Pattern
    protected virtual void Dispose(bool bDisposing)
    {
      if (bDisposing == true)
        _Destroy();
    }
    #endregion
    #endregion

    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion
  }
}
