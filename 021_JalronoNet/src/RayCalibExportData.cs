/*
 * Creates, loads, edits and saves a calibration record held as an XML document whose root element
 * must be named RayCalibData. New builds a default tree in which every number is zero, Load and
 * FromString parse an existing one, and Save and ToString write it back out. Every accessor works
 * through m_xmlDoc and m_xmlRoot, so one of the three loaders has to run first. Each property maps
 * to a fixed XPath below the root and passes it to the GetValue/SetValue helpers, which read and
 * write doubles with a period as the decimal separator. The lens-type properties instead read and
 * write under m_xmlLT, which LensType moves and LensTypeCount rebuilds.
 */
using System;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace Jalrono.Net
{
    public class RayCalibExportData
    {

        /// <summary>
        /// Plain mutable pair of doubles used for every two-component value. The getters pass X and
        /// Y by ref into GetValue, which only works because they are fields and not properties.
        /// </summary>
        public class Vec2
        {
            public double X;
            public double Y;
            public Vec2(double _X, double _Y)
            {
                X = _X;
                Y = _Y;
            }
            /// <summary>
            /// The getters start from this zeroed vector and then fill both components from the
            /// document.
            /// </summary>
            public Vec2()
            {
                X = 0;
                Y = 0;
            }
        }

        /// <summary>
        /// Destination for Save. New and Load set it, and FromString empties it, so a document read
        /// from a string has no path to save to.
        /// </summary>
        private System.String m_sFilename;
        /// <summary>
        /// Stays null until New, Load or FromString succeeds, and Load and FromString set it back
        /// to null when they fail. Every helper checks it before touching a node.
        /// </summary>
        private System.Xml.XmlDocument m_xmlDoc;
        /// <summary>
        /// The RayCalibData element. Every path that is not a lens-type path is resolved relative
        /// to it, so "offset/x" only matches the direct offset child and not the offsets nested
        /// inside lens_type or distortion.
        /// </summary>
        private System.Xml.XmlElement m_xmlRoot;
        /// <summary>
        /// The lens_type children of the root as last selected. LensTypeCount reports its Count,
        /// and LensType checks bounds against it. It is null only after LensTypeCount has been set
        /// to zero or less.
        /// </summary>
        private System.Xml.XmlNodeList m_xmlLTList;
        /// <summary>
        /// The currently selected lens_type element. Offset and depth-range values for a lens type
        /// are read and written under it. It is null when there are no lens types or when a
        /// LensType lookup finds no matching id.
        /// </summary>
        private System.Xml.XmlNode m_xmlLT;

        /// <summary>
        /// Used for every number parsed or written, so "0.5" reads as one half and values are
        /// written with "." whatever the thread culture is.
        /// </summary>
        private NumberFormatInfo m_NFI;

        /// <summary>
        /// Leaves the object empty; any property used before New, Load or FromString throws from
        /// the document checks in the helpers.
        /// </summary>
        public RayCalibExportData()
        {
            m_sFilename = "";
            m_xmlDoc = null;
            m_xmlRoot = null;
            m_xmlLT = null;
            m_xmlLTList = null;

            m_NFI = new System.Globalization.NumberFormatInfo();
            m_NFI.NumberDecimalSeparator = ".";
            m_NFI.CurrencyDecimalSeparator = ".";
        }

        /// <summary>
        /// Builds the default document in memory only; nothing reaches disk until Save. Children
        /// are appended in call order, so this sequence fixes the element order of a new file.
        /// Every numeric leaf starts as "0", so all getters return 0 straight after New. None of
        /// the properties in this class read the units attributes.
        /// </summary>
        public void New(String sFile)
        {
            try
            {
                m_sFilename = sFile;
                m_xmlDoc = new XmlDocument();

                // The root is created through m_xmlDoc, and so is every node made by AddChild and
                // AddAttribute, which is why the document must be assigned on the line above.
                m_xmlRoot = m_xmlDoc.CreateElement("RayCalibData");
                AddAttribute(m_xmlRoot, "version").InnerText = "1.0";
                m_xmlDoc.AppendChild(m_xmlRoot);

                System.Xml.XmlNode xmlOffset = AddChild(m_xmlRoot, "offset");
                AddAttribute(xmlOffset, "units").InnerText = "pix";
                AddChild(xmlOffset, "x").InnerText = "0";
                AddChild(xmlOffset, "y").InnerText = "0";

                System.Xml.XmlNode xmlDiameter = AddChild(m_xmlRoot, "diameter");
                xmlDiameter.InnerText = "0";
                AddAttribute(xmlDiameter, "units").InnerText = "pix";

                System.Xml.XmlNode xmlRotation = AddChild(m_xmlRoot, "rotation");
                xmlRotation.InnerText = "0";
                AddAttribute(xmlRotation, "units").InnerText = "rad";

                System.Xml.XmlNode xmlBorder = AddChild(m_xmlRoot, "lens_border");
                xmlBorder.InnerText = "0";
                AddAttribute(xmlBorder, "units").InnerText = "pix";

                System.Xml.XmlNode xmlTCP = AddChild(m_xmlRoot, "tcp");
                xmlTCP.InnerText = "0";
                AddAttribute(xmlTCP, "units").InnerText = "virtual_depth";

                System.Xml.XmlNode xmlLensBase_x = AddChild(m_xmlRoot, "lens_base_x");
                AddAttribute(xmlLensBase_x, "units").InnerText = "lens";
                AddChild(xmlLensBase_x, "x").InnerText = "0";
                AddChild(xmlLensBase_x, "y").InnerText = "0";

                System.Xml.XmlNode xmlLensBase_y = AddChild(m_xmlRoot, "lens_base_y");
                AddAttribute(xmlLensBase_y, "units").InnerText = "lens";
                AddChild(xmlLensBase_y, "x").InnerText = "0";
                AddChild(xmlLensBase_y, "y").InnerText = "0";

                System.Xml.XmlNode xmlSubGrid = AddChild(m_xmlRoot, "sub_grid_base");
                AddAttribute(xmlSubGrid, "units").InnerText = "lens";
                AddChild(xmlSubGrid, "x").InnerText = "0";
                AddChild(xmlSubGrid, "y").InnerText = "0";

                // Starts with a single lens type whose id is "0", so that the id lookup in the
                // LensType setter finds it for the value 0.
                System.Xml.XmlNode xmlLensType = AddChild(m_xmlRoot, "lens_type");
                AddAttribute(xmlLensType, "id").InnerText = "0";

                System.Xml.XmlNode xmlLTOffset = AddChild(xmlLensType, "offset");
                AddAttribute(xmlLTOffset, "units").InnerText = "lens";
                AddChild(xmlLTOffset, "x").InnerText = "0";
                AddChild(xmlLTOffset, "y").InnerText = "0";

                System.Xml.XmlNode xmlLTVirtDepth = AddChild(xmlLensType, "depth_range");
                AddAttribute(xmlLTVirtDepth, "units").InnerText = "virtual_depth";
                AddChild(xmlLTVirtDepth, "min").InnerText = "0";
                AddChild(xmlLTVirtDepth, "max").InnerText = "0";

                // The type="radial" attribute is what the distortion[@type="radial"] filter in the
                // RadDist properties matches. Without it those paths select nothing.
                System.Xml.XmlNode xmlRDist = AddChild(m_xmlRoot, "distortion");
                AddAttribute(xmlRDist, "type").InnerText = "radial";
                AddChild(xmlRDist, "function").InnerText = "constant";
                // Text "0" with count "0" is the empty-parameter form: the RadDistPar getter
                // returns an empty array for it, and its setter writes the same form back for an
                // empty array.
                System.Xml.XmlNode xmlRParam = AddChild(xmlRDist, "parameter");
                xmlRParam.InnerText = "0";
                AddAttribute(xmlRParam, "count").InnerText = "0";

                System.Xml.XmlNode xmlRConstant = AddChild(xmlRDist, "offset");
                AddAttribute(xmlRConstant, "units").InnerText = "pix";
                AddChild(xmlRConstant, "x").InnerText = "0";
                AddChild(xmlRConstant, "y").InnerText = "0";

                // Re-selects from the root instead of keeping xmlLensType, so that the list and
                // the cursor end up in the same state Load leaves them in.
                m_xmlLTList = m_xmlRoot.SelectNodes("lens_type");
                m_xmlLT = m_xmlLTList[0];
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error creating calibration data", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::New", 281, ex, new object[0]);
            }
        }

        /// <summary>
        /// Parses the file, checks the root name and points the lens-type cursor at the first
        /// lens_type. Apart from the root name, nothing is validated here.
        /// </summary>
        public void Load(String sFile)
        {
            try
            {
                m_sFilename = sFile;
                m_xmlDoc = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the file are not
                // fetched while it is parsed.
                m_xmlDoc.XmlResolver = null;
                m_xmlDoc.Load(m_sFilename);

                m_xmlRoot = m_xmlDoc.DocumentElement;

                // Only the root name is checked. A missing child element shows up later, when
                // SelectSingleNode returns null in whichever property reads it.
                if (m_xmlRoot.Name != "RayCalibData")
                {
                    throw RxException.CreateFirst("Invalid XML Document: document is not a valid calibration data file", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::Load", 164, new object[0]);
                }

                m_xmlLTList = m_xmlRoot.SelectNodes("lens_type");
                // SelectNodes gives an empty list when there are no lens_type elements, so
                // LensTypeCount then returns 0 while m_xmlLT stays null and the lens-type
                // properties throw.
                if (m_xmlLTList != null && m_xmlLTList.Count > 0)
                {
                    m_xmlLT = m_xmlLTList[0];
                }
                else
                {
                    m_xmlLT = null;
                }
            }
            catch (Exception ex)
            {
                // Clearing the document and root makes later accessors fail at their null checks.
                // m_sFilename keeps the new path, and the lens-type list and cursor keep whatever
                // values they held before.
                m_xmlDoc = null;
                m_xmlRoot = null;
                throw RxException.Create("Error Loading XML from File: " + sFile, "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::Load", 182, ex, new object[0]);
            }
        }

        /// <summary>
        /// Writes the whole document to m_sFilename, replacing any existing file with that name.
        /// </summary>
        public void Save()
        {
            try
            {
                // Exceptions thrown by these checks are caught by the catch below and wrapped once
                // more, with the file name added to the message.
                if (m_xmlRoot == null)
                {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::Save", 135, new object[0]);
                }
                if (m_xmlDoc == null)
                {
                    throw RxException.CreateFirst("Invalid XML Element ", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::Save", 140, new object[0]);
                }
                m_xmlDoc.Save(m_sFilename);
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error saving calibration data to" + m_sFilename, "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::Save", 147, ex, new object[0]);
            }
        }

        /// <summary>
        /// Does the same work as Load, but parses the XML from a string and clears the file name,
        /// so the result can be serialized but has no target path for Save.
        /// </summary>
        public void FromString(String sXml)
        {
            m_sFilename = "";
            m_xmlDoc = new XmlDocument();
            // Same as in Load: external DTDs or entities referenced by the string are not
            // resolved.
            m_xmlDoc.XmlResolver = null;
            try
            {
                m_xmlDoc.LoadXml(sXml);
                m_xmlRoot = m_xmlDoc.DocumentElement;

                if (m_xmlRoot.Name != "RayCalibData")
                {
                    // The exception thrown next is caught by this method's own catch, which clears
                    // the same two fields again and wraps it in a second message.
                    m_xmlDoc = null;
                    m_xmlRoot = null;
                    throw RxException.CreateFirst("Invalid XML Document: document is not a valid calibration data file", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::FromString", 106, new object[0]);
                }

                m_xmlLTList = m_xmlRoot.SelectNodes("lens_type");

                if (m_xmlLTList != null && m_xmlLTList.Count > 0)
                {
                    m_xmlLT = m_xmlLTList[0];
                }
                else
                {
                    m_xmlLT = null;
                }
            }
            catch (Exception ex)
            {
                m_xmlDoc = null;
                m_xmlRoot = null;
                throw RxException.Create("Error creating calibration data from string", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::FromString", 124, ex, new object[0]);
            }
        }

        /// <summary>
        /// Serializes the whole document, not a summary. Because this overrides ToString, string
        /// concatenation or formatting of an empty instance throws instead of giving the type name.
        /// </summary>
        public override String ToString()
        {
            try
            {
                if (m_xmlDoc == null)
                {
                    throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::ToString", 69, new object[0]);
                }
                if (m_xmlRoot == null)
                {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::ToString", 74, new object[0]);
                }

                String sRetVal = "";
                // Saving into a StringWriter collects the text in memory instead of writing a
                // file.
                StringWriter sw = new StringWriter();
                m_xmlDoc.Save(sw);
                sRetVal = sw.ToString();

                return sRetVal;
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error converting to string", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::ToString", 87, ex, new object[0]);
            }
        }

        /// <summary>
        /// The root-level offset, which is separate from the lens-type offset and the
        /// radial-distortion offset.
        /// </summary>
        public RayCalibExportData.Vec2 Offset
        {
            get
            {
                try
                {
                    RayCalibExportData.Vec2 _Offset = new RayCalibExportData.Vec2();

                    // If reading y fails after x has been read, no vector is returned; the wrapped
                    // exception propagates instead.
                    GetValue("offset/x", ref _Offset.X);
                    GetValue("offset/y", ref _Offset.Y);
                    return _Offset;
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting offset", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::Offset::get", 435, ex, new object[0]);
                }
            }
            // x is written before y, so if the y write fails, x keeps its new value in the
            // document.
            set
            {
                try
                {
                    SetValue("offset/x", value.X);
                    SetValue("offset/y", value.Y);
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting offset", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::Offset::set", 448, ex, new object[0]);
                }
            }
        }

        /// <summary>
        /// Stored as fixed-point text with twelve decimals, so 2.5 is written as "2.500000000000".
        /// </summary>
        public double Diameter
        {
            get
            {
                try
                {
                    double _Diameter = 0;
                    GetValue("diameter", ref _Diameter);
                    return _Diameter;
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting diameter", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::Diameter::get", 463, ex, new object[0]);
                }
            }
            set
            {
                try
                {
                    SetValue("diameter", value);
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting diameter", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::Diameter::set", 475, ex, new object[0]);
                }
            }
        }

        /// <summary>
        /// Stored and returned unchanged. The "rad" units attribute set by New is not used for any
        /// conversion.
        /// </summary>
        public double Rotation
        {
            get
            {
                try
                {
                    double _Rotation = 0;
                    GetValue("rotation", ref _Rotation);
                    return _Rotation;
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting rotation", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::Rotation::get", 490, ex, new object[0]);
                }
            }
            set
            {
                try
                {
                    SetValue("rotation", value);
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting rotation", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::Rotation::set", 502, ex, new object[0]);
                }
            }
        }

        /// <summary>
        /// Same single-element pattern as Diameter, on the lens_border element.
        /// </summary>
        public double LensBorder
        {
            get
            {
                try
                {
                    double _LensBorder = 0;
                    GetValue("lens_border", ref _LensBorder);
                    return _LensBorder;
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting lens border value", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensBorder::get", 517, ex, new object[0]);
                }
            }
            set
            {
                try
                {
                    SetValue("lens_border", value);
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting lens border value", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensBorder::set", 529, ex, new object[0]);
                }
            }
        }

        /// <summary>
        /// Same single-element pattern as Diameter, on the tcp element.
        /// </summary>
        public double TCP
        {
            get
            {
                try
                {
                    double _TCP = 0;
                    GetValue("tcp", ref _TCP);
                    return _TCP;
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting total covering plane", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::TCP::get", 544, ex, new object[0]);
                }
            }
            set
            {
                try
                {
                    SetValue("tcp", value);
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting total covering plane", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::TCP::set", 556, ex, new object[0]);
                }
            }
        }

        /// <summary>
        /// Same two-component pattern as Offset, applied to lens_base_x, whose x and y children
        /// hold the vector.
        /// </summary>
        public RayCalibExportData.Vec2 LensBaseVecX
        {
            get
            {
                try
                {
                    RayCalibExportData.Vec2 _LensBaseVecX = new RayCalibExportData.Vec2();

                    GetValue("lens_base_x/x", ref _LensBaseVecX.X);
                    GetValue("lens_base_x/y", ref _LensBaseVecX.Y);
                    return _LensBaseVecX;
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting first coordinate of lens base", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensBaseVecX::get", 572, ex, new object[0]);
                }
            }
            set
            {
                try
                {
                    SetValue("lens_base_x/x", value.X);
                    SetValue("lens_base_x/y", value.Y);
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting first coordinate of lens base", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensBaseVecX::set", 585, ex, new object[0]);
                }
            }
        }
        /// <summary>
        /// Same two-component pattern as Offset, applied to lens_base_y.
        /// </summary>
        public RayCalibExportData.Vec2 LensBaseVecY
        {
            get
            {
                try
                {
                    RayCalibExportData.Vec2 _LensBaseVecY = new RayCalibExportData.Vec2();

                    GetValue("lens_base_y/x", ref _LensBaseVecY.X);
                    GetValue("lens_base_y/y", ref _LensBaseVecY.Y);
                    return _LensBaseVecY;
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting second coordinate of lens base", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensBaseVecY::get", 601, ex, new object[0]);
                }
            }
            set
            {
                try
                {
                    SetValue("lens_base_y/x", value.X);
                    SetValue("lens_base_y/y", value.Y);
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting second coordinate of lens base", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensBaseVecY::set", 614, ex, new object[0]);
                }
            }
        }

        /// <summary>
        /// Same two-component pattern as Offset, applied to sub_grid_base.
        /// </summary>
        public RayCalibExportData.Vec2 SubGridBase
        {
            get
            {
                try
                {
                    RayCalibExportData.Vec2 _SubGridBase = new RayCalibExportData.Vec2();

                    GetValue("sub_grid_base/x", ref _SubGridBase.X);
                    GetValue("sub_grid_base/y", ref _SubGridBase.Y);
                    return _SubGridBase;
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting getting sub-grid base coordinates", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::SubGridBase::get", 630, ex, new object[0]);
                }
            }
            set
            {
                try
                {
                    SetValue("sub_grid_base/x", value.X);
                    SetValue("sub_grid_base/y", value.Y);
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting sub-grid base coordinates", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::SubGridBase::set", 643, ex, new object[0]);
                }
            }
        }

        /// <summary>
        /// Throws only when the list is null, which happens after the count has been set to zero or
        /// less. A loaded file without lens types gives 0.
        /// </summary>
        public int LensTypeCount
        {
            get
            {
                if (m_xmlLTList == null)
                {
                    throw RxException.CreateFirst("lens type list is empty", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeCount::get", 652, new object[0]);
                }

                return m_xmlLTList.Count;
            }
            // Replaces every lens type with value fresh entries, discarding all existing offsets
            // and depth ranges. For example, value 3 appends lens_type elements with ids "0", "1"
            // and "2", each with zeroed offset and depth range, and moves the cursor to id "0".
            // The new elements go at the end of the root, after distortion.
            set
            {
                try
                {
                    // The list is null after an earlier count of zero, and in that case there is
                    // nothing to remove.
                    if (m_xmlLTList != null)
                    {
                        int nCount = m_xmlLTList.Count;
                        for (int nNode = 0; nNode < nCount; nNode++)
                        {
                            m_xmlRoot.RemoveChild(m_xmlLTList[nNode]);
                        }
                    }

                    // A negative value runs no iterations and falls into the zero branch below, so
                    // it behaves like zero.
                    for (int nNode = 0; nNode < value; nNode++)
                    {
                        System.Xml.XmlNode xmlLensType = AddChild(m_xmlRoot, "lens_type");
                        AddAttribute(xmlLensType, "id").InnerText = nNode.ToString();

                        System.Xml.XmlNode xmlLTOffset = AddChild(xmlLensType, "offset");
                        AddAttribute(xmlLTOffset, "units").InnerText = "lens";
                        AddChild(xmlLTOffset, "x").InnerText = "0";
                        AddChild(xmlLTOffset, "y").InnerText = "0";

                        System.Xml.XmlNode xmlLTVirtDepth = AddChild(xmlLensType, "depth_range");
                        AddAttribute(xmlLTVirtDepth, "units").InnerText = "virtual_depth";
                        AddChild(xmlLTVirtDepth, "min").InnerText = "0";
                        AddChild(xmlLTVirtDepth, "max").InnerText = "0";
                    }
                    // Re-selecting picks up the newly appended elements in document order, so
                    // index 0 is the element with id "0".
                    if (value > 0)
                    {
                        m_xmlLTList = m_xmlRoot.SelectNodes("lens_type");
                        m_xmlLT = m_xmlLTList[0];
                    }
                    else
                    {
                        m_xmlLTList = null;
                        m_xmlLT = null;
                    }
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting lens type count", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeCount::set", 704, ex, new object[0]);
                }
            }
        }
        /// <summary>
        /// Returns the id attribute of the selected lens type, not its position in the list. A
        /// missing or non-numeric id ends in the wrapped error.
        /// </summary>
        public int LensType
        {
            get
            {
                try
                {
                    XmlNode xmlLT = m_xmlLT;

                    if (xmlLT == null)
                    {
                        throw RxException.CreateFirst("Invalid XML Element: lens type is invalid", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensType::get", 715, new object[0]);
                    }
                    return Convert.ToInt32(xmlLT.Attributes.GetNamedItem("id").InnerText);
                }
                catch (Exception ex)
                {
                    throw RxException.Create("error getting\tlens type", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensType::get", 722, ex, new object[0]);
                }
            }
            // Checks value against the list count, then looks the element up by its id attribute
            // and not by position. With three lens types, for example, value 2 selects
            // lens_type[@id="2"].
            set
            {
                try
                {
                    XmlNodeList xmlLTList = m_xmlLTList;

                    if (xmlLTList == null)
                    {
                        throw RxException.CreateFirst("lens type list is empty", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensType::set", 732, new object[0]);
                    }
                    if (value >= 0 && value < xmlLTList.Count)
                    {
                        // If no element carries that id, SelectSingleNode returns null and the
                        // cursor becomes null, so the lens-type properties throw until a matching
                        // id is selected.
                        m_xmlLT = m_xmlRoot.SelectSingleNode(string.Format("lens_type[@id=\"{0}\"]", value));
                    }
                    else
                    {
                        throw RxException.CreateFirst(": lens type index out of bounds", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensType::set", 737, new object[0]);
                    }
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting lens type offset", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensType::set", 744, ex, new object[0]);
                }
            }
        }

        public RayCalibExportData.Vec2 LensTypeOffset
        {
            get
            {
                try
                {
                    RayCalibExportData.Vec2 _LensTypeOffset = new RayCalibExportData.Vec2();

                    XmlNode xmlLT = m_xmlLT;

                    // Checking the cursor here gives a specific message, instead of a null
                    // dereference inside GetValue.
                    if (xmlLT == null)
                    {
                        throw RxException.CreateFirst("Invalid XML Element: lens type is invalid", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeOffset::get", 756, new object[0]);
                    }

                    GetValue(xmlLT, "offset/x", ref _LensTypeOffset.X);
                    GetValue(m_xmlLT, "offset/y", ref _LensTypeOffset.Y);
                    return _LensTypeOffset;
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting lens type offset", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeOffset::get", 764, ex, new object[0]);
                }
            }
            // As with Offset, x is written before y, so a failed y write leaves the new x value in
            // place.
            set
            {
                try
                {
                    XmlNode xmlLT = m_xmlLT;

                    if (xmlLT == null)
                    {
                        throw RxException.CreateFirst("Invalid XML Element: lens type is invalid", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeOffset::set", 774, new object[0]);
                    }
                    SetValue(xmlLT, "offset/x", value.X);
                    SetValue(m_xmlLT, "offset/y", value.Y);
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting lens type offset", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeOffset::set", 782, ex, new object[0]);
                }
            }
        }

        /// <summary>
        /// Reads and writes depth_range/min under the selected lens type. No check is made against
        /// the max value.
        /// </summary>
        public double LensTypeVirtDepthMin
        {
            get
            {
                double _LensTypeVirtDepthMin = 0;
                try
                {
                    XmlNode xmlLT = m_xmlLT;

                    if (xmlLT == null)
                    {
                        throw RxException.CreateFirst("Invalid XML Element: lens type is invalid", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeVirtDepthMin::get", 794, new object[0]);
                    }
                    GetValue(xmlLT, "depth_range/min", ref _LensTypeVirtDepthMin);
                    return _LensTypeVirtDepthMin;
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting minimal virtual depth value", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeVirtDepthMin::get", 800, ex, new object[0]);
                }
            }
            set
            {
                try
                {
                    XmlNode xmlLT = m_xmlLT;

                    if (xmlLT == null)
                    {
                        throw RxException.CreateFirst("Invalid XML Element: lens type is invalid", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeVirtDepthMin::set", 812, new object[0]);
                    }
                    SetValue(xmlLT, "depth_range/min", value);
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting minimal virtual depth value", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeVirtDepthMin::set", 818, ex, new object[0]);
                }
            }
        }
        /// <summary>
        /// Reads and writes depth_range/max under the selected lens type. No ordering against min
        /// is enforced.
        /// </summary>
        public double LensTypeVirtDepthMax
        {
            get
            {
                try
                {
                    double _LensTypeVirtDepthMax = 0;

                    XmlNode xmlLT = m_xmlLT;

                    if (xmlLT == null)
                    {
                        throw RxException.CreateFirst("Invalid XML Element: lens type is invalid", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeVirtDepthMax::get", 830, new object[0]);
                    }
                    GetValue(xmlLT, "depth_range/max", ref _LensTypeVirtDepthMax);
                    return _LensTypeVirtDepthMax;
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting maximum virtual depth value", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeVirtDepthMax::get", 838, ex, new object[0]);
                }
            }
            set
            {
                try
                {
                    XmlNode xmlLT = m_xmlLT;

                    if (xmlLT == null)
                    {
                        throw RxException.CreateFirst("Invalid XML Element: lens type is invalid", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeVirtDepthMax::set", 848, new object[0]);
                    }
                    SetValue(xmlLT, "depth_range/max", value);
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting maximum virtual depth value", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::LensTypeVirtDepthMax::set", 854, ex, new object[0]);
                }
            }
        }
        /// <summary>
        /// Plain text of the radial distortion's function element, "constant" after New. The string
        /// overloads of the helpers do no parsing, and the setter stores any string as given.
        /// </summary>
        public String RadDistType
        {
            get
            {
                String _RadDistType = null;
                try
                {
                    _RadDistType = "";
                    GetValue("distortion[@type=\"radial\"]/function", ref _RadDistType);
                    return _RadDistType;
                }
                catch(Exception ex)
                {
                    throw RxException.Create("Error getting radial distortion type", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::RadDistType::get", 869, ex, new object[0]);
                }
            }
            set
            {
                try
                {
                    SetValue("distortion[@type=\"radial\"]/function", value);
                }
                catch(Exception ex)
                {
                    throw RxException.Create("Error setting radial distortion type", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::RadDistType::set", 881, ex, new object[0]);
                }
            }
        }
        /// <summary>
        /// The count attribute decides whether any values are read, but the array length comes from
        /// the text itself. For example, count "2" with text "0.1;;0.2;" gives [0.1, 0.2], because
        /// empty entries are dropped.
        /// </summary>
        public double[] RadDistPar
        {
            get
            {
                try
                {
                    double[] _RadDistPar = new double[0];
                    String sRadDistPar = "";

                    XmlNode xmlRoot = m_xmlRoot.SelectSingleNode("distortion[@type=\"radial\"]/parameter");

                    if (xmlRoot == null)
                    {
                        throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::RadDistPar::get", 895, new object[0]);
                    }

                    XmlNode xmlCount = xmlRoot.Attributes.GetNamedItem("count");
                    // A missing count, or a count of "0", returns an empty array whatever the text
                    // holds. Non-numeric count text throws and is wrapped.
                    if (xmlCount == null || Convert.ToInt32(xmlCount.InnerText) == 0)
                    {
                        return _RadDistPar;
                    }

                    sRadDistPar = xmlRoot.InnerText;
                    string[] separatingChars = {";"};

                    String[] sRDP = sRadDistPar.Split(separatingChars,StringSplitOptions.RemoveEmptyEntries);
                    int nN = sRDP.Length;

                    _RadDistPar = new double[nN];


                    int nCount = sRDP.Length;
                    for (int nCP = 0; nCP < nCount; nCP++)
                    {
                        // Each entry is parsed with the period-separator format, the same format
                        // the setter writes.
                        _RadDistPar[nCP] = Convert.ToDouble(sRDP[nCP], m_NFI);
                    }
                    return _RadDistPar;
                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error getting radial distortion parameter", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::RadDistPar::get", 925, ex, new object[0]);
                }
            }
            // Writes the values as ';'-joined F12 text and updates count to match. For example,
            // {0.1, -2} becomes "0.100000000000;-2.000000000000" with count "2". The count
            // attribute must already exist, because it is looked up and not created.
            set
            {
                try
                {
                    XmlNode xmlRoot = m_xmlRoot.SelectSingleNode("distortion[@type=\"radial\"]/parameter");

                    if (xmlRoot == null)
                    {
                        throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::RadDistPar::set", 938, new object[0]);
                    }

                    // A null array fails here, and the failure is wrapped by the catch.
                    int nN = value.Length;

                    if (nN > 0)
                    {
                        String[] sN = new String[nN];
                        int nCount = sN.Length;
                        for (int nCP = 0; nCP < nCount; nCP++)
                        {
                            sN[nCP] = value[nCP].ToString("F12", m_NFI);
                        }
                        String sRDP = String.Join(";",sN);
                        xmlRoot.InnerText = sRDP;
                        xmlRoot.Attributes.GetNamedItem("count").InnerText = nCount.ToString();
                    }
                    else
                    {
                        // An empty array restores the same "0" text and zero count that New
                        // writes, which the getter reads back as empty.
                        xmlRoot.InnerText = "0";
                        xmlRoot.Attributes.GetNamedItem("count").InnerText = "0";
                    }

                }
                catch (Exception ex)
                {
                    throw RxException.Create("Error setting radial distortion parameter", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::RadDistPar::set", 963, ex, new object[0]);
                }
            }
        }
        /// <summary>
        /// The offset nested inside the radial distortion element, distinct from both the root
        /// offset and the lens-type offset.
        /// </summary>
        public RayCalibExportData.Vec2 RadDistOffset
        {
            get
            {
                try
                {
                    RayCalibExportData.Vec2 _RadDistOffset = new RayCalibExportData.Vec2();
                    GetValue("distortion[@type=\"radial\"]/offset/x", ref _RadDistOffset.X);
                    GetValue("distortion[@type=\"radial\"]/offset/y", ref _RadDistOffset.Y);
                    return _RadDistOffset;
                }
                catch(Exception ex)
                {
                    throw RxException.Create("Error getting radial distortion offset", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::RadDistOffset::get", 979, ex, new object[0]);
                }
            }
            set
            {
                try
                {
                    SetValue("distortion[@type=\"radial\"]/offset/x", value.X);
                    SetValue("distortion[@type=\"radial\"]/offset/y", value.Y);
                }
                catch(Exception ex)
                {
                    throw RxException.Create("Error setting radial distortion offset", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::RadDistOffset::set", 992, ex, new object[0]);
                }
            }
        }

        /// <summary>
        /// Writes under the given node instead of the root; the lens-type properties use it with
        /// m_xmlLT. The parameter name hides the field name, but the null checks still test the
        /// fields. An existing element is required, because no element is created for a missing
        /// path.
        /// </summary>
        protected void SetValue(XmlNode xmlRoot, string sPath, double dValue)
        {
            try
            {
                if (m_xmlDoc == null)
                {
                    throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::SetValue", 384, new object[0]);
                }
                if(m_xmlRoot == null)
                {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::SetValue", 389, new object[0]);
                }

                // F12 writes fixed-point text with twelve decimals. For example, 1.0/3 is stored
                // as "0.333333333333", so any digits beyond the twelfth decimal are lost on a
                // round trip.
                xmlRoot.SelectSingleNode(sPath).InnerText =
                    dValue.ToString("F12", m_NFI);
                
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error setting value", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::SetValue", 396, ex, new object[0]);
            }
        }
        /// <summary>
        /// Writes raw text with no formatting. Used by RadDistType.
        /// </summary>
        protected void SetValue(String sPath, String sValue)
        {
            try
            {
                if (m_xmlDoc == null)
                {
                    throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::SetValue", 338, new object[0]);
                }
                XmlElement xmlRoot = m_xmlRoot;
                if (xmlRoot == null)
                {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::SetValue", 343, new object[0]);
                }

                // If the path matches nothing, SelectSingleNode returns null, and the resulting
                // exception reaches the caller wrapped as "Error setting value".
                xmlRoot.SelectSingleNode(sPath).InnerText = sValue;
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error setting value", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::SetValue", 350, ex, new object[0]);
            }
        }
        /// <summary>
        /// Writes a number as F12 text, resolving the path against the root element. Used by every
        /// root-level numeric property.
        /// </summary>
        protected void SetValue(String sPath, Double dValue)
        {
            try
            {
                if (m_xmlDoc == null)
                {
                    throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::SetValue", 292, new object[0]);
                }
                if (m_xmlRoot == null)
                {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::SetValue", 297, new object[0]);
                }

                m_xmlRoot.SelectSingleNode(sPath).InnerText = 
                    dValue.ToString("F12", m_NFI);
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error setting value", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::SetValue", 304, ex, new object[0]);
            }
        }
        protected void GetValue(XmlNode xmlRoot, string sPath, ref double dValue)
        {
            try
            {
                if (m_xmlDoc == null)
                {
                    throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::GetValue", 407, new object[0]);
                }
                if (m_xmlRoot == null)
                {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::GetValue", 412, new object[0]);
                }

                dValue = Convert.ToDouble(
                    xmlRoot.SelectSingleNode(sPath).InnerText,
                    m_NFI);
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error getting value", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::GetValue", 419, ex, new object[0]);
            }
        }
        /// <summary>
        /// Returns the raw InnerText, which for an element with children is their text joined
        /// together.
        /// </summary>
        protected void GetValue(string sPath, ref String sValue)
        {
            try
            {
                if (m_xmlDoc == null)
                {
                    throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::GetValue", 361, new object[0]);
                }
                XmlElement xmlRoot = m_xmlRoot;
                if (xmlRoot == null)
                {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::GetValue", 366, new object[0]);
                }

                sValue = xmlRoot.SelectSingleNode(sPath).InnerText;
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error getting value", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::GetValue", 373, ex, new object[0]);
            }
        }
        /// <summary>
        /// Reads a number from a path below the root, using the period-separator format, so "1.5"
        /// returns 1.5.
        /// </summary>
        protected void GetValue(string sPath, ref double dValue)
        {
            try
            {
                if (m_xmlDoc == null)
                {
                    throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::GetValue", 315, new object[0]);
                }
                XmlElement xmlRoot = m_xmlRoot;
                if (xmlRoot == null)
                {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::GetValue", 320, new object[0]);
                }

                dValue = Convert.ToDouble(
                    xmlRoot.SelectSingleNode(sPath).InnerText,
                    m_NFI);
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error getting value", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::GetValue", 327, ex, new object[0]);
            }
        }
        /// <summary>
        /// The element is created by m_xmlDoc so that it belongs to the document it is appended to.
        /// Appending puts it after any existing children, so the call order decides the document
        /// order.
        /// </summary>
        protected System.Xml.XmlNode AddChild(XmlNode xmlParent, string sName)
        {
            try
            {
                System.Xml.XmlElement xmlChild = m_xmlDoc.CreateElement(sName);
                xmlParent.AppendChild(xmlChild);
                return xmlChild;
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error adding child element", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::AddChild", 43, ex, new object[0]);
            }
        }
        /// <summary>
        /// Returns an empty attribute already attached to xmlEl. Callers set its InnerText
        /// afterwards, as New and LensTypeCount do.
        /// </summary>
        protected System.Xml.XmlAttribute AddAttribute(XmlNode xmlEl, string sName)
        {
            try
            {
                XmlAttribute xmlAttr = m_xmlDoc.CreateAttribute(sName);
                xmlEl.Attributes.Append(xmlAttr);
                return xmlAttr;
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error adding child element", "Jalrono.Net.RayCalibExportData.cpp", "Jalrono::Net::RayCalibExportData::AddAttribute", 58, ex, new object[0]);
            }
        }
    }
}
