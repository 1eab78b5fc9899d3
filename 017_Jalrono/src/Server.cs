/*
 * Loads driver assemblies from a directory, creates each one's exported DeviceDriver type, and
 * uses the drivers' connectors to discover devices and wrap them as IDevice objects.
 * InitializeDriverFiles fills the camera-driver and grabber-driver lists, and it has to run before
 * DiscoverDevices, which walks those lists. DiscoverDevices fills m_lDevicesGrab first, because
 * the Camera Link steps that follow use a camera's GrabberBoardID as an index into that list.
 * GetDevice and DeviceCount read only the camera device list, while ReleaseDevices and Clear tear
 * down all four lists. Progress and errors go out through the StatusMessage event, and connectors
 * and devices are subscribed to OnStatusMessage so their own messages are forwarded through it.
 */
using System;
using System.Collections.Generic;

namespace Jalrono
{
namespace Camera
{
namespace NET
{
public class Server
{
	/// <summary>
	/// Backing delegate for StatusMessage, which is invoked only through OnStatusMessage.
	/// </summary>
	private Jalrono.ApiLF.NET.StatusMessageHandler statusMessage;

	/// <summary>
	/// Synchronized accessors lock on this instance, so concurrent subscribe and unsubscribe calls
	/// on the same Server run one at a time.
	/// </summary>
	public event Jalrono.ApiLF.NET.StatusMessageHandler StatusMessage
	{
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    add { statusMessage += value; }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	    remove { statusMessage -= value; }
	}
	
	/// <summary>
	/// The lists start empty rather than null, so the discovery and release loops can run before
	/// any driver has been loaded.
	/// </summary>
	public Server()
	{
		m_lDeviceDriverCams = new List<IDeviceDriver>(0);
		m_lDeviceDriverGrab = new List<IDeviceDriver>(0);
		m_lDevicesCams = new List<IDevice>(0);
		m_lDevicesGrab = new List<IDevice>(0);
	}

	/// <summary>
	/// Releases every device and driver, then leaves all four lists empty.
	/// </summary>
	public void Clear()
	{
		ReleaseDevices();
		m_lDeviceDriverCams = new List<IDeviceDriver>(0);
		m_lDeviceDriverGrab = new List<IDeviceDriver>(0);
		m_lDevicesCams = new List<IDevice>(0);
		m_lDevicesGrab = new List<IDevice>(0);
	}
	
