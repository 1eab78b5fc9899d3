using System;
using Jalrono.Net;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace CLUViz.Net
{
public partial class Engine : IDisposable
{
     // Constructor & destructor
	/// <summary>
	/// Standard constructor
	/// </summary>
public Engine()
{
m_bEngineOK= false;
m_sScriptPath= "";
}
private void _Destruct()
{
if(m_bEngineOK== true) 
{
End();
}
}
private void _ManagedDestruct()
{
if(m_bEngineOK== true) 
{
End();
}
}
/// <summary>
/// Returns true if engine is active.
/// </summary>
public bool IsRunning
{
[return: MarshalAs(UnmanagedType.U1)]
get
{
// Asks the native engine directly, so this can differ from the start flag kept by this wrapper.
return Statics.IsEngineRunning();
}
}
string m_sLastError;
/// <summary>
/// Returns the last occurring error Message.
/// </summary>
public string LastError
{
get
{
return m_sLastError; 
}
set
{
m_sLastError= value; 
}
}
/// <summary>
/// Starts the engine.
/// </summary>
public void Start()
{
try
{
string sNull= "";
// Empty strings are passed for both arguments of the two-argument overload.
Start(sNull ,sNull );
}
catch(Exception ex_0)
{
object[] args_1= new object[0];
// Any failure, including one from the overload, is rethrown wrapped with this context.
throw RxException.Create("Error starting engine",@"Engine.cpp", 
@"CLUViz::Net::Engine::Start", 122, ex_0, args_1);
}
}
/// <summary>
/// Ends the CLUViz platform.
/// </summary>
public void End()
{
if(m_bEngineOK) 
{
// Guarded by the start flag, so a second End, or End before Start, does nothing.
Statics.End();
m_bEngineOK= false;
}
}
bool m_bEngineOK;
/// <summary>
/// Destroy all the views build up with this engine.
/// </summary>
public void DestroyAllViews()
{
try
{
if(!m_bEngineOK) 
{
object[] args_1= new object[0];
// This exception is caught below and wrapped again, so callers see it as an inner exception.
throw RxException.CreateFirst("CLUViz Engine failed",@"Engine.cpp", 
@"CLUViz::Net::Engine::DestroyAllViews", 254, args_1);
}
Statics.DestroyAllViews();
}
catch(Exception ex_1)
{
object[] args_2= new object[0];
throw RxException.Create("Error destroying all views",@"Engine.cpp", 
@"CLUViz::Net::Engine::DestroyAllViews", 260, ex_1, args_2);
}
}
string m_sScriptPath;
/// <summary>
/// Returns the full path to the main script file loaded to start the engine
/// </summary>
public string ScriptPath
{
get
{
return m_sScriptPath; 
}
}
/// <summary>
/// Implements the IDisposable pattern.
/// </summary>
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose(
[MarshalAs(UnmanagedType.U1)] bool disposing)
{
if(disposing) 
{
_ManagedDestruct();
}
else 
{
try
{
if(m_bEngineOK) 
{
End();
}
}
finally
{
}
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
}
}
