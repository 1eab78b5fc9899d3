#region USING_DIRECTIVES
//------------------------------------------------------------------------------
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using RxCoreNET;
using RxOptics;
using rxio=RxCoreNET.RxXmlIO;
#endregion//USING_DIRECTIVES

namespace BraroTor
{
#region RxLFCamProp
/*==============================================================================
RxLFCamProp
------------------------------------------------------------------------------*/
	public class RxLFCamProp
	{
		/// <summary>
		/// Backing store for ImageContent, seeded by the constructor and replaced whenever the
		/// property is set.
		/// </summary>
		string acs;
	#region FIELDS
		/// <summary>
		/// Camera description that every camera, sensor and lens-array property reads, so SetCamera
		/// must run before any of those getters, or they throw a NullReferenceException.
		/// </summary>
		protected RxXmlCameraLF m_xCamera;

		/// <summary>
		/// Native optics object that only Aperture reads; it stays null until SetCamera supplies
		/// it.
		/// </summary>
		unsafe protected CRxLFCamera *m_pLFOptics;
	#endregion
	
	#region CONSTRUCTION
		/// <summary>
		/// Starts with no camera attached, so only ImageContent can be read until SetCamera is
		/// called.
		/// </summary>
		unsafe public RxLFCamProp()
		{
			m_pLFOptics=null;
			m_xCamera=null;
			// Default image content shown until the user picks another value.
			acs="Fine, good contrast structure";
		}
		//--------------------------------------------------------------------------
		unsafe public void SetCamera(RxXmlCameraLF xCamera, CRxLFCamera *pLFOptics)
		{
			// Both references are stored together, so camera data and the native optics object are
			// read from the same source.
			m_xCamera=xCamera;
			m_pLFOptics=pLFOptics;
		}
	#endregion	//CONSTRUCTION
	
	#region CAMERA_PROPERTIES
		/// <summary>
		/// The numeric prefixes on the categories fix their order when a PropertyGrid sorts
		/// categories alphabetically.
		/// </summary>
		[Category("2 Camera"), Description("Type ID of Dorbemex camera")]
		public string ID {get { return m_xCamera.ID; }}
		//--------------------------------------------------------------------------
		[Category("2 Camera"), Description("Camera Name")]
		public string Name {get { return m_xCamera.Name; }}
		//--------------------------------------------------------------------------
		[Category("2 Camera"), Description("Camera description")]
		public string Description {get { return m_xCamera.Description; }}
	#endregion	//CAMERA_PROPERTIES
	//==========================================================================


	#region SENSOR_PROPERTIES
	#region SENSOR_METHODS
		[Category("3 Sensor"), Description("Pixel resolution")]
		public string Resolution
		{get {
			// Uses the active sensor area; a 4000 by 3000 sensor shows "4000 x 3000".
			return string.Format("{0} x {1}",m_xCamera.Sensor.ActiveSize.Width,m_xCamera.Sensor.ActiveSize.Height);
		}}
		//--------------------------------------------------------------------------
		[Category("3 Sensor"), Description("Total pixel count")]
		public string PixelCount
		{get {
			// Casting to double before multiplying keeps large sensors from overflowing integer
			// math; 4000 by 3000 gives 12.0.
			double MP=(double)m_xCamera.Sensor.ActiveSize.Height*(double)m_xCamera.Sensor.ActiveSize.Width/1.0E6;
			return string.Format("{0:F1} MP",MP);
		}}
		//--------------------------------------------------------------------------
		[Category("3 Sensor"), Description("Size of a pixel")]
		public string PixelPitch
		{get {SizeF ppit=m_xCamera.Sensor.PixelSize;

			// Only the pixel width is reported, followed by the sensor's own unit text.
			return string.Format("{0} {1}",ppit.Width,m_xCamera.Sensor.PixelSizeUnit);
		}}
	#endregion	//SENSOR_METHODS
	#endregion	//SENSOR_PROPERTIES
	//==========================================================================


	#region MLA_PROPERTIES
	#region MLA_METHODS
		[Category("4 MLA"), Description("Effective aperture that has to be used with this camera")]
		unsafe public string Aperture
		{get {
			// The f-number comes from the native optics object and is shown with two decimals, so
			// 2.8 displays as "f/2.80".
			return string.Format("f/{0:F2}",m_pLFOptics->zf());
		}}
		//--------------------------------------------------------------------------
		[Category("4 MLA"), Description("Number of pixels per micro lens")]
		public string LensSize
		{get {
			SizeF ppit=m_xCamera.Sensor.PixelSize;
			// Lens diameter divided by pixel width, rounded to whole pixels; a 20 diameter over a
			// 2 pitch gives "10 pixels", which is a pixel count only if both are in the same unit.
			return string.Format("{0:F0} pixels",(float)((double)m_xCamera.MLA.LensDia/(double)ppit.Width));
		}}
		//--------------------------------------------------------------------------
		[Category("4 MLA"), Description("Number of different micro lens types that differ by focal length")]
		public string LensTypeCount
		{get {
			// The count is shown as plain text so the grid displays it read-only like the other
			// values.
			return string.Format("{0}",m_xCamera.MLA.LensTypeCount);
		}}
	#endregion	//MLA_METHODS
	#endregion	//MLA_PROPERTIES
	//==========================================================================

	#region IMAGE_SET_ATTRS
	#region IMAGE_SET_METHODS
		[Category("1 Image"), Description("Expected image content type. This influences the achievable depth resolution.")]
		[TypeConverter(typeof(ImageContentConverter))]
		public string ImageContent
			{get {return acs;} set {acs=value;}}
	#endregion	//IMAGE_SET_METHODS
	#endregion	//IMAGE_SET_ATTRS
	}
	#endregion//RxLFCamProp
}//end namespace BraroTor
