/*
 * Wraps one named element of an XmlDocument as a record and reads and writes typed values below
 * that element by XPath. A record is first given a document, through the Document setter,
 * CreateChild or GetElementList. It is then bound to one element, either by creating it under a
 * parent (CreateInParent, CreateChild, AddInstance) or by selecting an existing one (the Select
 * methods or SelectedIndex). All typed Get/Set calls resolve their XPath relative to that selected
 * element. Elements that share the record's name under the same parent form a list of instances,
 * which Count, SelectedIndex, GetElementList and the Remove methods walk. Errors are raised as
 * RxException, and subclasses hook in through the virtual OnCreate, OnNewInstance, OnNewDocument
 * and OnNewRootSelected methods.
 */
namespace Jalrono.Net {
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Xml;
    using EUnit = Jalrono.NET.EUnit;

    /// <summary>
    /// Holds one document reference and one selected element; the document can be shared by many
    /// records, and CreateChild and GetElementList hand theirs to other instances directly.
    /// </summary>
    public class XmlDataBase {
        /// <summary>
        /// Number format used for every float and double conversion, so text always uses "." as
        /// decimal separator whatever the thread culture is; integer conversions do not use it.
        /// </summary>
        protected NumberFormatInfo m_xNFI;
        /// <summary>
        /// Document in which new nodes are created; AddChildNode and AddAttribute need it, so it
        /// must be set before any create call. Being protected internal lets CreateChild and
        /// GetElementList assign it on another record.
        /// </summary>
        protected internal XmlDocument m_xmlDoc;
        /// <summary>
        /// The currently selected element; null means no selection, and then every Get/Set data
        /// method, Count and the SelectedIndex getter throw.
        /// </summary>
        protected XmlElement m_xmlRoot;
        /// <summary>
        /// Element name that identifies this record type: new elements get it, lookups by parent or
        /// by predicate search for it, and SelectAsElement rejects elements with any other name.
        /// Nothing in this class assigns it.
        /// </summary>
        protected string m_sRootName;
        /// <summary>
        /// Holds the position last computed by the SelectedIndex getter; it starts at -1 and the
        /// getter recomputes it on every call.
        /// </summary>
        protected int m_iSelectedIndex;

        /// <summary>
        /// Starts with no document and no selected element, so a document must be assigned and an
        /// element created or selected before any data access.
        /// </summary>
        public XmlDataBase() {
            this.m_xmlDoc = null;
            this.m_xmlRoot = null;
            this.m_iSelectedIndex = -1;
            // A fresh NumberFormatInfo with only the decimal separator set, so 2.5 is written and
            // parsed as "2.5" even where the machine culture uses a comma.
            NumberFormatInfo instance = new NumberFormatInfo();
            this.m_xNFI = instance;
            instance.NumberDecimalSeparator = ".";
        }

