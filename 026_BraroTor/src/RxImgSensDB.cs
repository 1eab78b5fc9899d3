/*
 * Scans a directory for .rxsen files, loads each into an RxImgSensFile, and keeps three arrays
 * that share one index: the loaded files, their sensor IDs and their display names. RxImgSensFile
 * wraps one file whose rx_optics root holds a single image sensor element. The ComboBox helpers
 * fill a box from the names array, so a box index is also an index into the files array.
 * FromComboBox relies on this, so the box has to be filled by InitComboBox of the same instance
 * after the last Init.
 */
namespace BraroTor
{
  using System;
  using Jalrono.NET;
  using System.Windows.Forms;
  using System.IO;

  //###########################################################################################
  public class RxImgSensFile : XmlFileBase
  {
    //-------------------------------------------------------------------------------------
    public RxImgSensFile() {
      m_sRootName = "rx_optics";
      m_sFileID = "RxImageSensor";
      m_sVersion = "1.0";
      m_xSensor = new RxXmlImageSensor();
    }

    //-------------------------------------------------------------------------------------
    // - private properties -----------------------------------------------------------------
    private RxXmlImageSensor m_xSensor;

    //-------------------------------------------------------------------------------------
    // - public properties ------------------------------------------------------------------
    public RxXmlImageSensor Sensor { get { return m_xSensor; } }

    //-------------------------------------------------------------------------------------
    // - protected functions ----------------------------------------------------------------
    protected override bool OnDocNew() {
      // The sensor gets the document first so its element is built in this file's document, then
      // it builds itself under the file root.
      m_xSensor.Document = m_xmlDoc;
      m_xSensor.CreateInParent( m_xmlRoot );
      return true;
    }

    protected override bool OnDocLoaded() {
      // After a load the sensor is bound to the loaded document and to the sensor element already
      // under the root instead of creating one.
      m_xSensor.Document = m_xmlDoc;
      m_xSensor.SelectInParent( m_xmlRoot );
      return true;
    }

    protected override bool OnDocSaving() {
      return true;
    }
  }

  //###########################################################################################
  public class RxImgSensDB
  {
    //-------------------------------------------------------------------------------------
    public RxImgSensDB() {
      // Empty arrays rather than null let Count, the lookups and InitComboBox run before Init:
      // Count is 0 and the lookups return null.
      m_aFileList = new RxImgSensFile[0];
      m_aIDList = new string[0];
      m_aNameList = new string[0];
    }

    //-------------------------------------------------------------------------------------
    // - protected properties ---------------------------------------------------------------
    protected RxImgSensFile[] m_aFileList;
    protected string[] m_aIDList;
    protected string[] m_aNameList;

    //-------------------------------------------------------------------------------------
    // - public properties ------------------------------------------------------------------
    public int Count { get { return m_aIDList.Length; } }

    //-------------------------------------------------------------------------------------
    // - public functions -------------------------------------------------------------------
    public bool Init( string sPath, SearchOption eOption ) {
      string sName;
      DirectoryInfo xDir = new DirectoryInfo( sPath );

      // Only the top level is searched unless eOption says otherwise. A missing directory makes
      // GetFiles throw rather than Init returning false, and file order, and thus box order, is
      // whatever GetFiles returns.
      FileInfo[] aFileNameList = xDir.GetFiles( "*.rxsen", eOption );

      // preallocate
      m_aFileList = new RxImgSensFile[aFileNameList.Length];
      m_aIDList = new string[aFileNameList.Length];
      m_aNameList = new string[aFileNameList.Length];

      // Init replaces all three arrays, discarding an earlier list, and keeps them the same length
      // so one index names the same sensor in each.
      for( int iIdx = 0; iIdx < aFileNameList.Length; ++iIdx ) {
        m_aFileList[iIdx] = new RxImgSensFile();
        m_aFileList[iIdx].Load( aFileNameList[iIdx].FullName );
        m_aIDList[iIdx] = m_aFileList[iIdx].Sensor.ID;
        sName = m_aFileList[iIdx].Sensor.Name;
        // The display text is the name, then the ID in parentheses: name "A" with ID "7" gives "A
        // (7)".
        m_aNameList[iIdx] =  string.Format( "{0} ({1})", sName, m_aIDList[iIdx] );
      }

      return true;
    }

    //-------------------------------------------------------------------------------------
    public bool Init( string sPath ) {
      return Init( sPath, SearchOption.TopDirectoryOnly );
    }

    //-------------------------------------------------------------------------------------
    public bool InitComboBox( ComboBox xComboBox, string sID ) {
      int iIdx;
      int iSelectedIdx;

      xComboBox.Items.Clear();

      // With no sensors the box is only cleared, with no selection, yet true is returned.
      // Otherwise Array.IndexOf finds the first matching ID, so duplicate IDs resolve to the
      // earliest file, and an ID not in the list selects entry 0.
      if( m_aIDList.Length > 0 ) {
        xComboBox.Items.AddRange( m_aNameList );
        iIdx = Array.IndexOf( m_aIDList, sID );
        iSelectedIdx = ( iIdx >= 0 ) ? iIdx : 0;
        xComboBox.SelectedIndex = iSelectedIdx;
      }

      return true;
    }

    //-------------------------------------------------------------------------------------
    public bool InitComboBox( ComboBox xComboBox ) {
      string[] aLst = m_aIDList;
      // Unlike the two-argument form, an empty list returns false here and leaves the box
      // untouched.
      if( aLst.Length == 0 ) {
        return false;
      }
      return InitComboBox( xComboBox, aLst[0] );
    }

    //-------------------------------------------------------------------------------------
    public bool SelectInComboBox( ComboBox xComboBox, string sID ) {
      // An unknown ID leaves the current selection unchanged.
      int iIdx = Array.IndexOf( m_aIDList, sID );
      if( iIdx < 0 )
        return false;

      xComboBox.SelectedIndex = iIdx;
      return true;
    }

    //-------------------------------------------------------------------------------------
    public RxXmlImageSensor FromComboBox( ComboBox xComboBox ) {
      // A SelectedIndex of -1, meaning no selection, gives null; any other index is read straight
      // from the files array.
      int iIdx = xComboBox.SelectedIndex;
      if( iIdx < 0 )
        return null;

      return m_aFileList[iIdx].Sensor;
    }

    //-------------------------------------------------------------------------------------
    public RxXmlImageSensor FromID( string sID ) {
      int iIdx = Array.IndexOf( m_aIDList, sID );
      if( iIdx < 0 )
        return null;

      return m_aFileList[iIdx].Sensor;
    }
  }
  ////###########################################################################################
}
