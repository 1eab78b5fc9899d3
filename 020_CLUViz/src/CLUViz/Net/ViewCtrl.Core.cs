/*
 * A Windows Forms control that wraps a native view identified by the integer handle from
 * Module1.CreateView, and forwards nearly every call to Module1 with that handle. Script calls
 * that report failure by returning false become RxException, and _GetLastError appends the native
 * error text. Mouse button state lives in a dictionary guarded by a mutex. The native mouse and
 * error callbacks are wrapped in delegate holders that the constructor builds and _CleanUp
 * disposes after the native view is destroyed.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Jalrono.Net;

#endregion

namespace CLUViz.Net
{
public partial class ViewCtrl
{
	#region Constructor/Destructor

	public ViewCtrl() : this(false, 0L)
	{
	}

	/// <summary>
	/// With bCreateSharedRC false, m_hSharedGLRC is stored as 0, but hGLRC is still passed on to
	/// CreateView unchanged.
	/// </summary>
	public unsafe ViewCtrl(bool bCreateSharedRC, long hGLRC)
	{
		m_xMouseKeyboardLock = new Mutex();
		m_dictMouseDown = new Dictionary<int, bool>();
		_SyncedHandles = new List<int>();
		m_hSharedGLRC = bCreateSharedRC ? hGLRC : 0L;
		InitializeComponent();
		// The holders are created before CreateView, so both callback wrappers already exist when
		// the native view is made.
		m_xNativeMouseEventDelegate = new NativeMouseDelegateHolder(_OnNativeViewMouseEvent);
		m_xNativeErrorEventDelegate = new NativeErrorDelegateHolder(_OnNativeViewErrorEvent);
		try
		{
			m_iHandle = Module1.CreateView(this, bCreateSharedRC, hGLRC);
		}
		catch (Exception e)
		{
			// Any failure in CreateView is rethrown as an RxException with the caught exception
			// passed along; m_iHandle is then never assigned.
			throw RxException.Create("Error creating view", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::ViewCtrl", 0x40, e, new object[0]);
		}
	}

	/// <summary>
	/// Creates the view filling the given parent control.
	/// </summary>
	public ViewCtrl(Control xParent) : this()
	{
		// Docking is set before the control is added, so it fills the parent from the moment it
		// joins the parent's controls.
		this.Dock = DockStyle.Fill;
		xParent.Controls.Add(this);
	}

	private void _CleanUp()
	{
		Module1.DestroyView(m_iHandle);
		((NativeMouseDelegateHolder)m_xNativeMouseEventDelegate).Dispose();
		((NativeErrorDelegateHolder)m_xNativeErrorEventDelegate).Dispose();
	}

	#endregion

	#region Public Interface (Member Functions)

	public void LoadScript(string sFilename, string sArgs)
	{
		if (!Module1.LoadViewScript(m_iHandle, sFilename, sArgs))
		{
			// The message names the file, and a non-empty native error is appended after a colon.
			throw RxException.CreateFirst(_GetLastError("Error loading script '" + sFilename + "'"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::LoadScript", 0x8e, new object[0]);
		}
	}

	public void ClearScript(string sText, Color xColor)
	{
		Module1.ClearViewScript(m_iHandle, sText, xColor);
	}

	public string GetScriptOutput(out bool bIsError)
	{
		return Module1.GetViewScriptOutput(m_iHandle, out bIsError);
	}

	public void ExecScript(string sFunction)
	{
		if (!Module1.ExecViewScript(m_iHandle, sFunction))
		{
			throw RxException.CreateFirst(_GetLastError("Error executing script function '" + sFunction + "'"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::ExecScript", 0x4c0, new object[0]);
		}
	}

	public void SetVarNumber(string sVarName, double dValue)
	{
		Module1.SetViewVar(m_iHandle, sVarName, dValue);
	}

	public void SetVarNumber(string sVarName, int iValue)
	{
		// The int is widened to double, which is the only numeric type GetVarNumber accepts back.
		Module1.SetViewVar(m_iHandle, sVarName, (double)iValue);
	}

	public void SetVarString(string sVarName, string sValue)
	{
		Module1.SetViewVar(m_iHandle, sVarName, sValue);
	}

	public void SetVarStringList(string sVarName, string[] asValue)
	{
		// Clone hands Module1 a separate array, so later changes to the caller's array do not
		// reach this call.
		Module1.SetViewVar(m_iHandle, sVarName, (string[])asValue.Clone());
	}

	public void SetVarColor(string sVarName, Color xColor)
	{
		Module1.SetViewVar(m_iHandle, sVarName, xColor);
	}

	public void SetVarTensor(string sVarName, int[] aiDim, double[] adData)
	{
		Module1.SetViewVarTensor(m_iHandle, sVarName, aiDim, adData);
	}

	public void SetVarImage(string sVarName, Jalrono.InteropNet.Runtime28.IImage xImage)
	{
		Module1.SetViewVarImage(m_iHandle, sVarName, xImage);
	}

	public void SetVarObject(string sVarName, StdVboMoniker xObject)
	{
		Module1.SetViewVarObject(m_iHandle, sVarName, xObject);
	}

	public void GetVarNumber(string sVarName, out double dValue)
	{
		object oValue = Module1.GetViewVar(m_iHandle, sVarName);
		// Only a boxed double passes; a missing variable (null) or a value of any other type is
		// reported as not found.
		if (!(oValue is double))
		{
			throw RxException.CreateFirst("Number variable '" + sVarName + "' not found", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::GetVarNumber", 0x52a, new object[0]);
		}
		dValue = (double)oValue;
	}

	public void GetVarString(string sVarName, out string sValue, int iMaxLength)
	{
		// The as cast yields null both for a missing variable and for a non-string value, and both
		// cases throw.
		sValue = Module1.GetViewVar(m_iHandle, sVarName) as string;
		if (sValue == null)
		{
			throw RxException.CreateFirst("String variable '" + sVarName + "' not found", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::GetVarString", 0x50c, new object[0]);
		}
		// Longer values are cut to iMaxLength characters, e.g. "abcdef" with 4 gives "abcd".
		if (sValue.Length > iMaxLength) sValue = sValue.Substring(0, iMaxLength);
	}

	public void GetVarTensor(string sVarName, out int[] aiDim, out double[] adData)
	{
		if (!Module1.GetViewVarTensor(m_iHandle, sVarName, out aiDim, out adData))
		{
			throw RxException.CreateFirst("Tensor variable '" + sVarName + "' not found", "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::GetVarTensor", 0x548, new object[0]);
		}
	}

	#endregion

	#region Private Methods

	private string _GetLastError(string sText)
	{
		string sError = Module1.GetViewLastError(m_iHandle);
		// E.g. text "Error loading script 'a.clu'" with native error "syntax" gives "Error loading
		// script 'a.clu': syntax"; a null or empty native error returns the text alone.
		return String.IsNullOrEmpty(sError) ? sText : sText + ": " + sError;
	}

	private void _SetPosSize()
	{
		Module1.SetViewPosSize(m_iHandle, this.Width, this.Height);
	}

	private void _UpdateModifierKeys()
	{
		// Control.ModifierKeys reads the keyboard state at the moment of the call, not from a
		// stored event.
		Keys eKeys = Control.ModifierKeys;
		m_bCtrlDown = (eKeys & Keys.Control) != 0;
		m_bShiftDown = (eKeys & Keys.Shift) != 0;
		m_bAltDown = (eKeys & Keys.Alt) != 0;
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		// The wait comes before the try and the release sits in finally, so an exception thrown by
		// base handlers still frees the mutex.
		m_xMouseKeyboardLock.WaitOne();
		try
		{
			// The indexer adds or overwrites, so a button's first press creates its entry.
			m_dictMouseDown[(int)e.Button] = true;
			base.OnMouseDown(e);
		}
		finally
		{
			m_xMouseKeyboardLock.ReleaseMutex();
		}
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		m_xMouseKeyboardLock.WaitOne();
		try
		{
			m_dictMouseDown[(int)e.Button] = false;
			base.OnMouseUp(e);
		}
		finally
		{
			m_xMouseKeyboardLock.ReleaseMutex();
		}
	}

	private unsafe void _OnNativeViewMouseEvent(CLUViz.SMouseEventData* pvData, void* pvContext)
	{
		// The native data is copied into a managed struct and kept as the most recent mouse event.
		SMouseEventData xData = Module1.GetMouseEventData(pvData);
		m_xMouseEventData = xData;
		// ViewMouseEvent is raised on the calling thread; ViewMouseEventInvoked is then posted to
		// the control's thread with BeginInvoke when needed, without waiting for it.
		raise_ViewMouseEvent(xData);
		if (ViewMouseEventInvoked != null)
		{
			if (this.InvokeRequired)
				this.BeginInvoke(new ViewMouseEventHandler(OnViewMouseEventInvoked), new object[] { xData });
			else
				OnViewMouseEventInvoked(xData);
		}
	}

	private unsafe void _OnNativeViewErrorEvent(Jalrono.CRxException* xException, void* pvContext)
	{
		// The native exception pointer is not read; the message comes from the view's last error
		// text.
		raise_ViewErrorEvent(RxException.CreateFirst(_GetLastError("CLUViz script error"), "ViewCtrl.cpp", "CLUViz::Net::ViewCtrl::_OnViewErrorEvent", 0x1a0, new object[0]), this);
	}

	#endregion
}
}
