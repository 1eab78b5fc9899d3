/*
 * Maps one image_sensor XML element to typed properties: identity strings, color type, active size
 * in whole pixels, pixel pitch and cover glass data. Each property reads or writes a path relative
 * to the element, and units live as attributes on a container node, so several values can share
 * one unit. The cover glass material is a nested RxXmlMaterial bound inside cover_glass. OnCreate
 * writes the default subtree, OnNewRootSelected binds the material in an existing one, and
 * CopyDataTo copies every field into another sensor.
 */
namespace BraroTor
{
  using Jalrono.NET;
  using System.Windows.Forms;
  using System.Xml;
  using System.Drawing;

  //###########################################################################################
  public class RxXmlImageSensor : XmlDataBase
  {
    //-------------------------------------------------------------------------------------
    public RxXmlImageSensor() {
      // The root name is copied per instance from the shared static image_sensor.
      m_sRootName = string.Copy( sm_sRootName );
      CGMaterial = new RxXmlMaterial();
    }

    //-------------------------------------------------------------------------------------
    // - static functions -------------------------------------------------------------------
    public static new RxXmlImageSensor[] GetElementListInParent( XmlNode xmlParent ) {
      // Only direct child image_sensor elements are matched, each becoming its own bound
      // RxXmlImageSensor; no match yields an empty array.
      XmlNodeList xmlList = xmlParent.SelectNodes( sm_sRootName );
      RxXmlImageSensor[] axList = new RxXmlImageSensor[xmlList.Count];
      if( xmlList.Count > 0 ) {
        for( int iIdx = 0; iIdx < axList.Length; ++iIdx ) {
          axList[iIdx] = new RxXmlImageSensor();
          axList[iIdx].SelectAsElement( (XmlElement)xmlList[iIdx] );
        }
      }
      return axList;
    }

    //-------------------------------------------------------------------------------------
    // - private properties -----------------------------------------------------------------
    private RxXmlMaterial m_CGMaterial;

    //-------------------------------------------------------------------------------------
    // - public properties ------------------------------------------------------------------
    public RxXmlMaterial CGMaterial { get { return m_CGMaterial; } set { m_CGMaterial = value; } }

    /// <summary>
    /// This ID is what RxImgSensDB searches by and shows in parentheses after Name.
    /// </summary>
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
    public string ColorType {
      get { return GetDataString( "color_type" ); }
      set { SetDataString( "color_type", value ); }
    }

    //-------------------------------------------------------------------------------------
    public Size ActiveSize {
      // ActiveSize is integer, with x and y as separate child nodes of size/active.
      get { return GetDataSize( "size/active/x", "size/active/y" ); }
      set { SetDataSize( "size/active/x", "size/active/y", value ); }
    }

    public EUnit ActiveSizeUnit {
      // The unit sits on the active node itself, shared by x and y; OnCreate sets it to pixels.
      get { return GetDataUnit( "size/active" ); }
      set { SetDataUnit( "size/active", value ); }
    }

    //-------------------------------------------------------------------------------------
    public SizeF PixelSize {
      // Pixel pitch is fractional, hence SizeF; the default is 0.0055 by 0.0055 in millimetres.
      get { return GetDataSizeF( "size/pixel/x", "size/pixel/y" ); }
      set { SetDataSizeF( "size/pixel/x", "size/pixel/y", value ); }
    }

    public EUnit PixelSizeUnit {
      get { return GetDataUnit( "size/pixel" ); }
      set { SetDataUnit( "size/pixel", value ); }
    }

    //-------------------------------------------------------------------------------------
    public float CGThickness {
      // The thickness is the z node; its unit sits on the size node above it.
      get { return GetDataSingle( "cover_glass/size/z" ); }
      set { SetDataSingle( "cover_glass/size/z", value ); }
    }

    public EUnit CGThicknessUnit {
      get { return GetDataUnit( "cover_glass/size" ); }
      set { SetDataUnit( "cover_glass/size", value ); }
    }

    //-------------------------------------------------------------------------------------
    public float CGSensorDist {
      // Unlike the thickness, this value carries its unit on its own node.
      get { return GetDataSingle( "cover_glass/sensor_dist" ); }
      set { SetDataSingle( "cover_glass/sensor_dist", value ); }
    }

    public EUnit CGSensorDistUnit {
      get { return GetDataUnit( "cover_glass/sensor_dist" ); }
      set { SetDataUnit( "cover_glass/sensor_dist", value ); }
    }

