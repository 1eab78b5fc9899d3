/*
 * Loads camera and frame grabber driver assemblies from a directory, files each into a grabber or
 * camera driver list, and then discovers and initializes the devices those drivers expose.
 * InitializeDriverFiles must run before DiscoverDevices: it clears all state, keeps only the
 * newest usable DLL per device model, and creates each driver through reflection. DiscoverDevices
 * then handles grabbers first, CameraLink cameras only when grabbers exist, and other cameras
 * last, filling the device lists that GetDevice and DeviceCount read. Progress and errors from
 * managed code go to the StatusMessage event, and native status messages are forwarded to the same
 * event.
 */
using Jalrono.InteropNet.Runtime30.Camera;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices; // for UnmanagedType.FunctionPtr
using System.IO;
using System.Reflection;
using Jalrono.InteropNet.Runtime30;
using System.Runtime.CompilerServices; // for MethodImpl
using System.Runtime.ExceptionServices;
using Jalrono.ApiLF;

namespace Jalrono.Camera.Net
{
	public partial class Server : IDisposable
	{
		#region Public Events and Functions
		/// <summary>
		/// The synchronized add and remove lock the Server instance, so two threads subscribing at
		/// once cannot lose a handler while the delegates are combined.
		/// </summary>
		public event Jalrono.Net.StatusMessageHandler StatusMessage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
            	m_xStatusMessageHandler = (Jalrono.Net.StatusMessageHandler) Delegate.Combine(m_xStatusMessageHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
            	m_xStatusMessageHandler = (Jalrono.Net.StatusMessageHandler) Delegate.Remove(m_xStatusMessageHandler, value);
            }
        }
		/// <summary>
		/// Devices are released before the lists are replaced, and afterwards DeviceCount reads 0
		/// and no old driver is referenced from here.
		/// </summary>
		public void Clear()
		{
			ReleaseDevices();
            m_lDeviceDriverCams = new List<DeviceDLL>(0);
            m_lDeviceDriverGrab = new List<DeviceDLL>(0);
            m_lDevicesCams      = new List<Device>(0);
            m_lDevicesGrab      = new List<Device>(0);
		}

