/*
 * Hosts a native view inside a WinForms UserControl. Each NativeModule call passes the integer
 * view handle, and most wrappers turn any exception into an RxException carrying a message and the
 * method's name. A Mutex makes PauseDrawing and the focus and mouse enter and leave handlers
 * exclude each other. A suspension flag set by SuspendLayout keeps resize and parent changes away
 * from the base control and the native size update until ResumeLayout. Mouse events reach
 * subscribers through two thread-safe events. Dispose releases native resources on both the
 * disposing path and the finalizer path.
 */
namespace CLUViz.Net
{
	using RxInterop;
	using Native;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	using Jalrono.Net;

	public partial class ViewCtrl : UserControl
	{
		/// <summary>
		/// Invocation list behind ViewMouseEvent. The accessors swap it atomically, and
		/// raise_ViewMouseEvent reads it once per raise.
		/// </summary>
		private ViewMouseEventHandler _ViewMouseEventEventHandler;

		/// <summary>
		/// Invocation list behind ViewMouseEventInvoked, raised through OnViewMouseEventInvoked.
		/// </summary>
		private ViewMouseEventHandler _ViewMouseEventInvokedEventHandler;

		/// <summary>
		/// When true, OnMouseEnter calls Focus, so the view takes keyboard input as soon as the
		/// pointer enters it.
		/// </summary>
		private bool m_bFocusOnMouseOver;

		/// <summary>
		/// Set by the first DisposeManaged call, so ReleaseNative runs at most once on that path.
		/// The finalizer branch of Dispose does not consult it.
		/// </summary>
		private bool m_bIsDisposed;

		/// <summary>
		/// While true, OnResize and OnParentChanged do nothing. SuspendLayout sets it and
		/// ResumeLayout clears it.
		/// </summary>
		private bool m_bIsSuspended;

		private bool m_bPaintBackground;

		/// <summary>
		/// Native view handle, passed as the first argument to every NativeModule call in this
		/// class.
		/// </summary>
		private int m_iHandle;

		private bool m_bMouseDown;

		private bool m_bKeyPress;

		private bool m_bCtrlDown;

		private bool m_bShiftDown;

		private bool m_bAltDown;

		private bool m_bNumLock;

		private bool m_bCapsLock;

		private bool m_bScrollLock;

		private int m_iLastKeyPress;

		private long m_hSharedGLRC;

		/// <summary>
		/// Stored as object and cast to NativeMouseDelegateHolder in EnableViewMouseEvents. It must
		/// hold that type before mouse events are enabled.
		/// </summary>
		private object m_xNativeMouseEventDelegate;

		private SMouseEventData m_xMouseEventData;

		/// <summary>
		/// PauseDrawing holds this for the whole pause, and the focus and mouse enter and leave
		/// handlers hold it while they run. Those handlers therefore block on other threads while
		/// drawing is paused. A Mutex is reentrant for the thread that owns it, so the owning
		/// thread itself does not block.
		/// </summary>
		private Mutex m_xMutexVisualization;

		/// <summary>
		/// True between PauseDrawing(true) and PauseDrawing(false).
		/// </summary>
		private bool m_bPausingEnabled;

		/// <summary>
		/// Disposed first in DisposeManaged when not null.
		/// </summary>
		private Container components;

		public long SharedGLRC
		{
			get
			{
				return this.m_hSharedGLRC;
			}
		}

		public bool FocusOnMouseOver
		{
			get
			{
				return this.m_bFocusOnMouseOver;
			}
			set
			{
				this.m_bFocusOnMouseOver = value;
			}
		}

