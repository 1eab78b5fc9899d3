#region Using directives

using System;
using System.Windows.Forms;
using System.Threading;
using c_uint32_t = System.UInt32;

#endregion

namespace Jalrono.Net
{
  /// <summary>
  /// Class wrapper for System.Threading.Monitor.Enter, Exit
  /// </summary>
  public class Lock
    : System.IDisposable
  {
    /// <summary>
    /// Lock a object.
    /// </summary>
    /// <param name="pObject">Object for lock.</param>
    public Lock(object pObject)
    {
      // The lock is taken in the constructor, so use this type in a using block to guarantee a
      // single Exit.
      m_xObject = pObject;
      Monitor.Enter(m_xObject);
    }

    /// <summary>
    /// Unlock the object.
    /// </summary>
    void _Unlock()
    {
      // Not called in the shown code. Dispose calls Monitor.Exit directly.
      Monitor.Exit(m_xObject);
    }

    /// <summary>
    /// Clean up lock, unlock the object if it was locked.
    /// </summary>
    /// <param name="bDisposing"></param>
    protected virtual void Dispose(bool bDisposing)
    {
      // Exit must run on the thread that entered. Calling Dispose twice would exit twice and throw
      // SynchronizationLockException.
      if (bDisposing)
        Monitor.Exit(m_xObject);
    }

    /// <summary>
    /// Standard dispose function for the C# language.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #region Private members

    object m_xObject;
    #endregion

  }
}