		/// <summary>
		/// Returns only the number of camera drivers; grabber drivers are loaded but not counted. A
		/// file that fails at any step is reported through status messages and skipped, so 0 means
		/// no camera driver was loaded.
		/// </summary>
		public int InitializeDriverFiles(string sPath)
		{
            List<DeviceDLL> aDLLs = _GetDLLs(sPath);
			// Resolve Exception Interop30.dll:
			// We didn't get it to work with _DoResolveAssembly, so we do it manually now BEFORE the Load()
			System.AppDomain currentDomain = System.AppDomain.CurrentDomain;
			// The handler must be attached before Assembly.LoadFrom, so that the drivers'
			// references to Jalrono.InteropNet.Runtime30 resolve while their types load.
			currentDomain.AssemblyResolve += new System.ResolveEventHandler(this._ResolveInterop30Assembly);

            foreach(DeviceDLL device in aDLLs)
            {
                // DontUse was set by _GetDLLs for builds superseded by another DLL of the same
                // model.
                if (device.DontUse)
                    continue;
                _StatusInfo("use \"" + device.Filename + "\"", 1);
                try
                {
                    Assembly a = Assembly.LoadFrom(device.Filename);
                    _StatusInfo("--> " + a.FullName, 1);
                    // An assembly that fails VerifyAssembly is reported and skipped before any of
                    // its types is instantiated.
                    if (!Jalrono.Net.Security.VerifyAssembly(a))
                    {
                        _StatusError("Camera driver is not signed by Northwind Optics", 2);
                        continue;
                    }

                    string sDeviceDriverName = "DeviceDriver";
                    Type tDeviceDriverImpl = null;
                    // Takes the first exported type whose simple name matches, whatever its
                    // namespace.
                    foreach (Type t in a.GetExportedTypes())
                    {
                        if (t.Name.Equals(sDeviceDriverName))
                        {
                            tDeviceDriverImpl = t;
                            break;
                        }
                    }
                    if (tDeviceDriverImpl == null)
                    {
                        string sDeviceDrivers = "";
                        foreach (Type tclass in a.GetExportedTypes())
                            sDeviceDrivers += tclass.ToString() + " (" + tclass.Name + ")\n";
                        _StatusError("No \"" + sDeviceDriverName + "\". Maybe a non valid library. Exported types are:\n" + sDeviceDrivers, 2);
                        continue;
                    }

                    // The type needs a public parameterless constructor; otherwise the exception
                    // lands in the general catch below.
                    object o = Activator.CreateInstance(tDeviceDriverImpl);
                    device.DeviceDriver = o as IDeviceDriver;
                    if (device.DeviceDriver == null)
                    {
                        // The cast fails when the object implements an interface of the same name
                        // under a different type identity; this lookup by name still finds it, and
                        // the reflector wraps the object so it is called through reflection.
                        if (tDeviceDriverImpl.GetInterface("Jalrono.InteropNet.Runtime30.Camera.IDeviceDriver") != null)
                        {
                            device.DeviceDriver = new IDeviceDriverReflector(o);
                            _StatusInfo("--> Use Reflector", 1);
                        }
                        else
                        {
                            string sInterfaces = "";
                            foreach (Type tclass in tDeviceDriverImpl.GetInterfaces())
                                sInterfaces += tclass.AssemblyQualifiedName + "\n";
                            Type tInterface = typeof(IDeviceDriver);
                            _StatusError("\"" + sDeviceDriverName + "\" does not implement '"
                                            + tInterface.AssemblyQualifiedName + "'."
                                            + "\nImplemented interfaces are:\n" + sInterfaces, 2);
                            continue;
                        }
                    }

                    // Any driver type other than GrabberDriver is treated as a camera driver.
                    if (device.DeviceDriver.DriverType == EDriverType.GrabberDriver)
                        m_lDeviceDriverGrab.Add(device);
                    else
                        m_lDeviceDriverCams.Add(device);
                }
                catch (FileNotFoundException e)
                {
                    // FusionLog carries the binding details that explain which file could not be
                    // found.
                    _StatusError("Exception reading assembly:\n" + e.Message + "\n" + e.FusionLog + "\n" + e.FileName, 2);
                }
                catch (Exception e)
                {
                    _StatusError("Exception reading assembly:\n" + e.ToString(), 2);
                }
            }

			// Reached after every file, because per-file exceptions are caught inside the loop; a
			// new delegate with the same target and method removes the handler added above.
			currentDomain.AssemblyResolve -= new ResolveEventHandler(_ResolveInterop30Assembly);

            return m_lDeviceDriverCams.Count;
		}

		public int DiscoverDevices()
		{
			_StatusInfo("Discover and initialize devices", 0);
            // The order matters: camera discovery skips CameraLinkGrabber connectors while
            // m_lDevicesGrab is empty, so grabbers must be found first.
            _A_FrameGrabberDiscover();
            if (m_lDevicesGrab.Count > 0)
                _B_CameraLinkCamerasDiscover();
            _C_CamerasDiscover();
            _StatusInfo("Initializing drivers done", 0);
            return m_lDevicesCams.Count;
		}

		public Device GetDevice(int iID)
		{
			// Valid ids run from 0 to DeviceCount - 1; anything else throws RxException instead of
			// returning null.
			if (m_lDevicesCams != null && iID >= 0 && iID < DeviceCount)
				return m_lDevicesCams[iID];
			else
				throw Jalrono.Net.RxException.CreateFirst("Invalid device", "Server.cpp", "Jalrono::Camera::Net::Server::GetDevice", 1204, new object[0]);
		}
		public int DeviceCount
		{
			get
            {
                // Reading the field once means a list swapped in by Clear between the null test
                // and Count cannot be mixed with the old one.
                var l = m_lDevicesCams;
                return l != null ? l.Count : 0;
            }
		}
        #endregion

        #region Private Variables
		/// <summary>
		/// Combined delegate of all subscribers, null while there are none.
		/// </summary>
		private Jalrono.Net.StatusMessageHandler m_xStatusMessageHandler = null;
        private Jalrono.Net.NativeCallbackBridge m_xStatusCallback;
        private Jalrono.Net.NativeStatusMessageHandler m_xNativeDelegate;
		private List<DeviceDLL> m_lDeviceDriverCams = new List<DeviceDLL>(0);
        private List<DeviceDLL> m_lDeviceDriverGrab = new List<DeviceDLL>(0);
		private List<Device>    m_lDevicesCams      = new List<Device>(0);
        private List<Device>    m_lDevicesGrab      = new List<Device>(0);
		#endregion

