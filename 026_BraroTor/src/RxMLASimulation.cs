/*
 * Holds a micro lens array description as an XML-backed object, and a container for sweep results.
 * RxXmlMLA maps each property to a path under its micro_lens_array element, keeping units as a
 * unit attribute on the node that holds the value. It binds three RxXmlMaterial children to its
 * medium, base and lens nodes through the OnNewDocument, OnNewRootSelected and OnCreate overrides.
 * RxLFCamMeasureData sizes one X array, plus one Y array per lens type, for a sweep from a start
 * to an end position. LensTypeCount has to be set before InitSSR, because the Y arrays are sized
 * from it.
 */
namespace BraroTor
{
  using System;
  using Jalrono.NET;
  using Math = System.Math;
  using System.Xml;
  using System.Drawing;

  //###########################################################################################
  public class RxLFCamMeasureData
  {
    /// <summary>
    /// Number of Y series that InitSSR allocates; changing it afterwards does not resize arrays
    /// that already exist.
    /// </summary>
    private int m_iLensTypeCount;

    public RxLFCamMeasureData() {
      m_iLensTypeCount = 0;
    }
    public int LensTypeCount { get { return m_iLensTypeCount; } set { m_iLensTypeCount = value; } }

    //----------------------------------------------------------------------------

    private double m_dSSR_StartPos;
    private double m_dSSR_EndPos;
    private double m_dSSR_StepSize;
    /// <summary>
    /// Signed step pointing from start toward end, while m_dSSR_StepSize keeps whatever sign the
    /// caller passed.
    /// </summary>
    private double m_dSSR_Step;
    private int m_iSSR_StepCnt;
    private double[] m_adPlotSSR_X;
    private double[][] m_aList_PlotSSR_Y;

    public double SSR_StartPos { get { return m_dSSR_StartPos; } }
    public double SSR_EndPos { get { return m_dSSR_EndPos; } }
    public double SSR_Step { get { return m_dSSR_Step; } }
    public int SSR_StepCount { get { return m_iSSR_StepCnt; } }

    //----------------------------------------------------------------------------
    public void InitSSR( double dStartPos, double dEndPos, double dStepSize ) {

      m_dSSR_StartPos = dStartPos;
      m_dSSR_EndPos = dEndPos;
      m_dSSR_StepSize = dStepSize;

      int iIdx;
      int iCount, iLensIdx;

      // generate SSR step
      double dDir;
      // Direction comes only from start and end, so the sign of dStepSize is ignored: start 2, end
      // 0 with size 0.5 or -0.5 both give step -0.5. Equal start and end give a step of 0.
      dDir = Math.Sign( dEndPos - dStartPos );
      m_dSSR_Step = Math.Abs( m_dSSR_StepSize ) * dDir;

      // generate step count
      iCount = (int)Math.Round( Math.Abs( m_dSSR_EndPos - m_dSSR_StartPos ) / Math.Abs( m_dSSR_StepSize ) ) + 1;
      // The count includes both ends and rounds to nearest: 0 to 2 by 0.5 gives 4 + 1 = 5 points,
      // and 0 to 1 by 0.3 gives 3.33, rounded to 3, + 1 = 4, so the last point need not land on
      // the end. Math.Round sends halves to even, so a ratio of 2.5 gives 2 + 1 = 3.
      m_iSSR_StepCnt = iCount;
      // X values start as zeros and are not filled here; GetSSR_X hands out this same array, so a
      // caller's writes land in it.
      m_adPlotSSR_X = new double[iCount];

      iLensIdx = m_iLensTypeCount;
      // One Y array per lens type, each StepCount long and all zero.
      m_aList_PlotSSR_Y = new double[iLensIdx][];

      for( iIdx = 0; iIdx < m_iLensTypeCount; ++iIdx ) {
        m_aList_PlotSSR_Y[iIdx] = new double[m_iSSR_StepCnt];
      }
    }

    //----------------------------------------------------------------------------
    public double[] GetSSR_X() {
      // Returns the live array, not a copy; it is null until InitSSR runs.
      return m_adPlotSSR_X;
    }

