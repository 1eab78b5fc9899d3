/*
 * Tests file formats, math helpers and small infrastructure classes. Each instance gets its own
 * temp directory, created when the class is constructed and deleted with its contents in Dispose,
 * and TempFile names files inside it. xUnit constructs a new instance per test, so tests share no
 * files. Most file tests save through one object and load through a fresh one to check that the
 * values survive. The image tests work on raw data pointers.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using Jalrono.InteropNet.Runtime28;
using Jalrono.NET;
using Jalrono.Spec.NET;
using Microsoft.Win32;
using Xunit;

namespace Jalrono.Tests
{
	public class Net002Tests : IDisposable
	{
		readonly string m_sDir = Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "net002_" + Guid.NewGuid().ToString("N"))).FullName;
		public void Dispose() { Directory.Delete(m_sDir, true); }
		string TempFile(string sName) { return System.IO.Path.Combine(m_sDir, sName); }

		[Fact]
		public void LogFileSavesLoadsAndSelectsEvents()
		{
			string sFile = TempFile("log.xml");
			var xFile = new LogFile();
			Assert.True(xFile.New());
			xFile.Log.Description = "calib run";
			XmlLogEvent xEvent = xFile.Log.Event;
			Assert.Equal("Log Created", xEvent.Name);
			// AddInstance adds a second event and makes it current, so the name, result and time
			// set next belong to it.
			Assert.True(xEvent.AddInstance());
			xEvent.Name = "grab"; xEvent.Success = false;
			xEvent.SetDateTime(new DateTime(2013, 4, 5, 6, 7, 8));
			Assert.True(xFile.Save(sFile));

			var xLoaded = new LogFile();
			Assert.True(xLoaded.Load(sFile));
			Assert.Equal("calib run", xLoaded.Log.Description);
			// After loading, the first event is current again.
			xEvent = xLoaded.Log.Event;
			Assert.Equal(2, xEvent.Count);
			Assert.Equal("Log Created", xEvent.Name);
			xEvent.SelectedName = "grab";
			Assert.Equal(1, xEvent.SelectedIndex);
			Assert.Equal(new[] { 2013, 4, 5, 6, 7, 8 }, new[] { xEvent.Year, xEvent.Month, xEvent.Day, xEvent.Hour, xEvent.Minute, xEvent.Second });
			Assert.False(xEvent.Success);
			// An unknown name throws ExXmlInvalidElement.
			Assert.Throws<ExXmlInvalidElement>(() => xEvent.SelectedName = "none");
			xEvent.SelectedIndex = 1;
			// Removing index 1 leaves one event, the first, current.
			Assert.True(xEvent.RemoveInstance());
			Assert.Equal(1, xEvent.Count);
			Assert.Equal("Log Created", xEvent.Name);
		}

		[Fact]
		public void CalibDatabaseWritesAndReadsBack()
		{
			var xDb = new CalibDatabase { CameraSerial = "SN-42" };
			xDb.CameraSpecification.Sensor.ActiveSizeX = new UnitType<int>(2048, EUnit.Pixel);
			xDb.CameraSpecification.MLA.LensPitch = new UnitType<float>(0.125f, EUnit.Millimeter);
			var xCam = new CalibCamera();
			xCam.LFCalibration.LensPitch.Value = 23.5;
			xCam.LFCalibration.RadialDistortionParameters = new[] { 0.5, -1.0 };
			xDb.Calibrations.Add(xCam);

			// Round-trips through an XmlDocument, keeping the units, the values and the ID of the
			// calibration entry.
			CalibDatabase xBack = CalibDatabase.FromXmlDocument(xDb.ToXmlDocument());
			Assert.Equal("SN-42", xBack.CameraSerial);
			Assert.Equal(2048, xBack.CameraSpecification.Sensor.ActiveSizeX.Value);
			Assert.Equal(EUnit.Millimeter, xBack.CameraSpecification.MLA.LensPitch.Unit);
			Assert.Equal(0.125f, xBack.CameraSpecification.MLA.LensPitch.Value);
			Assert.Equal(xCam.ID, xBack.Calibrations[0].ID);
			Assert.Equal(23.5, xBack.Calibrations[0].LFCalibration.LensPitch.Value);
			Assert.Equal(new[] { 0.5, -1.0 }, xBack.Calibrations[0].LFCalibration.RadialDistortionParameters);
		}

		[Fact]
		public void RayCalibDataSavedIsLoadedByExportData()
		{
			string sFile = TempFile("calib.xml");
			var xCalib = new RayCalibData();
			Assert.True(xCalib.New(sFile));
			xCalib.Diameter = 14.25;
			xCalib.Offset = new Vec2(1.5, -2.0);
			xCalib.LensTypeCount = 3;
			xCalib.LensType = 2;
			xCalib.LensTypeVirtDepthMax = 4.5;
			xCalib.RadDistPar = new[] { 0.5, -1.0 };
			Assert.True(xCalib.Save());

			// Data written by RayCalibData is read back from the same file by a different class,
			// RayCalibExportData.
			var xLoad = new Jalrono.Net.RayCalibExportData();
			xLoad.Load(sFile);
			Assert.Equal(14.25, xLoad.Diameter);
			Assert.Equal(-2.0, xLoad.Offset.Y);
			Assert.Equal(3, xLoad.LensTypeCount);
			// Per-lens-type values are read only after selecting type 2, the type they were
			// written under.
			xLoad.LensType = 2;
			Assert.Equal(4.5, xLoad.LensTypeVirtDepthMax);
			Assert.Equal(new[] { 0.5, -1.0 }, xLoad.RadDistPar);
		}

		[Fact]
		public void RayViewDataSavesGzipXml()
		{
			string sFile = TempFile("view.gz");
			var xView = new RayViewData();
			Assert.True(xView.New());
			Assert.True(xView.AddDepthGamma(0.5));
			Assert.True(xView.Save(sFile));

			var xDoc = new XmlDocument();
			// The saved file is gzip-compressed XML, unpacked here to read the root's version
			// attribute and depth_view/gamma_z.
			using (var xZip = new GZipStream(File.OpenRead(sFile), CompressionMode.Decompress))
				xDoc.LoadXml(new StreamReader(xZip).ReadToEnd());
			Assert.Equal("1.0", xDoc.DocumentElement.GetAttribute("version"));
			Assert.Equal(0.5, double.Parse(xDoc.SelectSingleNode("RayViewData/depth_view/gamma_z").InnerText));
		}

		[Fact]
		public void DongleDBEditsLicenceFile()
		{
			string sFile = TempFile("dongles.xml");
			var xDb = new DongleDB();
			Assert.True(xDb.New(sFile));
			Assert.True(xDb.Add(7));
			Assert.True(xDb.AddLic(3));
			Assert.True(xDb.AddLic(10));
			// A product ID above int.MaxValue checks that the value is kept as unsigned.
			xDb.ProductID = 4000000000u;
			xDb.Feature1 = 5;
			xDb.IssueYear = 2014;
			xDb.CustomerName = "ACME";
			Assert.True(xDb.Save());

			var xLoad = new DongleDB();
			Assert.True(xLoad.Load(sFile));
			Assert.True(xLoad.SelectID(7));
			Assert.Equal(7u, xLoad.ID);
			// After SelectID the most recently added licence, 10, is current.
			Assert.Equal(10L, xLoad.LicenceID);
			Assert.Equal(4000000000u, xLoad.ProductID);
			Assert.Equal(5u, xLoad.Feature1);
			Assert.Equal(0u, xLoad.Feature0);
			Assert.Equal(2014, xLoad.IssueYear);
			Assert.Equal("ACME", xLoad.CustomerName);
			Assert.True(xLoad.SelectLicID(3));
			// Licence 3 was saved before IssueYear was set, so it reads a different year. Unset
			// features read as 0.
			Assert.Equal(2000, xLoad.IssueYear);
			// A missing file makes Load return false instead of throwing.
			Assert.False(xLoad.Load(TempFile("missing.xml")));
		}

		[Fact]
		public void MathClampAndApprox()
		{
			Assert.Equal(3, Jalrono.NET.Math.Clamp(5, 0, 3));
			Assert.Equal(0.0f, Jalrono.NET.Math.Clamp(-1.0f, 0.0f, 3.0f));
			// Passes with a negative tolerance, so the sign of the tolerance does not count: |1.0
			// - 1.05| = 0.05 lies within 0.1, while 0.2 does not.
			Assert.True(Jalrono.NET.Math.ApproxEqual(1.0, 1.05, -0.1));
			Assert.False(Jalrono.NET.Math.ApproxEqual(1.0f, 1.2f, 0.1f));
		}

		[Fact]
		public void LinearValueMapRoundTripsAndClamps()
		{
			var xMap = new Jalrono.NET.ValueMap.Linear<double>(0.0, 100.0, 0.0, 10.0);
			// Intern 0 to 100 against extern 0 to 10: 2.5 gives 25, and 20 clamps to 100.
			Assert.Equal(25.0, (double)xMap.MapToIntern(2.5));
			Assert.Equal(2.5, (double)xMap.MapToExtern(xMap.MapToIntern(2.5)));
			Assert.Equal(100.0, (double)xMap.MapToIntern(20.0));
			// With an int map, 27 in 0 to 100 maps to 2.7 in 0 to 10 and is rounded to 3.
			Assert.Equal(3, (int)new Jalrono.NET.ValueMap.Linear<int>(0, 10, 0, 100).MapToIntern(27));
		}

		[Fact]
		public void ValueListConstraintAcceptsMembersOnly()
		{
			var xList = new Jalrono.NET.Constraint.ValueList<int>();
			xList.SetValueList(new[] { 1, 2, 4 });
			Assert.True(xList.Valid(4));
			Assert.False(xList.Valid(3));
		}

		[Fact]
		public void PropertyClampsAndRaisesChangeEvents()
		{
			int iChanged = 0, iDeactivated = 0;
			var xProp = new Property("gain", false, true, true, p => iChanged++);
			xProp.OnPropertyDeactivated += p => iDeactivated++;
			xProp.Init(0.0);
			var xRange = new Jalrono.NET.Constraint.Range<double>();
			xRange.SetRange(0.0, 1.0);
			xProp.ValueConstraint = xRange;
			// Setting 5.0 and then 1.0 raises a single change and leaves 1.0.
			xProp.Value = 5.0;
			xProp.Value = 1.0;
			Assert.Equal(1.0, xProp.Value);
			Assert.Equal(1, iChanged);
			// An int value for a property initialised with a double throws PropertyInvalidType.
			Assert.Throws<PropertyInvalidType>(() => xProp.Value = 1);
			xProp.Active = false;
			// While the property is inactive, setting a value raises no change callback.
			xProp.Value = 0.5;
			Assert.Equal(1, iChanged);
			Assert.Equal(1, iDeactivated);
		}

		[Fact]
		public void PathJoinsSharedAndDataFolders()
		{
			Assert.Equal("", Jalrono.NET.Path.Normalize(null));
			// Forward slashes become backslashes and the trailing separator is dropped before the
			// path is made absolute.
			Assert.Equal(new DirectoryInfo("a\\b").FullName, Jalrono.NET.Path.Normalize("a/b/"));
			Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Dorbemex\Camera Files", Jalrono.NET.Path.GetCameraFilesPath());
		}

		[Fact]
		public void RegReadsValuesOfProductKey()
		{
			string sCode = "{" + Guid.NewGuid() + "}";
			// The key is written in the 32-bit view of the local machine hive, and writing there
			// needs administrator rights.
			using (RegistryKey xBase = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
			{
				try
				{
					using (RegistryKey xKey = xBase.CreateSubKey(@"SOFTWARE\Dorbemex\" + sCode + @"\2.8"))
					{
						xKey.SetValue("InstallDir", "/opt/x");
						xKey.SetValue("Build", 12);
					}
					var xValues = Reg.GetValues(sCode, "2.8");
					Assert.Equal("/opt/x", xValues["InstallDir"]);
					Assert.Equal(12, xValues["Build"]);
					// An absent version throws Exception itself, and Assert.Throws demands that
					// exact type.
					Assert.Throws<Exception>(() => Reg.GetValues(sCode, "9.9"));
				}
				finally
				{
					// Cleanup deletes this product's key, then deletes the parent only if nothing
					// else remains in it.
					xBase.DeleteSubKeyTree(@"SOFTWARE\Dorbemex\" + sCode, false);
					using (RegistryKey xKey = xBase.OpenSubKey(@"SOFTWARE\Dorbemex"))
						if (xKey.SubKeyCount + xKey.ValueCount == 0) xBase.DeleteSubKey(@"SOFTWARE\Dorbemex");
				}
			}
		}

		[Fact]
		public unsafe void ImageAndMonikerShareBytes()
		{
			using (var xImg = new Jalrono.NET.Image())
			{
				Assert.True(xImg.Create(4, 3, EPixelType.RGB, EDataType.UShort));
				// RGB with 2-byte channels takes 3 × 2 = 6 bytes per pixel, so the marked last
				// byte is at 4 × 3 × 6 - 1 = 71.
				Assert.Equal(6, xImg.GetBytesPerPixel());
				((byte*)xImg.GetDataPtr())[4 * 3 * 6 - 1] = 0xAB;
				var xMon = new ImageMoniker();
				Assert.True(xMon.Create(xImg.Format));
				Assert.False(xMon.IsValid);
				// The moniker is given the image's own pointer, so it reads the byte marked above.
				xMon.SetIntPtr(new IntPtr(xImg.GetDataPtr()));
				Assert.Equal(new[] { 4, 3 }, new[] { xMon.Width, xMon.Height });
				Assert.Equal(0xAB, ((byte*)xMon.GetDataPtr())[4 * 3 * 6 - 1]);
				// A failed Create with EPixelType.None leaves the image invalid.
				Assert.False(xImg.Create(2, 2, EPixelType.None, EDataType.UByte));
				Assert.False(xImg.IsValid);
			}
		}

		[Fact]
		public unsafe void ConvToImageCopiesBitmapPixels()
		{
			using (var xBmp = new System.Drawing.Bitmap(2, 1))
			{
				xBmp.SetPixel(1, 0, System.Drawing.Color.FromArgb(255, 10, 20, 30));
				using (Jalrono.NET.Image xImg = Conv.ToImage((System.Drawing.Image)xBmp))
				{
					Assert.Equal(EPixelType.BGRA, xImg.PixelType);
					byte* pb = (byte*)xImg.GetDataPtr();
					// BGRA stores blue first, so pixel 1 starts at byte 4 and reads 30, 20, 10,
					// 255.
					Assert.Equal(new byte[] { 30, 20, 10, 255 }, new[] { pb[4], pb[5], pb[6], pb[7] });
				}
			}
		}
	}
}
