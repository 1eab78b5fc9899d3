using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Jalrono.Net;

namespace Jalrono.Spec.V1.Net
{
    /// <summary>
    /// Root element of a calibration file: &lt;dorbemex version="..."&gt; holding one
    /// &lt;camera&gt;, with no namespace.
    /// </summary>
    [XmlRoot("dorbemex", Namespace = "", IsNullable = false)]
    public class CalibDatabase : XmlSerializable<CalibDatabase>
    {
        /// <summary>
        /// Database version.
        /// </summary>
        [XmlAttribute("version")]
        public string DBVersion;
        /// <summary>
        /// Camera in the database.
        /// </summary>
        [XmlElement("camera")]
        public Camera CameraInfo;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor on each of these types to create
        /// instances while reading.
        /// </summary>
        public CalibDatabase()
        {
        }
    }

    /// <summary>
    /// Lens entries appear as repeated &lt;lens&gt; elements directly under &lt;camera&gt;, without
    /// a wrapping list element.
    /// </summary>
    public class Camera : XmlSerializable<Camera>
    {
        /// <summary>
        /// Serial number.
        /// </summary>
        [XmlAttribute("serialno")]
        public string SerialNumber;
        /// <summary>
        /// Serial number of RxCam containing the Dorbemex plenoptic sensor.
        /// </summary>
        [XmlAttribute("RxCamSerial")]
        public string RxCamSerial;
        /// <summary>
        /// Type ID of RxCam containing the Dorbemex plenoptic sensor.
        /// </summary>
        [XmlAttribute("RxCamTypeID")]
        public string RxCamTypeID;
        /// <summary>
        /// Description of the used Dorbemex plenoptic sensor.
        /// </summary>
        [XmlElement("mla")]
        public MLA DefaultMLA;
        /// <summary>
        /// Array of lenses with known calibrations.
        /// </summary>
        [XmlElement("lens")]
        public List<Lens> Lenses;

        public Camera()
        {
        }
    }

    /// <summary>
    /// Each calibrated setting appears as a repeated &lt;setting&gt; element under &lt;lens&gt;.
    /// </summary>
    public class Lens : XmlSerializable<Lens>
    {
        /// <summary>
        /// Serial number.
        /// </summary>
        [XmlAttribute("serialno")]
        public string Serial;
        /// <summary>
        /// Name of the main lens
        /// </summary>
        [XmlElement("name")]
        public string Name;
        /// <summary>
        /// Main lens settings at which a valid calibration exists.
        /// </summary>
        [XmlElement("setting")]
        public List<Setting> Settings;

        public Lens()
        {
        }
    }

    /// <summary>
    /// With no XML attributes on its fields, MainLens is written as child elements named Focus and
    /// Iris.
    /// </summary>
    public class MainLens : XmlSerializable<MainLens>
    {
        /// <summary>
        /// Focus setting of the main lens.
        /// </summary>
        public double Focus;
        /// <summary>
        /// Iris ring setting of the main lens.
        /// </summary>
        public double Iris;

        public MainLens()
        {
        }
    }