    //----------------------------------------------------------------------------
    public double[] GetSSR_Y( int iLensTypeIdx ) {
      // Valid indices are 0 to LensTypeCount-1 as the count stood at InitSSR time; before InitSSR
      // the outer array is null and this throws.
      return m_aList_PlotSSR_Y[iLensTypeIdx];
    }
  }

  //###########################################################################################
  public class RxXmlMLA : XmlDataBase
  {
    //-------------------------------------------------------------------------------------
    public RxXmlMLA()
      : base() {
      // Each instance copies the shared static root name micro_lens_array into m_sRootName.
      m_sRootName = string.Copy( sm_sRootName );

      // The materials exist from construction on, but are tied to a document and to nodes only
      // through OnNewDocument and then OnNewRootSelected or OnCreate.
      MediumMaterial = new RxXmlMaterial();
      BaseMaterial = new RxXmlMaterial();
      LensMaterial = new RxXmlMaterial();
    }

    //-------------------------------------------------------------------------------------
    // - static functions -------------------------------------------------------------------
    public static new RxXmlMLA[] GetElementListInParent( XmlNode xmlParent ) {
      // A bare element name in SelectNodes matches direct children only, and each match gets its
      // own RxXmlMLA bound to that element; no match gives an empty array. The new modifier hides
      // the inherited static of the same name.
      XmlNodeList xmlList = xmlParent.SelectNodes( sm_sRootName );
      RxXmlMLA[] axList = new RxXmlMLA[xmlList.Count];
      if( xmlList.Count > 0 ) {
        for( int iIdx = 0; iIdx < axList.Length; ++iIdx ) {
          axList[iIdx] = new RxXmlMLA();
          axList[iIdx].SelectAsElement( (XmlElement)xmlList[iIdx] );
        }
      }
      return axList;
    }

    //-------------------------------------------------------------------------------------
    // - private properties -----------------------------------------------------------------
    private RxXmlMaterial m_oMatMedium;
    private RxXmlMaterial m_oMatBase;
    private RxXmlMaterial m_oMatLens;

    //-------------------------------------------------------------------------------------
    // - public properties ------------------------------------------------------------------
    public RxXmlMaterial MediumMaterial { get { return m_oMatMedium; } set { m_oMatMedium = value; } }
    public RxXmlMaterial BaseMaterial { get { return m_oMatBase; } set { m_oMatBase = value; } }
    public RxXmlMaterial LensMaterial { get { return m_oMatLens; } set { m_oMatLens = value; } }

    //-------------------------------------------------------------------------------------
    public string ID {
      get { return GetDataString( "id" ); }
      set { SetDataString( "id", value ); }
    }

    public string Name {
      get { return GetDataString( "name" ); }
      set { SetDataString( "name", value ); }
    }

    //-------------------------------------------------------------------------------------
    public float BaseThickness {
      // Every data path is relative to this element, and each matching unit property reads the
      // unit attribute from the same node.
      get { return GetDataSingle( "base/size/thick" ); }
      set { SetDataSingle( "base/size/thick", value ); }
    }

    public EUnit BaseThicknessUnit {
      get { return GetDataUnit( "base/size/thick" ); }
      set { SetDataUnit( "base/size/thick", value ); }
    }

    //-------------------------------------------------------------------------------------
    public float LensDia {
      get { return GetDataSingle( "lens/size/dia" ); }
      set { SetDataSingle( "lens/size/dia", value ); }
    }

    public EUnit LensDiaUnit {
      get { return GetDataUnit( "lens/size/dia" ); }
      set { SetDataUnit( "lens/size/dia", value ); }
    }

    //-------------------------------------------------------------------------------------
    public float LensGap {
      get { return GetDataSingle( "lens/size/gap" ); }
      set { SetDataSingle( "lens/size/gap", value ); }
    }

    public EUnit LensGapUnit {
      get { return GetDataUnit( "lens/size/gap" ); }
      set { SetDataUnit( "lens/size/gap", value ); }
    }

