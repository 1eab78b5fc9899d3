/*
 * Static helpers that connect a native-style caller to managed logging, image conversion and
 * camera devices. The log helpers check the shared static log window manager and, when it is
 * present, turn null-terminated byte strings into managed strings before passing them on. The
 * camera methods receive a CRxLibLF pointer and a camera index and look up the device. They turn
 * the universal parameter id into a camera property with ConvertUniversalParIdToCamParProp and
 * report results through out pointers. Each camera method converts any failure into an RxException
 * or RxApiException that carries a message, a source location and an error code.
 */
using System;
using System.Runtime.InteropServices;
using Jalrono.ApiLF;

internal partial class Module1
{
    #region Log window helpers

    // Returns whether a log window manager is available
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasLogWindowManager()
    {
        bool flag = false;

        // The shared manager is the only thing tested, so the result can change between calls if
        // another part of the program sets or clears it.
        if (Jalrono.ApiLF.Net.StaticData.xLogWndMgr != null)
        {
            flag = true;
        }

        return flag;
    }

    /// <summary>
    /// Does nothing when no log window manager exists. Otherwise it forwards the enum ids and the
    /// value unchanged, and the two text pointers as managed strings.
    /// </summary>
    internal static unsafe void AddMessageToLogWindows(Jalrono.ApiLF.EStatusSource.ID eSource, Jalrono.ApiLF.EStatusMessage.ID eMsg, sbyte* pcSource, sbyte* pcMsg, int iValue, void* pvContext)
    {
        if (Jalrono.ApiLF.Net.StaticData.xLogWndMgr != null)
        {
            string pString;
            string str2;

            // A null pointer becomes an empty string rather than an error, so the manager always
            // receives non-null text. The same rule applies to the message pointer below.
            if (pcSource != null)
            {
                // Reads bytes up to the first zero byte, so the pointer must reference a
                // zero-terminated buffer.
                pString = new string(pcSource);
            }
            else
            {
                pString = "";
            }

            if (pcMsg != null)
            {
                str2 = new string(pcMsg);
            }
            else
            {
                str2 = "";
            }

            Jalrono.ApiLF.Net.StaticData.xLogWndMgr.AddMessage(eSource, eMsg, pString, str2, iValue);
        }
    }

    /// <summary>
    /// Checks for the manager here and then delegates to AddMessageToLogWindows with a null
    /// context, which checks the manager again before converting the strings.
    /// </summary>
    internal static unsafe void AddTextToLogWindows(Jalrono.ApiLF.EStatusSource.ID eSource, Jalrono.ApiLF.EStatusMessage.ID eMsg, sbyte* pcSource, sbyte* pcMessage, int iValue)
    {
        if (Jalrono.ApiLF.Net.StaticData.xLogWndMgr != null)
        {
            AddMessageToLogWindows(eSource, eMsg, pcSource, pcMessage, iValue, null);
        }
    }

    #endregion // Log window helpers

    #region Image conversion helpers

    // CRxImage convenience overload of the image conversion
    internal static unsafe void CRxImageConvert(Jalrono.CRxImage* xDstImage, Jalrono.CRxImage* xSrcImage, Jalrono.Interop.Runtime28.EPixelType.ID eDstPixelType, Jalrono.Interop.Runtime28.EDataType.ID eDstDataType)
    {
        // Treats both CRxImage pointers as IImage pointers and calls the five-argument overload,
        // always passing true as its last argument.
        CRxImageConvert((Jalrono.Interop.Runtime28.IImage*)xDstImage, (Jalrono.Interop.Runtime28.IImage*)xSrcImage, eDstPixelType, eDstDataType, true);
    }

    #endregion // Image conversion helpers

    #region Parameter id conversion