    /// <summary>
    /// Because MLA implements IXmlSerializable, XmlSerializer calls WriteXml and ReadXml and
    /// ignores the XmlElement attributes on its fields. Those names are kept in step with the
    /// element names used in both methods.
    /// </summary>
    public class MLA : IXmlSerializable
    {
        /// <summary>
        /// [unit: pixel] horizontal offset of MLA grid to sensor center
        /// </summary>
        [XmlElement("x")]
        public float fX;
        /// <summary>
        /// [unit: pixel] vertical offset of MLA grid to sensor center
        /// </summary>
        [XmlElement("y")]
        public float fY;
        /// <summary>
        /// [unit: rad] rotation of MLA grid
        /// </summary>
        [XmlElement("angle")]
        public float fAngle;
        /// <summary>
        /// [unit: - ] scaling of MLA grid, reducing/increasing the microimage numbers
        /// </summary>
        [XmlElement("scale")]
        public float fScale;
        /// <summary>
        /// [unit: pixel] size of microimages 
        /// </summary>
        [XmlElement("misize")]
        public float fMISize;
        /// <summary>
        /// [unit: µm] horizontal size of 1 pixel
        /// </summary>
        [XmlElement("pix_size_x")]
        public float fPixSizeX;
        /// <summary>
        /// [unit: µm] vertical size of 1 pixel
        /// </summary>
        [XmlElement("pix_size_y")]
        public float fPixSizeY;
        /// <summary>
        /// [unit: µm] distance between single microlenses 
        /// </summary>
        [XmlElement("lens_border")]
        public float fLensBorder;
        /// <summary>
        /// number of different lens types in the MLA grid (single lens, subgrid)
        /// </summary>
        [XmlElement("lens_type_count")]
        public int iLensTypeCount;
        /// <summary>
        /// 1/0 if lens grid is rotated by 90°.
        /// </summary>
        [XmlElement("lens_grid_rot90")]
        public int iLensGridRot90;
        /// <summary>
        /// 1/0 if lens grid is to be reflected in n horizontal direction.
        /// </summary>
        [XmlElement("lens_grid_ref_x")]
        public int iLensGridReflectX;
        /// <summary>
        /// 1/0 if lens grid is to be reflected in n vertical direction.
        /// </summary>
        [XmlElement("lens_grid_ref_y")]
        public int iLensGridReflectY;
        /// <summary>
        /// [unit: - ] describes scalefactor or TCP depth in horizontal directions for TCP Mode
        /// </summary>
        [XmlElement("tcp_virt_depth")]
        public float fTCPVirtDepth;
        /// <summary>
        /// [unit: µm] horizontal distance between microlenses of different types 
        /// </summary>
        [XmlElement("lens_base_x")]
        public float[] afLensBaseX;
        /// <summary>
        /// [unit: µm] vertical distance between microlenses of different types 
        /// </summary>
        [XmlElement("lens_base_y")]
        public float[] afLensBaseY;
        /// <summary>
        /// [unit: µm] horizontal and vertical distance between lenses with the same type
        /// </summary>
        [XmlElement("lens_subgrid_base")]
        public float[] afLensSubGridBase;
        /// <summary>
        /// [unit: pixel] offset of different lens types to first lens in TCP24 Grid
        /// </summary>
        [XmlElement("lens_grid_offset")]
        public float[] afLensGridOffset;
        /// <summary>
        /// [unit: m] virtual depth m: of microimages focused at max depth 
        /// </summary>
        [XmlElement("lens_virt_depth_min")]
        public float[] afLensVirtDepthMin;
        /// <summary>
        /// [unit: m] virtual depth m: of microimages focused at min depth
        /// </summary>
        [XmlElement("lens_virt_depth_max")]
        public float[] afLensVirtDepthMax;
        /// <summary>
        /// Radial distortion model of main lens.
        /// </summary>
        [XmlElement("rad_dist_type")]
        public uint uRadDistType;
        /// <summary>
        /// Number of parameters of radial distortion model of main lens.
        /// </summary>
        [XmlElement("rad_dist_par_cnt")]
        public uint uRadDistParCnt;
        /// <summary>
        /// Parameters of radial distortion model of main lens.
        /// </summary>
        [XmlElement("rad_dist_par")]
        public float[] afRadDistPar;
        /// <summary>
        /// [unit: pixel] pixel position of radial distortion centre
        /// </summary>
        [XmlElement("rad_dist_center")]
        public float[] afRadDistCenter;
        /// <summary>
        /// [unit: m] physical distance from micro lenses to sensor
        /// </summary>
        [XmlElement("mla_sens_dist")]
        public float fMlaSensDist;

