/*
 * A WinForms control in front of a native view named by m_iHandle. Its public methods pass that
 * handle to Module1 calls and rethrow any failure as an RxException, with text from _GetLastError
 * or a fixed message. The mouse-enter, mouse-leave and focus handlers run under
 * m_xMouseKeyboardLock, the same mutex PauseDrawing holds while drawing is off. Suspending layout
 * only sets a flag that holds back resize work until ResumeLayout.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using Jalrono.Net;

#endregion

namespace CLUViz.Net
{
#region Delegates


#endregion

[ToolboxItem(false)]
public partial class ViewCtrl : UserControl
{
	#region Events

	public event ViewMouseEventHandler ViewMouseEvent;
	public event ViewErrorEventHandler ViewErrorEvent;
	public event ViewMouseEventHandler ViewMouseEventInvoked;

	/// <summary>
	/// The delegate is copied to a local first, so a subscriber removed between the null check and
	/// the call cannot leave a null to invoke. The other two raise methods follow the same pattern.
	/// </summary>
	protected void raise_ViewMouseEvent(SMouseEventData xData)
	{
		ViewMouseEventHandler handler = ViewMouseEvent;
		if (handler != null)
			handler(xData);
	}

	protected void raise_ViewErrorEvent(Exception e, ViewCtrl xView)
	{
		ViewErrorEventHandler handler = ViewErrorEvent;
		if (handler != null)
			handler(e, xView);
	}

	protected void raise_ViewMouseEventInvoked(SMouseEventData xData)
	{
		ViewMouseEventHandler handler = ViewMouseEventInvoked;
		if (handler != null)
			handler(xData);
	}

	#endregion

	#region Private Members

	/// <summary>
	/// Window class styles OR-ed into CreateParams: redraw on vertical and on horizontal size
	/// changes, and a private device context for each window.
	/// </summary>
	private const int CS_VREDRAW = 0x0001;
	private const int CS_HREDRAW = 0x0002;
	private const int CS_OWNDC = 0x0020;

	private bool m_bIsDisposed;
	private bool m_bIsSuspended;
	private bool m_bPaintBackground;
	/// <summary>
	/// The native view handle passed to every Module1 call; CluHandle exposes it.
	/// </summary>
	private int m_iHandle;
	private bool m_bKeyPress;
	private bool m_bCtrlDown;
	private bool m_bShiftDown;
	private bool m_bAltDown;
	private bool m_bNumLock;
	private bool m_bCapsLock;
	private bool m_bScrollLock;
	private int m_iLastKeyPress;
	private long m_hSharedGLRC;
	private object m_xNativeMouseEventDelegate;
	private object m_xNativeErrorEventDelegate;
	private SMouseEventData m_xMouseEventData;
	/// <summary>
	/// Serializes the mouse, focus and pause paths. As a Mutex it is owned by one thread at a time
	/// and is re-entrant for its owner.
	/// </summary>
	private Mutex m_xMouseKeyboardLock;
	/// <summary>
	/// Maps an int key to a down state; IsMouseDown is true when any entry is true.
	/// </summary>
	private readonly Dictionary<int, bool> m_dictMouseDown;
	private bool _FocusOnMouseOver;
	private List<int> _SyncedHandles;
	private Container components;

	#endregion

	#region Constructor/Destructor

	/// <summary>
	/// When disposing, components are disposed and _CleanUp runs at most once, guarded by
	/// m_bIsDisposed. The return still runs the finally, so base.Dispose(true) is always called.
	/// The finalizer path calls _CleanUp, then base.Dispose(false).
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			try
			{
				Container container1 = this.components;
				if (container1 != null)
				{
					container1.Dispose();
				}

				if (!m_bIsDisposed)
				{
					_CleanUp();
					m_bIsDisposed = true;
				}

				return;
			}
			finally
			{
				base.Dispose(true);
			}
		}
		try
		{
			_CleanUp();
		}
		finally
		{
			base.Dispose(false);
		}
	}

	#endregion
		
	#region Public Interface (Properties)

	public long SharedGLRC
	{
		get
		{
			return m_hSharedGLRC;
		}
	}

	public bool FocusOnMouseOver
	{
		get
		{
            return _FocusOnMouseOver;
		}

		set
		{
			_FocusOnMouseOver = value;
		}
	}

	public int CluHandle
	{
		get
		{
			return m_iHandle;
		}
	}

	/// <summary>
	/// The setter replaces the list reference, and the getter hands out that same list, so callers
	/// can change it in place.
	/// </summary>
	public List<int> SyncedHandles
	{
		get
		{
			return _SyncedHandles;
		}

		set
		{
			_SyncedHandles = value;
		}
	}

	#endregion

	#region Public Interface (Member Functions)
	
	/// <summary>
	/// Only sets the flag that makes OnResize and OnParentChanged skip their work; it does not call
	/// the base layout suspension.
	/// </summary>
	public void SuspendLayout()
	{
		m_bIsSuspended = true;
	}

	/// <summary>
	/// Clears the flag. With bPerformLayout true, it pushes the current position and size through
	/// _SetPosSize to catch up on resizes skipped while suspended.
	/// </summary>
	public void ResumeLayout(bool bPerformLayout)
	{
		m_bIsSuspended = false;
		if (bPerformLayout)
		{
			_SetPosSize();
		}
	}

	/// <summary>
	/// Enabling registers the function from the held NativeMouseDelegateHolder with a zero extra
	/// argument, and disabling removes the handler. Either failure is rethrown with text from
	/// _GetLastError.
	/// </summary>
	public unsafe void EnableViewMouseEvents(bool bEnable)
	{
		try
		{
			if (bEnable)
			{
				Module1.SetViewMouseHandler(m_iHandle, ((NativeMouseDelegateHolder)m_xNativeMouseEventDelegate).NativeFunction, 0L);
			}
			else
			{
				Module1.RemoveViewMouseHandler(m_iHandle);
			}
		}
		catch (Exception e)
		{
			throw RxException.Create(_GetLastError("Error setting view mouse events"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::EnableViewMouseEvents", 0x12a, e, new object[0x0]);
		}
	}

	public unsafe void EnableViewErrorEvents(bool bEnable)
	{
		try
		{
			if (bEnable)
			{
				Module1.SetViewErrorHandler(m_iHandle, ((NativeErrorDelegateHolder)m_xNativeErrorEventDelegate).NativeFunction, 0L);
			}
			else
			{
				// Disabling registers a zero handler instead of calling a remove function.
				Module1.SetViewErrorHandler(m_iHandle, 0L, 0L);
			}
		}
		catch (Exception e)
		{
			throw RxException.Create(_GetLastError("Error setting view error events"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::EnableViewErrorEvents", 0x140, e, new object[0x0]);
		}
	}

	/// <summary>
	/// Both overloads call EnableViewDrawing; this one lets the caller request a redisplay, while
	/// the one below passes false.
	/// </summary>
	public void EnableDrawing(bool bEnable, bool bDoRedisplay)
	{
		try
		{
			Module1.EnableViewDrawing(m_iHandle, bEnable, bDoRedisplay);
		}
		catch (Exception e)
		{
			throw RxException.Create(_GetLastError("Error on EnableDrawing"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::EnableDrawing", 0xfd, e, new object[0x0]);
		}
	}

	public void EnableDrawing(bool bEnable)
	{
		try
		{
			Module1.EnableViewDrawing(m_iHandle, bEnable, false);
		}
		catch (Exception e)
		{
			throw RxException.Create(_GetLastError("Error on EnableDrawing"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::EnableDrawing", 0xf0, e, new object[0x0]);
		}
	}

	/// <summary>
	/// Pausing takes the mutex, then turns drawing off without redisplay. Resuming turns drawing on
	/// with a redisplay, then releases the mutex. Calls must pair up on one thread, since only the
	/// owner can release a Mutex. While paused, the mouse and focus handlers on any other thread
	/// wait.
	/// </summary>
	public void PauseDrawing(bool bEnablePause)
	{
		try
		{
			if (bEnablePause)
			{
				m_xMouseKeyboardLock.WaitOne();
				this.EnableDrawing(false);
			}
			else
			{
				this.EnableDrawing(true, true);
				m_xMouseKeyboardLock.ReleaseMutex();
			}
		}
		catch (Exception e)
		{
			throw RxException.Create(_GetLastError("PauseDrawing"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::PauseDrawing", 0x114, e, new object[0x0]);
		}
	}

	/// <summary>
	/// Both short overloads use black; the parameterless one also passes the text "CLUViz".
	/// </summary>
	public void ClearScript(string sText)
	{
		Color color1 = Color.Black;
		this.ClearScript(sText, color1);
	}

	public void ClearScript()
	{
		Color color1 = Color.Black;
		this.ClearScript("CLUViz", color1);
	}

	public void LoadScript(string sFilename)
	{
		try
		{
			this.LoadScript(sFilename, "");
		}
		catch (Exception e)
		{
			throw RxException.Create("Error loading script", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::LoadScript", 0xa4, e, new object[0x0]);
		}
	}

	public string GetScriptOutput()
	{
		bool bIsError;
		return this.GetScriptOutput(out bIsError);
	}

	/// <summary>
	/// Splits the output on "\n" and drops empty entries, so "a\n\nb\n" gives the two lines a and
	/// b, and empty output gives a zero-length array. Array.Resize on the null asText allocates an
	/// array of that length, which the loop then fills.
	/// </summary>
	public void GetScriptOutput(out string[] asText, out bool bIsError)
	{
		try
		{
			asText = null;
			string[] @asSplit;
			string sOutput = this.GetScriptOutput(out bIsError);
			string[] asSeparator = new string[1];
			asSeparator[0] = "\n";
			@asSplit = sOutput.Split(asSeparator, StringSplitOptions.RemoveEmptyEntries);
			int @iSplitLength = @asSplit.Length;
			Array.Resize<string>(ref asText, @iSplitLength);
			for (int @i = 0; (@i < @iSplitLength); @i++)
			{
				asText[@i] = @asSplit[@i];
			}
		}
		catch (Exception e)
		{
			throw RxException.Create("Error getting script output", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::GetScriptOutput", 0x4a6, e, new object[0x0]);
		}
	}

	public void GetVarString(string sVarName, out string sValue)
	{
		try
		{
			// Passes a fixed 0x400 as the third argument of the three-argument overload.
			this.GetVarString(sVarName, out sValue, 0x400);
		}
		catch (Exception e)
		{
			throw RxException.Create("Error getting string variable", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::GetVarString", 0x4f0, e, new object[0x0]);
		}
	}

    public void SetVarNumber(string sVarName, float fValue)
    {
		try
		{
			// Widens the float to double and calls the double overload; any failure is rethrown
			// with the variable name in the message.
			SetVarNumber(sVarName, (double) fValue);
		}
		catch (Exception e)
		{
			throw RxException.Create(("Error setting float variable '" + sVarName) + "'", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::SetVarNumber", 0x5d1, e, new object[0x0]);
		}
	}

    public void SetVarNumber(string sVarName, bool bValue)
	{
		try
		{
			int @iValue;
			// False becomes 0 and true becomes 1, which go to the int overload.
			if (!bValue)
			{
				@iValue = 0;
			}
			else
			{
				@iValue = 1;
			}
			this.SetVarNumber(sVarName, @iValue);
		}
		catch (Exception e)
		{
			throw RxException.Create(("Error setting bool variable '" + sVarName) + "'", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::SetVarNumber", 0x5b3, e, new object[0x0]);
		}
	}

	#endregion

	#region Private Methods

	/// <summary>
	/// Adds the three class styles to whatever the base control requests.
	/// </summary>
	protected override CreateParams CreateParams
	{
		get
		{
            CreateParams createParams = base.CreateParams;
            createParams.ClassStyle |= CS_VREDRAW;
            createParams.ClassStyle |= CS_HREDRAW;
            createParams.ClassStyle |= CS_OWNDC;
            return createParams;
		}
	}

	/// <summary>
	/// Maps a WinForms key to the view's key code through iCLUKey and returns true. For keys not
	/// listed it returns false and leaves iCLUKey unchanged. For example, Keys.F5 yields 0xffc2.
	/// ShiftKey and ControlKey get the same codes as their left-hand variants, while Menu has a
	/// code of its own, apart from LMenu and RMenu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	protected bool _TranslateControlKey(ref int iCLUKey, Keys eKey)
	{
		switch (eKey)
		{
			case Keys.Back:
				iCLUKey = 0xff08;
				break;
			case Keys.Tab:
				iCLUKey = 0xff09;
				break;
			case Keys.Enter:
				iCLUKey = 0xff0d;
				break;
			case Keys.ShiftKey:
				iCLUKey = 0xffe1;
				break;
			case Keys.ControlKey:
				iCLUKey = 0xffe3;
				break;
			case Keys.Menu:
				iCLUKey = 0xff67;
				break;
			case Keys.Pause:
				iCLUKey = 0xff13;
				break;
			case Keys.CapsLock:
				iCLUKey = 0xffe5;
				break;
			case Keys.Escape:
				iCLUKey = 0xff1b;
				break;
			case Keys.PageUp:
				iCLUKey = 0xff55;
				break;
			case Keys.PageDown:
				iCLUKey = 0xff56;
				break;
			case Keys.End:
				iCLUKey = 0xff57;
				break;
			case Keys.Home:
				iCLUKey = 0xff50;
				break;
			case Keys.Left:
				iCLUKey = 0xff51;
				break;
			case Keys.Up:
				iCLUKey = 0xff52;
				break;
			case Keys.Right:
				iCLUKey = 0xff53;
				break;
			case Keys.Down:
				iCLUKey = 0xff54;
				break;
			case Keys.Print:
				iCLUKey = 0xff61;
				break;
			case Keys.Insert:
				iCLUKey = 0xff63;
				break;
			case Keys.Delete:
				iCLUKey = 0xffff;
				break;
			case Keys.Help:
				iCLUKey = 0xff68;
				break;
			case Keys.LWin:
				iCLUKey = 0xffe7;
				break;
			case Keys.RWin:
				iCLUKey = 0xffe8;
				break;
			case Keys.NumPad0:
				iCLUKey = 0xffb0;
				break;
			case Keys.NumPad1:
				iCLUKey = 0xffb1;
				break;
			case Keys.NumPad2:
				iCLUKey = 0xffb2;
				break;
			case Keys.NumPad3:
				iCLUKey = 0xffb3;
				break;
			case Keys.NumPad4:
				iCLUKey = 0xffb4;
				break;
			case Keys.NumPad5:
				iCLUKey = 0xffb5;
				break;
			case Keys.NumPad6:
				iCLUKey = 0xffb6;
				break;
			case Keys.NumPad7:
				iCLUKey = 0xffb7;
				break;
			case Keys.NumPad8:
				iCLUKey = 0xffb8;
				break;
			case Keys.NumPad9:
				iCLUKey = 0xffb9;
				break;
			case Keys.Multiply:
				iCLUKey = 0xffaa;
				break;
			case Keys.Add:
				iCLUKey = 0xffab;
				break;
			case Keys.Subtract:
				iCLUKey = 0xffad;
				break;
			case Keys.Decimal:
				iCLUKey = 0xffae;
				break;
			case Keys.Divide:
				iCLUKey = 0xffaf;
				break;
			case Keys.F1:
				iCLUKey = 0xffbe;
				break;
			case Keys.F2:
				iCLUKey = 0xffbf;
				break;
			case Keys.F3:
				iCLUKey = 0xffc0;
				break;
			case Keys.F4:
				iCLUKey = 0xffc1;
				break;
			case Keys.F5:
				iCLUKey = 0xffc2;
				break;
			case Keys.F6:
				iCLUKey = 0xffc3;
				break;
			case Keys.F7:
				iCLUKey = 0xffc4;
				break;
			case Keys.F8:
				iCLUKey = 0xffc5;
				break;
			case Keys.F9:
				iCLUKey = 0xffc6;
				break;
			case Keys.F10:
				iCLUKey = 0xffc7;
				break;
			case Keys.F11:
				iCLUKey = 0xffc8;
				break;
			case Keys.F12:
				iCLUKey = 0xffc9;
				break;
			case Keys.NumLock:
				iCLUKey = 0xff7f;
				break;
			case Keys.Scroll:
				iCLUKey = 0xff14;
				break;
			case Keys.LShiftKey:
				iCLUKey = 0xffe1;
				break;
			case Keys.RShiftKey:
				iCLUKey = 0xffe2;
				break;
			case Keys.LControlKey:
				iCLUKey = 0xffe3;
				break;
			case Keys.RControlKey:
				iCLUKey = 0xffe4;
				break;
			case Keys.LMenu:
				iCLUKey = 0xffe9;
				break;
			case Keys.RMenu:
				iCLUKey = 0xffea;
				break;
			default:
				return false;
		}
		return true;
	}

	/// <summary>
	/// Left empty, so no background is painted behind the native drawing.
	/// </summary>
	protected override void OnPaintBackground(PaintEventArgs e)
	{
	}

	/// <summary>
	/// Takes the mutex before anything else and releases it in finally, even when the wrapped
	/// RxException is thrown. With FocusOnMouseOver set, entering the control also gives it
	/// keyboard focus.
	/// </summary>
	protected override void OnMouseEnter(EventArgs e)
	{
		m_xMouseKeyboardLock.WaitOne();
		try
		{
			try
			{
				base.OnMouseEnter(e);
				if (this.FocusOnMouseOver)
				{
					this.Focus();
				}
			}
			catch (Exception e1)
			{
				throw RxException.Create("Error on mouse enter event", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnMouseEnter", 0x2cd, e1, new object[0x0]);
			}
		}
		finally
		{
			m_xMouseKeyboardLock.ReleaseMutex();
		}
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		m_xMouseKeyboardLock.WaitOne();
		try
		{
			try
			{
				base.OnMouseLeave(e);
			}
			catch (Exception e1)
			{
				throw RxException.Create("Error on mouse leave event", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnMouseLeave", 0x2e0, e1, new object[0x0]);
			}
		}
		finally
		{
			m_xMouseKeyboardLock.ReleaseMutex();
		}
	}

	/// <summary>
	/// Gaining and losing focus both re-read the modifier state under the mutex through
	/// _UpdateModifierKeys.
	/// </summary>
	protected override void OnGotFocus(EventArgs e)
	{
		m_xMouseKeyboardLock.WaitOne();
		try
		{
			try
			{
				this._UpdateModifierKeys();
			}
			catch (Exception e1)
			{
				throw RxException.Create("Error on got focus event", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnGotFocus", 0x2f3, e1, new object[0x0]);
			}
		}
		finally
		{
			m_xMouseKeyboardLock.ReleaseMutex();
		}
	}

	protected override void OnLostFocus(EventArgs e)
	{
		m_xMouseKeyboardLock.WaitOne();
		try
		{
			try
			{
				this._UpdateModifierKeys();
			}
			catch (Exception e1)
			{
				throw RxException.Create("Error on lost focus event", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnLostFocus", 0x306, e1, new object[0x0]);
			}
		}
		finally
		{
			m_xMouseKeyboardLock.ReleaseMutex();
		}
	}

	/// <summary>
	/// Forwards the new Enabled value to the native view after the base handling.
	/// </summary>
	protected override void OnEnabledChanged(EventArgs e)
	{
		try
		{
			base.OnEnabledChanged(e);
			Module1.EnableView(m_iHandle, this.Enabled);
		}
		catch (Exception e1)
		{
			throw RxException.Create(this._GetLastError("Error handling OnEnabledChanged event"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnEnabledChanged", 0x1f2, e1, new object[0x0]);
		}
	}

	/// <summary>
	/// While suspended, the whole resize is skipped, base handler included; ResumeLayout(true)
	/// applies the size later.
	/// </summary>
	protected override void OnResize(EventArgs e)
	{
		try
		{
            if (!m_bIsSuspended)
			{
				base.OnResize(e);
				this._SetPosSize();
			}
		}
		catch (Exception e1)
		{
			throw RxException.Create("Error handling OnResize event", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnResize", 0x1d3, e1, new object[0x0]);
		}
	}

	protected override void OnParentChanged(EventArgs e)
	{
		try
		{
            if (!m_bIsSuspended)
			{
				base.OnParentChanged(e);
			}
		}
		catch (Exception e1)
		{
			throw RxException.Create("Error handling OnParentChanged event", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnParentChanged", 0x1e4, e1, new object[0x0]);
		}
	}

	/// <summary>
	/// Messages with id 0x14 are dropped here and never reach the base window procedure; all others
	/// pass through.
	/// </summary>
	protected override void WndProc(ref Message m)
	{
		if (m.Msg != 0x14)
		{
			base.WndProc(ref m);
		}
	}

	/// <summary>
	/// Returns true for every key, so keys such as the arrows and Tab reach the key handlers
	/// instead of moving focus.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	protected override bool IsInputKey(Keys eKey)
	{
		return true;
	}

	#endregion

	#region Public Interface (Entry points for invoking events)

	/// <summary>
	/// Raises ViewMouseEventInvoked with the given data; the raise method checks for subscribers
	/// again.
	/// </summary>
	protected void OnViewMouseEventInvoked(SMouseEventData xData)
	{
		if (ViewMouseEventInvoked != null)
            this.raise_ViewMouseEventInvoked(xData);
	}

	#endregion
		
	#region Protected Methods

	/// <summary>
	/// An empty dictionary gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	protected bool IsMouseDown()
	{
		foreach (KeyValuePair <int, bool> item in m_dictMouseDown)
		{
			if (item.Value)
			{
				return true;
			}
		}
		return false;
	}

	#endregion

	#region Component Designer Stuff

	private void InitializeComponent()
	{
		this.AutoScaleMode = AutoScaleMode.None;
#pragma warning disable 612,618 
		Color color1 = SystemColors.Highlight;
		this.BackColor = color1;
#pragma warning restore 612,618 
		this.Cursor = Cursors.Hand;
		this.Name = "ViewCtrl";
	}

	#endregion
}
}
