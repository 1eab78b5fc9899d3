using System;
using System.IO;

namespace Jalrono.NET
{
	public class Path
	{
		public static String GetSharedPath()
		{
			return Path.Normalize(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86) + @"\Dorbemex Shared");
		}

		public static String GetRuntimeScriptPath(String versionString)
		{
			return Path.Normalize(string.Format(GetSharedPath() + @"\Runtime {0}\Script", versionString));
		}

		public static String GetCameraInstallationPath()
		{
			// The Camera suffix is appended after normalizing, so that part is not normalized
			// itself.
			return Path.Normalize(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86) + @"\Dorbemex Shared") + @"\Camera";
		}

		public static String GetCommonDataPath()
		{
			// This path is returned unnormalized, unlike the shared paths above.
			return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Dorbemex";
		}

		public static String GetCameraFilesPath()
		{
			return GetCommonDataPath() + @"\Camera Files";
		}

		public static String GetCameraDefinitionPath()
		{
			return GetCommonDataPath() + @"\Camera Definition";
		}

		public static String GetCameraCalibrationPath()
		{
			return GetCommonDataPath() + @"\Camera Calibration";
		}

		/// <summary>
		/// Null or empty input gives an empty string. Forward slashes become backslashes and one
		/// trailing backslash is dropped, except on a drive root such as "c:\". DirectoryInfo then
		/// resolves a relative path against the current directory.
		/// </summary>
		public static String Normalize(String sPath)
		{
			if(string.IsNullOrEmpty(sPath))
			{
				return "";
			}

			//replace slashes with backslashes
			sPath = sPath.Replace("/", "\\");

			//remove last backslash
			if(sPath.LastIndexOf("\\") == sPath.Length - 1 && !sPath.EndsWith(":\\"))
			{ 
				sPath = sPath.Substring(0, sPath.Length - 1);
			}

			DirectoryInfo dirInfo = new DirectoryInfo(sPath);
			return dirInfo.FullName;
		}
	}
}