        /// <summary>
        /// XmlSerializer creates MLA through this constructor and then calls ReadXml, which
        /// overwrites every field. These defaults therefore hold only for objects built in code.
        /// They satisfy the length rules in WriteXml for one lens type: two-value base vectors, 2 *
        /// 1 grid offsets and one value per virtual-depth list.
        /// </summary>
        public MLA()
        {
            fX = 0.0f;
            fY = 0.0f;
            fAngle = 0.0f;
            fScale = 1.0f;
            fMISize = 10.0f;
            fPixSizeX = 0.009f;
            fPixSizeY = 0.009f;
            fMlaSensDist = 1.0f;
            fLensBorder = 0.009f;
            iLensTypeCount = 1;
            iLensGridRot90 = 0;
            iLensGridReflectX = 0;
            iLensGridReflectY = 0;
            fTCPVirtDepth = (float)1.0f;
            afLensBaseX = new float[] { 1.0f, 0.0f };
            afLensBaseY = new float[] { 0.5f, 0.866f };
            afLensSubGridBase = new float[] { 1.0f, 1.732f };
            afLensGridOffset = new float[] { 0.0f, 0.0f };
            afLensVirtDepthMin = new float[] { 1.0f };
            afLensVirtDepthMax = new float[] { 10.0f };
            uRadDistType = 0;
            uRadDistParCnt = 0;
            // WriteXml writes every entry of afRadDistPar, whatever uRadDistParCnt says.
            afRadDistPar = new float[] { 0.0f };
            afRadDistCenter = new float[] { 0.0f, 0.0f };
        }

        /// <summary>
        /// Copy existing MLA.
        /// </summary>
        /// <param name="mla">existing MLA</param>
        public MLA(MLA mla)
        {
            // Array fields are assigned by reference, so the copy and the source share the same
            // arrays. Changing an element through one shows in the other.
            fX = mla.fX;
            fY = mla.fY;
            fAngle = mla.fAngle;
            fScale = mla.fScale;
            fMISize = mla.fMISize;
            fPixSizeX = mla.fPixSizeX;
            fPixSizeY = mla.fPixSizeY;
            fMlaSensDist = mla.fMlaSensDist;
            fLensBorder = mla.fLensBorder;
            iLensTypeCount = mla.iLensTypeCount;
            iLensGridRot90 = mla.iLensGridRot90;
            iLensGridReflectX = mla.iLensGridReflectX;
            iLensGridReflectY = mla.iLensGridReflectY;
            fTCPVirtDepth = mla.fTCPVirtDepth;
            afLensBaseX = mla.afLensBaseX;
            afLensBaseY = mla.afLensBaseY;
            afLensSubGridBase = mla.afLensSubGridBase;
            afLensGridOffset = mla.afLensGridOffset;
            afLensVirtDepthMin = mla.afLensVirtDepthMin;
            afLensVirtDepthMax = mla.afLensVirtDepthMax;
            uRadDistType = mla.uRadDistType;
            uRadDistParCnt = mla.uRadDistParCnt;
            afRadDistPar = mla.afRadDistPar;
            afRadDistCenter = mla.afRadDistCenter;
        }