	/// <summary>
	/// Returns the number of camera drivers loaded; grabber drivers are loaded as well but not
	/// counted. Because it begins with Clear, calling it again releases everything loaded before.
	/// </summary>
	public int InitializeDriverFiles(string sPath)
	{
		Clear();

		string strPath;
		// A null, empty or missing sPath falls back to the installation path from
		// Jalrono.NET.Path.
		if (!String.IsNullOrEmpty(sPath) && System.IO.Directory.Exists(sPath))
		{
			OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", "Searching '" + sPath + "' directory for camera and grabber libraries...");
			strPath = sPath;
		}
		else
		{
			OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", "Searching 'Dorbemex Shared' directory for camera and grabber libraries...");
			strPath = Jalrono.NET.Path.GetCameraInstallationPath();
		}
		
		// The fallback path is not checked above, so it is tested here, and the method returns 0
		// with no drivers loaded if it is missing.
		System.IO.DirectoryInfo dirCameraDir = new System.IO.DirectoryInfo(strPath);
		if (!dirCameraDir.Exists) {
			OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", "No installed drivers found. Directory does not exist: " + strPath, 1);
			return 0;
		}

		List<DeviceDLL> mydll = new List<DeviceDLL>(0);
		// Both file patterns end in x86.dll, and the list a driver ends up in is decided later by
		// its DriverType, not by which pattern matched it.
		System.IO.FileInfo[] fiCamDLL = dirCameraDir.GetFiles("Jalrono.CameraNet.FG*" + "x86" + ".dll");
		System.IO.FileInfo[] fiGrabDLL = dirCameraDir.GetFiles("Jalrono.CameraNet.Type*" + "x86" + ".dll");
		int iLength = fiCamDLL.Length;

		// Merges the two file arrays into one, with FG files first and Type files after them.
		System.IO.FileInfo[] fiDLLs = new System.IO.FileInfo[fiGrabDLL.Length + iLength];
		Array.Copy(fiCamDLL, fiDLLs, iLength);
		Array.Copy(fiGrabDLL, 0, fiDLLs, fiCamDLL.Length, fiGrabDLL.Length);

		for (int i = 0; i < fiDLLs.Length; i++)
		{
			System.IO.FileInfo fi = fiDLLs[i];

			// Example: a file named Jalrono.CameraNet.FGabc.2.5.x86.dll gives items[2] = FGabc and
			// version 2.5.0.0. This loop is outside the try, so a name whose fourth and fifth
			// parts are not numbers throws out of the method.
			string[] items = fi.Name.Split('.');
			DeviceDLL dll = new DeviceDLL(items[2], fi.FullName);
			dll.FileVersion = new Version(items[3] + "." + items[4] + ".0.0");
			mydll.Add(dll);
		}

		// Any DLL whose Type matches another DLL's with a higher FileVersion is marked DontUse, so
		// only the newest version of each Type is loaded. Equal versions flag neither, so both are
		// loaded.
		foreach (DeviceDLL dll1 in mydll)
		{
			foreach (DeviceDLL dll2 in mydll)
			{
				if ((dll1.Type == dll2.Type) && (dll1.FileVersion < dll2.FileVersion))
				{
					dll1.DontUse = true;
				}
			}
		}

		// Each loading failure is reported and skipped inside the try, so one bad library does not
		// stop the others from loading.
		foreach (DeviceDLL devDLL in mydll)
		{
			if (!devDLL.DontUse)
			{
				OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", "found \"" + devDLL.Filename + "\"", 1);
				try { 
					System.Reflection.Assembly dllAssembly = System.Reflection.Assembly.LoadFrom(devDLL.Filename);
					StatusInfo("--> " + dllAssembly.FullName, 1);
					
					// An assembly that fails VerifyAssembly is reported as an error and never
					// instantiated.
					if (!Jalrono.NET.Security.VerifyAssembly(dllAssembly))
					{
						StatusError("Camera driver is not signed by Dorbemex GmbH", 2);
						continue;
					}
				
					string className = "DeviceDriver";
					System.Type type_Exported = null;
				
					// Matches only the simple type name DeviceDriver, taking the first match in
					// any namespace.
					Type[] mt = dllAssembly.GetExportedTypes();
					for (int j = 0; j < mt.Length; j++)
					{
						System.Type type = mt[j];
						if (type.Name == className)
						{
							type_Exported = type;
							break;
						}
					}
									
					if (type_Exported != null)
					{
						object instance = System.Activator.CreateInstance(type_Exported);
						IDeviceDriver deviceDriver = null;
						deviceDriver = instance as IDeviceDriver;
						if (deviceDriver != null) 
						{
							// Drivers reporting FrameGrabber go to the grabber list, and every
							// other DriverType goes to the camera list.
							if (deviceDriver.DriverType == EDriverType.FrameGrabber)
							{
								m_lDeviceDriverGrab.Add(deviceDriver);
							} 
							else 
							{ 
								m_lDeviceDriverCams.Add(deviceDriver);
							}
						}
						else 
						{
							// Collects the names of the interfaces the type does implement, one
							// per line, for the error message.
							string interfaces = "";
							Type[] mInterfaces = type_Exported.GetInterfaces();
							for (int j = 0; j < mInterfaces.Length; j++) 
							{
								Type type = mInterfaces[j];
								interfaces += ("\n" + type.Name);
							}
							StatusError("\"" + className + "\" does not implement 'Jalrono::Camera::NET::IDeviceDriver'. Implemented interfaces are:" + interfaces, 2);
						}
					}
					else 
					{
						StatusError("No \"" + className + "\". Maybe a non valid library. Exported types are:\n" + string.Join("\n", (object[])dllAssembly.GetExportedTypes()), 2);
					}
				} catch (System.IO.FileNotFoundException ex) {
					// FileNotFoundException is caught first so its FusionLog and FileName, which
					// can show a missing dependency, are included in the report.
					StatusError("Exception reading assembly:\n" + ex.Message + "\n" + ex.FusionLog + "\n" + ex.FileName, 2);
				} catch (Exception ex) {
					StatusError("Exception reading assembly:\n" + ex.ToString(), 2);
				}
			}
		}
		