    public bool CGUsed {
      // Stored as a text node; OnCreate writes it as true.
      get { return GetDataBool( "cover_glass/used" ); }
      set { SetDataBool( "cover_glass/used", value ); }
    }

    //-------------------------------------------------------------------------------------
    // - public functions -------------------------------------------------------------------
    //-------------------------------------------------------------------------------------
    public void CopyDataTo( RxXmlImageSensor xTrg ) {
      Size xSize;
      SizeF xSizeF;

      // image sensor general
      xTrg.ID = this.ID;
      xTrg.Name = this.Name;
      xTrg.Manufacturer = this.Manufacturer;

      // image sensor dimensions
      xTrg.ColorType = this.ColorType;

      // Sizes are copied as pairs, both axes in one set call, each followed by its unit.
      xSize = this.ActiveSize;
      xTrg.ActiveSize = xSize;
      xTrg.ActiveSizeUnit = this.ActiveSizeUnit;

      xSizeF = this.PixelSize;
      xTrg.PixelSize = xSizeF;
      xTrg.PixelSizeUnit = this.PixelSizeUnit;

      // cover glass
      xTrg.CGThickness = CGThickness;
      xTrg.CGThicknessUnit = this.CGThicknessUnit;
      xTrg.CGSensorDist = this.CGSensorDist;
      xTrg.CGSensorDistUnit = this.CGSensorDistUnit;
      xTrg.CGUsed = CGUsed;

      // The material is copied into the target's existing CGMaterial rather than replacing that
      // object.
      CGMaterial.CopyDataTo( xTrg.CGMaterial );
    }


    //-------------------------------------------------------------------------------------
    // - protected functions ----------------------------------------------------------------
    protected override void OnNewDocument() {
      // Passes the document down so the cover glass material works in the same XML tree.
      CGMaterial.Document = m_xmlDoc;
    }

    protected override bool OnNewRootSelected() {
      // Binding succeeds only if a material element is found inside cover_glass; otherwise the
      // whole selection reports false.
      if( CGMaterial.SelectInParent( m_xmlRoot, "cover_glass" ) )
        return true;

      return false;
    }

    protected override bool OnCreate() {
      string sUnitID_MM, sUnitID_PIX;
      XmlNode xmlCoverGlass, xmlCoverGlassSize;
      XmlNode xmlActiveSize, xmlSizeF;
      XmlNode xmlSensorDist;

      // Two unit IDs: pixels for the active area, and millimetres for pixel pitch and the cover
      // glass lengths.
      sUnitID_MM = Unit.ToID( EUnit.Millimeter );
      sUnitID_PIX = Unit.ToID( EUnit.Pixel );

      AddChildNode( m_xmlRoot, "id", "Sensor ID" );
      AddChildNode( m_xmlRoot, "name", "Sensor Name" );
      AddChildNode( m_xmlRoot, "manufacturer", "Sensor AG" );

      // image sensor dimensions
      AddChildNode( m_xmlRoot, "color_type", "luminance" );
      XmlNode xmlSize = AddChildNode( m_xmlRoot, "size" );
      xmlActiveSize = AddChildNode( xmlSize, "active" );
      AddAttribute( xmlActiveSize, "unit", sUnitID_PIX );
      AddChildNode( xmlActiveSize, "x", "2048" );
      AddChildNode( xmlActiveSize, "y", "2048" );

      xmlSizeF = AddChildNode( xmlSize, "pixel" );
      AddAttribute( xmlSizeF, "unit", sUnitID_MM );
      AddChildNode( xmlSizeF, "x", "0.0055" );
      AddChildNode( xmlSizeF, "y", "0.0055" );

      xmlCoverGlass = AddChildNode( m_xmlRoot, "cover_glass" );
      // The material is created inside cover_glass, where OnNewRootSelected later looks for it.
      CGMaterial.CreateInParent( xmlCoverGlass );

      AddChildNode( xmlCoverGlass, "used", "true" );

      xmlSensorDist = AddChildNode( xmlCoverGlass, "sensor_dist", "1.4" );
      AddAttribute( xmlSensorDist, "unit", sUnitID_MM );

      // The unit goes on size, not on z, matching where CGThicknessUnit reads it.
      xmlCoverGlassSize = AddChildNode( xmlCoverGlass, "size" );
      AddAttribute( xmlCoverGlassSize, "unit", sUnitID_MM );
      AddChildNode( xmlCoverGlassSize, "z", "0.76" );

      return true;
    }

    //-------------------------------------------------------------------------------------
    // - static variables -------------------------------------------------------------------
    protected static string sm_sRootName = "image_sensor";
  }
  ////###########################################################################################
}