        /// <summary>
        /// Any requested version of the interop assembly resolves to the copy holding IDeviceDriver
        /// in this process, so driver types bind to the same interface the server casts to. Other
        /// names return null and resolve as usual.
        /// </summary>
        private System.Reflection.Assembly _ResolveInterop30Assembly(object sender, System.ResolveEventArgs args)
        {
            if (args.Name.Contains("Jalrono.InteropNet.Runtime30"))
            {
                return System.Reflection.Assembly.Load(typeof(Jalrono.InteropNet.Runtime30.Camera.IDeviceDriver).Assembly.FullName);
            }
            return null;
        }

        private List<DeviceDLL> _GetDLLs(string sCameraLookupPath)
		{
            // clear internal state
            Clear();

			// find the right place for the dlls
			// 1) in the given lookup dir, if it exists
            // 2) otherwise in our specific dir (for pre-3.1)
            List<string> aPaths = new List<string>();
            // Only one directory is searched: the given one if it is non-empty and exists,
            // otherwise the default path from Jalrono.Net.Path, which may itself be missing.
            if (!string.IsNullOrEmpty(sCameraLookupPath) && Directory.Exists(sCameraLookupPath))
                aPaths.Add(sCameraLookupPath);
            else
                aPaths.Add(Jalrono.Net.Path.GetCameraDriverPathPre31());

			// find the right files
			List<FileInfo> aFileInfos = new List<FileInfo>();
			foreach (var sPath in aPaths)
			{
				_StatusInfo("Searching '" + sPath + "' for camera and grabber libraries...", 0);
				DirectoryInfo di = new DirectoryInfo(sPath);
                if (!di.Exists)
                {
                    _StatusInfo("Directory does not exist", 1);
                    continue;
                }
				FileInfo[] aFiles = di.GetFiles("Jalrono.CameraNet.*.dll");
				int iNumFiles = aFiles.Length;
				if (iNumFiles == 0) {
                    _StatusInfo("Directory is empty", 1);
					continue;
                }
				else {
                    _StatusInfo(string.Format("{0} files found", iNumFiles), 1);
					aFileInfos.AddRange(aFiles);
				}
			}
			_StatusInfo("Filter DLL files...", 0);
			List<DeviceDLL> aDLLs = new List<DeviceDLL>();
			foreach (FileInfo fi in aFileInfos)
			{
				// DeviceDLL derives version, architecture, configuration and model from the file
				// name.
				DeviceDLL device = new DeviceDLL(fi); // Extract info from file name
				// Keeps builds with major version 3 or higher, x64, and either no configuration
				// suffix or MTDLLD; for example an x86 build or a version 2 build is dropped here.
				if (device.FileVersion.Major >= 3)
					if (device.Architecture == "x64")
						if (device.Configuration == "" || device.Configuration == "MTDLLD")
							aDLLs.Add(device);
			}

            // remove dll files which are superseded by new drivers
            foreach (DeviceDLL device in aDLLs)
                foreach (DeviceDLL deviceOther in aDLLs)
                    if (device.DeviceModel == deviceOther.DeviceModel)
                    {
                        // Each DLL is compared with every DLL of the same model, itself included,
                        // so both rules run independently. A build with a configuration suffix is
                        // dropped whenever a plain build of that model with the same or a higher
                        // version exists.
                        if (device.Configuration != "" && deviceOther.Configuration == "" && !(deviceOther.FileVersion < device.FileVersion))
                            device.DontUse   = true;
                        // Example: plain 3.1 and MTDLLD 3.2 of one model; the plain build is
                        // dropped as older, and the MTDLLD build stays because the plain one is
                        // lower. With plain 3.2 and MTDLLD 3.2, the MTDLLD build is dropped by the
                        // rule above.
                        if (device.FileVersion < deviceOther.FileVersion)
                            device.DontUse = true;
                    }

			// Superseded entries remain in the list with DontUse set, and the caller skips them.
			return aDLLs;
		}