		// Only camera drivers are counted, even when grabber drivers were loaded.
		return m_lDeviceDriverCams.Count;
	}
	
	/// <summary>
	/// Runs the three discovery passes in a fixed order and returns the number of usable camera
	/// devices, which is also what DeviceCount reports afterwards.
	/// </summary>
	public int DiscoverDevices()
	{
		OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", "Discover and initialize devices");
		
		A_FrameGrabberDiscover();
		
		// The Camera Link pass needs frame grabber devices to attach to, so it is skipped when
		// none were found.
		if (m_lDevicesGrab.Count > 0)
			B_CameraLinkCamerasDiscover();
		
		C_CamerasDiscover();

		OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", "Initializing drivers done");
		return m_lDevicesCams.Count;
	}

    /// <summary>
    /// Releases in this order: camera devices, then each camera driver's connectors and the driver
    /// itself, then grabber devices, then grabber drivers. Each list is replaced by an empty one
    /// once it has been processed.
    /// </summary>
    public unsafe void ReleaseDevices()
    {
        List<IDevice> devices = m_lDevicesCams;
        if (devices != null)
		{
			int counter = 1;
			foreach (IDevice device in devices)
		    {
				string sInfo = "Releasing " + device.DriverName + " device " + Convert.ToString(counter++);
		        OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", sInfo);
		        device.Release();
		    }
		    m_lDevicesCams = new List<IDevice>(0);
		}

        List<IDeviceDriver> deviceDrivers = m_lDeviceDriverCams;
        if (deviceDrivers != null)
		{
			foreach (IDeviceDriver deviceDriver in deviceDrivers)
			{
				// Every connector is released before its driver's ReleaseDriver call.
				foreach (IDeviceConnector deviceConnector in deviceDriver.GetDeviceConnectors())
				{
					string strInfo = "Releasing " + deviceDriver.DriverName + " " + deviceConnector.ConnectorName + " connector";
		            OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strInfo, 1);
					deviceConnector.Release();
				}

                string strInfoDrv = "Releasing " + deviceDriver.DriverName + " device driver";
		        OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strInfoDrv, 2);
				deviceDriver.ReleaseDriver();
			}
			m_lDeviceDriverCams = new List<IDeviceDriver>(0);
		}

        List<IDevice> grabberDevices = m_lDevicesGrab;
        if (grabberDevices != null)
		{
			int counter = 1;
			foreach (IDevice device in grabberDevices)
		    {
				string sInfo = "Releasing " + device.DriverName + " device " + Convert.ToString(counter++);
		        OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", sInfo);
		        device.Release();
		    }
		    m_lDevicesGrab = new List<IDevice>(0);
		}
		
