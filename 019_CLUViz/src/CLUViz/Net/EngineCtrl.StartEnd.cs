using System;
using Jalrono.Net;
namespace CLUViz.Net
{
public partial class EngineCtrl
{
/// <summary>
/// Starts the engine with its environment path; a non-empty sScriptPath replaces ScriptPath.
/// </summary>
public void Start(string sEnvPath, string sScriptPath)
{
try
{
if(!m_bEngineOK) 
{
Statics.Start(sEnvPath);
m_bEngineOK= true;
}
if(!String.IsNullOrEmpty(sScriptPath)) 
{
m_sScriptPath= sScriptPath;
}
}
catch(Exception ex_0)
{
object[] args_1= new object[0];
throw RxException.Create("Error starting engine",@"EngineCtrl.cpp", 
@"CLUViz::Net::EngineCtrl::Start", 80, ex_0, args_1);
}
}
public void End()
{
if(m_bEngineOK) 
{
Statics.End();
m_bEngineOK= false;
}
}
}
}
