using Jalrono.InteropNet.Runtime28;
using Jalrono.Net;

using System;
using System.Drawing;


using System.Drawing.Imaging;
using System.IO;

namespace CLUViz.Net
{
#if false // the *ViewPars classes are built from 020 Jalrono.CluVizNet.Core.cs
    public class LineStripViewPars
    {
        public Color colPicked;
        public Color colSelected;
        public Color colPickSel;

        public float fLineWidth;
        public float fUnitsPerSecond;
        public float fPointsPerUnitLength;
        public float fGlowLength;
        //##construction --
        public LineStripViewPars()
        {
            colPicked = Color.Red;
            colSelected = Color.Green;
            colPickSel = Color.Blue;

            fLineWidth = 10.0f;
            fUnitsPerSecond = 1.0f;

            fPointsPerUnitLength = 0.5f;

            fGlowLength = 0.5f;
        }
    }

    public class PointViewPars
    {
        public Color colPicked;
        public Color colSelected;
        public Color colPickSel;

        public float fPointSize;

        //##construction --
        public PointViewPars()
        {
            colPicked = Color.Red;
            colSelected = Color.Green;
            colPickSel = Color.Blue;

            fPointSize = 20.0f;
        }
    }

    public class CircleViewPars
    {
        public Color colPicked;
        public Color colSelected;
        public Color colPickSel;

        public float fLineWidth;

        public bool bEnableForPicking;

        //##construction --
        public CircleViewPars()
        {
            colPicked = Color.Red;
            colSelected = Color.Green;
            colPickSel = Color.Blue;

            fLineWidth = 3;
            bEnableForPicking = true;
        }
    }
#endif

    /// <summary>
    /// Sends point sets and line strips to the viewer script. All data goes through the shared
    /// m_xObject buffer and named script variables. The buffer is emptied after each ExecScript, so
    /// every call starts from an empty object.
    /// </summary>
    public class View3dTool : ViewToolBase
    {
        private ViewToolBaseHelper m_xViewToolBaseHelper;

        public View3dTool(ViewCtrl xViewCtrl) : base(xViewCtrl)
        {
            // bCon becomes true only once _Init returns. If _Init throws, the finally block
            // disposes the partly built tool before the exception leaves the constructor.
            bool bCon = false;
            try
            {
                _Init();
                bCon = true;
            }
            finally
            {
                if (!bCon)
                    this.Dispose(true);
            }
        }

        public View3dTool()
        {
            bool bCon = false;
            try
            {
                _Init();
                bCon = true;
            }
            finally
            {
                if (!bCon)
                    this.Dispose(true);
            }
        }

        /// <summary>
        /// Each tool gets its own helper. The factor here is 0.02, not the helper's default of 1.0,
        /// so every fill on this tool uses 0.02 unless UnitsPerMM is changed.
        /// </summary>
        protected void _Init()
        {
            m_xViewToolBaseHelper = new ViewToolBaseHelper();
            m_xViewToolBaseHelper.UnitFactor = 0.02;
        }

        //## overridden from base class

        protected override void _LoadToolScript()
        {
            try
            {
                // The script path is the runtime script folder joined directly to this relative
                // path. The folder string therefore has to end with a separator.
                this.m_xViewCtrl.LoadScript(Jalrono.Net.Path.GetRuntimeScriptPath() + @"Jalrono.CluVizNet.Core\View3dTool.cbn");
            }
            catch (Exception ex)
            {
                // The inner exception is kept, so a failed script load still shows its cause.
                throw RxException.Create("Error loading tool script", "View3dTool.cpp", "CLUViz::Net::View3dTool::_LoadToolScript", 53, ex, new object[0]);
            }
        }

        //##properties

        public double UnitsPerMM
        {
            get { return this.m_xViewToolBaseHelper.UnitFactor; }
            set { this.m_xViewToolBaseHelper.UnitFactor = value; }
        }

        //##methods

