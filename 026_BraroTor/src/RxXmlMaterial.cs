/*
 * Maps one material XML element to properties: identity strings plus a refractive index given at a
 * wavelength with its unit. Image sensor and lens array objects hold it as a nested child and bind
 * it; it has no children of its own, so only OnCreate is overridden, writing defaults. CopyDataTo
 * copies every property into another material.
 */
namespace BraroTor {
  using System;
  using Jalrono.NET;
  using System.Windows.Forms;
  using System.Xml;

  //=========================================================================================

  public class RxXmlMaterial : XmlDataBase {

    public RxXmlMaterial() {
      // The root name is copied per instance from the shared static material.
      m_sRootName = string.Copy( sm_sRootName );
    }

    // - static functions -------------------------------------------------------------------
    public static new RxXmlMaterial[] GetElementListInParent( XmlNode xmlParent ) {
      // Only direct child material elements are matched; none found yields an empty array.
      XmlNodeList xmlList = xmlParent.SelectNodes( sm_sRootName );
      RxXmlMaterial[] axList = new RxXmlMaterial[xmlList.Count];
      if( xmlList.Count > 0 ) {
        for( int iIdx = 0; iIdx < axList.Length; ++iIdx ) {
          axList[iIdx] = new RxXmlMaterial();
          axList[iIdx].SelectAsElement( (XmlElement)xmlList[iIdx] );
        }
      }
      return axList;
    }


    // - public properties ------------------------------------------------------------------

    public string ID {
      get { return GetDataString( "id" ); }
      set { SetDataString( "id", value ); }
    }

    public string Name {
      get { return GetDataString( "name" ); }
      set { SetDataString( "name", value ); }
    }

    public string Type {
      get { return GetDataString( "type" ); }
      set { SetDataString( "type", value ); }
    }

    public string Manufacturer {
      get { return GetDataString( "manufacturer" ); }
      set { SetDataString( "manufacturer", value ); }
    }

    public float RefIdx {
      // The index value and the wavelength it applies to are sibling nodes under ref_idx.
      get { return GetDataSingle( "ref_idx/value" ); }
      set { SetDataSingle( "ref_idx/value", value ); }
    }

    public float RefIdxWavelength {
      get { return GetDataSingle( "ref_idx/wavelength" ); }
      set { SetDataSingle( "ref_idx/wavelength", value ); }
    }

    public EUnit RefIdxWavelengthUnit {
      // The unit is an attribute of the wavelength node; the index value itself has no unit.
      get { return GetDataUnit( "ref_idx/wavelength" ); }
      set { SetDataUnit( "ref_idx/wavelength", value ); }
    }

    // - public functions -------------------------------------------------------------------
    public void CopyDataTo( RxXmlMaterial xMat ) {
      // Each field is written through the target's own setters into the target's element.
      xMat.ID = this.ID;
      xMat.Name = this.Name;
      xMat.Type = this.Type;
      xMat.Manufacturer = this.Manufacturer;

      xMat.RefIdx = this.RefIdx;
      xMat.RefIdxWavelength = this.RefIdxWavelength;
      xMat.RefIdxWavelengthUnit = this.RefIdxWavelengthUnit;
    }

    // - protected functions ----------------------------------------------------------------
    protected override bool OnCreate() {
      string sUnitID;
      XmlNode xmlRefIdx, xmlRefIdxWaveL;

      // Wavelength defaults are in nanometres: an index of 1.0 at 532.0.
      sUnitID = Unit.ToID( EUnit.Nanometer );

      AddChildNode( m_xmlRoot, "id", "Material ID" );
      AddChildNode( m_xmlRoot, "name", "Material Name" );
      AddChildNode( m_xmlRoot, "type", "Material Type" );
      AddChildNode( m_xmlRoot, "manufacturer", "Material AG" );

      xmlRefIdx = AddChildNode( m_xmlRoot, "ref_idx" );
      AddChildNode( xmlRefIdx, "value", "1.0" );
      xmlRefIdxWaveL = AddChildNode( xmlRefIdx, "wavelength", "532.0" );
      AddAttribute( xmlRefIdxWaveL, "unit", sUnitID );

      return true;
    }

    // - static variables -------------------------------------------------------------------
    protected static string sm_sRootName = "material";
  }

}
