/*
 * Loads camera and frame-grabber driver assemblies from a directory, creates each one's exported
 * DeviceDriver type, and then discovers devices through those drivers. Four lists hold the state:
 * grabber drivers, camera drivers, grabber devices and camera devices. InitializeDriverFiles fills
 * the two driver lists, and DiscoverDevices then fills the device lists in three phases: grabbers
 * first, then camera-link cameras on those grabbers, then all cameras. GetDevice and DeviceCount
 * read the camera device list, and ReleaseDevices (also called by Clear) releases devices,
 * connectors and drivers and empties the lists. Progress and errors go out through the
 * StatusMessage event via OnStatusMessage, which is also subscribed to every connector and device
 * so their own messages are forwarded.
 */
using System;
using System.Collections.Generic;
using Jalrono.NET;
using Rx.ApiLF.NET;
using System.IO;
using System.Reflection;

namespace Jalrono.Camera.NET
{
	/// <summary>Server class</summary>
    public partial class Server
	{
        /// <summary>
        /// Drivers whose DriverType is anything other than FrameGrabber; both the camera-link phase
        /// and the general camera phase of DiscoverDevices iterate this list.
        /// </summary>
        private List<IDeviceDriver> m_lDeviceDriverCams;
        /// <summary>
        /// Drivers reporting EDriverType.FrameGrabber; only A_FrameGrabberDiscover initializes them
        /// and asks them for devices.
        /// </summary>
        private List<IDeviceDriver> m_lDeviceDriverGrab;
        /// <summary>
        /// Cameras that passed C_CamerasInitialize, in discovery order; GetDevice uses the
        /// zero-based position in this list as the device id.
        /// </summary>
        private List<IDevice> m_lDevicesCams;
        /// <summary>
        /// Grabber devices in creation order; cameras report a GrabberBoardID that is used as an
        /// index into this list, so the order of adding in A_FrameGrabberDiscover decides which
        /// grabber a camera is linked to.
        /// </summary>
        private List<IDevice> m_lDevicesGrab;

        //-----------------------------------------------------------------------
        /// <summary>constructor</summary>
		public Server()
		{
            // The lists start empty rather than null, so ReleaseDevices, DeviceCount and the
            // discovery loops can run before any driver is loaded.
            m_lDeviceDriverCams = new List<IDeviceDriver>(0);
            m_lDeviceDriverGrab = new List<IDeviceDriver>(0);
            m_lDevicesCams = new List<IDevice>(0);
            m_lDevicesGrab = new List<IDevice>(0);
		}

        //-----------------------------------------------------------------------
        private StatusMessageHandler m_statusMessageHandler;
        /// <summary>Message message</summary>
        public event StatusMessageHandler StatusMessage
        {
            // Synchronized on an instance accessor locks the Server instance, so concurrent
            // subscribe and unsubscribe calls cannot lose a handler in the read-combine-write
            // sequence.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Combining with a null field returns the added handler itself, so the first
                // subscription needs no special case.
                m_statusMessageHandler = (StatusMessageHandler)System.Delegate.Combine(m_statusMessageHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removing the last remaining handler leaves the field null, which the raising
                // code has to tolerate.
                m_statusMessageHandler = (StatusMessageHandler)System.Delegate.Remove(m_statusMessageHandler, value);
            }
        }

        //-----------------------------------------------------------------------
        /// <summary>clear the server</summary>
        public void Clear()
        {
            // release all
            this.ReleaseDevices();

            // drop memory
            m_lDeviceDriverCams = new List<IDeviceDriver>(0);
            // These lists are already reset by ReleaseDevices; assigning fresh lists again makes
            // the emptied state independent of whether the release loops completed.
            m_lDeviceDriverGrab = new List<IDeviceDriver>(0);
            m_lDevicesCams = new List<IDevice>(0);
            m_lDevicesGrab = new List<IDevice>(0);
        }

