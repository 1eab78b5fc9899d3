/*
 * Destroys the native view behind m_iHandle and loads scripts into it. A failed load throws an
 * exception whose message ends with the view's last native error text.
 */
using System;
using Jalrono.Net;
namespace CLUViz.Net
{
public partial class View
{
/// <summary>
/// Destroys the native view; the handle becomes 0.
/// </summary>
public void Destroy()
{
Statics.DestroyView(m_iHandle);
// Zeroing the handle marks the view as gone for later calls on this object.
m_iHandle= 0;
}
public void LoadScript(string sScriptFile, string sArgs)
{
if(!Module1.LoadViewScript(m_iHandle, sScriptFile, sArgs)) 
{
object[] args_1= new object[0];
throw RxException.CreateFirst("Error loading script file " + sScriptFile + ": " + Module1.GetViewLastError(m_iHandle),@"View.cpp", 
@"CLUViz::Net::View::LoadScript", 640, args_1);
}
}
}
}
