using System;
using Jalrono.Net;
namespace CLUViz.Net
{
public partial class Engine
{
/// <summary>
/// Starts the engine with its environment path; a non-empty sScriptPath replaces ScriptPath.
/// </summary>
public void Start(string sEnvPath, string sScriptPath)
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
}
}
