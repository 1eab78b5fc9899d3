/*
 * Unit tests for a data and imaging library. They cover XML-backed records with several selectable
 * instances, log and calibration files, lens metadata, units, value maps, constraints, observable
 * properties, RTF text, compression, index lists, thread helpers, vectors, a reflection wrapper
 * and image buffers. Each test builds its own objects. Tests that touch disk write to a unique
 * temp file and delete it after loading it back, so the tests share no state. The culture test
 * restores the thread culture in a finally block.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Jalrono.InteropNet.Runtime28;
using Jalrono.Net;
using Xunit;
using EUnit = Jalrono.NET.EUnit;

namespace Jalrono.Tests
{
	public class Net022Tests
	{
		/// <summary>
		/// Test record whose OnCreate builds the child nodes d (with a unit attribute), a, w and h.
		/// The typed properties read and write those nodes, and S spans two of them. OnNewInstance
		/// returns a fresh Rec.
		/// </summary>
		class Rec : XmlDataBase
		{
			public Rec() { m_sRootName = "rec"; }
			protected override XmlDataBase OnNewInstance() { return new Rec(); }
			protected override void OnCreate()
			{
				// The unit lives as an attribute on the d node, so D and U share one element; the
				// test expects them to serialize together as <d unit="mm">.
				AddAttribute(AddChildNode(m_xmlRoot, "d", "0"), "unit", "");
				AddChildNode(m_xmlRoot, "a", "");
				AddChildNode(m_xmlRoot, "w", "0");
				AddChildNode(m_xmlRoot, "h", "0");
			}
			public double D { get { return GetDataDouble("d"); } set { SetDataDouble("d", value); } }
			public EUnit U { get { return GetDataUnit("d"); } set { SetDataUnit("d", value); } }
			public uint[] A { get { return GetDataArrayUInt32("a"); } set { SetDataArrayUInt32("a", value); } }
			public System.Drawing.SizeF S { get { return GetDataSizeF("w", "h"); } set { SetDataSizeF("w", "h", value); } }
		}

		/// <summary>
		/// A GUID in "N" format gives 32 hex digits with no hyphens, so parallel or repeated runs
		/// never reuse a file name.
		/// </summary>
		static string Tmp(string sExt) { return System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + sExt); }

		[Fact]
		public void XmlDataBaseTypedDataIsCultureInvariantAndInstancesSelect()
		{
			// The test switches to de-DE, whose decimal separator is a comma. A point in the
			// stored text then proves the typed setters ignore the thread culture.
			var xOld = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				var xRec = new Rec();
				xRec.Document = new XmlDocument();
				// A document and a root element must exist before CreateInParent, which builds the
				// record's nodes under the given parent.
				xRec.CreateInParent(xRec.Document.AppendChild(xRec.Document.CreateElement("root")));
				xRec.D = 2.5; xRec.U = EUnit.Millimeter; xRec.A = new uint[] { 3, 1, 4 };
				xRec.S = new System.Drawing.SizeF(1.5f, 2.25f);
				Assert.Contains("<d unit=\"mm\">2.500000000000000</d>", xRec.Document.OuterXml);
				Assert.Equal(2.5, xRec.D);
				Assert.Equal(EUnit.Millimeter, xRec.U);
				Assert.Equal(new uint[] { 3, 1, 4 }, xRec.A);
				Assert.Equal(new System.Drawing.SizeF(1.5f, 2.25f), xRec.S);
				// AddInstance selects the new instance, so D = 7 writes to it while the first
				// keeps 2.5; Count becomes 2 and SelectedIndex becomes 1.
				xRec.AddInstance();
				xRec.D = 7;
				Assert.Equal(2, xRec.Count);
				Assert.Equal(1, xRec.SelectedIndex);
				xRec.SelectedIndex = 0;
				Assert.Equal(2.5, xRec.D);
				Assert.Equal(2, xRec.GetElementList().Length);
				// With index 0 selected, RemoveInstance drops the 2.5 instance and leaves the one
				// holding 7. With one instance left, index 1 is rejected with RxException.
				xRec.RemoveInstance();
				Assert.Equal(7, xRec.D);
				Assert.Throws<RxException>(() => xRec.SelectedIndex = 1);
			}
			finally { Thread.CurrentThread.CurrentCulture = xOld; }
		}

		[Fact]
		public void LogFileAddsEventsSavesAndLoads()
		{
			string sFile = Tmp(".xml");
			var xLog = new LogFile();
			// New seeds one event (read back later as "Log Created" with Success true), so one
			// AddInstance gives a Count of 2.
			xLog.New();
			xLog.Log.Description = "run";
			var xEvent = xLog.Log.Event;
			xEvent.AddInstance();
			xEvent.Name = "Grab"; xEvent.Success = false; xEvent.SetDateTime(new DateTime(2024, 2, 29, 13, 14, 15));
			Assert.Equal(2, xEvent.Count);
			xLog.Save(sFile);

			var xBack = new LogFile();
			xBack.Load(sFile);
			File.Delete(sFile);
			Assert.Equal("run", xBack.Log.Description);
			var xEv = xBack.Log.Event;
			Assert.Equal("Log Created", xEv.Name);
			Assert.True(xEv.Success);
			// SelectedName picks the event instance whose Name matches. The Success and date reads
			// that follow come from that instance.
			xEv.SelectedName = "Grab";
			Assert.False(xEv.Success);
			// The leap day 2024-02-29 checks that each date part survives the save and load.
			Assert.Equal(new[] { 29, 2, 2024, 13, 14, 15 }, new[] { xEv.Day, xEv.Month, xEv.Year, xEv.Hour, xEv.Minute, xEv.Second });
			var xCopy = new LogFile();
			xCopy.New();
			xEv.CopyDataTo(xCopy.Log.Event);
			Assert.Equal("Grab", xCopy.Log.Event.Name);
			// A LogFile that never had New called has nothing to save, and Save throws instead of
			// writing.
			Assert.Throws<RxException>(() => new LogFile().Save(sFile));
		}

		[Fact]
		public void CalibDatabaseV1WritesAndReadsBack()
		{
			// Small float values such as 5e-5 test that exponent notation in the XML reads back
			// exactly.
			var xMla = new Jalrono.Spec.V1.Net.MLA { fX = 1.25f, iLensTypeCount = 2, afLensGridOffset = new[] { 0.5f, 0, 0, 0.5f },
				afLensVirtDepthMin = new[] { 1f, 2f }, afLensVirtDepthMax = new[] { 3f, 4f }, afRadDistPar = new[] { 0.1f, 0.2f }, fMlaSensDist = 5e-5f };
			var xDb = new Jalrono.Spec.V1.Net.CalibDatabase { DBVersion = "1.0", CameraInfo = new Jalrono.Spec.V1.Net.Camera {
				SerialNumber = "S1", DefaultMLA = xMla, Lenses = new System.Collections.Generic.List<Jalrono.Spec.V1.Net.Lens> {
					new Jalrono.Spec.V1.Net.Lens { Name = "L", Settings = new System.Collections.Generic.List<Jalrono.Spec.V1.Net.Setting> {
						new Jalrono.Spec.V1.Net.Setting { FStop = "2.8", WhiteImages = new[] { "w.png" },
							MainLens = new Jalrono.Spec.V1.Net.MainLens { Focus = 1.5, Iris = 4 } } } } } } };
			// The round trip goes through an in-memory XmlDocument, so no file is involved.
			var xBack = Jalrono.Spec.V1.Net.CalibDatabase.FromXmlDocument(xDb.ToXmlDocument());
			Assert.Equal("S1", xBack.CameraInfo.SerialNumber);
			var xM = xBack.CameraInfo.DefaultMLA;
			Assert.Equal(1.25f, xM.fX);
			Assert.Equal(new[] { 0.5f, 0, 0, 0.5f }, xM.afLensGridOffset);
			Assert.Equal(new[] { 3f, 4f }, xM.afLensVirtDepthMax);
			Assert.Equal(0.2f, xM.afRadDistPar[1]);
			Assert.Equal(5e-5f, xM.fMlaSensDist);	// written as 5E-05
			var xSet = xBack.CameraInfo.Lenses[0].Settings[0];
			Assert.Equal("w.png", xSet.WhiteImages[0]);
			Assert.Equal(4, xSet.MainLens.Iris);
		}

		[Fact]
		public void MainLensV2AndCalibMetaData()
		{
			var xLens = new Jalrono.Spec.V2.Net.MainLens { Vendor = "Zeiss", Type = "Planar", MinimalFocalLengthInMM = 18, MaximalFocalLengthInMM = 55, MinimalAperture = 3.5, MaximalAperture = 5.6 };
			// The default format joins vendor, type, focal range and aperture range with commas,
			// and shows apertures with two decimals. The custom format places the same four pieces
			// through the {V}, {T}, {F} and {A} tokens.
			Assert.Equal("Zeiss, Planar, 18-55mm, f/3.50-5.60", xLens.ToString());
			Assert.Equal("Zeiss Planar 18-55mm f/3.50-5.60", xLens.ToString("{V} {T} {F} {A}"));
			var xBack = Jalrono.Spec.V2.Net.MainLens.FromXmlString(xLens.ToXmlString());
			Assert.True(xBack.Equals(xLens));
			// Equals ignores Comment: a copy that differs only in Comment still compares equal,
			// while a default-constructed lens does not.
			Assert.True(new Jalrono.Spec.V2.Net.MainLens(xLens) { Comment = "other" }.Equals(xLens));
			Assert.False(new Jalrono.Spec.V2.Net.MainLens().Equals(xLens));
			var xMeta = new CalibMetaData { Caption = "Default", MainLens = xBack };
			// CalibMetaData formats as its Caption alone.
			Assert.Equal("Default", xMeta.ToString());
		}

		[Fact]
		public void RayCalibExportDataRoundTrip()
		{
			string sFile = Tmp(".xml");
			var xData = new RayCalibExportData();
			// New binds the file path, so the later Save takes no argument.
			xData.New(sFile);
			xData.Diameter = 23.5;
			xData.Offset = new RayCalibExportData.Vec2(1.5, -2);
			xData.LensTypeCount = 3;
			// The per-lens-type values such as LensTypeVirtDepthMax apply to the currently
			// selected LensType. The loaded copy must therefore select type 2 again before reading
			// the value back.
			xData.LensType = 2;
			xData.LensTypeVirtDepthMax = 9;
			xData.RadDistPar = new[] { 0.5, -1 };
			xData.Save();

			var xBack = new RayCalibExportData();
			xBack.Load(sFile);
			File.Delete(sFile);
			Assert.Equal(23.5, xBack.Diameter);
			Assert.Equal(-2, xBack.Offset.Y);
			Assert.Equal(3, xBack.LensTypeCount);
			xBack.LensType = 2;
			Assert.Equal(9, xBack.LensTypeVirtDepthMax);
			Assert.Equal(new[] { 0.5, -1 }, xBack.RadDistPar);
			// With LensTypeCount 3, type 3 is outside the allowed range and throws.
			Assert.Throws<RxException>(() => xBack.LensType = 3);

			var xStr = new RayCalibExportData();
			// ToString yields XML text that FromString accepts. A document with another root
			// element is rejected.
			xStr.FromString(xBack.ToString());
			Assert.Equal(23.5, xStr.Diameter);
			Assert.Throws<RxException>(() => xStr.FromString("<Other/>"));
		}

		[Fact]
		public void FpsCounterMeasuresRate()
		{
			var xFps = new FPSCounter { Count = 5 };
			xFps.Reset();
			// Right after Reset there are no intervals yet, so Get reports -1.
			Assert.Equal(-1, xFps.Get());
			// Four updates about 20 ms apart suggest roughly 50 per second. The wide 5 to 80 range
			// absorbs sleep and scheduler jitter.
			for (int i = 0; i < 4; i++) { Thread.Sleep(20); xFps.Update(); }
			Assert.InRange(xFps.Get(), 5, 80);
		}

		[Fact]
		public void UnitsNumberFormatAndValueMaps()
		{
			foreach (EUnit e in new[] { EUnit.Micrometer, EUnit.Radians, EUnit.Lens })
				Assert.Equal(e, Jalrono.Net.Unit.FromName(Jalrono.Net.Unit.ToName(e)));
			// "MM" is not a recognized unit ID, so FromID falls back to None.
			Assert.Equal(EUnit.None, Jalrono.Net.Unit.FromID("MM"));
			Assert.Equal("1.5", 1.5.ToString(NumberFormat.DorbemexNFI));
			// This maps intern 0..100 to extern 0..10. MapToIntern(5) gives 50, and 20 would give
			// 200 but is held at the intern maximum 100. MapToExtern(25) gives 2.5.
			var xLin = new Jalrono.Net.ValueMap.Linear<double>(0, 100, 0, 10);
			Assert.Equal(50.0, xLin.MapToIntern(5.0));
			Assert.Equal(100.0, xLin.MapToIntern(20.0));
			Assert.Equal(2.5, xLin.MapToExtern(25.0));
			Assert.Equal(7, new Jalrono.Net.ValueMap.Identity().MapToExtern(7));
		}

		[Fact]
		public void ConstraintsCheckAndFixValues()
		{
			var xRange = new Jalrono.Net.Constraint.Range<int>();
			xRange.SetRange(0, 10);
			Assert.Equal(10, xRange.Clamp(15));
			// A value of the wrong type throws instead of returning false.
			Assert.Throws<RxException>(() => xRange.Valid("x"));
			var xList = new Jalrono.Net.Constraint.ValueList<int>();
			xList.SetValueList(new[] { 1, 3 });
			Assert.True(xList.Valid(3));
			Assert.False(xList.Valid(2));
			Assert.True(new Jalrono.Net.Constraint.Any().Valid(null));

			IValueConstraint<string> xChars = new CharacterSetConstraint("abc");
			Assert.False(xChars.IsValid("abd"));
			// MakeValid drops characters outside the set, so "adb" loses d and becomes "ab".
			Assert.Equal("ab", xChars.Copy().MakeValid("adb"));
			// Range 0..10 in steps of 0.5: 2.3 is off the grid, 2.4 moves to the nearest step 2.5,
			// and 12 is clamped to 10.
			var xStep = new DecimalRangeStepConstraint(0, 10, 0.5m);
			int iChanged = 0;
			xStep.ConstraintsChanged += (s, e) => iChanged++;
			Assert.True(xStep.IsValid(2.5m));
			Assert.False(xStep.IsValid(2.3m));
			Assert.Equal(2.5m, xStep.MakeValid(2.4m));
			Assert.Equal(10m, xStep.MakeValid(12m));
			Assert.Contains("greater than its maximum", xStep.GetReport(11m));
			// BeginInit and EndInit batch the Max and StepSize changes into a single
			// ConstraintsChanged event, so the counter reaches 1, not 2.
			xStep.BeginInit(); xStep.Max = 5; xStep.StepSize = 1; xStep.EndInit();
			Assert.Equal(1, iChanged);
			Assert.Equal(5m, ((IDecimalRangeConstraintParameter)xStep.Copy()).Max);
			// A negative step size turns off the step rule. 2.3 then passes unchanged, and the
			// report for 7.5 names only the range problem, with no mention of step.
			xStep.StepSize = -1;
			Assert.Equal(2.3m, xStep.MakeValid(2.3m));
			Assert.DoesNotContain("step", xStep.GetReport(7.5m));
			Assert.Equal(-3m, new DecimalRangeConstraint(-3, 3).MakeValid(-7m));
			Assert.Equal(42, new NoConstraint<int>().Copy().MakeValid(42));
		}

		[Fact]
		public void PropertyClampsAndRaisesEvents()
		{
			int iChanged = 0, iActive = 0;
			var xProp = new Property("gain", false, true, true, p => iChanged++);
			xProp.OnPropertyDeactivated += p => iActive--;
			xProp.Init(5);
			var xRange = new Jalrono.Net.Constraint.Range<int>();
			xRange.SetRange(0, 10);
			xProp.ValueConstraint = xRange;
			// After both sets the value is 10, and only one change notification fires across them.
			xProp.Value = 15;
			xProp.Value = 10;
			Assert.Equal(10, xProp.Value);
			Assert.Equal(1, iChanged);
			Assert.Throws<RxException>(() => xProp.Value = "x");
			// Deactivating raises OnPropertyDeactivated. While inactive, a set fires no change
			// callback.
			xProp.Active = false;
			xProp.Value = 3;
			Assert.Equal(1, iChanged);
			Assert.Equal(-1, iActive);
			// Built with true as the second argument, this property ignores the later set and
			// still shows "1".
			var xRo = new Property("ro", true, true);
			xRo.Init(1);
			xRo.Value = 2;
			Assert.Equal("1", xRo.ToString());
		}

		[Fact]
		public void RtfCompressionAndIndexList()
		{
			var xRtf = new RTF();
			xRtf.AppendLine("a{b}ä", System.Drawing.Color.Red, 30);
			xRtf.AppendLine("c");
			Assert.Equal("{\\rtf1 {\\colortbl \\red0\\green0\\blue0;\\red255\\green0\\blue0; }{\\cf1\\fs30 a\\{b\\}\\u228?}{\\cf0\\fs24 \\par}{\\cf0\\fs24 c}{\\cf0\\fs24 \\par}}", xRtf.ToString());

			var abData = new byte[5000];
			// A repeating 7-byte pattern compresses well. LastRatio is static and reflects the
			// most recent Compress call.
			for (int i = 0; i < abData.Length; i++) abData[i] = (byte)(i % 7);
			var abPacked = Compression.Compress(abData);
			Assert.True(Compression.LastRatio > 0.9);
			Assert.Equal(abData, Compression.Decompress(abPacked));
			Assert.Throws<RxException>(() => Compression.Decompress(new byte[] { 1, 2, 3 }));

			// The last argument picks zero-based input. Here "1-3,5" is one-based and is shifted
			// down to 0, 1, 2, 4.
			Assert.Equal(new uint[] { 0, 1, 2, 4 }, new IndexList("1-3,5", 9, false).Indices);
			// The zero-based pattern yields every third index up to 9, which shows that the bound
			// 9 is inclusive.
			Assert.Equal(new uint[] { 0, 3, 6, 9 }, new IndexList(";.3", 9, true).Indices);
			Assert.Equal(IndexList.ParseResult.OutOfRange, IndexList.TryParse("3-10", 9, true));
			Assert.Equal(IndexList.ParseResult.IsNotZeroBased, IndexList.TryParse("0", 9, false));
			Assert.Equal(IndexList.ParseResult.InvertedRange, IndexList.TryParse("5-2", 9, true));
			Assert.Throws<RxException>(() => new IndexList("x", 9, true));
		}

		[Fact]
		public void ThreadsafeSetLockVectorsAndReflector()
		{
			var xSet = new ThreadsafeSet<int>();
			var xObj = new object();
			// 100 parallel adds of only 10 distinct values leave 10 items, and a repeated add
			// returns false.
			System.Threading.Tasks.Parallel.For(0, 100, i => xSet.TryAddItem(i % 10));
			Assert.Equal(10, xSet.Count);
			Assert.False(xSet.TryAddItem(3));
			// RemoveAll returns every removed item and empties the set.
			Assert.Equal(10, xSet.RemoveAll().Length);
			Assert.False(xSet.Contains(3));
			// While the Lock is held, another thread's Monitor.TryEnter on the same object fails.
			// After disposal, the Monitor is free again.
			using (new Lock(xObj))
				Assert.False(System.Threading.Tasks.Task.Run(() => Monitor.TryEnter(xObj)).Result);
			Assert.True(System.Threading.Tasks.Task.Run(() => { bool b = Monitor.TryEnter(xObj); if (b) Monitor.Exit(xObj); return b; }).Result);

			var v2 = new Vector2D(3, 4);
			Assert.Equal(5, Vector2D.Length(v2));
			Assert.True((v2 * 2) / 2 - v2 == new Vector2D(0, 0));
			Assert.Equal(5, Vector3D.Distance(new Vector3D(1, 1, 1), new Vector3D(1, 4, 5)));
			Assert.True(2 * new Vector3D(1, 2, 3) + new Vector3D(0, 0, 1) == new Vector3D(2, 4, 7));
			// Converting a Color yields components scaled to 0..1 in R, G, B, A order, so opaque
			// red minus (1,0,0,1) is zero. Its double, (2,0,0,2), has length √8.
			Vector4D v4 = System.Drawing.Color.FromArgb(255, 255, 0, 0);
			Assert.True(v4 - new Vector4D(1, 0, 0, 1) == new Vector4D(0, 0, 0, 0));
			Assert.Equal(System.Math.Sqrt(8), Vector4D.Length(v4 + v4), 6);

			var xRefl = new TestReflector(new System.Collections.Generic.List<int> { 1, 2 });
			xRefl.AddProperty("Count");
			xRefl.AddMethod("Contains");
			// Members are reached only after being registered by name with AddProperty or
			// AddMethod.
			Assert.Equal(2, xRefl.GetPropertyValue("Count"));
			Assert.Equal(true, xRefl.InvokeMethod("Contains", 2));
		}

		/// <summary>
		/// Only passes the wrapped object to the base constructor.
		/// </summary>
		class TestReflector : Reflector { public TestReflector(object o) : base(o) { } }

		[Fact]
		public unsafe void ImageFromBitmapFormatsMonikerAndXml()
		{
			var xBmp = new System.Drawing.Bitmap(3, 2);
			xBmp.SetPixel(2, 1, System.Drawing.Color.FromArgb(200, 10, 20, 30));
			var xImg = Conv.ToImage((System.Drawing.Image)xBmp);
			Assert.True(xImg.IsOfType(EPixelType.BGRA, EDataType.UByte));
			// A 3x2 BGRA byte image holds 3*2*4 = 24 bytes. Pixel (x=2, y=1) starts at (1*3+2)*4 =
			// 20, assuming rows have no padding.
			Assert.Equal(24, xImg.GetByteCount());
			byte* pb = (byte*)xImg.GetDataPtr() + (1 * 3 + 2) * 4;
			// Bytes come out in B, G, R, A order: 30, 20, 10, then alpha 200.
			Assert.Equal(new byte[] { 30, 20, 10, 200 }, new[] { pb[0], pb[1], pb[2], pb[3] });

			var xFmt = new ImageFormat(4, 4, EPixelType.RGB, EDataType.UShort);
			Assert.Equal(6, xFmt.GetBytesPerPixel());
			// RGB with 16-bit channels takes 3*2 = 6 bytes per pixel, so 4*4*6 = 96 bytes.
			Assert.Equal(96u, xFmt.GetByteCount());
			Assert.True(new ImageFormat(1, 1, EPixelType.BayerGR, EDataType.Float).IsBayerPixelType());
			Assert.False(xFmt.IsBayerPixelType());
			Assert.True(new ImageFormat(xFmt).Equals(xFmt));
			Assert.False(new Jalrono.Net.Image().Create(new ImageFormat(2, 2, EPixelType.None, EDataType.UByte)));

			var xMon = new ImageMoniker(xImg);
			Assert.True(xMon.IsValid);
			// The moniker points at the image's own buffer, which is why the pointers compare
			// equal.
			Assert.Equal(new IntPtr(xImg.GetDataPtr()), xMon.GetIntPtr());
			Assert.Equal(4, xMon.GetBytesPerPixel());
			Assert.False(new ImageMoniker(2, 2, EPixelType.None, EDataType.Void).IsValid);

			var xSer = new XmlSerializer(typeof(Jalrono.Net.Image));
			var xSw = new StringWriter();
			xSer.Serialize(xSw, xImg);
			// XmlSerializer round-trips both the size and the pixel bytes, including alpha.
			var xBack = (Jalrono.Net.Image)xSer.Deserialize(new StringReader(xSw.ToString()));
			Assert.Equal(3, xBack.Width);
			byte* pc = (byte*)xBack.GetDataPtr() + (1 * 3 + 2) * 4;
			Assert.Equal(200, pc[3]);
			// Dispose leaves the image invalid and resets its pixel type to None.
			xImg.Dispose();
			Assert.False(xImg.IsValid);
			Assert.Equal(EPixelType.None, xImg.PixelType);
		}
	}
}