		/// <summary>
		/// Adds three window class style bits to the base defaults. WinForms reads CreateParams
		/// when the window handle is created, so a change here applies only to a newly created
		/// handle.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParam = base.CreateParams;
				createParam.ClassStyle = createParam.ClassStyle | 1;
				createParam.ClassStyle = createParam.ClassStyle | 2;
				createParam.ClassStyle = createParam.ClassStyle | 32;
				return createParam;
			}
		}

		/// <summary>
		/// Thread-safe subscription to mouse events from the native view. Each handler receives an
		/// SMouseEventData.
		/// </summary>
		public event ViewMouseEventHandler ViewMouseEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Compare-and-swap loop. It builds the combined delegate from a snapshot and
				// stores it only if the field still holds that snapshot; otherwise it retries with
				// the value another thread wrote. Delegates are immutable, so losing a race never
				// corrupts the list.
				ViewMouseEventHandler viewMouseEventHandler = this._ViewMouseEventEventHandler;
				while (true)
				{
					ViewMouseEventHandler viewMouseEventHandler1 = viewMouseEventHandler;
					ViewMouseEventHandler viewMouseEventHandler2 = (ViewMouseEventHandler)Delegate.Combine(viewMouseEventHandler1, value);
					viewMouseEventHandler = Interlocked.CompareExchange<ViewMouseEventHandler>(ref this._ViewMouseEventEventHandler, viewMouseEventHandler2, viewMouseEventHandler1);
					if ((object)viewMouseEventHandler == (object)viewMouseEventHandler1)
					{
						break;
					}
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Same loop using Delegate.Remove. Removing a handler that was never added leaves
				// the list unchanged, and removing the last handler stores null.
				ViewMouseEventHandler viewMouseEventHandler = this._ViewMouseEventEventHandler;
				while (true)
				{
					ViewMouseEventHandler viewMouseEventHandler1 = viewMouseEventHandler;
					ViewMouseEventHandler viewMouseEventHandler2 = (ViewMouseEventHandler)Delegate.Remove(viewMouseEventHandler1, value);
					viewMouseEventHandler = Interlocked.CompareExchange<ViewMouseEventHandler>(ref this._ViewMouseEventEventHandler, viewMouseEventHandler2, viewMouseEventHandler1);
					if ((object)viewMouseEventHandler == (object)viewMouseEventHandler1)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Copies the field to a local first, so a concurrent unsubscribe cannot make it null
		/// between the check and the call. With no subscribers nothing happens. Exceptions thrown
		/// by handlers propagate to the caller.
		/// </summary>
		[SpecialName]
		protected void raise_ViewMouseEvent(SMouseEventData value0)
		{
			ViewMouseEventHandler viewMouseEventHandler = this._ViewMouseEventEventHandler;
			if (viewMouseEventHandler != null)
			{
				viewMouseEventHandler(value0);
			}
		}

		/// <summary>
		/// Second event with the same accessor logic, raised through OnViewMouseEventInvoked.
		/// </summary>
		public event ViewMouseEventHandler ViewMouseEventInvoked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				ViewMouseEventHandler viewMouseEventHandler = this._ViewMouseEventInvokedEventHandler;
				while (true)
				{
					ViewMouseEventHandler viewMouseEventHandler1 = viewMouseEventHandler;
					ViewMouseEventHandler viewMouseEventHandler2 = (ViewMouseEventHandler)Delegate.Combine(viewMouseEventHandler1, value);
					viewMouseEventHandler = Interlocked.CompareExchange<ViewMouseEventHandler>(ref this._ViewMouseEventInvokedEventHandler, viewMouseEventHandler2, viewMouseEventHandler1);
					if ((object)viewMouseEventHandler == (object)viewMouseEventHandler1)
					{
						break;
					}
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				ViewMouseEventHandler viewMouseEventHandler = this._ViewMouseEventInvokedEventHandler;
				while (true)
				{
					ViewMouseEventHandler viewMouseEventHandler1 = viewMouseEventHandler;
					ViewMouseEventHandler viewMouseEventHandler2 = (ViewMouseEventHandler)Delegate.Remove(viewMouseEventHandler1, value);
					viewMouseEventHandler = Interlocked.CompareExchange<ViewMouseEventHandler>(ref this._ViewMouseEventInvokedEventHandler, viewMouseEventHandler2, viewMouseEventHandler1);
					if ((object)viewMouseEventHandler == (object)viewMouseEventHandler1)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Same snapshot-then-invoke pattern as raise_ViewMouseEvent.
		/// </summary>
		[SpecialName]
		protected void raise_ViewMouseEventInvoked(SMouseEventData value0)
		{
			ViewMouseEventHandler viewMouseEventHandler = this._ViewMouseEventInvokedEventHandler;
			if (viewMouseEventHandler != null)
			{
				viewMouseEventHandler(value0);
			}
		}

		/// <summary>
		/// Switches native drawing on or off without asking for a redisplay. A failure becomes an
		/// RxException whose message comes from _GetLastError.
		/// </summary>
		public void EnableDrawing([MarshalAs(UnmanagedType.U1)] bool bEnable)
		{
			object[] objArray;
			try
			{
				NativeModule.SetDrawingEnabled(this.m_iHandle, bEnable, false);
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create(this._GetLastError("Error on EnableDrawing"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::EnableDrawing", 231, exception1, objArray);
				throw cLUViz;
			}
		}

		/// <summary>
		/// Passes bDoRedisplay through unchanged. PauseDrawing(false) calls this with true so the
		/// view refreshes when drawing resumes.
		/// </summary>
		public void EnableDrawing([MarshalAs(UnmanagedType.U1)] bool bEnable, [MarshalAs(UnmanagedType.U1)] bool bDoRedisplay)
		{
			object[] objArray;
			try
			{
				NativeModule.SetDrawingEnabled(this.m_iHandle, bEnable, bDoRedisplay);
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create(this._GetLastError("Error on EnableDrawing"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::EnableDrawing", 244, exception1, objArray);
				throw cLUViz;
			}
		}

		/// <summary>
		/// Enabling registers the holder's native function with a zero third argument. Disabling
		/// removes the callback for this handle.
		/// </summary>
		public unsafe void EnableViewMouseEvents([MarshalAs(UnmanagedType.U1)] bool bEnable)
		{
			object[] objArray;
			try
			{
				if (!bEnable)
				{
					NativeModule.RemoveMouseEventCallback(this.m_iHandle);
				}
				else
				{
					NativeModule.SetMouseEventCallback(this.m_iHandle, ((NativeMouseDelegateHolder)this.m_xNativeMouseEventDelegate).NativeFunction, (long)0);
				}
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create(this._GetLastError("Error disabling view mouse events"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::EnableViewMouseEvents", 291, exception1, objArray);
				throw cLUViz;
			}
		}

		/// <summary>
		/// Designer setup: no automatic scaling, a highlight-colored background and a hand cursor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleMode = AutoScaleMode.None;
			Color highlight = SystemColors.Highlight;
			this.BackColor = highlight;
			this.Cursor = Cursors.Hand;
			this.Name = "ViewCtrl";
		}

		/// <summary>
		/// A_0 true is an explicit Dispose: DisposeManaged runs and then base.Dispose(true). A_0
		/// false is the finalizer path, which only calls ReleaseNative. Both branches call
		/// base.Dispose in a finally block, so the control is torn down even if the release throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (!A_0)
			{
				try
				{
					this.ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
			else
			{
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Disposes the components on every call. The native release happens only the first time,
		/// guarded by m_bIsDisposed.
		/// </summary>
		private void DisposeManaged()
		{
			IContainer container = this.components;
			if (container != null)
			{
				container.Dispose();
			}
			if (!this.m_bIsDisposed)
			{
				this.ReleaseNative();
				this.m_bIsDisposed = true;
			}
		}

		/// <summary>
		/// Forwards to the two-argument overload with an empty second argument. Any failure,
		/// including an RxException from that overload, is wrapped in another RxException.
		/// </summary>
		public void LoadScript(string sFilename)
		{
			object[] objArray;
			try
			{
				this.LoadScript(sFilename, "");
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create("Error loading script", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::LoadScript", 155, exception1, objArray);
				throw cLUViz;
			}
		}

		/// <summary>
		/// Discards the error flag from the out overload and returns only the text.
		/// </summary>
		public string GetScriptOutput()
		{
			bool flag;
			return this.GetScriptOutput(out flag);
		}

		/// <summary>
		/// Splits the raw output on "\n" and drops empty entries, so "a\n\nb\n" gives ["a", "b"]
		/// and empty output gives a zero-length array. The inner call assigns bIsError before the
		/// split.
		/// </summary>
		public void GetScriptOutput(out string[] asText, out bool bIsError)
		{
			int num;
			object[] objArray;
			try
			{
				string scriptOutput = this.GetScriptOutput(out bIsError);
				string[] strArrays = new string[] { "\n" };
				string[] strArrays1 = scriptOutput.Split(strArrays, StringSplitOptions.RemoveEmptyEntries);
				int length = (int)strArrays1.Length;
				// Array.Resize on a null reference allocates a new array of the requested length,
				// which the loop then fills element by element.
				asText = null;
				Array.Resize<string>(ref asText, length);
				num = 0;
				while (num < length)
				{
					asText[num] = strArrays1[num];
					num = num + 1;
				}
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create("Error getting script output", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::GetScriptOutput", 1055, exception1, objArray);
				throw cLUViz;
			}
		}

		/// <summary>
		/// Forwards to the three-parameter overload with a fixed third argument of 1024.
		/// </summary>
		public void GetVarString(string sVarName, out string sValue)
		{
			object[] objArray;
			try
			{
				this.GetVarString(sVarName, out sValue, 1024);
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create("Error getting string variable", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::GetVarString", 1129, exception1, objArray);
				throw cLUViz;
			}
		}

		/// <summary>
		/// Maps a WinForms key to the integer code the view expects. It returns false for any key
		/// not listed and leaves iCLUKey untouched, so callers must check the result. ShiftKey and
		/// LShiftKey share one code, as do ControlKey and LControlKey, while Menu and LMenu map to
		/// different values. Modifier flags in eKey are not masked, so a combined value such as
		/// Keys.Shift | Keys.Tab matches no case.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool _TranslateControlKey(ref int iCLUKey, Keys eKey)
		{
			switch (eKey)
			{
				case Keys.Back:
				{
					iCLUKey = 65288;
					return true;
				}
				case Keys.Tab:
				{
					iCLUKey = 65289;
					return true;
				}
				case Keys.Return:
				{
					iCLUKey = 65293;
					return true;
				}
				case Keys.ShiftKey:
				{
					iCLUKey = 65505;
					return true;
				}
				case Keys.ControlKey:
				{
					iCLUKey = 65507;
					return true;
				}
				case Keys.Menu:
				{
					iCLUKey = 65383;
					return true;
				}
				case Keys.Pause:
				{
					iCLUKey = 65299;
					return true;
				}
				case Keys.Capital:
				{
					iCLUKey = 65509;
					return true;
				}
				case Keys.Escape:
				{
					iCLUKey = 65307;
					return true;
				}
				case Keys.PageUp:
				{
					iCLUKey = 65365;
					return true;
				}
				case Keys.PageDown:
				{
					iCLUKey = 65366;
					return true;
				}
				case Keys.End:
				{
					iCLUKey = 65367;
					return true;
				}
				case Keys.Home:
				{
					iCLUKey = 65360;
					return true;
				}
				case Keys.Left:
				{
					iCLUKey = 65361;
					return true;
				}
				case Keys.Up:
				{
					iCLUKey = 65362;
					return true;
				}
				case Keys.Right:
				{
					iCLUKey = 65363;
					return true;
				}
				case Keys.Down:
				{
					iCLUKey = 65364;
					return true;
				}
				case Keys.Print:
				{
					iCLUKey = 65377;
					return true;
				}
				case Keys.Insert:
				{
					iCLUKey = 65379;
					return true;
				}
				case Keys.Delete:
				{
					iCLUKey = 65535;
					return true;
				}
				case Keys.Help:
				{
					iCLUKey = 65384;
					return true;
				}
				case Keys.LWin:
				{
					iCLUKey = 65511;
					return true;
				}
				case Keys.RWin:
				{
					iCLUKey = 65512;
					return true;
				}
				case Keys.NumPad0:
				{
					iCLUKey = 65456;
					return true;
				}
				case Keys.NumPad1:
				{
					iCLUKey = 65457;
					return true;
				}
				case Keys.NumPad2:
				{
					iCLUKey = 65458;
					return true;
				}
				case Keys.NumPad3:
				{
					iCLUKey = 65459;
					return true;
				}
				case Keys.NumPad4:
				{
					iCLUKey = 65460;
					return true;
				}
				case Keys.NumPad5:
				{
					iCLUKey = 65461;
					return true;
				}
				case Keys.NumPad6:
				{
					iCLUKey = 65462;
					return true;
				}
				case Keys.NumPad7:
				{
					iCLUKey = 65463;
					return true;
				}
				case Keys.NumPad8:
				{
					iCLUKey = 65464;
					return true;
				}
				case Keys.NumPad9:
				{
					iCLUKey = 65465;
					return true;
				}
				case Keys.Multiply:
				{
					iCLUKey = 65450;
					return true;
				}
				case Keys.Add:
				{
					iCLUKey = 65451;
					return true;
				}
				case Keys.Subtract:
				{
					iCLUKey = 65453;
					return true;
				}
				case Keys.Decimal:
				{
					iCLUKey = 65454;
					return true;
				}
				case Keys.Divide:
				{
					iCLUKey = 65455;
					return true;
				}
				case Keys.F1:
				{
					iCLUKey = 65470;
					return true;
				}
				case Keys.F2:
				{
					iCLUKey = 65471;
					return true;
				}
				case Keys.F3:
				{
					iCLUKey = 65472;
					return true;
				}
				case Keys.F4:
				{
					iCLUKey = 65473;
					return true;
				}
				case Keys.F5:
				{
					iCLUKey = 65474;
					return true;
				}
				case Keys.F6:
				{
					iCLUKey = 65475;
					return true;
				}
				case Keys.F7:
				{
					iCLUKey = 65476;
					return true;
				}
				case Keys.F8:
				{
					iCLUKey = 65477;
					return true;
				}
				case Keys.F9:
				{
					iCLUKey = 65478;
					return true;
				}
				case Keys.F10:
				{
					iCLUKey = 65479;
					return true;
				}
				case Keys.F11:
				{
					iCLUKey = 65480;
					return true;
				}
				case Keys.F12:
				{
					iCLUKey = 65481;
					return true;
				}
				case Keys.NumLock:
				{
					iCLUKey = 65407;
					return true;
				}
				case Keys.Scroll:
				{
					iCLUKey = 65300;
					return true;
				}
				case Keys.LShiftKey:
				{
					iCLUKey = 65505;
					return true;
				}
				case Keys.RShiftKey:
				{
					iCLUKey = 65506;
					return true;
				}
				case Keys.LControlKey:
				{
					iCLUKey = 65507;
					return true;
				}
				case Keys.RControlKey:
				{
					iCLUKey = 65508;
					return true;
				}
				case Keys.LMenu:
				{
					iCLUKey = 65513;
					return true;
				}
				case Keys.RMenu:
				{
					iCLUKey = 65514;
					return true;
				}
				default:
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Protected entry point that raises ViewMouseEventInvoked with the given data.
		/// </summary>
		protected void OnViewMouseEventInvoked(SMouseEventData xData)
		{
			this.raise_ViewMouseEventInvoked(xData);
		}

		/// <summary>
		/// Clears the script using the given text and a black color.
		/// </summary>
		public void ClearScript(string sText)
		{
			Color black = Color.Black;
			this.ClearScript(sText, black);
		}

		/// <summary>
		/// Clears the script using the text "CLUViz" in black.
		/// </summary>
		public void ClearScript()
		{
			Color black = Color.Black;
			this.ClearScript("CLUViz", black);
		}

		/// <summary>
		/// Pausing takes the mutex and keeps it until PauseDrawing(false) is called on the same
		/// thread, because only the owning thread may release a Mutex. Releasing a mutex the thread
		/// does not own throws, and that exception is rewrapped. Resuming turns drawing back on
		/// with a redisplay before releasing the mutex.
		/// </summary>
		public void PauseDrawing([MarshalAs(UnmanagedType.U1)] bool bEnablePause)
		{
			object[] objArray;
			try
			{
				if (!bEnablePause)
				{
					this.m_bPausingEnabled = false;
					this.EnableDrawing(true, true);
					this.m_xMutexVisualization.ReleaseMutex();
				}
				else
				{
					// Waits first, so drawing is turned off only once no focus or mouse handler is
					// inside the mutex.
					this.m_xMutexVisualization.WaitOne();
					this.m_bPausingEnabled = true;
					this.EnableDrawing(false);
				}
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create(this._GetLastError(" PauseDrawing"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::PauseDrawing", 269, exception1, objArray);
				throw cLUViz;
			}
		}

		/// <summary>
		/// Calls base first, so the native view is updated only after the base handling and
		/// listeners have run with the new Enabled value.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			object[] objArray;
			try
			{
				base.OnEnabledChanged(e);
				NativeModule.SetViewEnabled(this.m_iHandle, this.Enabled);
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create(this._GetLastError("Error handling OnEnabledChanged event"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnEnabledChanged", 447, exception1, objArray);
				throw cLUViz;
			}
		}

		/// <summary>
		/// Refreshes the modifier-key state while holding the visualization mutex, so it waits
		/// while another thread holds a pause.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			this.m_xMutexVisualization.WaitOne();
			object[] objArray;
			try
			{
				this._UpdateModifierKeys();
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create("Error on got focus event", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnGotFocus", 685, exception1, objArray);
				throw cLUViz;
			}
			this.m_xMutexVisualization.ReleaseMutex();
		}

		/// <summary>
		/// Uses the same locking as OnGotFocus when focus leaves.
		/// </summary>
		protected override void OnLostFocus(EventArgs e)
		{
			this.m_xMutexVisualization.WaitOne();
			object[] objArray;
			try
			{
				this._UpdateModifierKeys();
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create("Error on lost focus event", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnLostFocus", 702, exception1, objArray);
				throw cLUViz;
			}
			this.m_xMutexVisualization.ReleaseMutex();
		}

		/// <summary>
		/// Runs the base handler first, then requests focus only when FocusOnMouseOver is set.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			this.m_xMutexVisualization.WaitOne();
			object[] objArray;
			try
			{
				base.OnMouseEnter(e);
				if (this.FocusOnMouseOver)
				{
					this.Focus();
				}
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create("Error on mouse enter event", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnMouseEnter", 651, exception1, objArray);
				throw cLUViz;
			}
			this.m_xMutexVisualization.ReleaseMutex();
		}

		/// <summary>
		/// Holds the mutex only around the base handler.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			this.m_xMutexVisualization.WaitOne();
			object[] objArray;
			try
			{
				base.OnMouseLeave(e);
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create("Error on mouse leave event", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnMouseLeave", 668, exception1, objArray);
				throw cLUViz;
			}
			this.m_xMutexVisualization.ReleaseMutex();
		}

		/// <summary>
		/// Left empty, so the base class never fills the background.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/// <summary>
		/// While suspended, parent changes are dropped entirely, including the base notification.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			object[] objArray;
			try
			{
				if (!this.m_bIsSuspended)
				{
					base.OnParentChanged(e);
				}
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create("Error handling OnParentChanged event", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnParentChanged", 433, exception1, objArray);
				throw cLUViz;
			}
		}

		/// <summary>
		/// Outside suspension, the base resize runs first and then _SetPosSize pushes the new size.
		/// While suspended, no resize reaches the native view until ResumeLayout(true).
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			object[] objArray;
			try
			{
				if (!this.m_bIsSuspended)
				{
					base.OnResize(e);
					this._SetPosSize();
				}
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				objArray = new object[0];
				RxException cLUViz = RxException.Create("Error handling OnResize event", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::OnResize", 416, exception1, objArray);
				throw cLUViz;
			}
		}

		/// <summary>
		/// Returning true sends every key, including Tab, the arrow keys and Enter, to the
		/// control's key events instead of to dialog navigation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected override bool IsInputKey(Keys eKey)
		{
			return true;
		}

		/// <summary>
		/// Hides the base overload. It clears suspension and, if asked, pushes the current position
		/// and size once; ResumeLayout(false) leaves the native view at its old size until the next
		/// resize.
		/// </summary>
		public void ResumeLayout([MarshalAs(UnmanagedType.U1)] bool bPerformLayout)
		{
			this.m_bIsSuspended = false;
			if (bPerformLayout)
			{
				this._SetPosSize();
			}
		}

		/// <summary>
		/// Widens the value to double and calls the double overload; for example, 0.1f arrives as
		/// about 0.100000001.
		/// </summary>
		public void SetVarNumber(string sVarName, float fValue)
		{
			object[] objArray;
			try
			{
				double num = (double)fValue;
				this.SetVarNumber(sVarName, num);
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				string str = String.Concat("Error setting float variable '" + sVarName, "'");
				objArray = new object[0];
				RxException cLUViz = RxException.Create(str, "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::SetVarNumber", 1354, exception1, objArray);
				throw cLUViz;
			}
		}

		/// <summary>
		/// Sends booleans as integers, true as 1 and false as 0. Error messages name the variable,
		/// for example "Error setting bool variable 'x'".
		/// </summary>
		public void SetVarNumber(string sVarName, [MarshalAs(UnmanagedType.U1)] bool bValue)
		{
			object[] objArray;
			try
			{
				int num = 0;
				if (!bValue)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				int num1 = num;
				this.SetVarNumber(sVarName, num1);
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				string str = String.Concat("Error setting bool variable '" + sVarName, "'");
				objArray = new object[0];
				RxException cLUViz = RxException.Create(str, "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::SetVarNumber", 1324, exception1, objArray);
				throw cLUViz;
			}
		}

		/// <summary>
		/// Hides the base method and only sets the flag. The base layout suspension is not called.
		/// </summary>
		public void SuspendLayout()
		{
			this.m_bIsSuspended = true;
		}

		/// <summary>
		/// Messages with id 20 are dropped; every other message goes to the default handler.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg != 20)
			{
				base.WndProc(ref m);
			}
		}
	}
}