        public void AddPointList(string sName, ColorPoint3D[] aColPntList, bool[] aMask, PointViewPars xPars,
            bool bClearScene)
        {
            try
            {
                if (m_xViewCtrl == null)
                    throw RxException.CreateFirst("View3dTool instance not initialized", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddPointList", 154, new object[0]);

                // An empty list adds nothing. It only clears the scene when asked, so the caller
                // can still empty the view by passing an empty list.
                if (aColPntList.Length == 0)
                {
                    //## make sure scene is erased
                    if (bClearScene)
                        this.Clear();

                    return;
                }


                // Every script variable must be set before ExecScript, and each name must match
                // the name the script reads.
                m_xViewCtrl.SetVarString("sName", sName);
                int bClearScene2;

                // The mask can drop every point. That case is only known after the fill, from
                // iCount.
                this.m_xViewToolBaseHelper._FillColorPointList3D(m_xObject, aColPntList, aMask, true);
                StdVboMoniker xObject = m_xObject;
                // All points were masked out. The scene is still cleared on request, and the
                // buffer is emptied so the next call does not see these elements.
                if (xObject.iCount == 0)
                {
                    if (bClearScene)
                        this.Clear();

                    //## make sure scene is erased
                    m_xObject.DeleteObjectElementArray();
                    return;
                }

                m_xViewCtrl.SetVarObject("objData", xObject);

                // The script receives this flag as a number: 1 clears the scene before adding, 0
                // keeps it.
                if (bClearScene)
                    bClearScene2 = 1;
                else
                    bClearScene2 = 0;
                m_xViewCtrl.SetVarNumber("bClearScene", bClearScene2);

                m_xViewCtrl.SetVarColor("colPicked", xPars.colPicked);
                m_xViewCtrl.SetVarColor("colSelected", xPars.colSelected);
                m_xViewCtrl.SetVarColor("colPickSel", xPars.colPickSel);
                m_xViewCtrl.SetVarNumber("fPointSize", xPars.fPointSize);

                m_xViewCtrl.ExecScript("AddObject_Points");

                // The buffer is emptied after the script has consumed it. If an exception occurs
                // before this line, the elements stay in m_xObject until the next call refills it.
                m_xObject.DeleteObjectElementArray();
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error adding point list", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddPointList", 192, ex, new object[0]);
            }

        }


        /// <summary>
        /// Same flow as the masked overload, with no mask. A non-empty list is always sent, so
        /// there is no separate check for an empty result.
        /// </summary>
        public void AddPointList(string sName, ColorPoint3D[] aPointList, PointViewPars xPars, bool bClearScene)
        {
            try
            {
                if (m_xViewCtrl == null)
                    throw RxException.CreateFirst("View3dTool instance not initialized", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddPointList", 111, new object[0]);

                if (aPointList.Length == 0)
                {
                    //## make sure scene is erased
                    if (bClearScene)
                        this.Clear();

                    return;
                }


                m_xViewCtrl.SetVarString("sName", sName);
                int bClearScene2;

                this.m_xViewToolBaseHelper._CreateColorPointList(m_xObject, aPointList, true);
                m_xViewCtrl.SetVarObject("objData", m_xObject);
                if (bClearScene)
                    bClearScene2 = 1;
                else
                    bClearScene2 = 0;
                m_xViewCtrl.SetVarNumber("bClearScene", bClearScene2);

                m_xViewCtrl.SetVarColor("colPicked", xPars.colPicked);
                m_xViewCtrl.SetVarColor("colSelected", xPars.colSelected);
                m_xViewCtrl.SetVarColor("colPickSel", xPars.colPickSel);
                m_xViewCtrl.SetVarNumber("fPointSize", xPars.fPointSize);

                m_xViewCtrl.ExecScript("AddObject_Points");

                m_xObject.DeleteObjectElementArray();
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error adding point list", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddPointList", 139, ex, new object[0]);
            }
        }

        /// <summary>
        /// Same flow again, but every point gets the single colour vColor.
        /// </summary>
        public void AddPointList(string sName, Vector3D[] aPointList, Vector4D vColor,
			PointViewPars xPars, bool bClearScene)
        {
            try
            {
                if (m_xViewCtrl == null)
                    throw RxException.CreateFirst("View3dTool instance not initialized", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddPointList", 73, new object[0]);

                if (aPointList.Length == 0)
                {
                    //## make sure scene is erased
                    if (bClearScene)
                        this.Clear();

                    return;
                }


                m_xViewCtrl.SetVarString("sName", sName);
                int bClearScene2;

                this.m_xViewToolBaseHelper._FillPointList(m_xObject, aPointList, vColor, true);
                m_xViewCtrl.SetVarObject("objData", m_xObject);
                if (bClearScene)
                    bClearScene2 = 1;
                else
                    bClearScene2 = 0;
                m_xViewCtrl.SetVarNumber("bClearScene", bClearScene2);

                m_xViewCtrl.SetVarColor("colPicked", xPars.colPicked);
                m_xViewCtrl.SetVarColor("colSelected", xPars.colSelected);
                m_xViewCtrl.SetVarColor("colPickSel", xPars.colPickSel);
                m_xViewCtrl.SetVarNumber("fPointSize", xPars.fPointSize);

                m_xViewCtrl.ExecScript("AddObject_Points");

                m_xObject.DeleteObjectElementArray();
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error adding point list", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddPointList", 100, ex, new object[0]);
            }
        }