		#region Private Methods
        private void _OnStatusMessage(Jalrono.Net.EStatusSource eSource, Jalrono.Net.EStatusMessage eMsg, string sSourceName, string sMessage, int iValue)
		{
			 // The handler is copied before the null test, so an unsubscribe on another thread
			 // between test and call cannot invoke null.
			 var tmpHandler2 = m_xStatusMessageHandler;
			 if (tmpHandler2 != null)
                tmpHandler2(eSource, eMsg, sSourceName, sMessage, iValue);
		}
		/// <summary>
		/// The level is passed as the handler's integer value, with the source name fixed to
		/// "Camera Server".
		/// </summary>
		private void _StatusInfo(string sMessage, int iLevel)
		{
            var tmpHandler2 = m_xStatusMessageHandler;
            if (tmpHandler2 != null)
                tmpHandler2(Jalrono.Net.EStatusSource.Unknown, Jalrono.Net.EStatusMessage.Info, "Camera Server", sMessage, iLevel);
		}
        private void _StatusError(string sMessage, int iLevel)
        {
            var tmpHandler2 = m_xStatusMessageHandler;
            if (tmpHandler2 != null)
                tmpHandler2(Jalrono.Net.EStatusSource.Unknown, Jalrono.Net.EStatusMessage.Error, "Camera Server", sMessage, iLevel);
        }

        /// <summary>
        /// Turns both null-terminated native strings into managed strings and casts the native IDs
        /// to the managed enums by numeric value before raising the event.
        /// </summary>
        private unsafe void _OnNativeStatusMessage(EStatusSource.ID eSource, EStatusMessage.ID eMsg, sbyte* pcSourceName, sbyte* pcMessage, int iValue, void* pvContext)
        {
            string sMessage = new string(pcMessage);
            string sName = new string(pcSourceName);
            var tmpHandler2 = this.m_xStatusMessageHandler;
            if (tmpHandler2 != null)
                tmpHandler2((Jalrono.Net.EStatusSource) eSource, (Jalrono.Net.EStatusMessage) eMsg, sName, sMessage, iValue);
        }

		void _C_CamerasDiscover()
		{
			// The list is rebuilt on each discovery, so repeated calls do not pile up devices.
			m_lDevicesCams = new List<Device>(0);
            foreach (DeviceDLL aDriver in m_lDeviceDriverCams)
			{
				_StatusInfo("Initialize " + aDriver.Filename + " device driver", 0);
                try
                {
                    // A driver whose Initialize throws is reported and skipped; its connectors are
                    // not queried and it is not released here.
                    aDriver.DeviceDriver.Initialize();
                }
                catch (Jalrono.Net.RxException e)
                {
                    _StatusError("Error:\n" + e.ToString(), 1);
                    continue;
                }
                catch (Exception e)
                {
                    _StatusError("Error:\n" + e.ToString(), 1);
                    continue;
                }

				List<IDeviceConnector> aConnectors = aDriver.DeviceDriver.GetDeviceConnectors();
				if (aConnectors.Count > 0)
				{
					_StatusInfo("The following device connectors have been found:", 1);
                    foreach(IDeviceConnector c1 in aConnectors)
						_StatusInfo(string.Format("- {0}", c1.ConnectorName), 2);
					_StatusInfo("Discovering devices", 1);
				}
				else {
					_StatusInfo("This device driver doesn't have device connectors", 1);
				}

				// enumerate all device connectors
				int iNumCamFound = 0;
				foreach (IDeviceConnector c in aConnectors)
				{
					if (c.Type == EConnectorType.CameraLinkGrabber && m_lDevicesGrab.Count == 0)
						continue; // don't work with "CameraLinkGrabber" if no supported frame grabber is installed

					// A connector is initialized only when its discovery step returns more than
					// zero, and the initialize step's return value is added to the count.
					if (_C_CamerasDiscoverConnector(aDriver, c) > 0)
						iNumCamFound += _C_CamerasInitialize(aDriver, c);
				}

				_StatusInfo(string.Format("{0} device(s) found", iNumCamFound), 1);
				if (iNumCamFound <= 0) // if no cameras were found, we shutdown this device driver
					aDriver.DeviceDriver.ReleaseDriver();
			}
		}
		#endregion

		#region IDisposable Members

    /// <summary>
    /// Both branches call _Release, so release runs the same whether bManaged is true or false; the
    /// attribute lets corrupted-state exceptions be caught within this method on .NET Framework.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool bManaged)
    {
        if (bManaged)
            _Release();
        else
            _Release();
    }
    public void Dispose()
    {
        // Finalization is suppressed after the release so the garbage collector does not finalize
        // the object again.
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
    #region Release
    /// <summary>
    /// Another entry point that runs the same release as Dispose.
    /// </summary>
    private void _Destroy()
    {
        _Release();
    }
    #endregion
  }
}
