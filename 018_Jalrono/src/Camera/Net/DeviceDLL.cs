/*
 * Reads a driver file's name into model, version, architecture and optional configuration.
 */
using System;
using System.IO;
using Jalrono.InteropNet.Runtime30.Camera;

namespace Jalrono.Camera.Net
{
	// A driver file "Jalrono.CameraNet.<Model>.<Major>.<Minor>.<Architecture>[.<Configuration>].dll".
	public class DeviceDLL
	{
		public DeviceDLL(FileInfo xFile)
		{
			Filename = xFile.FullName;
			// The name is split on dots without the extension, e.g.
			// "Jalrono.CameraNet.Cam.2.1.x64.Debug" gives model Cam, version 2.1, architecture x64
			// and configuration Debug.
			string[] asParts = System.IO.Path.GetFileNameWithoutExtension(xFile.Name).Split('.');
			int iMajor = 0, iMinor = 0;
			// A name with fewer than six parts or non-numeric version parts leaves model,
			// architecture and configuration null. The version is then built from whatever parsed,
			// 0 otherwise.
			if (asParts.Length >= 6 && int.TryParse(asParts[3], out iMajor) && int.TryParse(asParts[4], out iMinor))
			{
				DeviceModel = asParts[2];
				Architecture = asParts[5];
				Configuration = asParts.Length > 6 ? asParts[6] : "";
			}
			FileVersion = new Version(iMajor, iMinor);
		}

		public string Filename { get; private set; }
		public string DeviceModel { get; private set; }
		public string Architecture { get; private set; }
		public string Configuration { get; private set; }
		public Version FileVersion { get; private set; }
		public bool DontUse { get; set; }
		public IDeviceDriver DeviceDriver { get; set; }
	}
}