        /// <summary>
        /// This method is reserved and should not be used.
        /// When implementing the IXmlSerializable interface, 
        /// you should return null (Nothing in Visual Basic) from this 
        /// method, and instead, if specifying a custom schema is 
        /// required, apply the XmlSchemaProviderAttribute to the class.
        /// </summary>
        /// <returns>An XmlSchema that describes the XML representation of the 
        /// object that is produced by the WriteXml method and consumed by the 
        /// ReadXml method.</returns>
        public virtual XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter stream to which 
        /// the object is serialized.</param>
        public virtual void WriteXml(XmlWriter xmlWriter)
        {
            // Set decimal separator invariantly.
            System.Globalization.NumberFormatInfo provider =
                new System.Globalization.NumberFormatInfo();
            // A fresh NumberFormatInfo is culture-independent. '.' is required because ','
            // separates list entries, so a comma decimal would split one value into two.
            provider.NumberDecimalSeparator = ".";
            provider.CurrencyDecimalSeparator = ".";

            #region array iteration
            // Fixed-size lists are written only when the array has exactly the expected length;
            // otherwise the element is written empty. For example, with iLensTypeCount 3,
            // lens_grid_offset needs 6 values and each virtual-depth list needs 3.
            string[] sLensBaseX = new string[0];
            if (afLensBaseX != null && afLensBaseX.Length == 2)
            {
                sLensBaseX = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    sLensBaseX[i] = Convert.ToString(afLensBaseX[i], provider);
                }
            }
            string[] sLensBaseY = new string[0];
            if (afLensBaseY != null && afLensBaseY.Length == 2)
            {
                sLensBaseY = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    sLensBaseY[i] = Convert.ToString(afLensBaseY[i], provider);
                }
            }
            string[] sLensSubGridBase = new string[0];
            if (afLensSubGridBase != null && afLensSubGridBase.Length == 2)
            {
                sLensSubGridBase = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    sLensSubGridBase[i] = Convert.ToString(afLensSubGridBase[i], provider);
                }
            }
            string[] sRadDistCenter = new string[0];
            if (afRadDistCenter != null && afRadDistCenter.Length == 2)
            {
                sRadDistCenter = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    sRadDistCenter[i] = Convert.ToString(afRadDistCenter[i], provider);
                }
            }
            string[] sLensGridOffset = new string[0];
            string[] sLensVirtDepthMin = new string[0];
            string[] sLensVirtDepthMax = new string[0];
            string[] sRadDistPar = new string[0];
            // Offsets are stored as x,y pairs per lens type: "x0,y0,x1,y1,...".
            if (afLensGridOffset != null && afLensGridOffset.Length == 2 * iLensTypeCount)
            {
                sLensGridOffset = new string[2 * iLensTypeCount];
                for (int i = 0; i < iLensTypeCount; i++)
                {
                    sLensGridOffset[2 * i] = Convert.ToString(afLensGridOffset[2 * i], provider);
                    sLensGridOffset[2 * i + 1] = Convert.ToString(afLensGridOffset[2 * i + 1], provider);
                }
            }
            if (afLensVirtDepthMin != null && afLensVirtDepthMin.Length == iLensTypeCount)
            {
                sLensVirtDepthMin = new string[iLensTypeCount];
                for (int i = 0; i < iLensTypeCount; i++)
                {
                    sLensVirtDepthMin[i] = Convert.ToString(afLensVirtDepthMin[i], provider);
                }
            }
            if (afLensVirtDepthMax != null && afLensVirtDepthMax.Length == iLensTypeCount)
            {
                sLensVirtDepthMax = new string[iLensTypeCount];
                for (int i = 0; i < iLensTypeCount; i++)
                {
                    sLensVirtDepthMax[i] = Convert.ToString(afLensVirtDepthMax[i], provider);
                }
            }
            // rad_dist_par has no length check; all entries are written.
            if (afRadDistPar != null)
            {
                sRadDistPar = new string[afRadDistPar.Length];
                for (int i = 0; i < afRadDistPar.Length; i++)
                {
                    sRadDistPar[i] = Convert.ToString(afRadDistPar[i], provider);
                }
            }
            #endregion

            #region write values
            // Elements are written in a fixed order, but ReadXml finds each one by name, so order
            // does not matter when reading.
            xmlWriter.WriteElementString("x", fX.ToString(provider));
            xmlWriter.WriteElementString("y", fY.ToString(provider));
            xmlWriter.WriteElementString("angle", fAngle.ToString(provider));
            xmlWriter.WriteElementString("scale", fScale.ToString(provider));
            xmlWriter.WriteElementString("misize", fMISize.ToString(provider));
            xmlWriter.WriteElementString("pix_size_x", fPixSizeX.ToString(provider));
            xmlWriter.WriteElementString("pix_size_y", fPixSizeY.ToString(provider));
            xmlWriter.WriteElementString("lens_border", fLensBorder.ToString(provider));
            // Integers are written without the provider because they carry no decimal separator.
            xmlWriter.WriteElementString("lens_type_count", iLensTypeCount.ToString());
            xmlWriter.WriteElementString("lens_grid_rot90", iLensGridRot90.ToString());
            xmlWriter.WriteElementString("lens_grid_ref_x", iLensGridReflectX.ToString());
            xmlWriter.WriteElementString("lens_grid_ref_y", iLensGridReflectY.ToString());
            xmlWriter.WriteElementString("tcp_virt_depth", fTCPVirtDepth.ToString(provider));
            // string.Join on an empty array writes an empty element, which ReadXml turns into a
            // zero-length array.
            xmlWriter.WriteElementString("lens_base_x", string.Join(",", sLensBaseX));
            xmlWriter.WriteElementString("lens_base_y", string.Join(",", sLensBaseY));
            xmlWriter.WriteElementString("lens_subgrid_base", string.Join(",", sLensSubGridBase));
            xmlWriter.WriteElementString("lens_grid_offset", string.Join(",", sLensGridOffset));
            xmlWriter.WriteElementString("lens_virt_depth_min", string.Join(",", sLensVirtDepthMin));
            xmlWriter.WriteElementString("lens_virt_depth_max", string.Join(",", sLensVirtDepthMax));
            xmlWriter.WriteElementString("rad_dist_type", uRadDistType.ToString());
            xmlWriter.WriteElementString("rad_dist_par_cnt", uRadDistParCnt.ToString());
            xmlWriter.WriteElementString("rad_dist_par", string.Join(",", sRadDistPar));
            xmlWriter.WriteElementString("rad_dist_center", string.Join(",", sRadDistCenter));
            xmlWriter.WriteElementString("mla_sens_dist", fMlaSensDist.ToString(provider));
            #endregion
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="xmlReader">The XmlReader stream to read from.</param>
        public virtual void ReadXml(XmlReader xmlReader)
        {
            #region init
            XmlDocument xmlDocument = new XmlDocument();
            // ReadSubtree expects the reader on the mla start tag. Loading only that subtree
            // limits the "//name" searches below to this MLA's elements.
            xmlDocument.Load(xmlReader.ReadSubtree());
            // Moves the outer reader past the mla element, so XmlSerializer continues with the
            // next sibling instead of reading the MLA contents again.
            xmlReader.Skip();

            XmlNode xmlNode;
            // Set decimal separator invariantly to '.'.
            System.Globalization.NumberFormatInfo provider =
                new System.Globalization.NumberFormatInfo();
            provider.NumberDecimalSeparator = ".";
            provider.CurrencyDecimalSeparator = ".";
            // Arrays start empty, so a missing, empty or wrongly sized list leaves a zero-length
            // array rather than the previous or constructor value.
            afLensBaseX = new float[0];
            afLensBaseY = new float[0];
            afLensSubGridBase = new float[0];
            afLensGridOffset = new float[0];
            afLensVirtDepthMin = new float[0];
            afLensVirtDepthMax = new float[0];
            afRadDistPar = new float[0];
            afRadDistCenter = new float[0];
            #endregion

            #region read values
            // A missing element, or text that does not parse, sets the field to 0, not to the
            // constructor default. For example, a missing <scale> gives 0 rather than 1.
            // NumberStyles.Number accepts a sign, surrounding whitespace and group separators; floats
            // also take an exponent, which the writer uses for small values such as 5E-05.
            xmlNode = xmlDocument.SelectSingleNode("//x");
            // SelectSingleNode returns the first match in document order, so duplicate elements
            // after the first are ignored.
            if (xmlNode == null || !Single.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out fX))
                fX = 0.0f;
            xmlNode = xmlDocument.SelectSingleNode("//y");
            if (xmlNode == null || !Single.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out fY))
                fY = 0.0f;
            xmlNode = xmlDocument.SelectSingleNode("//angle");
            if (xmlNode == null || !Single.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out fAngle))
                fAngle = 0.0f;
            xmlNode = xmlDocument.SelectSingleNode("//scale");
            if (xmlNode == null || !Single.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out fScale))
                fScale = 0.0f;
            xmlNode = xmlDocument.SelectSingleNode("//misize");
            if (xmlNode == null || !Single.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out fMISize))
                fMISize = 0.0f;
            xmlNode = xmlDocument.SelectSingleNode("//pix_size_x");
            if (xmlNode == null || !Single.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out fPixSizeX))
                fPixSizeX = 0.0f;
            xmlNode = xmlDocument.SelectSingleNode("//pix_size_y");
            if (xmlNode == null || !Single.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out fPixSizeY))
                fPixSizeY = 0.0f;
            xmlNode = xmlDocument.SelectSingleNode("//lens_border");
            if (xmlNode == null || !Single.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out fLensBorder))
                fLensBorder = 0.0f;
            // lens_type_count is read before the lists below because their expected lengths depend
            // on it.
            xmlNode = xmlDocument.SelectSingleNode("//lens_type_count");
            // With NumberStyles.Number, integer text such as "2.0" parses as 2, while "2.5" fails
            // and yields 0.
            if (xmlNode == null || !Int32.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number, provider, out iLensTypeCount))
                iLensTypeCount = 0;
            xmlNode = xmlDocument.SelectSingleNode("//lens_grid_rot90");
            if (xmlNode == null || !Int32.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number, provider, out iLensGridRot90))
                iLensGridRot90 = 0;
            xmlNode = xmlDocument.SelectSingleNode("//lens_grid_ref_x");
            if (xmlNode == null || !Int32.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number, provider, out iLensGridReflectX))
                iLensGridReflectX = 0;
            xmlNode = xmlDocument.SelectSingleNode("//lens_grid_ref_y");
            if (xmlNode == null || !Int32.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number, provider, out iLensGridReflectY))
                iLensGridReflectY = 0;
            xmlNode = xmlDocument.SelectSingleNode("//tcp_virt_depth");
            if (xmlNode == null || !Single.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out fTCPVirtDepth))
                fTCPVirtDepth = 0.0f;
            xmlNode = xmlDocument.SelectSingleNode("//rad_dist_type");
            if (xmlNode == null || !UInt32.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number, provider, out uRadDistType))
                uRadDistType = 0;
            xmlNode = xmlDocument.SelectSingleNode("//rad_dist_par_cnt");
            if (xmlNode == null || !UInt32.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number, provider, out uRadDistParCnt))
                uRadDistParCnt = 0;
            xmlNode = xmlDocument.SelectSingleNode("//mla_sens_dist");
            if (xmlNode == null || !Single.TryParse(xmlNode.InnerXml,
                System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out fMlaSensDist))
                fMlaSensDist = 0.0f;
            #endregion

            #region array iteration
            xmlNode = xmlDocument.SelectSingleNode("//lens_base_x");
            // The length check keeps an empty element from being split into a single empty entry.
            if (xmlNode != null && xmlNode.InnerText.Length > 0)
            {
                string[] sValArray = xmlNode.InnerXml.Split(',');
                // Any count other than 2, such as "1,0,0", leaves the array empty. A single entry
                // that fails to parse becomes 0 while the other is kept.
                if (sValArray.Length == 2)
                {
                    afLensBaseX = new float[2];
                    if (!Single.TryParse(sValArray[0], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afLensBaseX[0]))
                        afLensBaseX[0] = 0.0f;
                    if (!Single.TryParse(sValArray[1], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afLensBaseX[1]))
                        afLensBaseX[1] = 0.0f;
                }
            }
            xmlNode = xmlDocument.SelectSingleNode("//lens_base_y");
            if (xmlNode != null && xmlNode.InnerText.Length > 0)
            {
                string[] sValArray = xmlNode.InnerXml.Split(',');
                if (sValArray.Length == 2)
                {
                    afLensBaseY = new float[2];
                    if (!Single.TryParse(sValArray[0], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afLensBaseY[0]))
                        afLensBaseY[0] = 0.0f;
                    if (!Single.TryParse(sValArray[1], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afLensBaseY[1]))
                        afLensBaseY[1] = 0.0f;
                }
            }
            xmlNode = xmlDocument.SelectSingleNode("//lens_subgrid_base");
            if (xmlNode != null && xmlNode.InnerText.Length > 0)
            {
                string[] sValArray = xmlNode.InnerXml.Split(',');
                if (sValArray.Length == 2)
                {
                    afLensSubGridBase = new float[2];
                    if (!Single.TryParse(sValArray[0], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afLensSubGridBase[0]))
                        afLensSubGridBase[0] = 0.0f;
                    if (!Single.TryParse(sValArray[1], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afLensSubGridBase[1]))
                        afLensSubGridBase[1] = 0.0f;
                }
            }
            xmlNode = xmlDocument.SelectSingleNode("//rad_dist_center");
            if (xmlNode != null && xmlNode.InnerText.Length > 0)
            {
                string[] sValArray = xmlNode.InnerXml.Split(',');
                if (sValArray.Length == 2)
                {
                    afRadDistCenter = new float[2];
                    if (!Single.TryParse(sValArray[0], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afRadDistCenter[0]))
                        afRadDistCenter[0] = 0.0f;
                    if (!Single.TryParse(sValArray[1], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afRadDistCenter[1]))
                        afRadDistCenter[1] = 0.0f;
                }
            }
            xmlNode = xmlDocument.SelectSingleNode("//lens_grid_offset");
            if (xmlNode != null && xmlNode.InnerText.Length > 0)
            {
                string[] sValArray = xmlNode.InnerXml.Split(',');
                // Needs exactly 2 * iLensTypeCount values. If lens_type_count was missing or 0,
                // every non-empty list is rejected.
                if (sValArray.Length == 2 * iLensTypeCount)
                {
                    afLensGridOffset = new float[2 * iLensTypeCount];
                    for (int i = 0; i < iLensTypeCount; i++)
                    {
                        if (!Single.TryParse(sValArray[2 * i], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afLensGridOffset[2 * i]))
                            afLensGridOffset[2 * i] = 0.0f;
                        if (!Single.TryParse(sValArray[2 * i + 1], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afLensGridOffset[2 * i + 1]))
                            afLensGridOffset[2 * i + 1] = 0.0f;
                    }
                }
            }
            xmlNode = xmlDocument.SelectSingleNode("//lens_virt_depth_min");
            if (xmlNode != null && xmlNode.InnerText.Length > 0)
            {
                string[] sValArray = xmlNode.InnerXml.Split(',');
                // Needs one value per lens type; any other count leaves the array empty.
                if (sValArray.Length == iLensTypeCount)
                {
                    afLensVirtDepthMin = new float[iLensTypeCount];
                    for (int i = 0; i < iLensTypeCount; i++)
                    {
                        if (!Single.TryParse(sValArray[i], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afLensVirtDepthMin[i]))
                            afLensVirtDepthMin[i] = 0.0f;
                    }
                }
            }
            xmlNode = xmlDocument.SelectSingleNode("//lens_virt_depth_max");
            if (xmlNode != null && xmlNode.InnerText.Length > 0)
            {
                string[] sValArray = xmlNode.InnerXml.Split(',');
                if (sValArray.Length == iLensTypeCount)
                {
                    afLensVirtDepthMax = new float[iLensTypeCount];
                    for (int i = 0; i < iLensTypeCount; i++)
                    {
                        if (!Single.TryParse(sValArray[i], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afLensVirtDepthMax[i]))
                            afLensVirtDepthMax[i] = 0.0f;
                    }
                }
            }
            xmlNode = xmlDocument.SelectSingleNode("//rad_dist_par");
            if (xmlNode != null && xmlNode.InnerText.Length > 0)
            {
                string[] sValArray = xmlNode.InnerXml.Split(',');
                // There are at max 10 radial distortion parameters.
                afRadDistPar = new float[10];
                // Values beyond the tenth are dropped and missing ones stay 0, so a non-empty
                // element always gives ten entries. For example, "0.1,0.2" reads as 0.1, 0.2 and
                // eight zeros. The count is not checked against rad_dist_par_cnt.
                for (int i = 0; i < sValArray.Length && i < 10; i++)
                {
                    if (!Single.TryParse(sValArray[i], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, provider, out afRadDistPar[i]))
                        afRadDistPar[i] = 0.0f;
                }
            }
            #endregion
        }
    }

    /// <summary>
    /// FStop and Focus are kept as attribute text, with no numeric parsing. WhiteImages appears as
    /// one &lt;image&gt; element with a &lt;white&gt; child per path.
    /// </summary>
    public class Setting : XmlSerializable<Setting>
    {
        /// <summary>
        /// FNumber at which calibration is valid.
        /// </summary>
        [XmlAttribute("fstop")]
        public string FStop;
        /// <summary>
        /// Focus setting of main lens at which calibration is valid.
        /// </summary>
        [XmlAttribute("focus")]
        public string Focus;
        /// <summary>
        /// Description of the used Dorbemex plenoptic sensor.
        /// </summary>
        [XmlElement("mla")]
        public MLA MLA;
        /// <summary>
        /// Paths to white images used for calibration.
        /// </summary>
        [XmlArray("image")]
        [XmlArrayItem("white")]
        public string[] WhiteImages;
        /// <summary>
        /// Written as &lt;main_lens&gt; with Focus and Iris child elements.
        /// </summary>
        [XmlElement("main_lens")]
        public MainLens MainLens;

        public Setting()
        {
        }
    }
}