    //-------------------------------------------------------------------------------------
    public float LensThickness {
      get { return GetDataSingle( "lens/size/thick" ); }
      set { SetDataSingle( "lens/size/thick", value ); }
    }

    public EUnit LensThicknessUnit {
      get { return GetDataUnit( "lens/size/thick" ); }
      set { SetDataUnit( "lens/size/thick", value ); }
    }

    //-------------------------------------------------------------------------------------
    public int LensTypeCount {
      // The count is an attribute of focal_length and bounds GetLensFocalLength and
      // SetLensFocalLength, whatever the number of value nodes.
      get { return GetDataInt32( "lens/focal_length/@count" ); }
      set { SetDataInt32( "lens/focal_length/@count", value ); }
    }

    public EUnit LensFocalLengthUnit {
      get { return GetDataUnit( "lens/focal_length" ); }
      set { SetDataUnit( "lens/focal_length", value ); }
    }

    //-------------------------------------------------------------------------------------
    public float GetLensFocalLength( int iIdx ) {
      // Lookup is by the id attribute, not by position: index 1 reads
      // lens/focal_length/value[@id='1']. Indices outside 0 to LensTypeCount-1 return 0 instead of
      // failing.
      if( ( iIdx >= 0 ) && ( iIdx < LensTypeCount ) ) {
        return GetDataSingle( string.Format( "lens/focal_length/value[@id='{0}']", iIdx ) );
      }
      return 0.0f;
    }

    //-------------------------------------------------------------------------------------
    public void SetLensFocalLength( int iIdx, float fValue ) {
      // Out-of-range indices are dropped silently, so the count has to be raised before a higher
      // index can be written.
      if( ( iIdx >= 0 ) && ( iIdx < LensTypeCount ) ) {
        SetDataSingle( string.Format( "lens/focal_length/value[@id='{0}']", iIdx ), fValue );
      }
    }

    //-------------------------------------------------------------------------------------
    public float SensorDist {
      get { return GetDataSingle( "sensor_relation/dist" ); }
      set { SetDataSingle( "sensor_relation/dist", value ); }
    }

    public EUnit SensorDistUnit {
      get { return GetDataUnit( "sensor_relation/dist" ); }
      set { SetDataUnit( "sensor_relation/dist", value ); }
    }

    //-------------------------------------------------------------------------------------
    // - public functions -------------------------------------------------------------------
    //-------------------------------------------------------------------------------------
    public void CopyDataTo( RxXmlMLA xTrg ) {
      int iIdx;

      xTrg.ID = this.ID;
      xTrg.Name = this.Name;

      xTrg.BaseThickness = this.BaseThickness;
      xTrg.BaseThicknessUnit = this.BaseThicknessUnit;

      xTrg.LensDia = this.LensDia;
      xTrg.LensDiaUnit = this.LensDiaUnit;

      xTrg.LensGap = this.LensGap;
      xTrg.LensGapUnit = this.LensGapUnit;

      xTrg.LensThickness = this.LensThickness;
      xTrg.LensThicknessUnit = this.LensThicknessUnit;

      // The count is copied before the loop because the target's SetLensFocalLength checks the
      // target's own count; with a smaller target count the higher values would be dropped.
      xTrg.LensTypeCount = this.LensTypeCount;
      xTrg.LensFocalLengthUnit = this.LensFocalLengthUnit;

      // The bound is this object's LensTypeCount, read again from the XML on each pass.
      for( iIdx = 0; iIdx < LensTypeCount; ++iIdx ) {
        float fValue = GetLensFocalLength( iIdx );
        xTrg.SetLensFocalLength( iIdx, fValue );
      }

      xTrg.SensorDist = this.SensorDist;
      xTrg.SensorDistUnit = this.SensorDistUnit;

      // Materials are copied field by field into the target's own material objects rather than
      // replacing them.
      MediumMaterial.CopyDataTo( xTrg.MediumMaterial );
      BaseMaterial.CopyDataTo( xTrg.BaseMaterial );
      LensMaterial.CopyDataTo( xTrg.LensMaterial );
    }


