using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace Jalrono.Net.GUI
{
  /// <summary>
  /// Implements a commandbutton with a Vista or Windows 7 look.
  /// </summary>
  public class RxCommandLink : Button
  {
    #region Fields (3) 

    private string m_sNote;

    #endregion Fields 

    #region Methods (2) 

    // Public Methods (1) 

    /// <summary>
    /// Native import of SendMessage from user32.dll.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern IntPtr SendMessage(HandleRef hWnd, uint Msg, 
        IntPtr wParam, string lParam);

    #endregion Methods 

    #region Constructors (1) 

    /// <summary>
    /// Constructor.
    /// </summary>
    public RxCommandLink()
      : base()
    {
      try
      {
        // The System flat style lets Windows draw the button, which the native command-link look
        // depends on.
        FlatStyle = FlatStyle.System;
        // Starting from an empty string keeps the Note getter from returning null before a value
        // is assigned.
        m_sNote = "";  // uses empty string to assure that it derived from string
      }
      catch (Exception)
      {
        base.Dispose(true);
        throw;
      }
    }

    #endregion Constructors 

    #region Properties (2) 

    /// <summary>
    /// The note text shown below the caption.
    /// </summary>
    public string Note
    {
      get { return m_sNote; }
      set
      {
        m_sNote = value;
        // Reading Handle creates the window if it does not exist yet, and the note is sent to it
        // straight away.
        SetNote(value);
      }
    }

    #endregion Properties 

    #region Private Methods (2) 
    private void SetNote(String sNoteText)
    {
      HandleRef hRef = new HandleRef(this, this.Handle);
      const uint testconstant = 0x1609;
      SendMessage(hRef, testconstant, IntPtr.Zero, sNoteText);
    }

    /// <summary>
    /// Create params.
    /// </summary>
    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams cpWindowStyle = base.CreateParams;
        // The command-link style has to be part of the create parameters, because button styles
        // set after the window exists do not change how it looks.
        cpWindowStyle.Style |= 0x000E;       // BS_COMMANDLINK
        return cpWindowStyle;
      }
    }

    #endregion Private Methods 
  }
}
