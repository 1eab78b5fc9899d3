/*
 * Writes camera string parameters, reads integer and floating-point parameter ranges, finds
 * calibration systems, and runs the load and unload bookkeeping for the managed module. The camera
 * methods that take an explicit uCamIdx do the work. The shorter overloads get the index from
 * egy(e) and forward to them. Every camera method catches what it raises and throws an
 * RxApiException, with an error code chosen by the type of the caught exception. The module
 * lifecycle shares a static counter, ddd, and a GCHandle slot holding the current failure message:
 * dzk raises the counter, dzg or dzh lowers it, and dzf runs only when it reaches zero.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1 {

    /// <summary>
    /// Only two parameter identifiers are written, both into the DB of sm_aCalibSystem at uCamIdx.
    /// A uCamIdx past the end of that array raises IndexOutOfRangeException, which the generic
    /// catch reports as eRESULT_INTERNAL_ERROR.
    /// </summary>
    internal static unsafe void dnl(Jalrono.ApiLF.CRxLibLF* e, uint uCamIdx, Jalrono.ApiLF.EPar.ID ePar, Jalrono.CRxString* sxValue) {
        // The catch clauses run in order, so a camera exception gets
        // eRESULT_CAMERA_PARAMETER_ERROR, another RxException gets eRESULT_UNKNOWN, and anything
        // else gets eRESULT_INTERNAL_ERROR. Exceptions thrown by the switch itself also pass
        // through these clauses.
        try {
            switch ((int)ePar) {
                case 131074:
                    // new string on a pointer copies the characters up to the terminating zero, so
                    // the stored name does not refer to the native buffer behind sxValue.
                    Jalrono.ApiLF.Static.sm_aCalibSystem[(int)uCamIdx].DB.CameraDorbemexName = new string(Module1.efc(sxValue));
                    break;
                case 131075:
                    // This identifier is refused instead of written. The thrown exception is then
                    // wrapped again by one of the catch clauses below before it reaches the
                    // caller.
                    throw Jalrono.Net.RxApiException.CreateFirst("This property can not be written!", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamSetPar", 1998, new object[0]);
                case 131076:
                    Jalrono.ApiLF.Static.sm_aCalibSystem[(int)uCamIdx].DB.CameraDorbemexSerial = new string(Module1.efc(sxValue));
                    break;
                default:
                    // Any identifier other than the three above ends here, which also turns into
                    // an RxApiException through the catch clauses.
                    throw Jalrono.Net.RxException.CreateFirst("Property not found", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamSetPar", 2002, new object[0]);
            }
        } catch (Jalrono.RxCameraException rxCameraException) {
            throw Jalrono.Net.RxApiException.Create("Error setting camera parameter", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamSetPar", 2007, rxCameraException, Jalrono.Net.EError.eRESULT_CAMERA_PARAMETER_ERROR);
        } catch (Jalrono.Net.RxException rxException) {
            throw Jalrono.Net.RxApiException.Create("Error setting camera parameter", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamSetPar", 2011, rxException, Jalrono.Net.EError.eRESULT_UNKNOWN);
        } catch (Exception exception) {
            throw Jalrono.Net.RxApiException.Create("Error setting camera parameter", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamSetPar", 2015, exception, Jalrono.Net.EError.eRESULT_INTERNAL_ERROR);
        }
    }

    /// <summary>
    /// Gets the integer minimum and maximum of one camera parameter. dms runs first with the
    /// expected type eNumInt. Then ePar is mapped to a device property, the device fills two
    /// locals, and the locals are copied out through the pointers.
    /// </summary>
    internal static unsafe void dnm(Jalrono.ApiLF.CRxLibLF* e, uint uCamIdx, Jalrono.ApiLF.EPar.ID ePar, uint* uMin, uint* uMax) {
        Jalrono.InteropNet.Runtime30.Camera.EProperty property;
        // Both locals start at zero because they are passed by ref to GetPropertyRange, which
        // needs them definitely assigned.
        int iMax = 0;
        int iMin = 0;
        try {
            // dms is called before ePar is checked, so its failures reach the caller even for an
            // identifier the switch would reject.
            global::Jalrono.Camera.Net.Device device = Module1.dms(e, uCamIdx, ePar, Jalrono.EParType.eNumInt);
            switch ((int)ePar) {
                case 131077:
                    // Each case maps one ePar value to one device property value. The float
                    // overload below uses the same table, so a change here must be made there too.
                    // The identifiers 131093 and 131100 have no case and fall to the default.
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)196608;
                    break;
                case 131078:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)262148;
                    break;
                case 131079:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)262144;
                    break;
                case 131080:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)262145;
                    break;
                case 131081:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)262146;
                    break;
                case 131082:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)262147;
                    break;
                case 131083:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)131076;
                    break;
                case 131084:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)131077;
                    break;
                case 131085:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)327682;
                    break;
                case 131086:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)327683;
                    break;
                case 131087:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)327680;
                    break;
                case 131088:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)327681;
                    break;
                case 131089:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)196609;
                    break;
                case 131090:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)196610;
                    break;
                case 131091:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)458753;
                    break;
                case 131092:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)458754;
                    break;
                case 131094:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)262149;
                    break;
                case 131095:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1048576;
                    break;
                case 131096:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)131074;
                    break;
                case 131097:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)131075;
                    break;
                case 131098:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)65540;
                    break;
                case 131099:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)131078;
                    break;
                case 131101:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1245184;
                    break;
                case 131102:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1310720;
                    break;
                case 131103:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1376256;
                    break;
                case 131104:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1376257;
                    break;
                case 131105:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1376258;
                    break;
                case 131106:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1376259;
                    break;
                case 131107:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1376260;
                    break;
                case 131108:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1376261;
                    break;
                default:
                    throw Jalrono.Net.RxException.CreateFirst("Property not found", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetParRange", 2031, new object[0]);
            }

            // The device writes the range into iMin and iMax. The outputs are written only if this
            // call returns normally, so a failure leaves uMin and uMax untouched.
            device.GetPropertyRange(property, ref iMin, ref iMax);
            *(int*)uMin = iMin;
            *(int*)uMax = iMax;
        } catch (Jalrono.RxCameraException rxCameraException) {
            // Range errors from the camera get eRESULT_CAMERA_ERROR here, while the setter above
            // uses eRESULT_CAMERA_PARAMETER_ERROR for the same exception type.
            throw Jalrono.Net.RxApiException.Create("Error getting camera parameter range", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetParRange", 2041, rxCameraException, Jalrono.Net.EError.eRESULT_CAMERA_ERROR);
        } catch (Jalrono.Net.RxException rxException) {
            throw Jalrono.Net.RxApiException.Create("Error getting camera parameter range", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetParRange", 2045, rxException, Jalrono.Net.EError.eRESULT_UNKNOWN);
        } catch (Exception exception) {
            throw Jalrono.Net.RxApiException.Create("Error getting camera parameter range", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetParRange", 2049, exception, Jalrono.Net.EError.eRESULT_INTERNAL_ERROR);
        }
    }

    /// <summary>
    /// Floating-point twin of the integer range getter. dms is checked with eNumFloat, and the same
    /// ePar-to-property table is used. The device returns float limits, which are widened to double
    /// for the caller.
    /// </summary>
    internal static unsafe void dnm(Jalrono.ApiLF.CRxLibLF* e, uint uCamIdx, Jalrono.ApiLF.EPar.ID ePar, double* dMin, double* dMax) {
        Jalrono.InteropNet.Runtime30.Camera.EProperty property;
        // default(float) is 0, which gives GetPropertyRange the definitely assigned ref arguments
        // it needs.
        float fMax = default(float);
        float fMin = default(float);

        try {
            global::Jalrono.Camera.Net.Device device = Module1.dms(e, uCamIdx, ePar, Jalrono.EParType.eNumFloat);
            switch ((int)ePar) {
                case 131077:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)196608;
                    break;
                case 131078:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)262148;
                    break;
                case 131079:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)262144;
                    break;
                case 131080:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)262145;
                    break;
                case 131081:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)262146;
                    break;
                case 131082:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)262147;
                    break;
                case 131083:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)131076;
                    break;
                case 131084:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)131077;
                    break;
                case 131085:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)327682;
                    break;
                case 131086:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)327683;
                    break;
                case 131087:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)327680;
                    break;
                case 131088:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)327681;
                    break;
                case 131089:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)196609;
                    break;
                case 131090:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)196610;
                    break;
                case 131091:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)458753;
                    break;
                case 131092:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)458754;
                    break;
                case 131094:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)262149;
                    break;
                case 131095:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1048576;
                    break;
                case 131096:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)131074;
                    break;
                case 131097:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)131075;
                    break;
                case 131098:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)65540;
                    break;
                case 131099:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)131078;
                    break;
                case 131101:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1245184;
                    break;
                case 131102:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1310720;
                    break;
                case 131103:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1376256;
                    break;
                case 131104:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1376257;
                    break;
                case 131105:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1376258;
                    break;
                case 131106:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1376259;
                    break;
                case 131107:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1376260;
                    break;
                case 131108:
                    property = (Jalrono.InteropNet.Runtime30.Camera.EProperty)1376261;
                    break;
                default:
                    throw Jalrono.Net.RxException.CreateFirst("Property not found", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetParRange", 2065, new object[0]);
            }

            // Widening float to double is exact but keeps the float's rounding, so a limit of 0.1f
            // reads back as about 0.10000000149 rather than 0.1.
            device.GetPropertyRange(property, ref fMin, ref fMax);
            *dMin = (double)fMin;
            *dMax = (double)fMax;
        } catch (Jalrono.RxCameraException rxCameraException) {
            throw Jalrono.Net.RxApiException.Create("Error getting camera parameter range", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetParRange", 2075, rxCameraException, Jalrono.Net.EError.eRESULT_CAMERA_ERROR);
        } catch (Jalrono.Net.RxException rxException) {
            throw Jalrono.Net.RxApiException.Create("Error getting camera parameter range", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetParRange", 2079, rxException, Jalrono.Net.EError.eRESULT_UNKNOWN);
        } catch (Exception exception) {
            throw Jalrono.Net.RxApiException.Create("Error getting camera parameter range", "Jalrono.ApiLF.Lib_Camera.cpp", "Jalrono::ApiLF::CRxLibLF::CamGetParRange", 2083, exception, Jalrono.Net.EError.eRESULT_INTERNAL_ERROR);
        }
    }

    /// <summary>
    /// From here on, each overload without a camera index takes the index from egy(e) and forwards
    /// to the overload with the same value pointer type plus that explicit index. Errors come from
    /// the forwarded call.
    /// </summary>
    internal static unsafe void dnj(Jalrono.ApiLF.CRxLibLF* e, Jalrono.ApiLF.EPar.ID ePar, bool* bSupported) {
        Module1.dnj(e, Module1.egy(e), ePar, bSupported);
    }

    internal static unsafe void dnk(Jalrono.ApiLF.CRxLibLF* e, Jalrono.ApiLF.EPar.ID ePar, Jalrono.CRxString* sxValue) {
        Module1.dnk(e, Module1.egy(e), ePar, sxValue);
    }

    internal static unsafe void dnk(Jalrono.ApiLF.CRxLibLF* e, Jalrono.ApiLF.EPar.ID ePar, uint* uValue) {
        Module1.dnk(e, Module1.egy(e), ePar, uValue);
    }

    internal static unsafe void dnk(Jalrono.ApiLF.CRxLibLF* e, Jalrono.ApiLF.EPar.ID ePar, double* dValue) {
        Module1.dnk(e, Module1.egy(e), ePar, dValue);
    }

    internal static unsafe void dnl(Jalrono.ApiLF.CRxLibLF* e, Jalrono.ApiLF.EPar.ID ePar, Jalrono.CRxString* sxValue) {
        Module1.dnl(e, Module1.egy(e), ePar, sxValue);
    }

    internal static unsafe void dnl(Jalrono.ApiLF.CRxLibLF* e, Jalrono.ApiLF.EPar.ID ePar, uint* uValue) {
        Module1.dnl(e, Module1.egy(e), ePar, uValue);
    }

    internal static unsafe void dnl(Jalrono.ApiLF.CRxLibLF* e, Jalrono.ApiLF.EPar.ID ePar, double* dValue) {
        Module1.dnl(e, Module1.egy(e), ePar, dValue);
    }

    internal static unsafe void dnm(Jalrono.ApiLF.CRxLibLF* e, Jalrono.ApiLF.EPar.ID ePar, uint* uMin, uint* uMax) {
        Module1.dnm(e, Module1.egy(e), ePar, uMin, uMax);
    }

    internal static unsafe void dnm(Jalrono.ApiLF.CRxLibLF* e, Jalrono.ApiLF.EPar.ID ePar, double* dMin, double* dMax) {
        Module1.dnm(e, Module1.egy(e), ePar, dMin, dMax);
    }

    /// <summary>
    /// Same forwarding pattern for the array-valued parameter query.
    /// </summary>
    internal static unsafe void dnm(Jalrono.ApiLF.CRxLibLF* e, Jalrono.ApiLF.EPar.ID ePar, Jalrono.CRxArrayUInt* auValues) {
        Module1.dnm(e, Module1.egy(e), ePar, auValues);
    }

    /// <summary>
    /// Linear search over m_lAllCalibSystems that returns the first system whose InternalSerial and
    /// DriverName both equal the arguments. Both tests are case-sensitive ordinal string equality,
    /// so "ABC" does not match "abc". When nothing matches, the thrown message includes both
    /// values.
    /// </summary>
    internal static unsafe Jalrono.Camera.Net.CalibSystem dnu(Jalrono.ApiLF.CRxLibLF* e, string camSerial, string camType) {
        foreach (Jalrono.Camera.Net.CalibSystem current in Jalrono.ApiLF.Static.m_lAllCalibSystems) {
            if (camSerial == current.InternalSerial && camType == current.DriverName) {
                return current;
            }
        }
        throw Jalrono.Net.RxException.CreateFirst("There is no calibration database for camera with type '" + camType + "' and serial '" + camSerial + "'", "Jalrono.ApiLF.Lib_CalibDB.cpp", "Jalrono::ApiLF::CRxLibLF::_CalibDBGetCalibSystem", 372, new object[0]);
    }

    /// <summary>
    /// Returns the first system whose master calibration, or any of its other calibrations, has a
    /// UniqueID whose text equals sGUID. The master calibration is checked before the list for each
    /// system. The comparison is exact on UniqueID.ToString(), so sGUID must use the same text form
    /// and case. A null sGUID never matches.
    /// </summary>
    internal static unsafe Jalrono.Camera.Net.CalibSystem dnu(Jalrono.ApiLF.CRxLibLF* e, string sGUID) {
        foreach (Jalrono.Camera.Net.CalibSystem current in Jalrono.ApiLF.Static.m_lAllCalibSystems) {
            if (current.DB.MasterCalibration.UniqueID.ToString().Equals(sGUID)) {
                return current;
            }

            foreach (Jalrono.Spec.V2.Net.CalibCamera calibration in current.DB.Calibrations) {
                if (calibration.UniqueID.ToString() == sGUID) {
                    return current;
                }
            }
        }
        throw Jalrono.Net.RxException.CreateFirst("There is no calibration database which contains a calibration with given GUID '" + sGUID + "'", "Jalrono.ApiLF.Lib_CalibDB.cpp", "Jalrono::ApiLF::CRxLibLF::_CalibDBGetCalibSystem", 398, new object[0]);
    }

    internal static unsafe void dou(Jalrono.ApiLF.CRxLibLF* e, uint uImgID, sbyte* pcFilename) {
        throw Jalrono.Net.RxException.CreateFirst("!!! RayCalibLoadXML(unsigned uImgID, const char* pcFilename) not implemented yet !!!", "Jalrono.ApiLF.Lib_Ray.cpp", "Jalrono::ApiLF::CRxLibLF::RayCalibLoadXML", 746, new object[0]);
    }

    internal static unsafe void dow(Jalrono.ApiLF.CRxLibLF* e, uint uImgID, Jalrono.CRxString* sxXml) {
        throw Jalrono.Net.RxException.CreateFirst("!!! RayCalibXmlSet(unsigned uImgID, const Jalrono::CRxString& sxXml) not implemented yet !!!", "Jalrono.ApiLF.Lib_Ray.cpp", "Jalrono::ApiLF::CRxLibLF::RayCalibXmlSet", 775, new object[0]);
    }

    internal static unsafe std._Ignore* doz(std._Ignore* e) {
        return e;
    }

    [SpecialName]
    internal static unsafe std.ce* dpa(std.ce* e, std.ce* A_0) {
        return e;
    }

    /// <summary>
    /// Copies the node pointer from e into t, then passes t and e to eku. t is returned so the call
    /// can be used as an expression.
    /// </summary>
    internal static unsafe std.jr* dpw(std.jq* e, std.jr* t) {
        t->ptr = e->ptr;
        Module1.eku((std._Iterator_base0*)t, (void*)e);
        return t;
    }

    /// <summary>
    /// Passes e, reinterpreted as std.jy*, together with its own ptr, to dqe.
    /// </summary>
    internal static unsafe void dpy(std.jt* e) {
        Module1.dqe((std.jy*)e, e->ptr);
    }

    /// <summary>
    /// Two iterators are equal exactly when their ptr fields hold the same address. Nothing else in
    /// them is compared.
    /// </summary>
    internal static unsafe bool dqb(std.jo* e, std.jo* _Right) {
        return e->ptr == _Right->ptr;
    }

    /// <summary>
    /// Runs eka on the output object t and hands t back to the caller.
    /// </summary>
    internal static unsafe std.kb* dqf(std.jy* e, std.kb* t) {
        Module1.eka(t);
        return t;
    }

    /// <summary>
    /// Stores the node pointer first, then passes the list pointer to eku, and returns e for
    /// chaining.
    /// </summary>
    internal static unsafe std.ka* dqh(std.ka* e, std.jx* _Pnode, std.jz* _Plist) {
        e->ptr = _Pnode;
        Module1.eku((std._Iterator_base0*)e, (void*)_Plist);
        return e;
    }

    /// <summary>
    /// ekl runs on _Right before its ptr is read. The stored value is eki applied twice, first to
    /// _Right-&gt;ptr and then to that result.
    /// </summary>
    internal static unsafe std.kc* dqy(std.kc* e, std.kc* _Right) {
        Module1.ekl((std.ce*)_Right);
        Jalrono.ApiLF.EImgID.ID* pID = Module1.eki(_Right->ptr);
        e->ptr = Module1.eki(pID);
        return e;
    }

    /// <summary>
    /// Calls elo on e, then frees e only when bit 0 of A_0 is set: A_0 = 1 or 3 frees it, while 0
    /// or 2 does not. The pointer is returned either way, so after a freeing call it must not be
    /// dereferenced.
    /// </summary>
    internal static unsafe void* drn(std.cp* e, uint A_0) {
        Module1.elo(e);
        if ((A_0 & 1u) != 0u) {
            delete((void*)e);
        }
        return (void*)e;
    }

    internal static unsafe void drt(Jalrono.CRxLFCameraFormat* e) {
    }

    internal static unsafe void dru(Jalrono.CRxLFCameraFormat.SSensor* e) {
    }

    /// <summary>
    /// Plain setter for the projection type stored in the manager. dry below reads the same field
    /// back.
    /// </summary>
    internal static unsafe void drx(Jalrono.ApiLF.CProjectionManager* e, Jalrono.ApiLF.EProjectionType.ID eProjectionType) {
        e->eProjectionType = eProjectionType;
    }

    internal static unsafe Jalrono.ApiLF.EProjectionType.ID dry(Jalrono.ApiLF.CProjectionManager* e) {
        return e->eProjectionType;
    }

    internal static unsafe void dso(Jalrono.cg* e) {
    }

    internal static unsafe Jalrono.Core.Projection.co* dsu(Jalrono.Projection.iz* e) {
        return (Jalrono.Core.Projection.co*)e;
    }

    /// <summary>
    /// Chooses a routine by source space. Spaces 0 and 4 set dScale to 1 before calling dtv, which
    /// does not receive the scale. Spaces 2 and 3 pass dScale on to dtw or dtx. Any other value,
    /// such as 1, returns false and leaves all outputs unwritten.
    /// </summary>
    internal static unsafe bool dsx(Jalrono.Projection.iz* e, Jalrono.ja* vfSpc2MM_s, float* dScale, Jalrono.ja* vfSpcXPX_pxa, Jalrono.Projection.ESpace.ID eSourceSpace, Jalrono.CRxImageFormat* xF) {
        switch ((int)eSourceSpace) {
            case 0:
            case 4:
                *dScale = 1f;
                return Module1.dtv(e, vfSpc2MM_s, vfSpcXPX_pxa, xF);
            case 2:
                return Module1.dtw(e, vfSpc2MM_s, dScale, vfSpcXPX_pxa, xF);
            case 3:
                return Module1.dtx(e, vfSpc2MM_s, dScale, vfSpcXPX_pxa, xF);
        }
        return false;
    }

    internal static unsafe void dub(Jalrono.Core.Projection.co* e) {
    }

    internal static unsafe void due(Jalrono.db* e) {
    }

    internal static unsafe Jalrono.cl* duh(Jalrono.cl* e) {
        return e;
    }

    internal static unsafe void dum(Jalrono.Core.Projection.jc* e) {
    }

    internal static unsafe Jalrono.Core.Projection.cw* dup(Jalrono.Core.Projection.co* e) {
        return (Jalrono.Core.Projection.cw*)e;
    }

    internal static unsafe void dur(Jalrono.Core.Projection.cw* e) {
    }

    internal static unsafe void dux(Jalrono.cx* e) {
    }

    internal static unsafe Jalrono.cy* duy(Jalrono.cy* e) {
        return e;
    }

    internal static unsafe Jalrono.Core.Projection.jf* dva(Jalrono.Core.Projection.jf* e) {
        return e;
    }

    internal static unsafe void dvb(Jalrono.Core.Projection.jf* e) {
    }

    internal static unsafe Jalrono.Core.Projection.jg* dvc(Jalrono.Core.Projection.jg* e) {
        return e;
    }

    internal static unsafe void dvd(Jalrono.Core.Projection.jg* e) {
    }

    /// <summary>
    /// Returns the constant 3 whatever e points to.
    /// </summary>
    internal static unsafe int dvp(Jalrono.Core.Projection.co* e) {
        return 3;
    }

    internal static unsafe void dww(Jalrono.da* e) {
    }

    /// <summary>
    /// Computes sqrt(tA² + tB²) by dividing by the larger magnitude, so the squares cannot
    /// overflow. For example, 1e200 squared is infinite, but this path is not. Trace tA = 3, tB =
    /// -4: dA = 3, dB = 4, tMin = 0.75, sqrt(0.5625 + 1) = 1.25, times 4 gives 5.
    /// </summary>
    internal static double dwy(double tA, double tB) {
        double tMin;
        double dA = (tA < 0d) ? -tA : tA;
        double dB = (tB < 0d) ? -tB : tB;

        if (dA > dB) {
            tMin = dB / dA;
            return Math.Sqrt(tMin * tMin + 1d) * dA;
        }
        // Reached only when dB >= dA. If dB is zero both inputs are zero, so returning 0 avoids
        // dividing 0 by 0.
        if (dB == 0d) {
            return 0d;
        }
        tMin = dA / dB;
        return Math.Sqrt(tMin * tMin + 1d) * dB;
    }

    /// <summary>
    /// This method and dyb both cast their argument to std.lh* and hand it to enj.
    /// </summary>
    internal static unsafe void dxy(std.lf* e) {
        Module1.enj((std.lh*)e);
    }

    internal static unsafe void dyb(std.lg* e) {
        Module1.enj((std.lh*)e);
    }

    /// <summary>
    /// Reason values 0 and 1 give false. Any other value, including uint.MaxValue, gives true.
    /// </summary>
    internal static bool dyc() {
        return __native_dllmain_reason == uint.MaxValue ||
               (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u);
    }

    /// <summary>
    /// Always throws. The exception carries both the exception that stopped the load and the one
    /// raised while cleaning up after it.
    /// </summary>
    internal static void dyd(Exception innerException, Exception nestedException) {
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Always throws ModuleLoadException. The overload below also attaches the inner exception.
    /// </summary>
    internal static void dye(string errorMessage) {
        throw new b.ModuleLoadException(errorMessage);
    }

    internal static void dye(string errorMessage, Exception innerException) {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Registers handler with the module uninitializer. dzb uses this to hook dzg to unload.
    /// </summary>
    internal static void dyf(EventHandler handler) {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Keeps a boxed int alive and returns 0. cookie is not read.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe int dyj(void* cookie) {
        GC.KeepAlive((object)int.MaxValue);

        return 0;
    }

    /// <summary>
    /// Short-circuit evaluation means dyl is called only when the first clause is false. The second
    /// clause also needs ddc clear and the native startup state at 0.
    /// </summary>
    [SecuritySafeCritical]
    internal static bool dym() {
        return (Module1.dyk() && !Module1.dcz) ||
               (Module1.dyl() && !Module1.ddc && Module1.__native_startup_state == (__enative_startup_state)0);
    }

    internal static bool dyn() {
        return Module1.ddb;
    }

    /// <summary>
    /// This method and the six below each reset one static flag or state to zero or false. None of
    /// them use Interlocked, unlike dzg, which changes dcv atomically.
    /// </summary>
    internal static void dyp() {
        Module1.dcx = 0;
    }

    internal static void dyq() {
        Module1.dcv = 0;
    }

    internal static void dyr() {
        Module1.dcm = false;
    }

    internal static void dys() {
        Module1.dck = (b.Progress.State)0;
    }

    internal static void dyt() {
        Module1.dcs = (b.Progress.State)0;
    }

    internal static void dyu() {
        Module1.dda = (b.Progress.State)0;
    }

    internal static void dyv() {
        Module1.dcp = (b.Progress.State)0;
    }

    /// <summary>
    /// The message is stored in the handle slot before dyo runs. If dyo throws, the catch in dzk
    /// reads this slot through dzo and reports this stage.
    /// </summary>
    [SecurityCritical]
    internal static unsafe void dyx(b.LanguageSupport* e) {
        Module1.dzn((lj*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");

        Module1.dyo();
    }

    /// <summary>
    /// Same pattern: the message is set first, then dzg is registered as the unload handler, so a
    /// failing registration is reported with this text.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void dzb(b.LanguageSupport* e) {
        Module1.dzn((lj*)e, "The C++ module failed to load during registration for the unload events.\n");

        Module1.dyf(new EventHandler(Module1.dzg));
    }

    [SecurityCritical]
    internal static void dzd() {
        Module1._app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callback and clears dcz. Only when ddg is set does it call _cexit, reset the
    /// native startup state to 0 and clear ddg. The state reset must follow _cexit. ddc is cleared
    /// on every call, and the result is always 0.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int dze(void* cookie) {
        Module1._exit_callback();
        Module1.dcz = false;

        if (Module1.ddg) {
            Module1._cexit();
            Module1.__native_startup_state = (__enative_startup_state)0;
            Module1.ddg = false;
        }

        Module1.ddc = false;

        return 0;
    }

    /// <summary>
    /// Unload handler. It does nothing while dcx is 0. Interlocked.Exchange sets dcv to 1 and
    /// returns the old value, so only the first call after dcv was reset goes on. That call lowers
    /// ddd and calls dzf only when the count reaches zero. With two loaded modules, ddd goes 2 to 1
    /// without dzf, then 1 to 0 with dzf.
    /// </summary>
    [PrePrepareMethod]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void dzg(object source, EventArgs arguments) {
        if (Module1.dcx != 0 && Interlocked.Exchange(ref Module1.dcv, 1) == 0) {
            bool isLastModule = Interlocked.Decrement(ref Module1.ddd) == 0;

            Module1.dzd();

            if (isLastModule) {
                Module1.dzf();
            }
        }
    }

    /// <summary>
    /// Undoes a counted load after a failure: lower ddd, run dzd, and call dzf if this was the last
    /// module. If this cleanup throws, dyd throws an exception holding both the original failure
    /// and the new one.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void dzh(b.LanguageSupport* e, Exception innerException) {
        try {
            bool isLastModule = Interlocked.Decrement(ref Module1.ddd) == 0;

            Module1.dzd();

            if (isLastModule) {
                Module1.dzf();
            }
        } catch (Exception ex) {
            Module1.dyd(innerException, ex);
        }
    }

    /// <summary>
    /// dzi creates the message slot through dzl and returns e. dzj below releases it through dzm,
    /// so each dzi needs one matching dzj.
    /// </summary>
    [SecurityCritical]
    internal static unsafe b.LanguageSupport* dzi(b.LanguageSupport* e) {
        Module1.dzl((lj*)e);
        return e;
    }

    [SecurityCritical]
    internal static unsafe void dzj(b.LanguageSupport* e) {
        Module1.dzm((lj*)e);
    }

    /// <summary>
    /// Load sequence. It sets the generic failure message, counts the module in ddd, then runs dzc.
    /// On any exception, the count is undone through dzh only if it was taken. Then dye throws with
    /// the slot's current message and the exception, so a failed load never returns normally.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void dzk(b.LanguageSupport* e) {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try {
            Module1.dzn((lj*)e, "The C++ module failed to load.\n");

            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment and the flag sit in the finally of an empty try inside a prepared
            // constrained region, so a thread abort cannot fall between raising ddd and recording
            // that it was raised.
            try {
            } finally {
                Interlocked.Increment(ref Module1.ddd);
                flag = true;
            }

            Module1.dzc(e);
        } catch (Exception ex) {
            // flag ensures dzh lowers ddd only if this call raised it, which keeps the count
            // balanced when dzn fails first.
            if (flag) {
                Module1.dzh(e, ex);
            }

            Module1.dye(Module1.dzo((lj*)e), ex);
        }
    }

    /// <summary>
    /// Allocates a GCHandle with a null target and stores its IntPtr as the raw pointer in
    /// e-&gt;ptr. The slot stays allocated until dzm frees it.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe lj* dzl(lj* e) {
        IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
        e->ptr = handle.ToPointer();
        return e;
    }

    /// <summary>
    /// Turns the stored pointer back into the GCHandle and frees it. Setting ptr to null marks the
    /// slot as released, and the old handle must not be used afterward.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void dzm(lj* e) {
        GCHandle gcHandle = (GCHandle)new IntPtr(e->ptr);
        gcHandle.Free();
        e->ptr = null;
    }

    /// <summary>
    /// Replaces the handle's target with t, so each stage overwrites the previous message. dzl must
    /// have run first, or there is no valid handle to convert.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe lj* dzn(lj* e, string t) {
        GCHandle gcHandle = (GCHandle)new IntPtr(e->ptr);
        gcHandle.Target = (object)t;
        return e;
    }
}
