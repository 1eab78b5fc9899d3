/* ViewToolBase .cs */
using System;
using Jalrono.Net;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace CLUViz.Net
{
public abstract partial class ViewToolBase : IDisposable
{
     // Constructor & destructor
public ViewToolBase(ViewCtrl xViewCtrl)
{
// Fields are reset before attaching, so the tool script loads with defaults such as 32 circle
// edges.
_Init();
AttachTo(xViewCtrl);
}

public ViewToolBase()
{
_Init();
}
private void _Destruct()
{
Detach();
}
/// <summary>
/// Determine whether the tool is valid, i.e. the ViewCtrl object referenced by this tool is valid and 
/// can be safely accessed.
/// </summary>
public bool IsValid
{
[return: MarshalAs(UnmanagedType.U1)]
get
{
int nIsValid= 0;
// With no control attached the tool is never valid. Otherwise validity follows the control.
if(m_xViewCtrl == null) 
{
nIsValid= 0;
}
else 
{
nIsValid= m_xViewCtrl.IsValid ?1 :0;
}
return nIsValid != 0;
}
}
/// <summary>
/// Returns the previously attached ViewControl object or NULL if no view control is attached
/// </summary>
public ViewCtrl ViewControl
{
get
{
return m_xViewCtrl; 
}
}
/// <summary>
/// Attachs the view tool to the specified ViewControl object which must be valid.
/// xViewCtrl ViewControl to attach this tool to. Must be valid.
/// </summary>
public void AttachTo(ViewCtrl xViewCtrl)
{
// Any previous control is detached first, so a tool is bound to at most one control.
if(m_xViewCtrl != null) 
{
Detach();
}
m_xViewCtrl= xViewCtrl;
if(xViewCtrl == null) 
{
object[] args_1= new object[0];
throw RxException.CreateFirst("Invalid view control reference",@"ViewToolBase.cpp", 
@"CLUViz::Net::ViewToolBase::AttachTo", 54, args_1);
}
// Runs after the control is stored, so the derived script loader can reach it through m_xViewCtrl.
_LoadToolScript();
}
int m_nCircleEdgeCount;

protected ViewCtrl m_xViewCtrl;
protected Jalrono.Net.StdVboMoniker m_xObject;
#region Properties

/// <summary>
/// Number of edges for spheres and cylinders
/// </summary>
public int CircleEdgeCount
{
get
{
return m_nCircleEdgeCount; 
}
set
{
m_nCircleEdgeCount= value; 
}
}
#endregion Properties
#region Destruct / IDisposable

/// <summary>
/// Implements the IDisposable pattern.
/// </summary>
protected virtual void Dispose(
[MarshalAs(UnmanagedType.U1)] bool disposing)
{
// Only explicit disposal detaches. Dispose(false) does nothing.
if(disposing) 
{
_Destruct();
}
}

/// <summary>
/// Public function for the explizit call of the Dispose method
/// </summary>
public void Dispose()
{
Dispose(true);
GC.SuppressFinalize(this);
}
#endregion Destruct / IDisposable
#region Methods
private void _Init()
{
m_xViewCtrl= null;
m_xObject= new StdVboMoniker();
m_nCircleEdgeCount= 32;
}

protected abstract void _LoadToolScript();
#endregion Methods
}
}
