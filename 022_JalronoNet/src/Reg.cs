/*
 * Reads every value under a version-specific key in the 32-bit view of HKEY_LOCAL_MACHINE. The
 * values go into a dictionary keyed by value name. It returns null when the key does not exist.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Jalrono.Net {
    public class Reg {
        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <param name="sUpgradeCode">The s upgrade code.</param>
        /// <param name="sShortVersion">The sh version.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Error reading registry key - key</exception>
        public static Dictionary<string, object> GetValues(string sUpgradeCode, string sShortVersion) {
            var oTmpBaseRegKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            // OpenSubKey returns null rather than throwing when the path is absent, which the null
            // check below relies on.
            var oTmpRegistryKey = oTmpBaseRegKey.OpenSubKey($@"SOFTWARE\Dorbemex\{sUpgradeCode}\{sShortVersion}");
            try {
                var retVal = new Dictionary<string, object>();
                if(oTmpRegistryKey == null) {
                    // Key not available
                    return null;
                }

                var stringArray = oTmpRegistryKey.GetValueNames();
                foreach(var oKeyName in stringArray) {
                    retVal.Add(oKeyName, oTmpRegistryKey.GetValue(oKeyName));
                }
                return retVal;
            }
            catch(Exception oTmpException) {
                // Any failure while reading is rethrown as a plain Exception, with the original
                // kept as the inner exception.
                throw new Exception("Error reading registry key", oTmpException);
            }
            finally {
                // This runs on the early null return as well, and the null-conditional call covers
                // a subkey that never opened.
                oTmpRegistryKey?.Close();
                oTmpBaseRegKey?.Close();
            }
        }
    }
}
