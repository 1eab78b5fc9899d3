/*
 * Reads every value under one key in the 32-bit view of HKEY_LOCAL_MACHINE, whose path is built
 * from the two arguments, and returns them keyed by value name.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Jalrono.NET
{
    public class Reg
    {
        public static Dictionary<String, Object> GetValues(String sUpgradeCode, String sShortVersion)
        {
        Dictionary<String, Object> xRegValues = new Dictionary<String, Object>();

        RegistryKey xBase = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
        RegistryKey xKey = xBase.OpenSubKey(@"SOFTWARE\Dorbemex\" + sUpgradeCode + @"\" + sShortVersion);
        // A missing key makes OpenSubKey return null, and that failure, like any other here, is
        // rethrown with the original as inner exception; finally closes both keys.
        try
        {
            String[] asValues = xKey.GetValueNames();
            for (int i = 0; i < asValues.Length; i++)
            {
            String sValue = asValues[i];
            xRegValues.Add(sValue, xKey.GetValue(sValue));
            }
        }
        catch (Exception x)
        {
            throw new Exception("Error reading registry key", x);
        }
        finally
        {
            xKey?.Close();
            xBase?.Close();
        }
        return xRegValues;
        }
    }
}
