using System.Security;
using System.Security.Permissions;


namespace Jalrono.NET
{
//! Input Output namespace
namespace DIO
{
	//! Which image codec supported else you can use just raw data
	public enum EImageCodec
	{
		/// <summary>
		/// Values are implicit, 0 to 4 in declaration order, so reordering changes the numbers.
		/// </summary>
		Bmp,	//!< Windows Bitmap format
		Jpg,	//!< Joined Photographic Experts (JPEG)
		Png,	//!< Portable Network Graphics (PNG)
		Gif,	//!< Graphics Interchange Format (GIF)		
		Tif		//!< Tagged Image File Format (TIF, TIFF)
	}
}
} // namespace Jalrono::NET