        /// <summary>
        /// Appends a new element of this record's name next to the selected one and selects it; the
        /// previously selected element stays in the document.
        /// </summary>
        public void AddInstance() {
            XmlElement xmlRoot;
            XmlNode node;
            try {
                // The CreateFirst errors thrown inside this try are caught by the catch below, so
                // callers receive them nested inside the "Error Adding Instance" exception.
                xmlRoot = this.m_xmlRoot;
                if (xmlRoot == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::AddInstance", 0x369, new object[0]);
                }
                // The new instance goes under the same parent as the current one; a selected
                // element that has been detached has no parent and is rejected.
                node = xmlRoot.ParentNode;
                if (node == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::AddInstance", 0x36f, new object[0]);
                }
                // CreateInParent replaces m_xmlRoot with the new element and runs OnCreate, so
                // after this call the record points at the new, empty instance.
                this.CreateInParent(node);
            } catch (Exception xEx) {
                throw RxException.Create("Error Adding Instance", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::AddInstance", 893, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Creates an empty element of the given name in the shared document and returns it; a null
        /// xmlParent fails with a NullReferenceException that is wrapped.
        /// </summary>
        protected XmlElement AddChildNode(XmlNode xmlParent, string sName) {
            XmlElement element2;
            XmlDocument mXmlDoc;
            try {
                mXmlDoc = this.m_xmlDoc;
                if (mXmlDoc == null) {
                    throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::AddChildNode", 1054, new object[0]);
                }
                element2 = mXmlDoc.CreateElement(sName);
                // AppendChild puts the element after all existing children, so instances keep
                // their creation order.
                xmlParent.AppendChild(element2);
                return element2;
            } catch (Exception xEx) {
                throw RxException.Create("Error adding child node", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::AddChildNode", 1063, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Same as the two-argument overload but sets the text first; InnerText escapes markup, so
        /// "&lt;a&gt;" is stored as text, not as a child element.
        /// </summary>
        protected XmlElement AddChildNode(XmlNode xmlParent, string sName, string sInnerText) {
            XmlElement element2;
            XmlDocument mXmlDoc;
            XmlElement element5;
            try {
                mXmlDoc = this.m_xmlDoc;
                if (mXmlDoc == null) {
                    throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::AddChildNode", 1074, new object[0]);
                }
                element2 = mXmlDoc.CreateElement(sName);
                element2.InnerText = sInnerText;
                xmlParent.AppendChild(element2);
                element5 = element2;
                return element5;
            } catch (Exception xEx) {
                throw RxException.Create("Error adding child node", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::AddChildNode", 1084, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Creates an attribute with the given value on xmlNode and returns xmlNode itself, not the
        /// attribute.
        /// </summary>
        protected XmlNode AddAttribute(XmlNode xmlNode, string sName, string sInnerText) {
            XmlAttribute attribute2;
            XmlDocument mXmlDoc;
            XmlNode node6;
            try {
                mXmlDoc = this.m_xmlDoc;
                if (mXmlDoc == null) {
                    throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::AddAttribute", 1095, new object[0]);
                }
                attribute2 = mXmlDoc.CreateAttribute(sName);
                attribute2.InnerText = sInnerText;
                // Appending an attribute whose name is already present on the node replaces the
                // old one instead of adding a duplicate.
                xmlNode.Attributes.Append(attribute2);
                node6 = xmlNode;
                return node6;
            } catch (Exception xEx) {
                throw RxException.Create("Error adding child node", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::AddAttribute", 1105, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Creates the element for another record under this record's selected element, and the
        /// other record ends up selecting it. The child gets this document and its OnNewDocument
        /// hook runs before CreateInParent, because AddChildNode needs m_xmlDoc to build the node.
        /// </summary>
        public void CreateChild(XmlDataBase xmlElement) {
            XmlDocument document;
            try {
                if (this.m_xmlRoot == null) {
                    throw RxException.CreateFirst("Invalid XML Element: root element is invalid", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::CreateChild", 0x3d0, new object[0]);
                }
                if (xmlElement == null) {
                    throw RxException.CreateFirst("Invalid XML Element: element is invalid", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::CreateChild", 0x3d5, new object[0]);
                }
                document = this.m_xmlDoc;
                xmlElement.m_xmlDoc = document;
                xmlElement.OnNewDocument();
                xmlElement.CreateInParent((XmlNode) this.m_xmlRoot);
            } catch (Exception xEx) {
                throw RxException.Create("Error creating child element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::CreateChild", 0x3dd, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Appends this record's element under the element selected by another record; a null
        /// record, or one with no selection, surfaces as a wrapped exception from the inner call.
        /// </summary>
        public void CreateInParent(XmlDataBase xmlParent) {
            try {
                this.CreateInParent((XmlNode) xmlParent.m_xmlRoot);
            } catch (Exception xEx) {
                throw RxException.Create("Error creating element in database", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::CreateInParent", 1024, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Creates an element named m_sRootName as the last child of xmlParent and makes it the
        /// selection.
        /// </summary>
        public void CreateInParent(XmlNode xmlParent) {
            XmlElement element2;
            try {
                element2 = this.AddChildNode(xmlParent, this.m_sRootName);
                this.m_xmlRoot = element2;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::CreateInParent", 1037, new object[0]);
                }
            } catch (Exception xEx) {
                throw RxException.Create("Error creating element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::CreateInParent", 1042, xEx, new object[0]);
            }
            // OnCreate runs outside the try, so exceptions from the hook reach the caller
            // unwrapped. The data Set methods never create missing nodes, so any node they target
            // must already exist once creation is done.
            this.OnCreate();
        }

        /// <summary>
        /// Reads the "unit" attribute of the node at sXPath and converts it with Unit.FromID.
        /// </summary>
        protected EUnit GetDataUnit(string sXPath) {
            string str;
            XmlNode node;
            XmlElement element2;
            EUnit unit2;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataUnit", 0x24, new object[0]);
                }
                str = "";
                // A missing node makes this line throw, and the exception is wrapped; a node
                // without the attribute gives null here and the empty string is passed on instead.
                node = element2.SelectSingleNode(sXPath).Attributes.GetNamedItem("unit");
                if (node != null) {
                    str = node.InnerText;
                } else {
                    str = "";
                }
                unit2 = Unit.FromID(str);
                return unit2;
            } catch (Exception xEx) {
                throw RxException.Create("Error getting data unit", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataUnit", 0x37, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Parses text like "3;10;;7" into {3, 10, 7}; empty text yields an empty array.
        /// </summary>
        protected uint[] GetDataArrayUInt32(string sXPath) {
            int num;
            uint[] numArray;
            int num2;
            string[] strArray;
            XmlElement element2;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataArrayUInt32", 0x17f, new object[0]);
                }
                // RemoveEmptyEntries drops the gaps between doubled separators. Any entry that is
                // not a valid unsigned number, such as "-1", fails the whole read.
                strArray = element2.SelectSingleNode(sXPath).InnerText.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                num2 = strArray.Length;
                numArray = new uint[num2];
                num = 0;
                while (num < num2) {
                    numArray[num] = Convert.ToUInt32(strArray[num]);
                    num++;
                }
                return numArray;
            } catch (Exception xEx) {
                throw RxException.Create("Error getting array data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataArrayUInt32", 0x190, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Same splitting as the UInt32 form, but each part is parsed as a double.
        /// </summary>
        protected double[] GetDataArrayDouble(string sXPath) {
            int num;
            double[] numArray;
            int num2;
            string[] strArray;
            XmlElement element2;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataArrayDouble", 435, new object[0]);
                }
                strArray = element2.SelectSingleNode(sXPath).InnerText.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                num2 = strArray.Length;
                numArray = new double[num2];
                num = 0;
                while (num < num2) {
                    // m_xNFI makes "0.5;1.25" read as {0.5, 1.25} regardless of machine culture.
                    numArray[num] = Convert.ToDouble(strArray[num], this.m_xNFI);
                    num++;
                }
                return numArray;
            } catch (Exception xEx) {
                throw RxException.Create("Error getting array data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataArrayDouble", 452, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Splits on "\n" and keeps empty entries, so "a\n\nb" gives {"a", "", "b"} and empty text
        /// gives a single empty string.
        /// </summary>
        protected string[] GetDataArrayString(string sXPath) {
            XmlElement element2;
            string[] textArray3;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataArrayString", 487, new object[0]);
                }
                textArray3 = element2.SelectSingleNode(sXPath).InnerText.Split(new string[] { "\n" }, StringSplitOptions.None);
                return textArray3;
            } catch (Exception xEx) {
                throw RxException.Create("Error getting array data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataArrayString", 0x1f1, xEx, new object[0]);
            }
        }

        /// <summary>
        /// The attribute only affects marshalling to unmanaged code, where the bool is passed as
        /// one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool GetDataBool(string sXPath) {
            XmlElement element2;
            bool flag;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataBool", 0xc1, new object[0]);
                }
                // Only the exact, case-sensitive text "true" counts as true; "True", "1" or padded
                // text all read as false.
                if (element2.SelectSingleNode(sXPath).InnerText == "true") {
                    flag = true;
                } else {
                    flag = false;
                }
            } catch (Exception xEx) {
                throw RxException.Create("Error getting bool data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataBool", 0xcf, xEx, new object[0]);
            }
            return flag;
        }

        /// <summary>
        /// Reads width and height from two separate XPaths, both relative to the selected element,
        /// each parsed as Int32 under the current culture.
        /// </summary>
        protected System.Drawing.Size GetDataSize(string sXPathX, string sXPathY) {
            XmlElement element2;
            System.Drawing.Size size3;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataSize", 0x12f, new object[0]);
                }
                size3 = new Size {
                    Width = Convert.ToInt32(element2.SelectSingleNode(sXPathX).InnerText),
                    Height = Convert.ToInt32(this.m_xmlRoot.SelectSingleNode(sXPathY).InnerText)
                };
                return size3;
            } catch (Exception xEx) {
                throw RxException.Create("Error getting size data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataSize", 0x13a, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Like GetDataSize, but parses floats with the "." separator, matching the "F7" text that
        /// SetDataSizeF writes.
        /// </summary>
        protected System.Drawing.SizeF GetDataSizeF(string sXPathX, string sXPathY) {
            XmlElement element2;
            SizeF ef3;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataSizeF", 0x157, new object[0]);
                }
                ef3 = new SizeF {
                    Width = Convert.ToSingle(element2.SelectSingleNode(sXPathX).InnerText, this.m_xNFI),
                    Height = Convert.ToSingle(this.m_xmlRoot.SelectSingleNode(sXPathY).InnerText, this.m_xNFI)
                };
                return ef3;
            } catch (Exception xEx) {
                throw RxException.Create("Error getting size data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataSizeF", 0x162, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Builds one record per element of this record's name under the selected element's parent,
        /// in document order and including the selected one. Each record comes from the virtual
        /// OnNewInstance, shares this document, runs OnNewDocument and then selects its element.
        /// The null checks before the try throw unwrapped.
        /// </summary>
        public XmlDataBase[] GetElementList() {
            int num;
            XmlDataBase[] baseArray;
            XmlNodeList list3 = null;
            int num2;
            XmlDataBase base3;
            XmlNode node;
            XmlElement element2;
            element2 = this.m_xmlRoot;
            if (element2 == null) {
                throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetElementList", 0x291, new object[0]);
            }
            node = element2.ParentNode;
            if (node == null) {
                throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetElementList", 0x297, new object[0]);
            }
            try {
                // The record's name is used as a relative XPath, so only direct children of the
                // parent with that name are found.
                list3 = node.SelectNodes(this.m_sRootName);
            } catch (Exception xEx) {
                throw RxException.Create("Error selecting nodes", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetElementList", 0x2a2, xEx, new object[0]);
            }
            if (list3 == null) {
                throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetElementList", 0x2a7, new object[0]);
            }
            num2 = list3.Count;
            baseArray = new XmlDataBase[num2];
            if (list3.Count == 0) {
                return baseArray;
            }
            num = 0;
            while (num < num2) {
                baseArray[num] = this.OnNewInstance();
                base3 = baseArray[num];
                base3.m_xmlDoc = this.m_xmlDoc;
                base3.OnNewDocument();
                // SelectAsElement throws if the new record's m_sRootName differs from the
                // element's name, which stops the whole list from being built.
                baseArray[num].SelectAsElement((XmlElement) list3[num]);
                num++;
            }
            return baseArray;
        }

        /// <summary>
        /// Returns the node's text content; for an element with nested elements their texts are
        /// concatenated.
        /// </summary>
        protected string GetDataString(string sXPath) {
            XmlElement element2;
            string str3;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataString", 0x58, new object[0]);
                }
                str3 = element2.SelectSingleNode(sXPath).InnerText;
                return str3;
            } catch (Exception xEx) {
                throw RxException.Create("Error getting string data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataString", 0x5f, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Parsed with Convert.ToInt32 under the current culture; text such as "12.0" or "" fails
        /// and is wrapped.
        /// </summary>
        protected int GetDataInt32(string sXPath) {
            XmlElement element2;
            int num3;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataInt32", 0x7b, new object[0]);
                }
                num3 = Convert.ToInt32(element2.SelectSingleNode(sXPath).InnerText);
                return num3;
            } catch (Exception xEx) {
                throw RxException.Create("Error getting int32 data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataInt32", 130, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Like GetDataInt32, but negative text such as "-1" fails with an overflow that is
        /// wrapped.
        /// </summary>
        protected uint GetDataUInt32(string sXPath) {
            XmlElement element2;
            uint num3;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataUInt32", 0x9e, new object[0]);
                }
                num3 = Convert.ToUInt32(element2.SelectSingleNode(sXPath).InnerText);
                return num3;
            } catch (Exception xEx) {
                throw RxException.Create("Error getting unsigned int data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataUInt32", 0xa5, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Parsed with the "." separator, so "1.5" reads as 1.5 under every machine culture.
        /// </summary>
        protected float GetDataSingle(string sXPath) {
            XmlElement element2;
            float num3;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataSingle", 235, new object[0]);
                }
                num3 = Convert.ToSingle(element2.SelectSingleNode(sXPath).InnerText, this.m_xNFI);
                return num3;
            } catch (Exception xEx) {
                throw RxException.Create("Error getting single-precision data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataSingle", 0xf2, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Same parsing rules as GetDataSingle in double precision; text written by SetDataDouble,
        /// such as "0.100000000000000", parses back.
        /// </summary>
        protected double GetDataDouble(string sXPath) {
            XmlElement element2;
            double num3;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataDouble", 0x10d, new object[0]);
                }
                num3 = Convert.ToDouble(element2.SelectSingleNode(sXPath).InnerText, this.m_xNFI);
                return num3;
            } catch (Exception xEx) {
                throw RxException.Create("Error getting double data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::GetDataDouble", 0x114, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Called after CreateInParent has created and selected a new element; empty here.
        /// </summary>
        protected virtual void OnCreate() {
        }

        /// <summary>
        /// Factory that GetElementList calls once per found element; the returned record must use
        /// the same root name, or selecting its element fails.
        /// </summary>
        protected virtual XmlDataBase OnNewInstance() {
            return new XmlDataBase();
        }

        /// <summary>
        /// Called when a document is assigned through the Document setter, CreateChild or
        /// GetElementList; empty here.
        /// </summary>
        protected internal virtual void OnNewDocument() {
        }

        /// <summary>
        /// Called after the Select methods and the SelectedIndex setter change the selection,
        /// including to null; CreateInParent does not call it. Empty here.
        /// </summary>
        protected virtual void OnNewRootSelected() {
        }

        /// <summary>
        /// Deletes every element of this record's name under the selected element's parent. It then
        /// clears the selection through SelectedIndex = -1, which also fires OnNewRootSelected.
        /// </summary>
        public void RemoveAllInstances() {
            XmlNode node;
            XmlNodeList list2;
            XmlElement element3;
            try {
                element3 = this.m_xmlRoot;
                if (element3 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::RemoveAllInstances", 942, new object[0]);
                }
                node = element3.ParentNode;
                if (node == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::RemoveAllInstances", 948, new object[0]);
                }
                list2 = node.SelectNodes(this.m_sRootName);
                if (list2 == null) {
                    return;
                }
                // Every sibling with this record's name is removed, including the currently
                // selected one. The nodes are taken out of the list first, which may read them
                // while the loop runs.
                foreach (XmlNode child in System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<XmlNode>(list2))) {
                    node.RemoveChild(child);
                }
            } catch (Exception xEx) {
                throw RxException.Create("Error removing instances", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::RemoveAllInstances", 964, xEx, new object[0]);
            }
            // A negative value makes the setter null m_xmlRoot without looking at the document, so
            // this works even though the element it pointed to is gone.
            this.SelectedIndex = -1;
        }

        /// <summary>
        /// Detaches another record's element from this record's selected element and resets that
        /// record. The element must be a direct child, otherwise XmlNode.RemoveChild throws and the
        /// other record is left as it was.
        /// </summary>
        public void RemoveChild(XmlDataBase xmlElement) {
            XmlElement element;
            try {
                element = this.m_xmlRoot;
                if (element == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::RemoveChild", 0x3e8, new object[0]);
                }
                element.RemoveChild((XmlNode) xmlElement.m_xmlRoot);
            } catch (Exception xEx) {
                throw RxException.Create("Error removing child", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::RemoveChild", 0x3ef, xEx, new object[0]);
            }
            // Reached only after removal succeeded; RemoveAll drops the detached element's
            // children and attributes, and the other record loses both its selection and its
            // document.
            xmlElement.m_xmlRoot.RemoveAll();
            xmlElement.m_xmlRoot = null;
            xmlElement.m_xmlDoc = null;
        }

        /// <summary>
        /// Deletes the selected element and selects the first remaining sibling with the same name.
        /// With instances A, B and C and B selected, B is removed and A becomes selected at index
        /// 0.
        /// </summary>
        public void RemoveInstance() {
            XmlNode node;
            XmlElement element2;
            XmlElement nextElement = null;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::RemoveInstance", 906, new object[0]);
                }
                node = element2.ParentNode;
                if (node == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::RemoveInstance", 912, new object[0]);
                }
                node.RemoveChild(this.m_xmlRoot);
                // The parent was saved before removal, because the removed element no longer has a
                // ParentNode afterwards.
                nextElement = node.SelectSingleNode(this.m_sRootName) as XmlElement;
            } catch (Exception xEx) {
                throw RxException.Create("Error removing instance", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::RemoveInstance", 919, xEx, new object[0]);
            }
            // Assigning 0 goes through the setter, which reloads the sibling list and fires
            // OnNewRootSelected; with no siblings left, -1 clears the selection instead.
            if (nextElement != null) {
                this.m_xmlRoot = nextElement;
                this.SelectedIndex = 0;
            } else {
                this.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Selects the node found by sXPath relative to xmlPathRoot. A null root or no match clears
        /// the selection without error, while a match that is not an element or has another name
        /// throws.
        /// </summary>
        public void SelectAsElement(XmlNode xmlPathRoot, string sXPath) {
            XmlElement element2;
            XmlNode node;
            try {
                if (xmlPathRoot == null) {
                    this.m_xmlRoot = null;
                } else {
                    node = xmlPathRoot.SelectSingleNode(sXPath);
                    if (node == null) {
                        this.m_xmlRoot = null;
                    } else {
                        // A match such as an attribute or text node fails this cast with an
                        // InvalidCastException that is wrapped.
                        element2 = (XmlElement) node;
                        if (element2.Name != this.m_sRootName) {
                            throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectAsElement", 0x236, new object[0]);
                        }
                        this.m_xmlRoot = element2;
                    }
                }
                // Runs both when the selection was cleared and when an element was selected.
                this.OnNewRootSelected();
            } catch (Exception xEx) {
                throw RxException.Create("Error selecting element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectAsElement", 0x241, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Selects xNode directly; null clears the selection, and an element whose name differs
        /// from m_sRootName is rejected.
        /// </summary>
        public void SelectAsElement(XmlElement xNode) {
            try {
                if (xNode == null) {
                    this.m_xmlRoot = null;
                } else if (xNode.Name != this.m_sRootName) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectAsElement", 0x213, new object[0]);
                } else {
                    this.m_xmlRoot = xNode;
                }
                this.OnNewRootSelected();
            } catch (Exception xEx) {
                throw RxException.Create("Error selecting element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectAsElement", 0x21d, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Looks up this record's element under a parent path: parent path "Settings" and root name
        /// "Axis" give "Settings/Axis". A null root or no match clears the selection, and no name
        /// check is made on the result.
        /// </summary>
        public void SelectInParent(XmlNode xmlPathRoot, string sParentXPath) {
            XmlNode node;
            if (xmlPathRoot == null) {
                this.m_xmlRoot = null;
            } else {
                try {
                    node = xmlPathRoot.SelectSingleNode(string.Format("{0}/{1}", sParentXPath, this.m_sRootName));
                    if (node == null) {
                        this.m_xmlRoot = null;
                    } else {
                        this.m_xmlRoot = (XmlElement) node;
                    }
                } catch (Exception xEx) {
                    throw RxException.Create("Error selecting node", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectInParent", 0x285, xEx, new object[0]);
                }
            }
            // The hook runs outside the try, so its exceptions are not wrapped.
            this.OnNewRootSelected();
        }

        /// <summary>
        /// Selects the first child of xmlParent named m_sRootName. Unlike the path overload, a
        /// missing child is an error, though a null parent still just clears the selection.
        /// </summary>
        public void SelectInParent(XmlNode xmlParent) {
            XmlNode node2;
            if (xmlParent == null) {
                this.m_xmlRoot = null;
            } else {
                try {
                    node2 = xmlParent.SelectSingleNode(this.m_sRootName);
                    if (node2 == null) {
                        // Thrown inside the try, so the caller gets it wrapped in "Error selecting
                        // node"; the selection is left unchanged and the hook does not run.
                        throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectInParent", 608, new object[0]);
                    }
                    this.m_xmlRoot = (XmlElement) node2;
                } catch (Exception xEx) {
                    throw RxException.Create("Error selecting node", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectInParent", 0x267, xEx, new object[0]);
                }
            }
            this.OnNewRootSelected();
        }

        /// <summary>
        /// Selects under the element selected by another record; if that record has no selection,
        /// the null parent clears this record's selection instead of failing.
        /// </summary>
        public void SelectInParent(XmlDataBase xmlParent) {
            try {
                this.SelectInParent((XmlNode) xmlParent.m_xmlRoot);
            } catch (Exception xEx) {
                throw RxException.Create("Error selecting Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectInParent", 590, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Moves the selection to the first sibling that matches an XPath predicate, so a selection
        /// with a parent must already exist.
        /// </summary>
        public void SelectInstance(string sFindString) {
            XmlNode node = null;
            XmlNode node2;
            XmlElement element3;
            element3 = this.m_xmlRoot;
            if (element3 == null) {
                throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectInstance", 0x33e, new object[0]);
            }
            node2 = element3.ParentNode;
            if (node2 == null) {
                throw RxException.CreateFirst("Invalid XML Element: parent element does not exist", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectInstance", 0x344, new object[0]);
            }
            try {
                // The predicate is inserted as is: root name "Axis" with "@id='2'" searches
                // "Axis[@id='2']", and "3" picks the third instance, since XPath positions start
                // at 1.
                node = node2.SelectSingleNode(string.Format("{0}[{1}]", this.m_sRootName, sFindString));
            } catch (Exception xEx) {
                throw RxException.Create("Error selecting single node", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectInstance", 0x34e, xEx, new object[0]);
            }
            // When nothing matches it throws and leaves the current selection unchanged.
            if (node == null) {
                throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectInstance", 0x353, new object[0]);
            }
            try {
                this.m_xmlRoot = (XmlElement) node;
            } catch (InvalidCastException xCastEx) {
                throw RxException.Create("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectInstance", 0x35c, xCastEx, new object[0]);
            }
            this.OnNewRootSelected();
        }

        /// <summary>
        /// Writes the array into the node at sXPath as one delimited string; a null array throws
        /// and is wrapped.
        /// </summary>
        protected void SetDataArrayDouble(string sXPath, double[] aData) {
            int num;
            string[] values;
            int num2;
            try {
                if (this.m_xmlRoot == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataArrayDouble", 462, new object[0]);
                }
                num2 = aData.Length;
                values = new string[num2];
                num = 0;
                while (num < num2) {
                    // Fixed-point with 15 decimals, so {0.5, 2} becomes
                    // "0.500000000000000;2.000000000000000".
                    values[num] = aData[num].ToString("F15", this.m_xNFI);
                    num++;
                }
                // An empty array writes empty text, which GetDataArrayDouble reads back as an
                // empty array.
                this.m_xmlRoot.SelectSingleNode(sXPath).InnerText = string.Join(";", values);
            } catch (Exception xEx) {
                throw RxException.Create("Error setting array data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataArrayDouble", 476, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Joins with "\n", one element per line, matching the split in GetDataArrayString.
        /// </summary>
        protected void SetDataArrayString(string sXPath, string[] aData) {
            try {
                if (this.m_xmlRoot == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataArrayString", 0x1fb, new object[0]);
                }
                this.m_xmlRoot.SelectSingleNode(sXPath).InnerText = string.Join("\n", aData);
            } catch (Exception xEx) {
                throw RxException.Create("Error setting array data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataArrayString", 0x202, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Writes the values joined by ";", so {3, 10} becomes "3;10".
        /// </summary>
        protected void SetDataArrayUInt32(string sXPath, uint[] aData) {
            int num;
            string[] values;
            int num2;
            try {
                if (this.m_xmlRoot == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataArrayUInt32", 410, new object[0]);
                }
                num2 = aData.Length;
                values = new string[num2];
                num = 0;
                while (num < num2) {
                    // Digits only, with no separator characters, so GetDataArrayUInt32 can split
                    // and parse them back.
                    values[num] = aData[num].ToString();
                    num++;
                }
                this.m_xmlRoot.SelectSingleNode(sXPath).InnerText = string.Join(";", values);
            } catch (Exception xEx) {
                throw RxException.Create("Error setting array data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataArrayUInt32", 424, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Writes the lowercase text "true" or "false", the only two forms GetDataBool tells apart.
        /// </summary>
        protected internal void SetDataBool(string sXPath, [MarshalAs(UnmanagedType.U1)] bool bValue) {
            string str;
            XmlElement element2;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataBool", 0xd9, new object[0]);
                }
                if (bValue) {
                    str = "true";
                } else {
                    str = "false";
                }
                element2.SelectSingleNode(sXPath).InnerText = str;
            } catch (Exception xEx) {
                throw RxException.Create("Error setting bool data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataBool", 0xe0, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Stored with exactly 15 decimals, so 1.0/3 becomes "0.333333333333333"; the node at
        /// sXPath must already exist.
        /// </summary>
        protected void SetDataDouble(string sXPath, double dValue) {
            double num;
            try {
                if (this.m_xmlRoot == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataDouble", 286, new object[0]);
                }
                num = dValue;
                this.m_xmlRoot.SelectSingleNode(sXPath).InnerText = num.ToString("F15", this.m_xNFI);
            } catch (Exception xEx) {
                throw RxException.Create("Error setting double data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataDouble", 292, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Stores the value with default formatting under the current culture, as GetDataInt32
        /// expects.
        /// </summary>
        protected void SetDataInt32(string sXPath, int dValue) {
            int num;
            try {
                if (this.m_xmlRoot == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataInt32", 140, new object[0]);
                }
                num = dValue;
                this.m_xmlRoot.SelectSingleNode(sXPath).InnerText = num.ToString();
            } catch (Exception xEx) {
                throw RxException.Create("Error setting int32 data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataInt32", 0x93, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Same as SetDataInt32 for unsigned values.
        /// </summary>
        protected void SetDataUInt32(string sXPath, uint dValue) {
            uint num;
            try {
                if (this.m_xmlRoot == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataUInt32", 175, new object[0]);
                }
                num = dValue;
                this.m_xmlRoot.SelectSingleNode(sXPath).InnerText = num.ToString();
            } catch (Exception xEx) {
                throw RxException.Create("Error setting unsigned int data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataUInt32", 182, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Stored with 7 decimals and ".", so 1.5f becomes "1.5000000".
        /// </summary>
        protected void SetDataSingle(string sXPath, float dValue) {
            float num;
            try {
                if (this.m_xmlRoot == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataSingle", 0xfc, new object[0]);
                }
                num = dValue;
                this.m_xmlRoot.SelectSingleNode(sXPath).InnerText = num.ToString("F7", this.m_xNFI);
            } catch (Exception xEx) {
                throw RxException.Create("Error setting single-precision data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataSingle", 258, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Writes width and height into two separate nodes; if the second path fails, the width has
        /// already been written.
        /// </summary>
        protected void SetDataSize(string sXPathX, string sXPathY, System.Drawing.Size xSize) {
            int num;
            try {
                if (this.m_xmlRoot == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataSize", 0x144, new object[0]);
                }
                num = xSize.Width;
                this.m_xmlRoot.SelectSingleNode(sXPathX).InnerText = num.ToString();
                num = xSize.Height;
                this.m_xmlRoot.SelectSingleNode(sXPathY).InnerText = num.ToString();
            } catch (Exception xEx) {
                throw RxException.Create("Error setting size data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataSize", 332, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Like SetDataSize, with floats in "F7" format, so a width of 2.25f becomes "2.2500000".
        /// </summary>
        protected void SetDataSizeF(string sXPathX, string sXPathY, SizeF xSize) {
            float num;
            try {
                if (this.m_xmlRoot == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataSizeF", 364, new object[0]);
                }
                num = xSize.Width;
                this.m_xmlRoot.SelectSingleNode(sXPathX).InnerText = num.ToString("F7", this.m_xNFI);
                num = xSize.Height;
                this.m_xmlRoot.SelectSingleNode(sXPathY).InnerText = num.ToString("F7", this.m_xNFI);
            } catch (Exception xEx) {
                throw RxException.Create("Error setting size data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataSizeF", 372, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Replaces the whole content of the node with sValue as text, so any child elements of
        /// that node are dropped.
        /// </summary>
        protected internal void SetDataString(string sXPath, string sValue) {
            try {
                if (this.m_xmlRoot == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataString", 0x69, new object[0]);
                }
                this.m_xmlRoot.SelectSingleNode(sXPath).InnerText = sValue;
            } catch (Exception xEx) {
                throw RxException.Create("Error setting string data", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataString", 0x70, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Converts the unit with Unit.ToID and writes it only into an existing "unit" attribute.
        /// </summary>
        protected void SetDataUnit(string sXPath, EUnit eValue) {
            XmlNode node;
            XmlElement element2;
            try {
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataUnit", 0x41, new object[0]);
                }
                node = element2.SelectSingleNode(sXPath).Attributes.GetNamedItem("unit");
                // If the node has no such attribute, nothing is written and no error is raised;
                // GetDataUnit reads back only what an existing attribute holds.
                if (node != null) {
                    node.InnerText = Unit.ToID(eValue);
                }
            } catch (Exception xEx) {
                throw RxException.Create("Error setting data unit", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SetDataUnit", 0x4d, xEx, new object[0]);
            }
        }

        /// <summary>
        /// Number of elements named m_sRootName under the selected element's parent, the selected
        /// one included. It needs a selection, so it throws rather than returning 0 when nothing is
        /// selected.
        /// </summary>
        public int Count {
            get {
                XmlNodeList list2;
                XmlNode node;
                XmlElement element3;
                element3 = this.m_xmlRoot;
                if (element3 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::Count::get", 0x2c1, new object[0]);
                }
                node = element3.ParentNode;
                if (node == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::Count::get", 0x2c7, new object[0]);
                }
                list2 = node.SelectNodes(this.m_sRootName);
                if (list2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::Count::get", 0x2cd, new object[0]);
                }
                return list2.Count;
            }
        }

        /// <summary>
        /// Assigning a document runs OnNewDocument but leaves m_xmlRoot as it was, so an earlier
        /// selection can still point into the previous document.
        /// </summary>
        public System.Xml.XmlDocument Document {
            get {
                return this.m_xmlDoc;
            }
            set {
                this.m_xmlDoc = value;
                this.OnNewDocument();
            }
        }

        public bool HasRoot {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return this.m_xmlRoot != null;
            }
        }

        /// <summary>
        /// Reports only whether a document is set, not whether an element is selected.
        /// </summary>
        public bool IsValid {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return this.m_xmlDoc != null;
            }
        }

        public string RootName {
            get {
                return this.m_sRootName;
            }
        }

        /// <summary>
        /// Position of the selected element among same-named siblings, 0-based and compared by
        /// reference. With siblings A, B and C and B selected, it returns 1.
        /// </summary>
        public int SelectedIndex {
            get {
                int num2;
                XmlNodeList list3 = null;
                int num;
                XmlNode node;
                XmlElement element2;
                element2 = this.m_xmlRoot;
                if (element2 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectedIndex::get", 728, new object[0]);
                }
                node = element2.ParentNode;
                if (node == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectedIndex::get", 734, new object[0]);
                }
                try {
                    list3 = node.SelectNodes(this.m_sRootName);
                } catch (Exception xEx) {
                    throw RxException.Create("Error selecting nodes", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectedIndex::get", 745, xEx, new object[0]);
                }
                if (list3 == null) {
                    throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectedIndex::get", 750, new object[0]);
                }
                num = list3.Count;
                num2 = 0;
                while (num2 < num) {
                    // Reference comparison, so a different element with equal content never counts
                    // as the selected one.
                    if (ReferenceEquals(list3[num2], this.m_xmlRoot)) {
                        this.m_iSelectedIndex = num2;
                        break;
                    }
                    num2++;
                }
                // The loop ran to the end without a match, for example when the selected element's
                // name differs from m_sRootName, so -1 is stored and returned.
                if (num2 == num) {
                    this.m_iSelectedIndex = -1;
                }
                return this.m_iSelectedIndex;
            }
            // Negative values clear the selection. Other values pick that position among the
            // selected element's siblings, so a selection must already exist to move it; after
            // clearing, one of the Select methods is needed.
            set {
                XmlElement element;
                XmlNodeList list2 = null;
                XmlNode node;
                if (value < 0) {
                    this.m_xmlRoot = null;
                } else {
                    element = this.m_xmlRoot;
                    if (element == null) {
                        throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectedIndex::set", 0x30e, new object[0]);
                    }
                    node = element.ParentNode;
                    if (node == null) {
                        throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectedIndex::set", 0x314, new object[0]);
                    }
                    try {
                        list2 = node.SelectNodes(this.m_sRootName);
                    } catch (Exception xEx) {
                        throw RxException.Create("Error selecting nodes", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectedIndex::set", 0x31f, xEx, new object[0]);
                    }
                    if (list2 == null) {
                        throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectedIndex::set", 0x324, new object[0]);
                    }
                    // Valid range is 0 to Count - 1: with 3 instances, assigning 3 throws and the
                    // selection stays.
                    if (value >= list2.Count) {
                        throw RxException.CreateFirst("", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectedIndex::set", 809, new object[0]);
                    }
                    try {
                        this.m_xmlRoot = (XmlElement) list2[value];
                    } catch (InvalidCastException xCastEx) {
                        throw RxException.Create("Invalid XML Element", "Jalrono.Net.XmlDataBase.cpp", "Jalrono::Net::XmlDataBase::SelectedIndex::set", 818, xCastEx, new object[0]);
                    }
                }
                // Fires both when the selection is cleared and when it is moved.
                this.OnNewRootSelected();
            }
        }
    }
}
