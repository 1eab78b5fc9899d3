/*
 * Builds and edits a lens calibration record as an in-memory XML document. New must run first: it
 * stores the target file name and creates the default tree of offsets, diameter, rotation, lens
 * types and radial distortion. It also selects the first lens type. Until New runs, most accessors
 * throw because the document is null. Each property reads or writes one element by XPath through
 * the shared GetValue and SetValue helpers. Numbers are written with twelve decimals and a "."
 * separator. Lens-type properties act on the element held in m_xmlLT, which LensTypeCount and
 * LensType change. Save and ToString serialize the whole document.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Globalization;

namespace Jalrono.NET
{
    /// <summary>
    /// Plain pair of doubles. The fields are public so the properties below can pass them by ref to
    /// GetValue.
    /// </summary>
    public class Vec2
    {
        public double X;
        public double Y;
        public Vec2(double _X, double _Y) { X = _X; Y = _Y; }
        public Vec2() { X = 0; Y = 0; }
    }
    public class RayCalibData
    {
        //! filename of the file  to save calibration data
        private string m_sFilename;
        //! Xml Document
        private XmlDocument m_xmlDoc;
        //! Xml Root Element
        private XmlElement m_xmlRoot;
        //! Xml List of all Elements with path "lens_type"
        private XmlNodeList m_xmlLTList;
        //! Xml Element with path "lens_type[m_iLensTypeId]"
        private XmlNode     m_xmlLT;
        //! Float to String converter/ string has to have "." instead of ","
        private NumberFormatInfo m_NFI;

        /// <summary>
        /// Leaves the object without a document, so accessors that need one throw until New is
        /// called.
        /// </summary>
        public RayCalibData() 
        {
            m_sFilename = "";
            m_xmlDoc    = null;
            m_xmlRoot   = null;
            m_xmlLT     = null;
            m_xmlLTList = null;
            // Fixes "." as the decimal separator for every parse and format below, so "12.5" reads
            // as 12.5 whatever the thread culture is.
            m_NFI = new NumberFormatInfo();
            m_NFI.NumberDecimalSeparator = ".";
            m_NFI.CurrencyDecimalSeparator = ".";
        }

        // Public function To Create Empty (Default) XML Document
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool New(String sFile)
        {
            // The name is only stored here; nothing touches the disk until Save is called.
            m_sFilename = sFile;

            m_xmlDoc = new XmlDocument();

            // Create the root element.
            m_xmlRoot = m_xmlDoc.CreateElement("RayCalibData");
            XmlAttribute theVersion = m_xmlDoc.CreateAttribute("version");
            m_xmlRoot.Attributes.Append(theVersion);
            theVersion.InnerText = "1.0";


            // Adding all Children to RayCalibData
            m_xmlDoc.AppendChild(m_xmlRoot);

            // Each entry below is appended to the root in order, so the file lists offset,
            // diameter, rotation, lens_border, tcp, the three base vectors, lens_type and
            // distortion, in that order.
            String name0 = "offset";
            XmlElement child0 = m_xmlRoot;
            XmlElement Offset = m_xmlDoc.CreateElement(name0);
            child0.AppendChild(Offset);

            String name0_0 = "units";
            XmlAttribute uO = m_xmlDoc.CreateAttribute(name0_0);
            Offset.Attributes.Append(uO);
            uO.InnerText = "pix";

            String name0_1 = "x";
            XmlElement O_x = m_xmlDoc.CreateElement(name0_1);
            Offset.AppendChild(O_x);
            O_x.InnerText = "0";

            String name0_2 = "y";
            XmlElement O_y = m_xmlDoc.CreateElement(name0_2);
            Offset.AppendChild(O_y);
            O_y.InnerText = "0";



            String name1 = "diameter";
            XmlElement child1 = m_xmlRoot;
            XmlElement D = m_xmlDoc.CreateElement(name1);
            child1.AppendChild(D);
            D.InnerText = "0";

            String name1_1 = "units";
            XmlAttribute uD = m_xmlDoc.CreateAttribute(name1_1);
            D.Attributes.Append(uD);
            uD.InnerText = "pix";

            String name2 = "rotation";
            XmlElement child2 = m_xmlRoot;
            XmlElement R = m_xmlDoc.CreateElement(name2);
            child2.AppendChild(R);
            R.InnerText = "0";

            AddAttribute(R, "units").InnerText = "rad";


            String name3 = "lens_border";
            XmlElement child3 = m_xmlRoot;
            XmlElement LB = m_xmlDoc.CreateElement(name3);
            child3.AppendChild(LB);
            LB.InnerText = "0";

            AddAttribute(LB, "units").InnerText = "pix";


            String name4 = "tcp";
            XmlElement child4 = m_xmlRoot;
            XmlElement TC = m_xmlDoc.CreateElement(name4);
            child4.AppendChild(TC);
            TC.InnerText = "0";

            AddAttribute(TC, "units").InnerText = "virtual_depth";

            XmlNode lbxvec = AddChild(m_xmlRoot, "lens_base_x");
            AddAttribute(lbxvec, "units").InnerText = "lens";
            AddChild(lbxvec, "x").InnerText = "0";
            AddChild(lbxvec, "y").InnerText = "0";

            XmlNode lbyvec = AddChild(m_xmlRoot, "lens_base_y");
            AddAttribute(lbyvec, "units").InnerText = "lens";
            AddChild(lbyvec, "x").InnerText = "0";
            AddChild(lbyvec, "y").InnerText = "0";

            XmlNode sbase = AddChild(m_xmlRoot, "sub_grid_base");
            AddAttribute(sbase, "units").InnerText = "lens";
            AddChild(sbase, "x").InnerText = "0";
            AddChild(sbase, "y").InnerText = "0";

            // The single default lens type gets id "0", which is the id LensType later searches
            // for.
            XmlNode lt = AddChild(m_xmlRoot, "lens_type");
            AddAttribute(lt, "id").InnerText = "0";

            XmlNode ltoffset = AddChild(lt, "offset");
            AddAttribute(ltoffset, "units").InnerText = "lens";
            AddChild(ltoffset, "x").InnerText = "0";
            AddChild(ltoffset, "y").InnerText = "0";

            XmlNode ltdepthrange = AddChild(lt, "depth_range");
            AddAttribute(ltdepthrange, "units").InnerText = "virtual_depth";
            AddChild(ltdepthrange, "min").InnerText = "0";
            AddChild(ltdepthrange, "max").InnerText = "0";

            XmlNode rt = AddChild(m_xmlRoot, "distortion");
            AddAttribute(rt, "type").InnerText = "radial";
            AddChild(rt, "function").InnerText = "constant";
            // Text "0" with count "0" makes RadDistPar return an empty array for a fresh document.
            XmlNode rParam = AddChild(rt, "parameter");
            rParam.InnerText = "0";
            AddAttribute(rParam, "count").InnerText = "0";

            XmlNode rtOff = AddChild(rt, "offset");
            AddAttribute(rtOff, "units").InnerText = "pix";
            AddChild(rtOff, "x").InnerText = "0";
            AddChild(rtOff, "y").InnerText = "0";

            // Caches the lens_type list and selects its first entry, so lens-type properties work
            // straight after New, with LensType reading 0.
            m_xmlLTList = m_xmlRoot.SelectNodes("lens_type");
            m_xmlLT = m_xmlLTList[0];

            return (true);
        }

        // Public function to save the numerical model data
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Save()
        {
            // Returns false without writing when New was never called; errors from writing the
            // file are not caught.
            if (m_xmlDoc != null && m_xmlRoot != null)
                m_xmlDoc.Save(m_sFilename);
            else
                return false;

            return true;
        }

        /// <summary>
        /// Serializes the current tree into a string, giving "" when there is no document or when
        /// serialization throws.
        /// </summary>
        public override String ToString()
        {
            if (m_xmlDoc != null && m_xmlRoot != null)
            {
                try
                {
                    System.IO.StringWriter strWriter = new System.IO.StringWriter();
                    m_xmlDoc.Save(strWriter);
                    return strWriter.ToString();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            else
                return "";
        }
        /// <summary>
        /// Reads and writes the root offset/x and offset/y elements. With no document, GetValue
        /// throws, and a missing element leads to a NullReferenceException.
        /// </summary>
        public Vec2 Offset
        {
            get
            {
                Vec2 theVec = new Vec2();
                GetValue("offset/x", ref theVec.X);
                GetValue("offset/y", ref theVec.Y);
                return theVec;
            }
            set
            {
                SetValue("offset/x", value.X);
                SetValue("offset/y", value.Y);
            }
        }

        /// <summary>
        /// Parsed with the "." separator: text "12.5" gives 12.5. The setter writes 12.5 back as
        /// "12.500000000000".
        /// </summary>
        public double Diameter
        {
            get
            {
                string name1 = "diameter";
                if (m_xmlDoc != null)
                {
                    XmlElement child1 = this.m_xmlRoot;
                    if (child1 != null)
                    {
                        return Convert.ToDouble(child1.SelectSingleNode(name1).InnerText, this.m_NFI);
                    }
                }
                // Reached only when New has not run.
                throw new Exception();
            }
            set
            {
                SetValue("diameter", value);
            }
        }


        public double Rotation
        {
            get
            {
                string name2 = "rotation";
                if (m_xmlDoc != null)
                {
                    XmlElement child2 = this.m_xmlRoot;
                    if (child2 != null)
                    {
                        return Convert.ToDouble(child2.SelectSingleNode(name2).InnerText, this.m_NFI);
                    }
                }
                throw new Exception();
            }
            set
            {
                SetValue("rotation", value);
            }
        }

        public double LensBorder
        {
            get
            {
                string name3 = "lens_border";
                if (m_xmlDoc != null)
                {
                    XmlElement child3 = this.m_xmlRoot;
                    if (child3 != null)
                    {
                        return Convert.ToDouble(child3.SelectSingleNode(name3).InnerText, this.m_NFI);
                    }
                }
                throw new Exception();
            }      
            set
            {
                SetValue("lens_border", value);
            }
        }

        public double TCP
        {
            get
            {
                string name4 = "tcp";
                if (m_xmlDoc != null)
                {
                    XmlElement child4 = this.m_xmlRoot;
                    if (child4 != null)
                    {
                        return Convert.ToDouble(child4.SelectSingleNode(name4).InnerText, this.m_NFI);
                    }
                }
                throw new Exception();
            }
            set
            {
                SetValue("tcp", value);
            }
        }

        public Vec2 LensBaseVecX
        {
            get
            {
                Vec2 theVec = new Vec2();
                GetValue("lens_base_x/x", ref theVec.X);
                GetValue("lens_base_x/y", ref theVec.Y);
                return theVec;
            }
            set
            {
                SetValue("lens_base_x/x", value.X);
                SetValue("lens_base_x/y", value.Y);
            }
        }

        public Vec2 LensBaseVecY
        {
            get
            {
                Vec2 theVec = new Vec2();
                GetValue("lens_base_y/x", ref theVec.X);
                GetValue("lens_base_y/y", ref theVec.Y);
                return theVec;
            }
            set
            {
                SetValue("lens_base_y/x", value.X);
                SetValue("lens_base_y/y", value.Y);
            }
        }

        public Vec2 SubGridBase
        {
            get
            {
                Vec2 theVec = new Vec2();
                GetValue("sub_grid_base/x", ref theVec.X);
                GetValue("sub_grid_base/y", ref theVec.Y);
                return theVec;
            }
            set
            {
                SetValue("sub_grid_base/x", value.X);
                SetValue("sub_grid_base/y", value.Y);
            }
        }

        /// <summary>
        /// The count of cached lens_type elements, or 0 when none are cached.
        /// </summary>
        public unsafe int LensTypeCount
        {
            get 
            {
                if (m_xmlLTList != null)
                {
                    return m_xmlLTList.Count;
                }
                else
                {
                    return 0;
                }
            }
            // Replaces every lens_type element instead of resizing the set. The cached ones are
            // removed, then value new elements with default offset and depth range are appended at
            // the end of the root, after distortion.
            set
            {
                // delete current lens type elements
                if (m_xmlLTList != null)
                {
                    Int32 cc = m_xmlLTList.Count;
                    for (Int32 i = 0; i < cc; i++)
                    {
                        this.m_xmlRoot.RemoveChild(this.m_xmlLTList[i]);
                    }
                }

                // set number of lens types
                {
                    for(Int32 i = 0; i < value; i++)
                    {
                        String name0 = "lens_type";
                        XmlElement child0 = m_xmlRoot;
                        XmlElement LT = m_xmlDoc.CreateElement(name0);
                        child0.AppendChild(LT);

                        String name0_0 = "id";
                        XmlAttribute a = m_xmlDoc.CreateAttribute(name0_0);
                        LT.Attributes.Append(a);
                        // Ids run 0..value-1. For example, value 3 gives ids "0", "1" and "2",
                        // which matches the range LensType accepts.
                        a.InnerText = i.ToString();

                        String name0_1 = "offset";
                        XmlElement O = m_xmlDoc.CreateElement(name0_1);
                        LT.AppendChild(O);
 
                        String name0_1_0 = "units";
                        XmlAttribute o_u = m_xmlDoc.CreateAttribute(name0_1_0);
                        O.Attributes.Append(o_u);
                        o_u.InnerText = "lens";

                        String name0_1_1 = "x";
                        XmlElement o_x = m_xmlDoc.CreateElement(name0_1_1);
                        O.AppendChild(o_x);
                        o_x.InnerText = "0";

                        String name0_1_2 = "y";
                        XmlElement o_y = m_xmlDoc.CreateElement(name0_1_2);
                        O.AppendChild(o_y);
                        o_y.InnerText = "0";

                        String name0_2 = "depth_range";
                        XmlElement DR = m_xmlDoc.CreateElement(name0_2);
                        LT.AppendChild(DR);

                        String name0_2_0 = "units";
                        XmlAttribute d_u = m_xmlDoc.CreateAttribute(name0_2_0);
                        DR.Attributes.Append(d_u);
                        d_u.InnerText = "virtual_depth";

                        String name0_2_1 = "min";
                        XmlElement d_min = m_xmlDoc.CreateElement(name0_2_1);
                        DR.AppendChild(d_min);
                        d_min.InnerText = "0";

                        AddChild(DR, "max").InnerText = "0";
                    }
                    
                    // Re-reads the list and selects id 0. A zero or negative value creates nothing
                    // and clears the selection, so LensType then returns -1.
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
            }
        }

        /// <summary>
        /// Selects which lens_type element the LensType* properties act on. The getter returns the
        /// selected element's id attribute, or -1 when none is selected.
        /// </summary>
        public unsafe int LensType
        {
            get
            {
                if (m_xmlLT != null)
                {
                    Int32 i = Convert.ToInt32(m_xmlLT.Attributes.GetNamedItem("id").InnerText);
                    return i;
                }
                else
                    return -1;
            }
            set
            {
                if (m_xmlLTList == null)
                {
                    // no lens type in file
                    m_xmlLT = null;
                    return;
                }
                // The range is checked against the element count, but the lookup matches the id
                // attribute. With ids 0..2, value 2 finds id "2" and value 3 clears the selection.
                // If no element carries that id, SelectSingleNode gives null and the selection is
                // cleared as well.
                if (value >= 0 && value < m_xmlLTList.Count)
                {
                    {
                        m_xmlLT = m_xmlRoot.SelectSingleNode(string.Format("lens_type[@id=\"{0}\"]", value));
                    }
                }
                else
                {
                    m_xmlLT = null;
                }
            }
        }

        /// <summary>
        /// Reads offset relative to the selected lens type, not the root. With no selection, the
        /// getter returns (0,0) and the setter does nothing.
        /// </summary>
        public unsafe Vec2 LensTypeOffset
        {
            get
            {
                Vec2 theVec = new Vec2();
                if (this.m_xmlLT == null) return theVec;
                {
                    GetValue(m_xmlLT, "offset/x", ref theVec.X);
                    GetValue(m_xmlLT, "offset/y", ref theVec.Y);
                }
                return theVec;
            }
            set
            {
                if (this.m_xmlLT != null)
                {
                    {
                        SetValue(m_xmlLT, "offset/x", value.X);
                        SetValue(m_xmlLT, "offset/y", value.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 when no lens type is selected. It throws only if a selection exists without a
        /// document.
        /// </summary>
        public unsafe double LensTypeVirtDepthMin
        {
            get
            {
                string name5 = "depth_range/min";
                if (this.m_xmlLT != null)
                {
                    {
                        if (m_xmlDoc != null)
                        {
                            return Convert.ToDouble(this.m_xmlLT.SelectSingleNode(name5).InnerText, this.m_NFI);
                        }
                        throw new Exception();
                    }
                }
                return 0;
            }
            // Silently ignored when no lens type is selected.
            set
            {
                if (this.m_xmlLT != null)
                {
                    {
                        SetValue(m_xmlLT, "depth_range/min", value);
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as LensTypeVirtDepthMin, applied to depth_range/max.
        /// </summary>
        public unsafe double LensTypeVirtDepthMax
        {
            get
            {
                string name6 = "depth_range/max";
                if (this.m_xmlLT != null)
                {
                    {
                        if (m_xmlDoc != null)
                        {
                            return Convert.ToDouble(this.m_xmlLT.SelectSingleNode(name6).InnerText, this.m_NFI);
                        }
                        throw new Exception();
                    }
                }
                return 0;
            }
            set
            {
                if (this.m_xmlLT != null)
                {
                    {
                        SetValue(m_xmlLT, "depth_range/max", value);
                    }
                }
            }
        }

        /// <summary>
        /// Acts on the function element of the distortion whose type attribute is "radial". New
        /// sets it to "constant", and the setter stores any string as given.
        /// </summary>
        public string RadDistType
        {
            get
            {
                string name7 = "distortion[@type=\"radial\"]/function";
                if (m_xmlDoc != null)
                {
                    XmlElement child7 = this.m_xmlRoot;
                    if (child7 != null)
                    {
                        return child7.SelectSingleNode(name7).InnerText;
                    }
                }
                throw new Exception();
            }
            set
            {
                string name7 = "distortion[@type=\"radial\"]/function";
                if (m_xmlDoc != null)
                {
                    XmlElement child7 = this.m_xmlRoot;
                    if (child7 != null)
                    {
                        child7.SelectSingleNode(name7).InnerText = value;
                        return;
                    }
                }
                throw new Exception();
            }
        }

        /// <summary>
        /// Distortion parameters are kept as one ";"-separated text whose count attribute acts only
        /// as a gate. A missing parameter element, or a count that is missing or 0, gives an empty
        /// array. Otherwise the array length comes from the text: count "2" with text "0.1;0.25"
        /// gives {0.1, 0.25}. Empty pieces between separators are dropped.
        /// </summary>
        public unsafe double[] RadDistPar
        {
            get
            {
                double[] retVal = new double[0]{};
                XmlNode node = m_xmlRoot.SelectSingleNode("distortion[@type=\"radial\"]/parameter");
                if (node == null) return retVal;
                XmlNode countNode = node.Attributes.GetNamedItem("count");
                // Convert.ToInt32 turns a null string into 0, so a missing count attribute takes
                // the empty-array path.
                if (Convert.ToInt32(countNode != null ? countNode.InnerText : null) == 0) return retVal;
                string innerText = node.InnerText;
                string[] settings = innerText.Split(new string[]{";"}, StringSplitOptions.RemoveEmptyEntries);
                retVal = new double[settings.Length];
                int cc = settings.Length;
                for (int i = 0; i < cc; i++)
                {
                    retVal[i] = Convert.ToDouble(settings[i], this.m_NFI);
                }
                return retVal;
            }
            // The setter writes each value with twelve decimals, so {0.1, 0.25} becomes
            // "0.100000000000;0.250000000000" with count "2". An empty array restores the default
            // text "0" with count "0".
            set
            {
                XmlNode node = m_xmlRoot.SelectSingleNode("distortion[@type=\"radial\"]/parameter");
                if (node == null) return;

                int cc = value.Length;
                if (cc > 0)
                {
                    string[] settings = new string[cc];
                    int cc2 = settings.Length;
                    for (int i = 0; i < cc2; i++)
                    {
                        settings[i] = value[i].ToString("F12", this.m_NFI);
                    }
                    string innerText = String.Join(";", settings);

                    node.InnerText = innerText;
                    node.Attributes.GetNamedItem("count").InnerText = cc2.ToString();
                }
                else
                {
                    node.InnerText = "0";
                    node.Attributes.GetNamedItem("count").InnerText = "0";
                }
            }
        }

        /// <summary>
        /// Offset of the radial distortion, stored under distortion/offset in pixel units by New.
        /// </summary>
        public Vec2 RadDistOffset
        {
            get
            {
                Vec2 theVec = new Vec2();
                GetValue("distortion[@type=\"radial\"]/offset/x", ref theVec.X);
                GetValue("distortion[@type=\"radial\"]/offset/y", ref theVec.Y);
                return theVec;
            }
            set
            {
                SetValue("distortion[@type=\"radial\"]/offset/x", value.X);
                SetValue("distortion[@type=\"radial\"]/offset/y", value.Y);
            }
        }

        /// <summary>
        /// Writes relative to a given node; the lens-type properties pass m_xmlLT. "F12" always
        /// gives twelve decimals: 1.5 becomes "1.500000000000". It throws a plain Exception when
        /// there is no document or the node is null, and a missing path fails on the null result.
        /// </summary>
        protected unsafe void SetValue(XmlNode xmlRoot, String sPath, Double dValue)
        {
            if (m_xmlDoc != null && xmlRoot != null)
            {
                { 
                    XmlNode n = xmlRoot.SelectSingleNode(sPath);
                    n.InnerText = dValue.ToString("F12", this.m_NFI);
                }
            }
            else
                throw new Exception();
        }
        /// <summary>
        /// Writes text unchanged at a path below the root, and throws when there is no document or
        /// no root.
        /// </summary>
        protected unsafe void SetValue(String sPath, String sValue)
        {
            if (m_xmlDoc != null)
            {
                XmlElement intNode = m_xmlRoot;
                if (intNode != null)
                {
                    {
                        XmlNode n = intNode.SelectSingleNode(sPath);
                        n.InnerText = sValue;
                        return;
                    }
                }
            }
            throw new Exception();
        }
        /// <summary>
        /// Root-relative counterpart of the node-based overload, with the same twelve-decimal
        /// format and the same failure rules.
        /// </summary>
        protected unsafe void SetValue(String sPath, Double dValue)
        {
            if (m_xmlDoc != null && m_xmlRoot != null)
            {
                {
                    XmlNode n = m_xmlRoot.SelectSingleNode(sPath);
                    n.InnerText = dValue.ToString("F12", this.m_NFI);
                }
            }
            else
                throw new Exception();
        }
        /// <summary>
        /// Parses the element text at the given path below a node with the "." separator, and
        /// leaves dValue unchanged if it throws first.
        /// </summary>
        protected unsafe void GetValue(XmlNode xmlRoot, String sPath, ref Double dValue)
        {
            if (m_xmlDoc != null && xmlRoot != null)
            {
                {
                    XmlNode n = xmlRoot.SelectSingleNode(sPath);
                    dValue = Convert.ToDouble(n.InnerText, this.m_NFI);
                }
            }
            else
                throw new Exception();
        }
        protected unsafe void GetValue(String sPath, ref String sValue)
        {
            if (m_xmlDoc != null)
            {
                XmlElement intNode = m_xmlRoot;
                if (intNode != null)
                {
                    {
                        XmlNode n = intNode.SelectSingleNode(sPath);
                        sValue = n.InnerText;
                        return;
                    }
                }
            }
            throw new Exception();
        }

        /// <summary>
        /// Root-relative parse used by the Vec2 properties. Every failure path ends in an
        /// exception, so a caller never receives a default value from here.
        /// </summary>
        protected unsafe void GetValue(String sPath, ref Double dValue)
        {
            if (m_xmlDoc != null)
            {
                XmlElement intNode = m_xmlRoot;
                if (intNode != null)
                {
                    {
                        XmlNode n = intNode.SelectSingleNode(sPath);
                        dValue = Convert.ToDouble(n.InnerText, this.m_NFI);
                        return;
                    }
                }
            }
            throw new Exception();
        }

        /// <summary>
        /// Creates the element in m_xmlDoc, so it needs an existing document. New assigns the
        /// document before its first call.
        /// </summary>
        protected XmlNode AddChild(XmlNode xmlParent, String sName)
        {
            XmlElement newChild;
            newChild = m_xmlDoc.CreateElement(sName);
            xmlParent.AppendChild(newChild);
            return newChild;
        }
        /// <summary>
        /// Returns the new attribute so the caller can set its text in the same expression.
        /// </summary>
        protected XmlAttribute AddAttribute(XmlNode xmlEl, String sName)
        {
            XmlAttribute a = m_xmlDoc.CreateAttribute(sName);
            xmlEl.Attributes.Append(a);
            return a;
        }
    }
}