    //-------------------------------------------------------------------------------------
    // - protected functions ----------------------------------------------------------------
    //-------------------------------------------------------------------------------------
    protected override void OnNewDocument() {
      // Passes the document down so the materials create and find nodes in the same XML tree as
      // this element.
      MediumMaterial.Document = m_xmlDoc;
      BaseMaterial.Document = m_xmlDoc;
      LensMaterial.Document = m_xmlDoc;
    }

    //-------------------------------------------------------------------------------------
    protected override bool OnNewRootSelected() {
      // Each material is looked up inside its own child node, medium, base or lens. The first one
      // not found ends the chain with false, leaving the later materials unselected.
      if( !MediumMaterial.SelectInParent( m_xmlRoot, "medium" ) )
        return false;
      if( !BaseMaterial.SelectInParent( m_xmlRoot, "base" ) )
        return false;

      if( LensMaterial.SelectInParent( m_xmlRoot, "lens" ) )
        return true;

      return false;
    }

    //-------------------------------------------------------------------------------------
    protected override bool OnCreate() {
      string sUnitID_MM;

      // Every default length below carries a millimetre unit attribute.
      sUnitID_MM = Unit.ToID( EUnit.Millimeter );

      // -----------------
      AddChildNode( m_xmlRoot, "id", "MLA ID" );
      AddChildNode( m_xmlRoot, "name", "MLA Type Name" );

      // medium ---------
      XmlNode xmlMedium = AddChildNode( m_xmlRoot, "medium" );
      // The material is created inside medium, where OnNewRootSelected later looks for it; base
      // and lens follow the same pattern.
      MediumMaterial.CreateInParent( xmlMedium );

      // base -----------
      XmlNode xmlBase = AddChildNode( m_xmlRoot, "base" );
      BaseMaterial.CreateInParent( xmlBase );
      XmlNode xmlBaseSize = AddChildNode( xmlBase, "size" );
      XmlNode xml_Z = AddChildNode( xmlBaseSize, "thick", "2.0" );
      AddAttribute( xml_Z, "unit", sUnitID_MM );

      // lens -----------
      XmlNode xmlLens = AddChildNode( m_xmlRoot, "lens" );
      LensMaterial.CreateInParent( xmlLens );
      XmlNode xmlLensSize = AddChildNode( xmlLens, "size" );

      // Size
      XmlNode xml_X;
      XmlNode xmlDia = AddChildNode( xmlLensSize, "dia", "0.207" );
      AddAttribute( xmlDia, "unit", sUnitID_MM );
      XmlNode xmlThick = AddChildNode( xmlLensSize, "thick", "0.05" );
      AddAttribute( xmlThick, "unit", sUnitID_MM );
      xml_X = AddChildNode( xmlLensSize, "gap", "0.001" );
      AddAttribute( xml_X, "unit", sUnitID_MM );

      // Focal_Length
      XmlNode xmlLensFL = AddChildNode( xmlLens, "focal_length" );
      // The default count is 3, while twelve value nodes with ids 0 to 11 are written, so only ids
      // 0 to 2 are reachable through the focal length methods. Raising the count to 12 exposes the
      // rest without adding nodes.
      AddAttribute( xmlLensFL, "count", "3" );
      AddAttribute( xmlLensFL, "unit", sUnitID_MM );

      // Generate Values
      for( int iIdx = 0; iIdx < 12; ++iIdx ) {
        xml_X = AddChildNode( xmlLensFL, "value", "1.0" );
        AddAttribute( xml_X, "id", iIdx.ToString() );
      }

      // sensor Relation --------
      XmlNode xmlRelation = AddChildNode( m_xmlRoot, "sensor_relation" );
      // The default sensor_relation distance is 1.6, with a millimetre unit attribute.
      XmlNode xmlRelation_D = AddChildNode( xmlRelation, "dist", "1.6" );
      AddAttribute( xmlRelation_D, "unit", sUnitID_MM );

      return true;
    }

    //-------------------------------------------------------------------------------------
    // - static variables -------------------------------------------------------------------
    protected static string sm_sRootName = "micro_lens_array";
  }
}
