using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace BraroTor
{
    /// <summary>
    /// Material library; the file, ID and name arrays are parallel, so index n in each refers to
    /// the same material and the combo box index maps straight into them.
    /// </summary>
    public class RxMaterialDB
    {
        //-------------------------------------------------- 
        //
        // material database
        //
        protected RxMaterialFile [] m_aFileList;
        public    int Count
        {
            get
            {
                return m_aIDList.Length;
            }
        }
        //
        //
        // ComboBox content
        //
        protected string [] m_aIDList;
        protected string [] m_aNameList;

        //--------------------------------------------------
        // construction/destruction/initialization
        //
        public RxMaterialDB()
        {
            // Empty arrays keep Count and the lookups working before Init is called.
            m_aFileList = new RxMaterialFile[0];
            m_aIDList = new string[0];
            m_aNameList = new string[0];
        }
        //
        //--------------------------------------------------
        // Initialization
        //
        public bool Init(string sPath, SearchOption eOption)
        {
            /// <summary>
            /// Initialize material database
            /// sPath   : databse folder
            /// eOption : file search option : all files, or only top directory files
            /// </summary>
            //--------------------------------------------------
            int n;                                      // loop variable
            DirectoryInfo xDir = new DirectoryInfo(sPath);
            // Only files with the .rxmat extension are loaded; an empty folder gives an empty
            // library.
            FileInfo [] aFiles = xDir.GetFiles("*.rxmat", eOption);
            //
            //--------------------------------------------------
            // resize and load data
            m_aFileList = new RxMaterialFile[aFiles.Length];
            // All three arrays are replaced together so they keep the same length and order.
            m_aIDList = new string[aFiles.Length];
            m_aNameList = new string[aFiles.Length];
            //
            //--------------------------------------------------
            // load material database
            //
            for (n = 0; n < aFiles.Length; n++)
            {
                m_aFileList[n] = new RxMaterialFile();
                m_aFileList[n].Load(aFiles[n].FullName);
                // IDs are not checked for duplicates; IndexOf finds the first match, so later
                // files with the same ID are never chosen by ID.
                m_aIDList[n] = m_aFileList[n].Material.ID;
                // Display text combines name and type, e.g. name "BK7" and type "glass" gives "BK7
                // - glass".
                m_aNameList[n] = string.Format("{0} - {1}", m_aFileList[n].Material.Name, m_aFileList[n].Material.Type);
            }
            return true;
        }
        //
        public bool Init(string sPath)
        {
            /// <summary>
            /// Load material database from top directory files
            /// <param name="sPath">folder to scan in</param>
            /// </summary>
            /// <returns>true on success</returns>
            //--------------------------------------------------
            return Init(sPath, SearchOption.TopDirectoryOnly);
        }
        //
        //--------------------------------------------------
        // Combobox handling
        //
        public bool InitComboBox(ComboBox xComboBox, string sID)
        {
            /// <summary>
            /// Initialize combobox with loaded material database, and select given material ID
            /// </summary>
            /// <param name="sID">material ID to select</param>
            /// <returns>true on success, false on failure</returns>
            //--------------------------------------------------
            int n;

            // clear combo box items
            xComboBox.Items.Clear();
            // With an empty library the box is left cleared with no selection.
            if (m_aIDList.Length > 0)
            {
                // add combobox content
                xComboBox.Items.AddRange(m_aNameList);
                // select ID
                n = Array.IndexOf(m_aIDList, sID);
                // An unknown ID falls back to the first material, so the box always has a
                // selection when it has items.
                xComboBox.SelectedIndex = (n >= 0) ? n : 0;
            }

            // Returns true even when nothing was added.
            return true;
        }
        //
        public bool InitComboBox(ComboBox xComboBox)
        {
            /// <summary>
            /// Initialize combobox, select first material
            /// </summary>
            /// <returns>true on success, false on failure</returns>
            //--------------------------------------------------
            // select first material in material DB
            if (m_aIDList.Length > 0)
            {
                // Returns false for an empty library, unlike the overload taking an ID.
                return InitComboBox(xComboBox, m_aIDList[0]);
            }
            return false;
        }
        //
        //--------------------------------------------------
        // ComboiBox index handling
        //
        public bool SelectInComboBox(ComboBox xComboBox, string sID)
        {
            /// <summary>
            /// Select material using material ID
            /// <param name="xComboBox">ComboBox containing material list</param>
            /// <param name="sID">material ID</param>
            /// <returns>true on success, false on failure</returns>
            /// </summary>
            //--------------------------------------------------
            int n = Array.IndexOf(m_aIDList, sID);
            // Unknown ID leaves the current selection unchanged.
            if (n < 0)
            {
                return false;
            }
                
            xComboBox.SelectedIndex = n;
            return true;
        }
        //
        public RxXmlMaterial FromComboBox(ComboBox xComboBox)
        {
            /// <summary>
            /// Select material from combobox
            /// <param name="xComboBox">ComboBox containing material list</param>
            /// <returns>RxXmlMaterial instance on success, null on failure</returns>
            /// </summary>
            //--------------------------------------------------
            int n = xComboBox.SelectedIndex;
            // No selection gives null; the index is assumed to come from a box filled by
            // InitComboBox, since it indexes the file array directly.
            if (n < 0)
            {
                return null;
            }
            return m_aFileList[n].Material;
        }
        //
        public RxXmlMaterial FromID(string sID)
        {
            /// <summary>
            /// Select material using material ID
            /// <param name="sID">material ID</param>
            /// <returns>RxXmlMaterial instance on success, null on failure</returns>
            /// </summary>
            //--------------------------------------------------
            int n = Array.IndexOf(m_aIDList, sID);
            if (n < 0)
            {
                return null;
            }
            return m_aFileList[n].Material;
        }
        //
        //--------------------------------------------------
    }
}