    // Convert a parameter id to the matching camera property; returns 0 if there is none
    internal static Jalrono.InteropNet.Runtime30.Camera.EProperty ConvertUniversalParIdToCamParProp(EPar.ID ePar)
    {
        EPar.ID eParID = ePar;

        // Subtracts 131077 from the id so the cases become small offsets. For example, id 131077
        // becomes case 0 and returns 196608, and id 131089 becomes case 12 and returns 196609. Ids
        // below 131077 give a negative offset and fall to the default case.
        switch (unchecked((int)(eParID - 131077)))
        {
            case 0:
                {
                    int eReturnValue = 196608;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 1:
                {
                    int eReturnValue = 262148;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 2:
                {
                    int eReturnValue = 262144;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 3:
                {
                    int eReturnValue = 262145;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 4:
                {
                    int eReturnValue = 262146;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 5:
                {
                    int eReturnValue = 262147;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 6:
                {
                    int eReturnValue = 131076;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 7:
                {
                    int eReturnValue = 131077;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 8:
                {
                    int eReturnValue = 327682;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 9:
                {
                    int eReturnValue = 327683;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 10:
                {
                    int eReturnValue = 327680;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 11:
                {
                    int eReturnValue = 327681;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 12:
                {
                    int eReturnValue = 196609;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 13:
                {
                    int eReturnValue = 196610;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 14:
                {
                    int eReturnValue = 458753;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 15:
                {
                    int eReturnValue = 458754;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            // Offset 16 has no case, so id 131093 falls to the default and maps to 0. The same
            // happens for offset 23 (id 131100) and for any offset above 31.
            case 17:
                {
                    int eReturnValue = 262149;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 18:
                {
                    int eReturnValue = 1048576;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 19:
                {
                    int eReturnValue = 131074;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 20:
                {
                    int eReturnValue = 131075;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 21:
                {
                    int eReturnValue = 65540;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 22:
                {
                    int eReturnValue = 131078;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 24:
                {
                    int eReturnValue = 1245184;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 25:
                {
                    int eReturnValue = 1310720;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 26:
                {
                    int eReturnValue = 1376256;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 27:
                {
                    int eReturnValue = 1376257;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 28:
                {
                    int eReturnValue = 1376258;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 29:
                {
                    int eReturnValue = 1376259;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 30:
                {
                    int eReturnValue = 1376260;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            case 31:
                {
                    int eReturnValue = 1376261;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
            default:
                {
                    // Zero signals "no matching camera property" to the callers, which all compare
                    // the result against 0 before using it.
                    int eReturnValue = 0;

                    return (Jalrono.InteropNet.Runtime30.Camera.EProperty)(int)(eReturnValue);
                }
        } // switch
    }

    #endregion // Parameter id conversion

    #region Camera operations

    // <summary>Open camera</summary>
    internal static unsafe void CRxLibLF_CamOpen(CRxLibLF* pThis, uint uCamIdx)
    {
        // Failures before and after the device is open are kept apart: the first try only wraps
        // the error, while the second try also has to undo the open.
        Exception eOpen = null;

        Exception e = null;
        Jalrono.Camera.Net.Device pDevice = null;

        try
        {
            // The device lookup, the check and the open all sit in one try, so a failure in any of
            // them, including a null or rejected device, produces the same "Error opening camera"
            // exception with the cause attached.
            pDevice = CRxLibLF_Device(pThis, uCamIdx);

            CheckDevice(pDevice);

            // Initialize runs only when the device reports it is not yet initialized, so opening
            // an already initialized camera skips that step.
            if (!pDevice.IsInitialized)
            {
                pDevice.Initialize();
            }

            pDevice.Open();
        }
        catch (Exception exOpen)
        {
            eOpen = exOpen;
            object[] components = new object[0];

            // Rethrowing here stops the method, so the calibration step below runs only after a
            // successful open.
            throw Jalrono.Net.RxException.Create("Error opening camera", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamOpen", 1154, eOpen, components);
        }
        // The calibration system is built from the open device's internal serial and driver name.
        // It is stored in the static per-camera array at the camera index and then loads its
        // database.
        try
        {
            Static.sm_aCalibSystem[(int)uCamIdx] = CRxLibLF_CreateCalibSystem(pThis, pDevice.InternalSerial, pDevice.DriverName);

            Static.sm_aCalibSystem[(int)uCamIdx].LoadDB();
        }
        catch (Exception exCalib)
        {
            e = exCalib;
            // Closes the device only when it is non-null and active, so a failed calibration does
            // not leave the camera open.
            if ((pDevice != null) && (pDevice.Active))
            {
                pDevice.Close();
            }

            // Clears the slot so a calibration system that failed to load its database is not kept
            // for this camera index.
            Static.sm_aCalibSystem[(int)uCamIdx] = null;
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.UnableToInitializeAlgorithm;

            // Reports the calibration failure with UnableToInitializeAlgorithm and the original
            // exception as the inner cause.
            throw Jalrono.Net.RxApiException.Create("Error opening camera", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamOpen", 1173, e, messageArgs);
        }
    }

    // <summary>Is camera parameter supported</summary>
    internal static unsafe void CRxLibLF_IsCamParameterSupported(CRxLibLF* pThis, uint uCamIdx, EPar.ID ePar, bool* bSupported)
    {
        *bSupported = false;

        // The out flag is set to false before the try, so a caller that catches the exception
        // still sees "unsupported".
        try
        {
            // The device is looked up with an undefined parameter type because this method only
            // asks about availability and never reads a value.
            Jalrono.Camera.Net.Device pDevice = CRxLibLF_DeviceForPar(pThis, uCamIdx, ePar, Jalrono.EParType.Undefined);
            Jalrono.InteropNet.Runtime30.Camera.EProperty eProp = ConvertUniversalParIdToCamParProp(ePar);

            // A mapped property is reported as supported only if the device says it is available.
            // Ids with no mapped property can still be accepted by the range check below.
            if (eProp != 0)
            {
                *bSupported = pDevice.IsPropertyAvailable(eProp);
            }
            else if (unchecked((uint)((int)ePar - 131072)) <= 4u)
            {
                *bSupported = true;
            }
            else
            {
                // Any other unmapped id is an error, not an unsupported result. For example, id
                // 131100 maps to 0, gives 28 in the range check, and reaches this throw.
                object[] noArgs = new object[0];

                // The exception is thrown inside the try, so it goes through the handlers below
                // and reaches the caller wrapped in an RxApiException.
                throw Jalrono.Net.RxException.CreateFirst("Property not found", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::IsCamParameterSupported", 1699, noArgs);
            }
        }
        catch (Jalrono.RxCameraException eCamera)
        {
            // The handlers run in order and pick the error code by exception type: a camera
            // exception gives CameraGetParameter, an RxException gives CamHardwareProperty, and
            // anything else gives CxxException.
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.CameraGetParameter;

            throw Jalrono.Net.RxApiException.Create("Error checking if parameter is supported", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::IsCamParameterSupported", 1705, eCamera, messageArgs);
        }
        catch (Jalrono.Net.RxException eRx)
        {
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.CamHardwareProperty;

            throw Jalrono.Net.RxApiException.Create("Error checking if parameter is supported", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::IsCamParameterSupported", 1709, eRx, messageArgs);
        }
        catch (Exception eOther)
        {
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.CxxException;

            throw Jalrono.Net.RxApiException.Create("Error checking if parameter is supported", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::IsCamParameterSupported", 1713, eOther, messageArgs);
        }
    }

    // Get camera parameter of type uint
    internal static unsafe void CRxLibLF_CamGetPar(CRxLibLF* pThis, uint uCamIdx, EPar.ID ePar, uint* uValue)
    {
        // The out value is zeroed before the try, so it reads 0 when an exception is thrown.
        int iValue = 0;
        *uValue = 0;

        try
        {
            // The device lookup receives the UInt type, matching the unsigned out value of this
            // overload.
            Jalrono.Camera.Net.Device pDevice = CRxLibLF_DeviceForPar(pThis, uCamIdx, ePar, Jalrono.EParType.UInt);
            Jalrono.InteropNet.Runtime30.Camera.EProperty eProp = ConvertUniversalParIdToCamParProp(ePar);

            if (eProp != 0)
            {
                // The device returns the property as a signed int, which is copied into the
                // unsigned out value bit for bit without a range check. For example, -1 becomes
                // 4294967295.
                pDevice.GetProperty(eProp, ref iValue);

                *uValue = unchecked((uint)iValue);
            }
            else
            {
                object[] noArgs = new object[0];

                // Unmapped ids are rejected here. Unlike IsCamParameterSupported, there is no
                // range exception, so ids 131072 to 131076 also throw in this overload.
                throw Jalrono.Net.RxException.CreateFirst("Property not found", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetPar", 1737, noArgs);
            }
        }
        catch (Jalrono.RxCameraException eCamera)
        {
            // Error codes are chosen the same way as in IsCamParameterSupported:
            // CameraGetParameter, then CamHardwareProperty, then CxxException.
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.CameraGetParameter;

            throw Jalrono.Net.RxApiException.Create("Error getting parameter", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetPar", 1742, eCamera, messageArgs);
        }
        catch (Jalrono.Net.RxException eRx)
        {
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.CamHardwareProperty;

            throw Jalrono.Net.RxApiException.Create("Error getting parameter", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetPar", 1746, eRx, messageArgs);
        }
        catch (Exception eOther)
        {
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.CxxException;

            throw Jalrono.Net.RxApiException.Create("Error getting parameter", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetPar", 1750, eOther, messageArgs);
        }
    }

    // Get camera parameter by converting float to type double
    internal static unsafe void CRxLibLF_CamGetPar(CRxLibLF* pThis, uint uCamIdx, EPar.ID ePar, double* dValue)
    {
        // The device stores this kind of property as float. The value is read into a float and
        // then widened, so the double never has more precision than a float.
        float fValue = 0f;
        *dValue = 0d;

        try
        {
            // The device lookup receives the Double type even though the device call uses a float.
            Jalrono.Camera.Net.Device pDevice = CRxLibLF_DeviceForPar(pThis, uCamIdx, ePar, Jalrono.EParType.Double);
            Jalrono.InteropNet.Runtime30.Camera.EProperty eProp = ConvertUniversalParIdToCamParProp(ePar);

            if (eProp != 0)
            {
                // Widening float to double is exact. For example, a stored 0.1f arrives as
                // 0.100000001490116…, not as 0.1.
                pDevice.GetProperty(eProp, ref fValue);

                *dValue = fValue;
            }
            else
            {
                object[] noArgs = new object[0];

                // An unmapped id throws here in the same way as the uint overload.
                throw Jalrono.Net.RxException.CreateFirst("Property not found", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetPar", 1774, noArgs);
            }
        }
        catch (Jalrono.RxCameraException eCamera)
        {
            // Apart from the message text and location numbers, the error mapping matches the uint
            // getter.
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.CameraGetParameter;

            throw Jalrono.Net.RxApiException.Create("Error getting camera parameter", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetPar", 1779, eCamera, messageArgs);
        }
        catch (Jalrono.Net.RxException eRx)
        {
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.CamHardwareProperty;

            throw Jalrono.Net.RxApiException.Create("Error getting camera parameter", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetPar", 1783, eRx, messageArgs);
        }
        catch (Exception eOther)
        {
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.CxxException;

            throw Jalrono.Net.RxApiException.Create("Error getting camera parameter", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetPar", 1787, eOther, messageArgs);
        }
    }

    // Set camera parameter using type uint
    internal static unsafe void CRxLibLF_CamSetPar(CRxLibLF* pThis, uint uCamIdx, EPar.ID ePar, uint* uValue)
    {
        // The input value is read through the pointer inside the try. Nothing is written back to
        // the caller.
        try
        {
            // The device lookup receives the UInt type, the same as the uint getter, so a value
            // read with CamGetPar can be passed back here unchanged.
            Jalrono.Camera.Net.Device pDevice = CRxLibLF_DeviceForPar(pThis, uCamIdx, ePar, Jalrono.EParType.UInt);
            Jalrono.InteropNet.Runtime30.Camera.EProperty eProp = ConvertUniversalParIdToCamParProp(ePar);

            if (eProp != 0)
            {
                // The unsigned input is reinterpreted as a signed int without a range check. For
                // example, 4294967295 is sent as -1 and 2147483648 as int.MinValue, which mirrors
                // the conversion in the uint getter.
                pDevice.SetProperty(eProp, unchecked((int)*uValue));
            }
            else
            {
                object[] noArgs = new object[0];

                // Unmapped ids, including 131072 to 131076, are rejected before anything is
                // written to the device.
                throw Jalrono.Net.RxException.CreateFirst("Property not found", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamSetPar", 1915, noArgs);
            }
        }
        catch (Jalrono.RxCameraException eCamera)
        {
            // A camera exception while setting is reported as CameraSetParameter. The other two
            // handlers use the same codes as the getters.
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.CameraSetParameter;

            throw Jalrono.Net.RxApiException.Create("Error setting camera parameter", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamSetPar", 1920, eCamera, messageArgs);
        }
        catch (Jalrono.Net.RxException eRx)
        {
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.CamHardwareProperty;

            throw Jalrono.Net.RxApiException.Create("Error setting camera parameter", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamSetPar", 1924, eRx, messageArgs);
        }
        catch (Exception eOther)
        {
            object[] messageArgs = new object[1];
            messageArgs[0] = Jalrono.Net.EError.CxxException;

            // Every failure in this method leaves as an RxApiException, so callers need to handle
            // only that type.
            throw Jalrono.Net.RxApiException.Create("Error setting camera parameter", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamSetPar", 1928, eOther, messageArgs);
        }
    }

    #endregion // Camera operations
}