        List<IDeviceDriver> grabDrivers = m_lDeviceDriverGrab;
        if (grabDrivers != null)
		{
			foreach (IDeviceDriver deviceDriver in grabDrivers)
			{
				foreach (IDeviceConnector deviceConnector in deviceDriver.GetDeviceConnectors())
				{
					string strInfo = "Releasing " + deviceDriver.DriverName + " " + deviceConnector.ConnectorName + " connector";
		            OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strInfo, 1);
					deviceConnector.Release();
				}

                string strInfoDrv = "Releasing " + deviceDriver.DriverName + " device driver";
		        OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strInfoDrv, 2);
				deviceDriver.ReleaseDriver();
			}
			m_lDeviceDriverGrab = new List<IDeviceDriver>(0);
		}
    }


    /// <summary>
    /// iID is a zero-based position in m_lDevicesCams, which is the order C_CamerasInitialize added
    /// the devices. Any negative or too-large id throws DeviceInvalidException.
    /// </summary>
    public IDevice GetDevice(int iID)
    {
        List<IDevice> devices = m_lDevicesCams;
        if ((devices != null) && (iID >= 0))
        {
            int iCount = devices.Count;
            if (iID < iCount)
            {
                return m_lDevicesCams[iID];
            }
        }
        throw new DeviceInvalidException();
    }

    /// <summary>
    /// Returns 0 instead of throwing if the camera list is null.
    /// </summary>
    public int DeviceCount
    {
        get
        {
            List<IDevice> devices = m_lDevicesCams;
            int iCount = 0;
            if (devices != null)
            {
                iCount = devices.Count;
            }
            return iCount;
        }
    }
    #region private routines (frame grabber)
    /// <summary>
    /// Its signature matches StatusMessageHandler, which lets connectors and devices subscribe it
    /// directly. Any exception thrown by a subscriber is caught and written to the console, so
    /// discovery and release continue.
    /// </summary>
    private void OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource eSource, Jalrono.ApiLF.NET.EStatusMessage eMsg, string sSourceName, string sMessage, int iValue = 0)
	{
	    try {
	        if (this.statusMessage != null)
	            this.statusMessage(eSource, eMsg, sSourceName, sMessage, iValue);
	    } catch (Exception e) {
            System.Console.WriteLine("-----------------\n\nACHTUNG: {0}\n\n-----------------", e.Message);
        }
    }

	/// <summary>
	/// Shortcuts that fill in the server source and name. StatusInfo sends Information and
	/// StatusError sends Error.
	/// </summary>
	private void StatusInfo(string sMessage, int iLevel = 0)
	{
		OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", sMessage, iLevel);
	}

	private void StatusError(string sMessage, int iLevel = 0)
	{
		OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", sMessage, iLevel);
	}
	
	/// <summary>
	/// Rebuilds m_lDevicesGrab from the grabber drivers. A driver that fails Initialize is skipped.
	/// A connector that throws or finds nothing is released. A driver that yields no devices is
	/// released as well.
	/// </summary>
	private unsafe void A_FrameGrabberDiscover()
	{
		m_lDevicesGrab = new List<IDevice>(0);
		foreach (IDeviceDriver driverGrab in m_lDeviceDriverGrab)
		{
			string strInfo = "Initializing " + driverGrab.DriverName + " device driver";
			OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strInfo, 1);
			try {
				driverGrab.Initialize();
			} catch (Exception e) {
				string strError = "Error:\n" + e.ToString();
				OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strError, 1);
				continue;
			}

			int iCreatedDrivers = 0;
			foreach (IDeviceConnector deviceConnector in driverGrab.GetDeviceConnectors())
			{
				string strInfo2 = "Discovering " + deviceConnector.ConnectorName + " frame grabber";
				OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strInfo2, 2);
				// Forwards the connector's own status messages to this server's subscribers.
				deviceConnector.StatusMessage += OnStatusMessage;
				int iFrameGrabber = 0;
				try {
					iFrameGrabber = deviceConnector.DiscoverDevices();
				} catch (Exception e) {
					deviceConnector.Release();
					string strResult = "Error:\n" + e.Message;
					OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strResult, 3);
					continue;
				}
				// A zero or negative count means no grabbers, so the connector is released right
				// away.
				if (iFrameGrabber <= 0) {
					deviceConnector.Release();
					OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", "No frame grabber found", 3);
					continue;
				}
				
				string strText = Convert.ToString(iFrameGrabber) + " frame grabber found";
				OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strText, 3);
				
				int iCountValid = 0;
				// Creates one native device per reported grabber. The position each device gets in
				// m_lDevicesGrab becomes its grabber id; for example, two grabbers on the first
				// connector become ids 0 and 1.
				for (int j = 0; j < iFrameGrabber; j++) 
				{
					INativeDevice* native = driverGrab.CreateNativeDevice(deviceConnector);
					
					if (native == null) 
					{
						string strText2 = "Can't create native device for frame grabber " + Convert.ToString(j);
						OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strText2, 2);
						continue;
					}
					
					IDevice grabberDevice = new DeviceFrameGrabber(native);
					
					if (grabberDevice != null) 
					{																
						m_lDevicesGrab.Add(grabberDevice);
						iCountValid++;
					} 
					else 
					{
						string strText3 = "Can't create .NET device for frame grabber " + Convert.ToString(j);
						OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strText3, 2);
					}
				}
				// A connector that produced no usable device is released, while the other
				// connectors of the same driver stay open.
				if (iCountValid <= 0) 
					deviceConnector.Release();
				
				iCreatedDrivers += iCountValid;
			}
			// The driver stays loaded only if at least one of its connectors produced a grabber
			// device.
			if (iCreatedDrivers <= 0)
				driverGrab.ReleaseDriver();
		}
	}
    #endregion
    #region private routines (camera link)
    /// <summary>
    /// Runs only the CamLink connectors of each camera driver so that grabbers learn which cameras
    /// are attached. The cameras created here are not added to m_lDevicesCams.
    /// </summary>
    private void B_CameraLinkCamerasDiscover()
	{
		int iCreatedCamLinkDevices = 0;
		foreach (IDeviceDriver deviceDriver in m_lDeviceDriverCams)
		{
			string strInfo = "Initialize " + deviceDriver.DriverName + " camera link cameras";
			OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strInfo, 1);
			try {
				deviceDriver.Initialize();
			} catch (Exception e) {
				string strError = "Error:\n" + e.ToString();
				OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strError, 1);
				continue;
			}
			
			foreach (IDeviceConnector deviceConnector in deviceDriver.GetDeviceConnectors()) 
			{
				// Connectors of any other type are left alone here and handled by
				// C_CamerasDiscover.
				if (deviceConnector.Type == EConnectorType.CamLink) 
				{
					deviceConnector.StatusMessage += OnStatusMessage;
					
					string strInfo2 = "Discovering " + deviceConnector.ConnectorName + " camera link cameras";
					OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strInfo2, 2);
					int iCameraLinkCams = 0;
					try {
						iCameraLinkCams = deviceConnector.DiscoverDevices();
					} catch (Exception e) {
						deviceConnector.Release();
						string strResult = "Error:\n" + e.ToString();
						OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strResult, 3);
						continue;
					}
					
					if (iCameraLinkCams <= 0) {
						deviceConnector.Release();
						OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", "No camera link cameras found", 3);
						continue;
					}

                    string strText = Convert.ToString(iCameraLinkCams) + " camera link cameras found";
                    OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strText, 3);
                    // The connector is released after its cameras are initialized, whether or not
                    // any of them succeeded.
                    iCreatedCamLinkDevices += B_CameraLinkCamerasInitialize(deviceDriver, deviceConnector);
                    deviceConnector.Release();
                }
			}
            // Every camera driver is released here, even one with cameras found, so
            // C_CamerasDiscover must call Initialize on it again.
            deviceDriver.ReleaseDriver();
		}

		// Grabbers are initialized with their list position as the id, and only once at least one
		// Camera Link camera was created.
		if (iCreatedCamLinkDevices > 0) 
		{
			for (int iFrameGrabberId = 0; iFrameGrabberId < m_lDevicesGrab.Count; iFrameGrabberId++)
				m_lDevicesGrab[iFrameGrabberId].Initialize(iFrameGrabberId, false);
		}
	}
	
	/// <summary>
	/// Returns how many cameras were initialized and recorded on their grabber. The IDevice objects
	/// themselves are not stored anywhere.
	/// </summary>
	private unsafe int B_CameraLinkCamerasInitialize(IDeviceDriver deviceDriver, IDeviceConnector deviceConnector)
	{
		// This function creates and initializes a driver (which is a compound object of native code device and .Net device)
		// according to the number of cameras found by the manager.
		// 
		// \return the number of created cameras

		int iCreatedCount = 0;
		for (int iNo = 0; iNo < deviceConnector.DeviceCount; iNo++)
		{
			string strInitCameraText = string.Format ("Initializing {0} device {1}", deviceDriver.DriverName, iNo + 1);
			OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strInitCameraText, 1);
			INativeDevice* native = deviceDriver.CreateNativeDevice(deviceConnector);
			if (native == null)
			{
				string strText = "Can't create native device for camera link camera " + Convert.ToString(iNo);
				OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strText, 2);
				continue;
			}
		
			IDevice device = new DeviceCameraLink(native);					
            if (device == null) 
            {
                string strText = "Can't create .NET device for camera link camera " + Convert.ToString(iNo);
                OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strText, 2);
                continue;
            }
            
            try {
                device.StatusMessage += OnStatusMessage;
                device.Initialize(iNo, true);

                int iFrameGrabberId = 0;
                // GrabberBoardID is used as a position in m_lDevicesGrab. An id out of range, or
                // an entry that is not an IDeviceFrameGrabber, throws and ends up in the general
                // catch below.
                device.GetProperty(EProperty.GrabberBoardID, ref iFrameGrabberId);
				string sModel = null;
				device.GetProperty(EProperty.InternalModelName, ref sModel);
                (m_lDevicesGrab[iFrameGrabberId] as IDeviceFrameGrabber).SetCameraInfo("M", sModel, deviceDriver.DriverName);

                iCreatedCount++;
            } catch (CameraException e) {
                // release camera in failed state
                try {
                    // Only a CameraException releases the device. Its own release error is
                    // reported before the original exception.
                    device.Release();
                } catch (Exception ex) {
                    string strErrorCamRel = "Error initializing camera: " + ex.ToString();
                    OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strErrorCamRel, 2);
                }
                
                string strErrorCam = "Error initializing camera: " + e.ToString();
                OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strErrorCam, 2);
                continue;
            } catch (Exception e) {
                // Any other exception is reported without releasing the device, and that camera is
                // not counted.
                string strError = "Error initializing camera: " + e.ToString();
                OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strError, 2);
                continue;
            }
			OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", "Successfully done", 2);
                                
		}
		return iCreatedCount;
	}
	#endregion
    #region private routines (cameras)
	/// <summary>
	/// Rebuilds m_lDevicesCams from every camera driver, including non-CamLink connectors, and
	/// initializes each driver again after the Camera Link pass released it.
	/// </summary>
	private void C_CamerasDiscover()
	{
		m_lDevicesCams = new List<IDevice>(0);
		foreach (IDeviceDriver deviceDriver in m_lDeviceDriverCams)
		{
			string strInfo = "Initialize " + deviceDriver.DriverName + " device driver";
			OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strInfo, 0);
			try {
				deviceDriver.Initialize();
			} catch (Exception e) {
				string strError = "Error:\n" + e.ToString();
				OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strError, 1);
				continue;
			}
			
			int iCreatedDevices = 0;
			foreach (IDeviceConnector deviceConnector in deviceDriver.GetDeviceConnectors())
			{
                // CamLink connectors are skipped when no grabber exists, because their cameras
                // would have no grabber to be wired to.
                if (deviceConnector.Type == EConnectorType.CamLink)
                    if (m_lDevicesGrab.Count == 0)
                        continue;

				deviceConnector.StatusMessage += OnStatusMessage;
				
				string strInfo2 = "Discovering " + deviceConnector.ConnectorName + " devices";
				OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strInfo2, 1);
				
				int iDevice = 0;
				try {
					iDevice = deviceConnector.DiscoverDevices();
				} catch (Exception e) {
					string strResult = "Error:\n" + e.ToString();
					OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strResult, 2);
					continue;
				}
				
				if (iDevice <= 0) {
					OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", "No devices found", 2);
					continue;
				}
				
				string strText = Convert.ToString(iDevice) + " devices found";
				OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strText, 2);
				
				// Unlike in the grabber and Camera Link passes, connectors here are not released
				// when discovery throws or finds nothing.
				iCreatedDevices += C_CamerasInitialize(deviceDriver,deviceConnector);
			}
			
			// A driver that produced no devices on any connector is released. Drivers that did
			// produce devices stay loaded until ReleaseDevices.
			if (iCreatedDevices <= 0)
				deviceDriver.ReleaseDriver();
		}
	}

	/// <summary>
	/// Returns the number of devices added to m_lDevicesCams for this connector. Every device that
	/// fails is released and left out.
	/// </summary>
	private unsafe int C_CamerasInitialize(IDeviceDriver deviceDriver, IDeviceConnector deviceConnector)
    {
        // This function creates and initializes a driver (which is a compound object of native code device and .Net device)
        // according to the number of cameras found by the manager.
        // 
        // \return the number of created cameras

        int iCreatedCount = 0;
		for (int iNo = 0; iNo < deviceConnector.DeviceCount; iNo++)
        {
			string sMsgInitializing = string.Format("Initializing {0} device {1}", deviceDriver.DriverName, iNo + 1);
			OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", sMsgInitializing);
			IDevice device;
			INativeDevice* native = deviceDriver.CreateNativeDevice(deviceConnector);
			// The connector type chooses the wrapper class: CamLink gets DeviceCameraLink, and
			// every other type gets Device.
			if(deviceConnector.Type == EConnectorType.CamLink) 
				device = new DeviceCameraLink(native);
			else 
				device = new Device(native);					
            
            bool fail = false;
            try {
                device.StatusMessage += OnStatusMessage;
                device.Initialize(iNo, true);
                // DriverName is set after Initialize, so it is not set on a device whose
                // Initialize throws.
                device.DriverName = deviceDriver.DriverName;

                // Links a Camera Link camera and its grabber in both directions. The grabber is
                // chosen by GrabberBoardID, which is a position in m_lDevicesGrab.
                var cam = device as IDeviceCameraLink;
                if (cam != null) {
                    int iFrameGrabberId = 0;
                    device.GetProperty(EProperty.GrabberBoardID, ref iFrameGrabberId); // on camera link cameras this value identifies the frame grabber id
                    var grabber = m_lDevicesGrab[iFrameGrabberId] as IDeviceFrameGrabber;
                    
                    cam.SetFrameGrabber(m_lDevicesGrab[iFrameGrabberId]);
                    
                    grabber.SetCamera(device.GetNative());
                }
            }
            catch (Jalrono.Camera.NET.CameraTypeMismatchException) {
                // A type mismatch is reported as Information, not Error, but the device is still
                // released and skipped.
                fail = true;
                string strError = "Camera's type does not match";
                OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", strError, 1);
            } catch (Exception e) {
                fail = true;
                string strError = "Error initializing camera: " + e.ToString();
                OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strError);
            }
            // Release happens outside the catch blocks, so both failure paths share it. An
            // exception from Release is only reported.
            if (fail) {
                try { 
                    device.Release();
                } catch (Exception e) {
                    string strError = "Error releasing camera after failed initialization: " + e.ToString();
                    OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Error, "Camera Server", strError);
                }
                continue;
            }

            // Only devices that initialized without error are added, so GetDevice positions count
            // successful devices only.
            m_lDevicesCams.Add(device);
            iCreatedCount++;
			OnStatusMessage(Jalrono.ApiLF.NET.EStatusSource.Server, Jalrono.ApiLF.NET.EStatusMessage.Information, "Camera Server", "Successfully done", 1);
        }
        return iCreatedCount;
    }
    #endregion					

    /// <summary>
    /// Drivers whose DriverType is anything but FrameGrabber. They are used by both camera passes.
    /// </summary>
    private List<IDeviceDriver> m_lDeviceDriverCams;
	/// <summary>
	/// Drivers whose DriverType is FrameGrabber. They are used only by A_FrameGrabberDiscover and
	/// ReleaseDevices.
	/// </summary>
	private List<IDeviceDriver> m_lDeviceDriverGrab;
	/// <summary>
	/// Usable camera devices, listed in the order they were created. GetDevice indexes into this
	/// list.
	/// </summary>
	private List<IDevice> m_lDevicesCams;
	/// <summary>
	/// Frame grabber devices. A device's position here is the id it is initialized with and the
	/// GrabberBoardID that cameras use to find it.
	/// </summary>
	private List<IDevice> m_lDevicesGrab;
}

}
}
}