        public void AddLineStripList(string sName, LineStrip3D[] aLineStripList, bool[] aMask,
            LineStripViewPars xPars, bool bClearScene)
        {
            try
            {
                if (m_xViewCtrl == null)
                    throw RxException.CreateFirst("View3dTool instance not initialized", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddLineStripList", 364, new object[0]);

                //## count number of visible line strips
                int iC, iMask = aMask.Length;
                if (aLineStripList.Length != iMask)
                    throw RxException.CreateFirst("Line list and corresponding mask must have same size!", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddLineStripList", 369, new object[0]);
                // Stops at the first visible strip. If none is visible, iC ends at the mask
                // length, which equals the strip count, so the test below means "nothing to draw".
                for (iC = 0; iC < iMask && !aMask[iC]; iC++) ;
                if (iC == aLineStripList.Length)
                {
                    //## make sure scene is erased
                    if (bClearScene)
                        this.Clear();

                    return;
                }

                m_xViewCtrl.SetVarString("sName", sName);
                this.m_xViewToolBaseHelper._CreateColorLineList(m_xObject, aLineStripList, aMask, true);

                m_xViewCtrl.SetVarObject("objData", m_xObject);

                int bClearScene2;
                if (bClearScene)
                    bClearScene2 = 1;
                else
                    bClearScene2 = 0;
                m_xViewCtrl.SetVarNumber("bClearScene", bClearScene2);

                m_xViewCtrl.SetVarColor("colPicked", xPars.colPicked);
                m_xViewCtrl.SetVarColor("colSelected", xPars.colSelected);
                m_xViewCtrl.SetVarColor("colPickSel", xPars.colPickSel);
                m_xViewCtrl.SetVarNumber("fLineWidth", xPars.fLineWidth);
                // The script variable is named fTimeScale but receives fUnitsPerSecond, so the
                // script's animation speed follows that field.
                m_xViewCtrl.SetVarNumber("fTimeScale", xPars.fUnitsPerSecond);

                m_xViewCtrl.SetVarNumber("fPointsPerUnitLength", xPars.fPointsPerUnitLength);

                m_xViewCtrl.SetVarNumber("fGlowLength", xPars.fGlowLength);

                m_xViewCtrl.ExecScript("AddObject_LineStrips");

                // Line strips also fill index lists, so both arrays are emptied to leave m_xObject
                // clean for the next call.
                m_xObject.DeleteObjectElementArray();
                m_xObject.DeleteIndexListArrays();
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error adding a color line list", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddLineStripList", 412, ex, new object[0]);
            }
        }

        public void AddLineStripList(string sName, LineStrip3D[] aLineStripList, double[][] aLineStripVelocityList, Vector4D[][]
            aLineStripColorList, LineStripViewPars xPars, bool bClearScene)
        {
            try
            {
                if (m_xViewCtrl == null)
                    throw (RxException.CreateFirst("View3dTool instance not initialized", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddLineStripList", 306, new object[0]));
                int iLineStripList = aLineStripList.Length;
                // Colours need exactly one entry per strip. The velocity list only needs at least
                // as many entries, so extra velocity entries are allowed and never read here.
                if (aLineStripColorList.Length != iLineStripList)
                    throw (RxException.CreateFirst("Inconsistent lengths of line and color list!", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddLineStripList", 310, new object[0]));
                if (aLineStripVelocityList.Length < iLineStripList)
                    throw (RxException.CreateFirst("Inconsistent lengths of line and velocity list!", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddLineStripList", 314, new object[0]));

                // The length checks run first, so mismatched lists throw even when there are no
                // strips.
                if (iLineStripList == 0)
                {
                    //## make sure scene is erased
                    if (bClearScene)
                        this.Clear();

                    return;
                }
                m_xViewCtrl.SetVarString("sName", sName);


                this.m_xViewToolBaseHelper._FillLineStripListWithVelocity(m_xObject, aLineStripList, aLineStripVelocityList, aLineStripColorList, true);

                m_xViewCtrl.SetVarObject("objData", m_xObject);

                int bClearScene2;
                if (bClearScene)
                    bClearScene2 = 1;
                else
                    bClearScene2 = 0;
                m_xViewCtrl.SetVarNumber("bClearScene", bClearScene2);

                m_xViewCtrl.SetVarColor("colPicked", xPars.colPicked);
                m_xViewCtrl.SetVarColor("colSelected", xPars.colSelected);
                m_xViewCtrl.SetVarColor("colPickSel", xPars.colPickSel);
                m_xViewCtrl.SetVarNumber("fLineWidth", xPars.fLineWidth);
                m_xViewCtrl.SetVarNumber("fTimeScale", xPars.fUnitsPerSecond);

                m_xViewCtrl.SetVarNumber("fPointsPerUnitLength", xPars.fPointsPerUnitLength);

                m_xViewCtrl.SetVarNumber("fGlowLength", xPars.fGlowLength);

                m_xViewCtrl.ExecScript("AddObject_LineStrips");

                m_xObject.DeleteObjectElementArray();
                m_xObject.DeleteIndexListArrays();
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error adding line strip", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddLineStripList", 349, ex, new object[0]);
            }
        }

        /// <summary>
        /// Per-strip colour arrays instead of a mask. The strip and colour counts must be equal.
        /// </summary>
        public void AddLineStripList(string sName, LineStrip3D[] aLineStripList, Vector4D[][] aLineStripColorList,
			LineStripViewPars xPars, bool bClearScene)
        {

            try
            {
                if (m_xViewCtrl == null)
                    throw RxException.CreateFirst("View3dTool instance not initialized", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddLineStripList", 256, new object[0]);

                int iLineStripList = aLineStripList.Length;
                if (aLineStripColorList.Length != iLineStripList)
                    throw RxException.CreateFirst("Inconsistent lengths of line and color list!", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddLineStripList", 260, new object[0]);
                if (iLineStripList == 0)
                {
                    //## make sure scene is erased
                    if (bClearScene)
                        this.Clear();

                    return;
                }

                m_xViewCtrl.SetVarString("sName", sName);


                this.m_xViewToolBaseHelper._FillLineStripList3D(m_xObject, aLineStripList, aLineStripColorList, true);

                m_xViewCtrl.SetVarObject("objData", m_xObject);

                int bClearScene2;
                if (bClearScene)
                    bClearScene2 = 1;
                else
                    bClearScene2 = 0;
                m_xViewCtrl.SetVarNumber("bClearScene", bClearScene2);

                m_xViewCtrl.SetVarColor("colPicked", xPars.colPicked);
                m_xViewCtrl.SetVarColor("colSelected", xPars.colSelected);
                m_xViewCtrl.SetVarColor("colPickSel", xPars.colPickSel);
                m_xViewCtrl.SetVarNumber("fLineWidth", xPars.fLineWidth);
                m_xViewCtrl.SetVarNumber("fTimeScale", xPars.fUnitsPerSecond);

                m_xViewCtrl.SetVarNumber("fPointsPerUnitLength", xPars.fPointsPerUnitLength);

                m_xViewCtrl.SetVarNumber("fGlowLength", xPars.fGlowLength);

                m_xViewCtrl.ExecScript("AddObject_LineStrips");

                m_xObject.DeleteObjectElementArray();
                m_xObject.DeleteIndexListArrays();
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error adding line strip", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddLineStripList", 291, ex, new object[0]);
            }


        }

        /// <summary>
        /// With no mask or colours, a non-empty list is always sent to the script.
        /// </summary>
        public void AddLineStripList(string sName, LineStrip3D[] aLineStripList,
			LineStripViewPars xPars, bool bClearScene)
        {

            try
            {
                if (m_xViewCtrl == null)
                    throw RxException.CreateFirst("View3dTool instance not initialized", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddLineStripList", 211, new object[0]);


                if (aLineStripList.Length == 0)
                {
                    //## make sure scene is erased
                    if (bClearScene)
                        this.Clear();

                    return;
                }

                m_xViewCtrl.SetVarString("sName", sName);


                this.m_xViewToolBaseHelper._FillLineStripList3D(m_xObject, aLineStripList, true);

                m_xViewCtrl.SetVarObject("objData", m_xObject);

                int bClearScene2;
                if (bClearScene)
                    bClearScene2 = 1;
                else
                    bClearScene2 = 0;
                m_xViewCtrl.SetVarNumber("bClearScene", bClearScene2);

                m_xViewCtrl.SetVarColor("colPicked", xPars.colPicked);
                m_xViewCtrl.SetVarColor("colSelected", xPars.colSelected);
                m_xViewCtrl.SetVarColor("colPickSel", xPars.colPickSel);
                m_xViewCtrl.SetVarNumber("fLineWidth", xPars.fLineWidth);
                m_xViewCtrl.SetVarNumber("fTimeScale", xPars.fUnitsPerSecond);

                m_xViewCtrl.SetVarNumber("fPointsPerUnitLength", xPars.fPointsPerUnitLength);

                m_xViewCtrl.SetVarNumber("fGlowLength", xPars.fGlowLength);

                m_xViewCtrl.ExecScript("AddObject_LineStrips");

                m_xObject.DeleteObjectElementArray();
                m_xObject.DeleteIndexListArrays();
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error adding line strip", "View3dTool.cpp", "CLUViz::Net::View3dTool::AddLineStripList", 242, ex, new object[0]);
            }


        }

        /// <summary>
        /// Each bool becomes 1 or 0 because the script variables are numeric. The strips are looked
        /// up by sName.
        /// </summary>
        public void EnableLineStripAnimation(string sName, bool bEnable, bool bPointsOnly, bool bEnablePicking)
        {
            try
            {
                m_xViewCtrl.SetVarString("sName", sName);
                int bAnim, bOnlyPoints;
                if (bEnable)
                    bAnim = 1;
                else
                    bAnim = 0;
                m_xViewCtrl.SetVarNumber("bEnable", bAnim);


                if (bPointsOnly)
                    bOnlyPoints = 1;
                else
                    bOnlyPoints = 0;
                m_xViewCtrl.SetVarNumber("bPointsOnly", bOnlyPoints);


                int bEnableAsTwoSided;
                if (bEnablePicking)
                    bEnableAsTwoSided = 1;
                else
                    bEnableAsTwoSided = 0;
                m_xViewCtrl.SetVarNumber("bEnablePicking", bEnableAsTwoSided);

                m_xViewCtrl.ExecScript("LineStrips_AnimAsPoints");
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error enabling line strip animation", "View3dTool.cpp", "CLUViz::Net::View3dTool::EnableLineStripAnimation", 434, ex, new object[0]);
            }
        }

        /// <summary>
        /// Runs the script's ClearAll. The Add methods call this for a requested clear when they
        /// have nothing to send.
        /// </summary>
        public void Clear()
        {
            try
            {
                if (m_xViewCtrl == null)
                    throw RxException.CreateFirst("View3dTool instance not initialized", "View3dTool.cpp", "CLUViz::Net::View3dTool::Clear", 449, new object[0]);

                m_xViewCtrl.ExecScript("ClearAll");
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error clearing object list", "View3dTool.cpp", "CLUViz::Net::View3dTool::Clear", 456, ex, new object[0]);
            }

        }

        public void SelectObject(string sName, int iPartId)
        {
            try
            {
                if (m_xViewCtrl == null)
                    throw RxException.CreateFirst("View3dTool instance not initialized", "View3dTool.cpp", "CLUViz::Net::View3dTool::SelectObject", 472, new object[0]);
                m_xViewCtrl.SetVarString("sName", sName);
                // iPartId is passed through without a range check. The script decides which part
                // ids are valid.
                m_xViewCtrl.SetVarNumber("iPartId", iPartId);
                m_xViewCtrl.ExecScript("Select_Object");
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error selecting Object", "View3dTool.cpp", "CLUViz::Net::View3dTool::SelectObject", 481, ex, new object[0]);
            }
        }

        public void SaveObjectList(string sFileName)
        {
            try
            {
                if (m_xViewCtrl == null)
                    throw RxException.CreateFirst("View3dTool instance not initialized", "View3dTool.cpp", "CLUViz::Net::View3dTool::SaveObjectList", 498, new object[0]);


                // The script reads the file name from the sName variable, the same variable the
                // Add methods use for object names.
                m_xViewCtrl.SetVarString("sName", sFileName);
                m_xViewCtrl.ExecScript("StoreObjectList");
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error selecting Object", "View3dTool.cpp", "CLUViz::Net::View3dTool::SaveObjectList", 506, ex, new object[0]);
            }
        }
    }
}