        //-----------------------------------------------------------------------
        /// <summary>initialize all installed driver files</summary>
        public int InitializeDriverFiles(string sPath)
        {
            // Clearing first releases any drivers and devices from an earlier load, so calling
            // this twice does not keep old drivers alive; devices have to be discovered again
            // afterwards.
            Clear();

            // string which dir we look at
            string sSearchPath;
            // A null, empty or nonexistent path falls back to the installation path returned by
            // Jalrono.NET.Path.GetCameraInstallationPath.
            if (!string.IsNullOrEmpty(sPath) && System.IO.Directory.Exists(sPath))
            {
                string sSearchMsg = "Searching '" + sPath + "' directory for camera and grabber libraries...";
                this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sSearchMsg, 0);
                sSearchPath = sPath;
            }
            else
            {
                string sSharedMsg = "Searching 'Dorbemex Shared' directory for camera and grabber libraries...";
                this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sSharedMsg, 0);
                sSearchPath = Jalrono.NET.Path.GetCameraInstallationPath();
            }
            DirectoryInfo dirInfo = new DirectoryInfo(sSearchPath);
            // The fallback path is checked too; if it is missing, the method returns 0 with both
            // driver lists left empty by Clear.
            if (!dirInfo.Exists)
            {
                string sMissingMsg = "No installed drivers found. Directory does not exist: " + sSearchPath;
                this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sMissingMsg, 1);
                return 0;
            }

            // add all files
            List<DeviceDLL> lDlls = new List<DeviceDLL>(0);
            // Only 64-bit driver files match; for example "Rx.CameraNet.FGAbc.1.2x64.dll" matches
            // this grabber pattern and "Rx.CameraNet.TypeAbc.1.2x64.dll" matches the camera
            // pattern.
            string sGrabberPattern = "Rx.CameraNet.FG*" + "x64" + ".dll";
            string sCameraPattern = "Rx.CameraNet.Type*" + "x64" + ".dll";
            FileInfo[] aGrabberFiles = dirInfo.GetFiles(sGrabberPattern);
            FileInfo[] aCameraFiles = dirInfo.GetFiles(sCameraPattern);
            int iGrabberCount = aGrabberFiles.Length;

            // Grabber files are placed first and camera files after them, so within the loading
            // loop grabber drivers are created before camera drivers, and each group keeps the
            // order GetFiles returned.
            FileInfo[] aAllFiles = new FileInfo[aCameraFiles.Length + iGrabberCount];
            Array.Copy(aGrabberFiles, aAllFiles, iGrabberCount);

            // based on filenames, make a proposal
            Array.Copy(aCameraFiles, 0, aAllFiles, aGrabberFiles.Length, aCameraFiles.Length);
            for (int iFile = 0; iFile < aAllFiles.Length; iFile++)
            {
                FileInfo fileInfo = aAllFiles[iFile];
                char[] aSeparators = new char[] { '.' };
                // Splitting "Rx.CameraNet.FGAbc.1.2x64.dll" on '.' gives Rx, CameraNet, FGAbc, 1,
                // 2x64, dll; a name with fewer than five parts makes the indexing below throw, and
                // this loop has no try, so the exception leaves the method.
                string[] aParts = fileInfo.Name.Split(aSeparators);
                DeviceDLL deviceDll = new DeviceDLL(aParts[2], fileInfo.FullName);
                deviceDll.FileVersion = new Version(aParts[3] + "." + aParts[4].Replace("x64", "") + ".0.0");
                lDlls.Add(deviceDll);
            }

            // look for different version of the same driver, choose the newest
            foreach (DeviceDLL dllA in lDlls)
            {
                // Each entry is compared with every entry of the same Type; if any of them has a
                // higher FileVersion, the entry is marked DontUse. With 1.2 and 1.3 of the same
                // Type, 1.2 is marked. Two files with equal versions are both kept and both
                // loaded.
                foreach (DeviceDLL dllB in lDlls)
                {
                    if (dllA.Type == dllB.Type)
                    {
                        if (dllA.FileVersion < dllB.FileVersion)
                        {
                            dllA.DontUse = true;
                        }
                    }
                }
            }

            // process driver list
            foreach (DeviceDLL dll in lDlls)
            {
                // Only entries that survived the version comparison are loaded; skipped older
                // versions produce no message.
                if (!dll.DontUse)
                {
                    string sFoundMsg = "found \"" + dll.Filename + "\"";
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sFoundMsg, 1);
                    try
                    {
                        // open dll
                        Assembly assembly = Assembly.LoadFrom(dll.Filename);
                        // The loaded assembly's full name is logged at level 1, under the "found"
                        // line.
                        StatusInfo("--> " + assembly.FullName, 1);

                        // verify signing
                        if (!Jalrono.NET.Security.VerifyAssembly(assembly))
                        {
                            // The assembly remains loaded in the process after LoadFrom; continue
                            // only skips creating its driver and moves on to the next file.
                            StatusError("Camera driver is not signed by Dorbemex GmbH", 2);
                            continue;
                        }

                        // get type
                        string sTypeName = "DeviceDriver";
                        Type driverType = null;
                        // The first exported type whose simple Name is "DeviceDriver" is taken,
                        // whatever namespace it is in; later matches are ignored because of the
                        // break.
                        Type[] aTypes = assembly.GetExportedTypes();
                        for (int iType = 0; iType < aTypes.Length; iType++)
                        {
                            Type type = aTypes[iType];
                            if (type.Name == sTypeName)
                            {
                                driverType = type;
                                break;
                            }
                        }
                        if (driverType != null)
                        {
                            // creat instance
                            object instance = Activator.CreateInstance(driverType);
                            IDeviceDriver driver = null;
                            // The as-cast yields null when the created object does not implement
                            // IDeviceDriver, which leads to the diagnostic branch that lists what
                            // the type does implement.
                            driver = instance as IDeviceDriver;

                            if (driver != null)
                            {
                                // Any DriverType other than FrameGrabber is stored as a camera
                                // driver.
                                if (driver.DriverType == EDriverType.FrameGrabber)
                                {
                                    m_lDeviceDriverGrab.Add(driver);
                                }
                                else
                                {
                                    m_lDeviceDriverCams.Add(driver);
                                }
                            }
                            else
                            {
                                // Interface names are collected one per line so that the error
                                // message shows all of them.
                                string sInterfaces = "";
                                Type[] aInterfaces = driverType.GetInterfaces();
                                for (int iInterface = 0; iInterface < aInterfaces.Length; iInterface++)
                                {
                                    Type iface = aInterfaces[iInterface];
                                    sInterfaces += "\n" + iface.Name;
                                }
                                StatusError("\"" + sTypeName + "\" does not implement 'Rx::Camera::NET::IDeviceDriver'. Implemented interfaces are:" + sInterfaces, 2);
                            }
                        }
                        else
                        {
                            // The cast to object[] selects the Join overload that calls ToString
                            // on each Type, which gives the types' full names.
                            string sTypes = string.Join("\n", (object[])assembly.GetExportedTypes());
                            StatusError("No \"" + sTypeName + "\". Maybe a non valid library. Exported types are:\n" + sTypes, 2);
                        }
                    }
                    catch (FileNotFoundException exFileNotFound)
                    {
                        // FusionLog carries the assembly binding log when one was recorded; a null
                        // value just adds an empty line to the concatenated message.
                        StatusError("Exception reading assembly:\n" + exFileNotFound.Message + "\n" + exFileNotFound.FusionLog + "\n" + exFileNotFound.FileName, 2);
                    }
                    catch (Exception ex)
                    {
                        // Any other failure from loading, the signature check, CreateInstance or
                        // reading DriverType is logged, and the loop continues with the next file.
                        StatusError("Exception reading assembly:\n" + ex.ToString(), 2);
                    }
                }
            }

            // Only camera drivers are counted, so a directory containing only grabber drivers
            // returns 0 even though drivers were loaded.
            return m_lDeviceDriverCams.Count;
        }

        //-----------------------------------------------------------------------
        /// <summary>find and initialize all cameras</summary>
        public int DiscoverDevices()
		{
            // The phases must run in this order: grabbers first, because both camera phases index
            // m_lDevicesGrab by the board id a camera reports, and the camera-link phase runs only
            // when at least one grabber device was created.
            this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", "Discover and initialize devices", 0);

            // discover and initialize the frame grabber boards
            this.A_FrameGrabberDiscover();

            // other boards do not need to be discovered; camera types do not need to be validated!
            if (m_lDevicesGrab.Count > 0)
            {
                // for camera link boards discover cameras
                this.B_CameraLinkCamerasDiscover();
            }

            // discover and initialize the cameras
            this.C_CamerasDiscover();

            this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", "Initializing drivers done", 0);
            // The result is the number of usable cameras, which is the same value DeviceCount
            // returns right afterwards.
            return m_lDevicesCams.Count;
        }

        //-----------------------------------------------------------------------
        /// <summary>release all devices</summary>
        public void ReleaseDevices()
		{
            List<IDeviceDriver> lDriverCams;
            // Releasing runs in a fixed order: camera devices, then camera connectors and drivers,
            // then grabber devices, then grabber connectors and drivers, so cameras are released
            // before the grabbers they were linked to.
            List<IDevice> lDevicesCams = this.m_lDevicesCams;
            if (lDevicesCams != null)
            {
                int iCamNumber = 1;
                foreach (IDevice camDevice in lDevicesCams)
                {
                    // The number is captured before the increment so that messages count devices
                    // from 1 instead of 0.
                    int iCurrentCam = iCamNumber;
                    iCamNumber++;
                    string sCamMsg = "Releasing " + camDevice.DriverName + " device " + Convert.ToString(iCurrentCam);
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sCamMsg, 0);
                    camDevice.Release();
                }
                // The list is replaced only after every device in it was released; a Release that
                // throws leaves the old list in place and stops the rest of this method.
                this.m_lDevicesCams = new List<IDevice>(0);
            }
            lDriverCams = this.m_lDeviceDriverCams;
            if (lDriverCams != null)
            {
                foreach (IDeviceDriver camDriver in lDriverCams)
                {
                    // Each driver's connectors are released before the driver itself.
                    foreach (IDeviceConnector camConnector in camDriver.GetDeviceConnectors())
                    {
                        string sConnectorMsg = "Releasing " + camDriver.DriverName + " " + camConnector.ConnectorName + " connector";
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sConnectorMsg, 1);
                        camConnector.Release();
                    }
                    string sDriverMsg = "Releasing " + camDriver.DriverName + " device driver";
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sDriverMsg, 2);
                    camDriver.ReleaseDriver();
                }
                // An empty list, not null, keeps later discovery and counting loops working
                // without null checks.
                this.m_lDeviceDriverCams = new List<IDeviceDriver>(0);
            }
            IList<IDevice> lDevicesGrab = this.m_lDevicesGrab;
            if (lDevicesGrab != null)
            {
                int iGrabNumber = 1;
                foreach (IDevice grabDevice in lDevicesGrab)
                {
                    int iCurrentGrab = iGrabNumber;
                    iGrabNumber++;
                    string sGrabMsg = "Releasing " + grabDevice.DriverName + " device " + Convert.ToString(iCurrentGrab);
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sGrabMsg, 0);
                    grabDevice.Release();
                }
                // Emptying the grabber list also invalidates every board id that cameras reported,
                // so cameras must be discovered again after grabbers.
                this.m_lDevicesGrab = new List<IDevice>(0);
            }
            IList<IDeviceDriver> lDriverGrab = this.m_lDeviceDriverGrab;
            if (lDriverGrab != null)
            {
                foreach (IDeviceDriver grabDriver in lDriverGrab)
                {
                    foreach (IDeviceConnector grabConnector in grabDriver.GetDeviceConnectors())
                    {
                        string sGrabConnectorMsg = "Releasing " + grabDriver.DriverName + " " + grabConnector.ConnectorName + " connector";
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sGrabConnectorMsg, 1);
                        grabConnector.Release();
                    }
                    string sGrabDriverMsg = "Releasing " + grabDriver.DriverName + " device driver";
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sGrabDriverMsg, 2);
                    grabDriver.ReleaseDriver();
                }
                // After this, both driver lists are empty, so DiscoverDevices finds no drivers
                // until InitializeDriverFiles runs again.
                this.m_lDeviceDriverGrab = new List<IDeviceDriver>(0);
            }
        }

        //-----------------------------------------------------------------------
        /// <summary>device getter</summary>
        public IDevice GetDevice(int iID)
		{
            List<IDevice> lDevices = this.m_lDevicesCams;
            // Valid ids run from 0 to Count-1; with three cameras, ids 0, 1 and 2 return devices,
            // while 3 or -1 throw DeviceInvalidException.
            if (lDevices != null && iID >= 0)
            {
                int iCount = lDevices.Count;
                if (iID < iCount)
                {
                    return m_lDevicesCams[iID];
                }
            }
            throw new DeviceInvalidException();
        }

        //-----------------------------------------------------------------------
        /// <summary>number of camera devices</summary>
        public int DeviceCount
        {
            get
            {
                List<IDevice> lDevices = this.m_lDevicesCams;
                int iCount;
                // A null list is reported as zero devices rather than causing an exception.
                if (lDevices != null)
                {
                    iCount = lDevices.Count;
                }
                else
                {
                    iCount = 0;
                }
                return iCount;
            }
        }

        //-----------------------------------------------------------------------
        private void OnStatusMessage(EStatusSource eSource, EStatusMessage eMsg, string sSourceName, string sMessage, int iValue)
        {
            // The method is also subscribed to connector and device StatusMessage events, so its
            // parameter list has to stay compatible with those events.
            try
            {
                // Exceptions from raising the event, for example from a subscriber that throws,
                // are caught and written to the console so that loading, discovery and release
                // continue.
                this.raise_StatusMessage(eSource, eMsg, sSourceName, sMessage, iValue);
            }
            catch (Exception ex)
            {
                Console.WriteLine("-----------------\n\nACHTUNG: {0}\n\n-----------------", ex.Message);
            }
        }

        //-----------------------------------------------------------------------
        private void StatusInfo(string sMessage, int iLevel)
        {
            // Informational messages use EStatusMessage.Console; iLevel is passed through as the
            // message's integer value.
            this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sMessage, iLevel);
        }

        //-----------------------------------------------------------------------
        private void StatusError(string sMessage, int iLevel)
        {
            // Same as StatusInfo, but the message is marked ConsoleErr.
            this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sMessage, iLevel);
        }

        //-----------------------------------------------------------------------
        /// <summary>discover frame grabber</summary>
        private unsafe void A_FrameGrabberDiscover()
		{
            // Starting from an empty list makes a grabber's position here equal to its board index
            // for the camera phases.
            this.m_lDevicesGrab = new List<IDevice>(0);

            // loop over all device drivers
            foreach (IDeviceDriver driver in this.m_lDeviceDriverGrab)
            {
                // initialize driver
                string sInitMsg = "Initializing " + driver.DriverName + " device driver";
                this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sInitMsg, 1);
                try
                {
                    // A driver whose Initialize throws is skipped without calling ReleaseDriver.
                    driver.Initialize();
                }
                catch (Exception exInit)
                {
                    string sInitError = "Error:\n" + exInit.ToString();
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sInitError, 1);
                    continue;
                }

                // check deviceConnectors - there might more than one
                int iDriverGrabbers = 0;
                // One driver may expose several connectors; grabbers from all of them are appended
                // to the same list.
                foreach (IDeviceConnector connector in driver.GetDeviceConnectors())
                {
                    // Write to STD out
                    string sDiscoverMsg = "Discovering " + connector.ConnectorName + " frame grabber";
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sDiscoverMsg, 2);

                    // set debugging listeners
                    connector.StatusMessage += OnStatusMessage;

                    // discover devices
                    int iFound = 0;
                    try
                    {
                        // DiscoverDevices returns how many grabbers the connector sees; when it
                        // throws, the connector is released and the loop moves to the next
                        // connector.
                        iFound = connector.DiscoverDevices();
                    }
                    catch (Exception exDiscover)
                    {
                        connector.Release();
                        string sDiscoverError = "Error:\n" + exDiscover.Message;
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sDiscoverError, 3);
                        continue;
                    }

                    // none? - skip
                    if (iFound <= 0)
                    {
                        // A connector with no grabbers is released at once, because nothing will
                        // use it later in this phase.
                        connector.Release();
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", "No frame grabber found", 3);
                    }
                    else
                    {
                        string sFoundMsg = Convert.ToString(iFound) + " frame grabber found";
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sFoundMsg, 3);

                        // initialize
                        int iCreated = 0;
                        int iGrabber = 0;
                        if (0 < iFound)
                        {
                            do
                            {
                                // CreateNativeDevice is called once per found grabber with the
                                // same connector; iGrabber only appears in the error messages.
                                // Example: iFound = 2 gives two calls, with iGrabber 0 and then 1.
                                INativeDevice* nativeDevice = driver.CreateNativeDevice(connector);
                                if (nativeDevice == null)
                                {
                                    string sNativeError = "Can't create native device for frame grabber " + Convert.ToString(iGrabber);
                                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sNativeError, 2);
                                }
                                else
                                {
                                    // The native pointer is wrapped in a managed grabber device
                                    // that takes the native device.
                                    IDevice device = new DeviceFrameGrabber(nativeDevice);
                                    if (device == null)
                                    {
                                        string sDeviceError = "Can't create .NET device for frame grabber " + Convert.ToString(iGrabber);
                                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sDeviceError, 2);
                                    }
                                    else
                                    {
                                        // The device's index in m_lDevicesGrab becomes its board
                                        // id for the camera-link phases.
                                        this.m_lDevicesGrab.Add(device);
                                        iCreated++;
                                    }
                                }
                                iGrabber++;
                            }
                            while (iGrabber < iFound);
                        }
                        // A connector that produced no grabber devices is released.
                        if (iCreated <= 0)
                        {
                            connector.Release();
                        }
                        // Grabbers are summed over all connectors of this driver to decide below
                        // whether the driver is kept.
                        iDriverGrabbers += iCreated;
                    }
                }

                // device connector was not accept
                if (iDriverGrabbers <= 0)
                {
                    // A driver is released only when none of its connectors produced a grabber;
                    // drivers that did stay initialized until ReleaseDevices.
                    driver.ReleaseDriver();
                }
            }
		}

        //-----------------------------------------------------------------------
        /// <summary>discover camera link camera</summary>
        private void B_CameraLinkCamerasDiscover()
		{
            // loop over all device drivers
            int iInitialized = 0;
            // Every camera driver is initialized here and initialized again in C_CamerasDiscover;
            // this phase handles only camera-link connectors.
            foreach (IDeviceDriver driver in this.m_lDeviceDriverCams)
            {
                // initialize driver
                string sInitMsg = "Initialize " + driver.DriverName + " camera link cameras";
                this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sInitMsg, 1);
                try
                {
                    // An Initialize failure skips the driver for this phase; it is attempted again
                    // in the general camera phase.
                    driver.Initialize();
                }
                catch (Exception exInit)
                {
                    string sInitError = "Error:\n" + exInit.ToString();
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sInitError, 1);
                    continue;
                }

                // check deviceConnectors - there might more than one
                int iFound;
                foreach (IDeviceConnector connector in driver.GetDeviceConnectors())
                {
                    // Connectors of any type other than CamLink are left for C_CamerasDiscover.
                    if (connector.Type != EConnectorType.CamLink)
                    {
                        continue;
                    }

                    // set debugging listeners
                    connector.StatusMessage += OnStatusMessage;

                    // Write to STD out
                    string sDiscoverMsg = "Discovering " + connector.ConnectorName + " camera link cameras";
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sDiscoverMsg, 2);

                    // discover devices
                    iFound = 0;
                    try
                    {
                        // When discovery throws, the connector is released and the loop moves to
                        // the next connector.
                        iFound = connector.DiscoverDevices();
                    }
                    catch (Exception exDiscover)
                    {
                        connector.Release();
                        string sDiscoverError = "Error:\n" + exDiscover.ToString();
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sDiscoverError, 3);
                        continue;
                    }

                    // no one? - skip
                    if (iFound <= 0)
                    {
                        // A camera-link connector that found no cameras is released, and nothing
                        // is counted for it.
                        connector.Release();
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", "No camera link cameras found", 3);
                    }
                    else
                    {
                        string sFoundMsg = Convert.ToString(iFound) + " camera link cameras found";
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sFoundMsg, 3);

                        // initialize
                        iInitialized += this.B_CameraLinkCamerasInitialize(driver, connector);
                        // The connector is released after its cameras were probed; the camera
                        // devices created in this phase are not kept in m_lDevicesCams.
                        connector.Release();
                    }
                }

                // release driver
                driver.ReleaseDriver();
            }

            // transform
            if (iInitialized > 0)
            {
                // When at least one camera-link camera was probed, every grabber is initialized
                // again with its list index and false, after cameras have passed their model names
                // to the grabbers. With two grabbers, this calls Initialize(0, false) and then
                // Initialize(1, false).
                for (int iGrabber = 0; iGrabber < this.m_lDevicesGrab.Count; iGrabber++)
                {
                    this.m_lDevicesGrab[iGrabber].Initialize(iGrabber, false);
                }
            }
		}

        //-----------------------------------------------------------------------
        /// <summary>discover cameras</summary>
        private void C_CamerasDiscover()
		{
            // Starting from an empty list means GetDevice ids always count from 0 in the current
            // discovery.
            this.m_lDevicesCams = new List<IDevice>(0);

            // Camera drivers are initialized again here, including those released at the end of
            // the camera-link phase.
            foreach (IDeviceDriver driver in this.m_lDeviceDriverCams)
            {
                // initialize driver
                string sInitMsg = "Initialize " + driver.DriverName + " device driver";
                this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sInitMsg, 0);
                try
                {
                    driver.Initialize();
                }
                catch (Exception exInit)
                {
                    string sInitError = "Error:\n" + exInit.ToString();
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sInitError, 1);
                    continue;
                }

                // Counts cameras across all of this driver's connectors to decide whether the
                // driver stays loaded.
                int iInitialized = 0;
                // check deviceConnectors - there might more than one
                foreach (IDeviceConnector connector in driver.GetDeviceConnectors())
                {
                    // Camera-link connectors are skipped when no grabber device exists, because
                    // their cameras are linked to a grabber through its board index.
                    if (connector.Type == EConnectorType.CamLink)
                    {
                        if (m_lDevicesGrab.Count == 0)
                        {
                            continue;
                        }
                    }

                    // set debugging listeners
                    connector.StatusMessage += OnStatusMessage;

                    // Write to STD out
                    string sDiscoverMsg = "Discovering " + connector.ConnectorName + " devices";
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sDiscoverMsg, 1);

                    // discover devices
                    int iFound = 0;
                    try
                    {
                        // When discovery throws, the error is logged and the loop moves to the
                        // next connector.
                        iFound = connector.DiscoverDevices();
                    }
                    catch (Exception exDiscover)
                    {
                        string sDiscoverError = "Error:\n" + exDiscover.ToString();
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sDiscoverError, 2);
                        continue;
                    }

                    // none? - skip
                    if (iFound <= 0)
                    {
                        // Finding no devices is logged as a console message, not as an error.
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", "No devices found", 2);
                    }
                    else
                    {
                        string sFoundMsg = Convert.ToString(iFound) + " devices found";
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sFoundMsg, 2);

                        // initialize
                        iInitialized += this.C_CamerasInitialize(driver, connector);
                    }
                }

                // device connector was not accepted
                if (iInitialized <= 0)
                {
                    // A driver is released only when none of its connectors produced a usable
                    // camera; drivers with cameras stay initialized until ReleaseDevices.
                    driver.ReleaseDriver();
                }
            }
		}

        /// <summary>discover cameras per device connector</summary>
        private unsafe int C_CamerasInitialize(IDeviceDriver deviceDriver, IDeviceConnector deviceConnector)
		{
            int iInitialized = 0;

            // DeviceCount is read again on every pass; its zero-based index is the number passed
            // to Initialize.
            for (int iDevice = 0; iDevice < deviceConnector.DeviceCount; iDevice++)
            {
                bool bFailed = false;

                // The message numbers devices from 1, while Initialize below receives the
                // zero-based iDevice.
                string sInitMsg = string.Format("Initializing {0} device {1}", deviceDriver.DriverName, iDevice + 1);
                this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sInitMsg, 0);

                // unmanaged pointer for device
                INativeDevice* nativeDevice = deviceDriver.CreateNativeDevice(deviceConnector);

                // create specific .NET device
                IDevice device;
                // A camera-link connector gets a DeviceCameraLink wrapper so that the
                // IDeviceCameraLink cast below succeeds; any other connector type gets a plain
                // Device.
                if (deviceConnector.Type == EConnectorType.CamLink)
                {
                    device = new DeviceCameraLink(nativeDevice);
                }
                else
                {
                    device = new Device(nativeDevice);
                }

                try
                {
                    // Subscribing before Initialize forwards the device's initialization messages
                    // too.
                    device.StatusMessage += OnStatusMessage;
                    device.Initialize(iDevice, true);
                    // DriverName is set after a successful Initialize and is used later in the
                    // ReleaseDevices messages.
                    device.DriverName = deviceDriver.DriverName;

                    IDeviceCameraLink cameraLink = device as IDeviceCameraLink;
                    if (cameraLink != null)
                    {
                        // link to connected frame grabber
                        int iBoardID = 0;
                        // The camera reports the grabber it is attached to; a board id outside
                        // 0..Count-1 of m_lDevicesGrab makes the indexing throw, and the general
                        // catch then treats the camera as failed.
                        device.GetProperty(EProperty.GrabberBoardID, ref iBoardID);
                        IDeviceFrameGrabber frameGrabber = (m_lDevicesGrab[iBoardID] as IDeviceFrameGrabber);
                        cameraLink.SetFrameGrabber(m_lDevicesGrab[iBoardID]);
                        // The link is made in both directions: the camera gets the grabber device,
                        // and the grabber gets the camera's native device.
                        frameGrabber.SetCamera(device.GetNative());
                    }
                }
                catch (CameraTypeMismatchException)
                {
                    // A type mismatch is reported as an ordinary console message, because this
                    // connector's device is simply not this driver's camera type.
                    bFailed = true;
                    string sMismatchMsg = "Camera's type does not match";
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sMismatchMsg, 1);
                }
                catch (Exception exInit)
                {
                    bFailed = true;
                    string sInitError = "Error initializing camera: " + exInit.ToString();
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sInitError, 0);
                }
                // A failed device is released and never added; if Release also throws, that error
                // is logged and the loop still moves to the next device.
                if (bFailed)
                {
                    try
                    {
                        device.Release();
                        continue;
                    }
                    catch (Exception exRelease)
                    {
                        string sReleaseError = "Error releasing camera after failed initialization: " + exRelease.ToString();
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sReleaseError, 0);
                        continue;
                    }
                }
                // Only devices that passed initialization and, for camera link, grabber linking
                // reach the list that GetDevice indexes.
                this.m_lDevicesCams.Add(device);
                iInitialized++;
                this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", "Successfully done", 1);
            }
			return iInitialized;
        }

        /// <summary>discover cameras per device connector</summary>
        private unsafe int B_CameraLinkCamerasInitialize(IDeviceDriver deviceDriver, IDeviceConnector deviceConnector)
		{
            // iBoardID and sModelName are declared outside the loop and shared by all devices of
            // this connector; iBoardID is reset to 0 for each device before it is read.
            int iBoardID = 0;
            string sModelName = null;

            int iInitialized = 0;
            int iDevice = 0;
            // DeviceCount is read again on every pass; iDevice is the zero-based index given to
            // Initialize.
            while (iDevice < deviceConnector.DeviceCount)
            {
                string sInitMsg = string.Format("Initializing {0} device {1}", deviceDriver.DriverName, iDevice + 1);
                this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", sInitMsg, 1);
                // unmanaged pointer for device
                INativeDevice* nativeDevice = deviceDriver.CreateNativeDevice(deviceConnector);

                // something wrong? - skip
                if (nativeDevice == null)
                {
                    // A null native device is logged with the zero-based index, and the loop moves
                    // on to the next device.
                    string sNativeError = "Can't create native device for camera link camera " + Convert.ToString(iDevice);
                    this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sNativeError, 2);
                }
                else
                {
                    // create .NET device
                    DeviceCameraLink cameraLinkDevice = new DeviceCameraLink(nativeDevice);
                    IDevice device = cameraLinkDevice;

                    // something wrong? - skip
                    if (device == null)
                    {
                        string sDeviceError = "Can't create .NET device for camera link camera " + Convert.ToString(iDevice);
                        this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sDeviceError, 2);
                    }
                    else
                    {
                        // get device connector's parent and connect frame grabber (after camera initialization!)
                        string sCameraError;
                        string sError;
                        try
                        {
                            device.StatusMessage += this.OnStatusMessage;
                            // The grabber is told about the camera only after the camera
                            // initializes, because the board id and model name are read from the
                            // initialized device.
                            device.Initialize(iDevice, true);
                            iBoardID = 0;
                            device.GetProperty(EProperty.GrabberBoardID, ref iBoardID);

                            device.GetProperty(EProperty.InternalModelName, ref sModelName);
                            // The reported board id selects a grabber from m_lDevicesGrab, which
                            // A_FrameGrabberDiscover filled in creation order.
                            IDeviceFrameGrabber frameGrabber = (m_lDevicesGrab[iBoardID] as IDeviceFrameGrabber);

                            // The grabber receives the camera's internal model name and the driver
                            // name; the grabbers are initialized again afterwards in
                            // B_CameraLinkCamerasDiscover.
                            frameGrabber.SetCameraInfo("M", sModelName, deviceDriver.DriverName);

                            // Counts cameras whose information reached a grabber; a non-zero total
                            // triggers grabber reinitialization in the caller.
                            iInitialized++;
                            this.OnStatusMessage(EStatusSource.NET, EStatusMessage.Console, "Camera Server", "Successfully done", 2);
                        }
                        catch (CameraException cameraException)
                        {
                            try
                            {
                                // On a CameraException the device is released, and a failure
                                // during that release is logged separately before the camera error
                                // itself.
                                device.Release();
                            }
                            catch (Exception exRelease)
                            {
                                sError = "Error initializing camera: " + exRelease.ToString();
                                this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sError, 2);
                            }
                            sCameraError = "Error initializing camera: " + cameraException.ToString();
                            this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sCameraError, 2);
                        }
                        catch (Exception exInit)
                        {
                            // Other exceptions are only logged; the loop still moves on to the
                            // next device index.
                            sError = "Error initializing camera: " + exInit.ToString();
                            this.OnStatusMessage(EStatusSource.NET, EStatusMessage.ConsoleErr, "Camera Server", sError, 2);
                        }
                    }
                }
                int iCurrent = iDevice;
                // Advancing after every outcome means one failing device does not stop the probing
                // of the rest of this connector's devices.
                iDevice = iCurrent + 1;
            }
			return iInitialized;
        }
    }
}
