/* EngineCtrl .cs */
using System;
using System.Runtime.InteropServices;
using Jalrono.Net;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
namespace CLUViz.Net
{
public partial class EngineCtrl : IDisposable
{
     // Constructor & destructor
public EngineCtrl()
{
m_bEngineOK= false;
m_sScriptPath= "";
}
private void _Destruct()
{
if(m_bEngineOK == true) 
{
End();
// Clears the flag so later dispose calls skip End.
m_bEngineOK= false;
}
}
private void _ManagedDestruct()
{
if(m_bEngineOK == true) 
{
End();
}
}
public void Start(string sEnvPath)
{
// An empty string is passed as the second argument.
Start(sEnvPath ,"");
}
public void Start()
{
string sNull= "";
Start(sNull ,sNull );
}
public void SetStandardScriptPath()
{
try
{
// Replaces any previous script path. On failure the path keeps its old value and the error is
// rethrown wrapped.
m_sScriptPath= Jalrono.Net.Path.GetRuntimeScriptPath();
}
catch(Exception ex_0)
{
object[] args_1= new object[0];
throw RxException.Create("Error setting standard script path",@"EngineCtrl.cpp", 
@"CLUViz::Net::EngineCtrl::SetStandardScriptPath", 49, ex_0, args_1);
}
}
#region Properties

/// <summary>
/// Returns the full path to the main script file loaded to start the engine.
/// </summary>
public string ScriptPath
{
get
{
return m_sScriptPath; 
}
set
{
m_sScriptPath= value; 
}
}
#endregion Properties
#region MembersA
bool m_bEngineOK;
string m_sScriptPath;
#endregion MembersA
#region Destruct / IDisposable

/// <summary>
/// Implements the IDisposable pattern.
/// </summary>
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose(
[MarshalAs(UnmanagedType.U1)] bool disposing)
{
if(disposing) 
{
// The managed path goes through _Destruct, which also resets the start flag.
_Destruct();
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
#endregion Destruct / IDisposable
}
}
