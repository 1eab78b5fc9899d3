using System;
using Jalrono.Net;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Threading;
namespace CLUViz.Net
{
public partial class View : IDisposable
{
     // Constructor & Destructor
	/// <summary>
	/// Standard constructor
	/// </summary>
public View()
{
// The constructor owns the lock while the fields are set up and releases it once they are
// initialized.
Mutex xLock= new Mutex(true);
m_Lock= xLock;
m_AccessTimeout= 1000;
mLastError= "";
m_iHandle= 0;
xLock.ReleaseMutex();
}
private void _Destruct()
{
// Only positive handles refer to a native view, so Destroy runs only for them.
if(m_iHandle > 0) 
{
Destroy();
}
}
private void _ManagedDestruct()
{
if(m_iHandle > 0) 
{
Destroy();
}
}
/// <summary>
/// Is the current View valid and thus can be safely used.
/// </summary>
public bool IsValid
{
[return: MarshalAs(UnmanagedType.U1)]
get
{
// Waits at most AccessTimeout milliseconds. On timeout an exception is thrown instead of returning
// false.
bool bSignaled= m_Lock.WaitOne(m_AccessTimeout ,false);
if(!bSignaled) 
{
object[] args_1= new object[0];
throw RxException.CreateFirst("No signal recieved",@"View.cpp", 
@"CLUViz::Net::View::IsValid::get", 56, args_1);
}
// A handle of zero or less means there is no native view, so the native check is skipped and false
// is returned.
if(m_iHandle > 0) 
{
int iHandle= m_iHandle;
bool bRet= Statics.IsValid(iHandle);
// The lock is released on both return paths before the result is handed back.
m_Lock.ReleaseMutex();
return bRet;
}
m_Lock.ReleaseMutex();
return false;
}
}
string mLastError;
/// <summary>
/// Returns the last occurring error Message.
/// </summary>
public string LastError
{
get
{
return mLastError; 
}
set
{
mLastError= value; 
}
}
int m_AccessTimeout;
/// <summary>
/// Access timeout in milliseconds defines how long the view will wait to get the sole control 
/// of the View object (thread safety) before an exception is thrown
/// </summary>
public int AccessTimeout
{
get
{
return m_AccessTimeout; 
}
set
{
m_AccessTimeout= value; 
}
}
/// <summary>
/// Load a script for processing in the main form.
/// sScriptFile Name of the script file to load.
/// </summary>
public void LoadScript(string sScriptFile)
{
try
{
LoadScript(sScriptFile ,"");
}
catch(Exception ex_0)
{
object[] args_1= new object[0];
throw RxException.Create("Error loading script file" + sScriptFile,@"View.cpp", 
@"CLUViz::Net::View::LoadScript", 656, ex_0, args_1);
}
}
#region MembersA
protected int m_iHandle;

protected System.Threading.Mutex m_Lock;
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
_ManagedDestruct();
}
else 
{
try
{
if(m_iHandle > 0) 
{
Destroy();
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
