/*
 * Describes a plenoptic camera as one camera_plenoptic element that holds identity strings plus a
 * nested image sensor and micro lens array, each an XML-backed object of its own. The document
 * reaches the children through OnNewDocument, and OnNewRootSelected or OnCreate binds or builds
 * their elements under the camera element, sensor first. CopyDataTo copies the strings and then
 * hands off to the children's own copy methods.
 */
namespace BraroTor
{
  using Jalrono.NET;

  //###########################################################################################
  public class RxXmlCameraLF : XmlDataBase
  {
    //-------------------------------------------------------------------------------------
    public RxXmlCameraLF() {
      m_sRootName = string.Copy( sm_sRootName );

      // force NULL to avoid conflicts
      m_xmlRoot = null;

      // The children are created here but stay unbound until the document and root overrides run.
      Sensor = new RxXmlImageSensor();
      MLA = new RxXmlMLA();
    }


    //-------------------------------------------------------------------------------------
    // - private variables ------------------------------------------------------------------
    private RxXmlImageSensor oCamSensor;
    private RxXmlMLA oCamMLA;

    //-------------------------------------------------------------------------------------
    // - public properties ------------------------------------------------------------------
    public RxXmlImageSensor Sensor { get { return oCamSensor; } set { oCamSensor = value; } }
    public RxXmlMLA MLA { get { return oCamMLA; } set { oCamMLA = value; } }

    //-------------------------------------------------------------------------------------
    public string ID {
      get { return GetDataString( "id" ); }
      set { SetDataString( "id", value ); }
    }

    public string Name {
      get { return GetDataString( "name" ); }
      set { SetDataString( "name", value ); }
    }

    public string Manufacturer {
      get { return GetDataString( "manufacturer" ); }
      set { SetDataString( "manufacturer", value ); }
    }

    //-------------------------------------------------------------------------------------
    public string Description {
      get { return GetDataString( "description" ); }
      set { SetDataString( "description", value ); }
    }

    //-------------------------------------------------------------------------------------
    // - public functions -------------------------------------------------------------------
    public void CopyDataTo( RxXmlCameraLF xTrg ) {
      xTrg.ID = this.ID;
      xTrg.Name = this.Name;
      xTrg.Manufacturer = this.Manufacturer;
      xTrg.Description = this.Description;

      // The children copy into the target's existing Sensor and MLA objects rather than replacing
      // them.
      Sensor.CopyDataTo( xTrg.Sensor );
      MLA.CopyDataTo( xTrg.MLA );
    }

    //-------------------------------------------------------------------------------------
    // - protected functions ----------------------------------------------------------------
    protected override void OnNewDocument() {
      // Both children share this element's document, so their nodes live in one XML tree.
      Sensor.Document = m_xmlDoc;
      MLA.Document = m_xmlDoc;
    }

    //-------------------------------------------------------------------------------------
    protected override bool OnNewRootSelected() {
      // Selection fails as a whole if either child element is missing under the camera element;
      // the MLA is not tried when the sensor is not found.
      if( !Sensor.SelectInParent( m_xmlRoot ) )
        return false;

      if( MLA.SelectInParent( m_xmlRoot ) )
        return true;

      return false;
    }

    //-------------------------------------------------------------------------------------
    protected override bool OnCreate() {
      // Default identity values are written; the description starts empty.
      AddChildNode( m_xmlRoot, "id", "R11M-T00" );
      AddChildNode( m_xmlRoot, "name", "R11" );
      AddChildNode( m_xmlRoot, "manufacturer", "Dorbemex GmbH" );
      AddChildNode( m_xmlRoot, "description", "" );

      // Each child creates its own element under the camera element, after the identity nodes.
      Sensor.CreateInParent( m_xmlRoot );
      MLA.CreateInParent( m_xmlRoot );

      return true;
    }

    //-------------------------------------------------------------------------------------
    // - static variables -------------------------------------------------------------------
    protected static string sm_sRootName = "camera_plenoptic";
  }
  ////###########################################################################################
}
