/*
 * Builds folder paths under the machine-wide application data folder and the 32-bit common program
 * files folder. It also turns paths into absolute backslash form and recovers the letter case that
 * names actually have on disk. The camera paths are composed on top of GetCommonDataPath, and
 * failures are wrapped in RxException. The capitalization helpers recurse up through parent
 * directories to the drive root and rebuild the path from the real names.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Media.Effects;
using System.Runtime;
using Jalrono.Net;

namespace Jalrono.Net
{
	public class Path
	{
		public static String GetCommonDataPath()
		{
			try
			{
				// A fixed subfolder name is appended with a backslash; the result has no trailing
				// separator.
				return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\Dorbemex";
				
			}
			catch (Exception ex)
			{
				throw RxException.Create("Error getting common path",
					"x:\\rxsw_pkg_rxhalcon.3.1\\rxmod\\rxruntime.3.1\\source\\rx.corenet\\Jalrono.Net.Path.h", "Jalrono::Net::Path::GetCommonDataPath", 117, ex);
			}
		}

		public static String GetCameraFilesPath()
		{
			try
			{
				// If GetCommonDataPath fails, its RxException is wrapped a second time here, so
				// the inner exception carries the original cause.
				return GetCommonDataPath()  + "\\Camera Files";
			}
			catch (Exception ex)
			{
				throw RxException.Create("Error getting camera files path",
					"x:\\rxsw_pkg_rxhalcon.3.1\\rxmod\\rxruntime.3.1\\source\\rx.corenet\\Jalrono.Net.Path.h", "Jalrono::Net::Path::GetCameraFilesPath", 136, ex);
			}
		}

		public static String GetCameraDefinitionPath()
		{
			try
			{
				return GetCommonDataPath() + "\\Camera Definition";
			}
			catch (Exception ex)
			{
				throw RxException.Create("Error getting camera definition path",
					"x:\\rxsw_pkg_rxhalcon.3.1\\rxmod\\rxruntime.3.1\\source\\rx.corenet\\Jalrono.Net.Path.h", "Jalrono::Net::Path::GetCameraDefinitionPath", 155, ex);
			}
		}

		public static String GetCameraCalibrationPath()
		{
			try
			{
				return GetCommonDataPath() + "\\Camera Calibration";
			}
			catch (Exception ex)
			{
				throw RxException.Create("Error getting camera calibration path",
					"x:\\rxsw_pkg_rxhalcon.3.1\\rxmod\\rxruntime.3.1\\source\\rx.corenet\\Jalrono.Net.Path.h", "Jalrono::Net::Path::GetCameraCalibrationPath", 174, ex);
			}
		}

		public static String GetRuntimeScriptPath()
		{
			// Normalize drops any trailing separator and the backslash is then appended, so this
			// result always ends in exactly one separator, unlike the camera driver path below.
			return Normalize(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFilesX86) + "\\Dorbemex Shared\\Runtime 3.1\\Script") + "\\";
		}

		public static String GetCameraDriverPathPre31()
		{
			return Normalize(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFilesX86) + "\\Dorbemex Shared") + "\\Camera";
		}

		/// <summary>
		/// Normalize a given path in windows format and removes and ending "\"
		/// </summary>
		/// <param name="sPath"></param>
		/// <returns></returns>
		public static string Normalize(string sPath)
		{
			// Null or empty input returns "" instead of resolving to the current directory.
			if (string.IsNullOrEmpty(sPath))
				return "";

			// Forward slashes become backslashes, and one trailing separator is removed (except on a
			// drive root) before the path is made absolute. Example: "c:/data/" becomes "c:\data".
			sPath = sPath.Replace("/", "\\");
			if (sPath.LastIndexOf("\\") == sPath.Length - 1 && !sPath.EndsWith(":\\"))
				sPath = sPath.Substring(0, sPath.Length - 1);

			// FullName makes a relative path absolute against the current working directory and
			// resolves "." and ".." segments.
			return new DirectoryInfo(sPath).FullName;
		}

        public static string GetProperDirectoryCapitalization(DirectoryInfo xDir)
        {
            // The recursion stops at the root, which has no Parent; its name is uppercased, so
            // "c:\" becomes "C:\".
            DirectoryInfo xParent = xDir.Parent;
            if (null == xParent)
                return xDir.Name.ToUpper();
            // GetDirectories with the exact name returns the entry as stored on disk, so on a
            // case-insensitive file system "C:\DATA" becomes "C:\Data" when the folder is named
            // that way; if nothing matches, indexing [0] throws.
            return System.IO.Path.Combine(
                GetProperDirectoryCapitalization(xParent),
                xParent.GetDirectories(xDir.Name)[0].Name);
        }

        public static string GetProperFilePathCapitalization(string sFile)
        {
            FileInfo xFileInfo = new FileInfo(sFile);
            DirectoryInfo xPath = xFileInfo.Directory;
            // The file name is recovered the same way from its directory listing, so
            // "c:\data\log.xml" becomes "C:\Data\Log.xml" when those are the on-disk names.
            return System.IO.Path.Combine(
                GetProperDirectoryCapitalization(xPath),
                xPath.GetFiles(xFileInfo.Name)[0].Name);
        }
	}
}
