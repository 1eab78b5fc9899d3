/*
 * Drives an image view by writing named variables into a view control and then running named
 * script routines that act on those variables. Each public method follows the same order: check
 * that the control exists, set the variables a routine reads, then call ExecScript. For point,
 * line-strip and circle lists, a helper first packs the managed array into the shared m_xObject,
 * which is passed to the script as objData and emptied again after the routine runs. Text is sent
 * as flat tensors plus one joined string, and _LoadToolScript loads the script that defines the
 * routines. Every failure is rethrown as an RxException that wraps the original exception.
 */
using CLUViz.Net;
using Jalrono.InteropNet.Runtime28;
using Jalrono.Net;
using System;
using System.Runtime.InteropServices;

namespace CLUViz.Net
{
    /// <summary>
    /// Both the view control m_xViewCtrl and the reusable object m_xObject are inherited members,
    /// so all methods share one object buffer and one set of script variables for each instance.
    /// </summary>
    public class ViewImageTool : ViewToolBase
    {
        /// <summary>
        /// Converts point, line-strip and circle arrays into the contents of m_xObject. It is
        /// created in both constructors, so it is never null once an instance exists.
        /// </summary>
        ViewToolBaseHelper m_xViewToolBaseHelper;

        /// <summary>
        /// Passes the view control to the base constructor, which makes it available to every
        /// method as m_xViewCtrl.
        /// </summary>
        public ViewImageTool(ViewCtrl xViewCtrl)
            : base(xViewCtrl)
        {
            m_xViewToolBaseHelper = new ViewToolBaseHelper();
        }


        /// <summary>
        /// Relies on the base parameterless constructor for the control. If m_xViewCtrl is still
        /// null, the checked methods throw a "not initialized" error instead of a
        /// NullReferenceException.
        /// </summary>
        public ViewImageTool()
        {
            m_xViewToolBaseHelper = new ViewToolBaseHelper();
        }


        //--------------------------------------------------------------------------------
        // SetImage
        //
        // sets image to view
        //--------------------------------------------------------------------------------

        public void SetImage(IImage xImage, [MarshalAs(UnmanagedType.U1)]bool bUpdate)
        {
            try
            {
                // This throw is inside the try, so the catch below catches it and wraps it again:
                // callers get "Error setting image" with the "not initialized" error as its inner
                // exception.
                if (!(m_xViewCtrl != null)) { throw RxException.CreateFirst(("ViewImageTool instance not initialized"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::SetImage"), (52), new Object[] { }); };

                // The image must be stored in imgA before either script runs, because both
                // routines are called with no arguments and work on that variable.
                m_xViewCtrl.SetVarImage(("imgA"), (xImage));

                // bUpdate only chooses which routine runs: true runs Image_Update, false runs
                // Image_Set. The same image variable feeds both.
                if (bUpdate)
                {
                    m_xViewCtrl.ExecScript(("Image_Update"));
                }
                else
                {
                    m_xViewCtrl.ExecScript(("Image_Set"));
                }
            }
            catch (System.Exception __exception__)
            {
                // Wraps any failure, including the null-control error above, with the caught
                // exception as the inner exception.
                throw RxException.Create(("Error setting image"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::SetImage"), (68), __exception__, new Object[] { });
            };
        }


        //--------------------------------------------------------------------------------
        // SetTextureID
        //
        // sets texture to view
        //--------------------------------------------------------------------------------

        public void SetTextureID(UInt32 uTextureID, ImageFormat xFormat, [MarshalAs(UnmanagedType.U1)]bool bCudaInteropTexture)
        {
            try
            {
                if (!(m_xViewCtrl != null)) { throw RxException.CreateFirst(("ViewImageTool instance not initialized"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::SetTextureID"), (98), new Object[] { }); };

                // The uint is cast to int in the default unchecked context, so IDs above
                // int.MaxValue wrap to negative values. For example, 0x80000000 becomes
                // -2147483648.
                m_xViewCtrl.SetVarNumber(("ExtTexture"), ((int)uTextureID));
                // The bool is passed straight to SetVarNumber, with no explicit 0/1 conversion as
                // the other methods do.
                m_xViewCtrl.SetVarNumber(("isInteropTexture"), (bCudaInteropTexture));

                // isColor is 0 when the format is a Bayer pixel type or Lum, and 1 otherwise. For
                // example, RGB with no Bayer match gives 1, and Lum gives 0.
                if (!((xFormat.IsBayerPixelType() || (xFormat.PixelType == EPixelType.Lum))))
                {
                    m_xViewCtrl.SetVarNumber(("isColor"), (1));
                }
                else
                {
                    m_xViewCtrl.SetVarNumber(("isColor"), (0));
                }
                // Runs after all three variables are set, so the routine sees the new texture ID,
                // interop flag and color mode together.
                m_xViewCtrl.ExecScript(("UpdateTexture"));
            }
            catch (System.Exception __exception__)
            {
                throw RxException.Create(("Error setting TextureID"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::SetTextureID"), (122), __exception__, new Object[] { });
            };
        }


        public void SetTextureID(UInt32 uTextureID)
        {
            try
            {
                // Builds a fixed 800x600 RGB UByte format only so the full overload can run. That
                // overload reads the format only through IsBayerPixelType and PixelType, so the
                // size plays no part here.
                ImageFormat xFormat = new ImageFormat((int)(800), (int)(600), EPixelType.RGB, EDataType.UByte);
                // Always reports the texture as not being an interop texture.
                SetTextureID(uTextureID, xFormat, (false));
            }
            catch (System.Exception __exception__)
            {
                throw RxException.Create(("Error setting textureID"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::SetTextureID"), (88), __exception__, new Object[] { });
            };
        }


        //--------------------------------------------------------------------------------
        // UpdateTexture
        //
        // updates the texture in the view
        //--------------------------------------------------------------------------------

        public void UpdateTexture()
        {
            try
            {
                if (!(m_xViewCtrl != null)) { throw RxException.CreateFirst(("ViewImageTool instance not initialized"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::UpdateTexture"), (133), new Object[] { }); };
                // Reruns the texture routine with whatever ExtTexture, isInteropTexture and
                // isColor values were last set, so SetTextureID should have been called at least
                // once before this.
                m_xViewCtrl.ExecScript(("UpdateTexture"));
            }
            catch (System.Exception __exception__)
            {
                throw RxException.Create(("Error setting image"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::UpdateTexture"), (141), __exception__, new Object[] { });
            };
        }


        //--------------------------------------------------------------------------------
        // AddPointList
        //
        // adds a point list to the viewer
        //--------------------------------------------------------------------------------

        public void AddPointList(String sName, ColorPoint2D[] aPointList, PointViewPars xPars, [MarshalAs(UnmanagedType.U1)]bool bClearScene)
        {
            try
            {
                if (!(m_xViewCtrl != null)) { throw RxException.CreateFirst(("ViewImageTool instance not initialized"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::AddPointList"), (152), new Object[] { }); };

                // An empty list returns without any effect: bClearScene is not applied and the
                // scene is left as it was. A null array throws inside the try and is wrapped as
                // "Error adding point list".
                if (aPointList.Length != 0)
                {
                    m_xViewCtrl.SetVarString(("sName"), (sName));
                    // Fills the shared m_xObject from the points. It has to happen before
                    // SetVarObject so that objData carries this call's elements.
                    m_xViewToolBaseHelper._CreateColorPointList(m_xObject, (aPointList), (true));
                    m_xViewCtrl.SetVarObject(("objData"), (m_xObject));

                    // The script expects a number, so the flag is sent as 1 or 0.
                    Int32 iClearScene = (bClearScene) ? ((Int32)(1)) : ((Int32)(0));
                    m_xViewCtrl.SetVarNumber(("bClearScene"), (iClearScene));

                    m_xViewCtrl.SetVarColor(("colPicked"), (xPars.colPicked));
                    m_xViewCtrl.SetVarColor(("colSelected"), (xPars.colSelected));
                    m_xViewCtrl.SetVarColor(("colPickSel"), (xPars.colPickSel));
                    m_xViewCtrl.SetVarNumber(("fPointSize"), (xPars.fPointSize));

                    m_xViewCtrl.ExecScript(("AddObject_Points"));

                    // Deletes the element array the helper built in m_xObject once the script has
                    // run, so the shared object does not keep this list's elements when the next
                    // Add call fills it.
                    m_xObject.DeleteObjectElementArray();
                }
            }
            catch (System.Exception __exception__)
            {
                throw RxException.Create(("Error adding point list"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::AddPointList"), (175), __exception__, new Object[] { });
            };
        }


        //--------------------------------------------------------------------------------
        // AddLineStripList
        //
        // adds a line strip list to the viewer
        //--------------------------------------------------------------------------------

        public void AddLineStripList(String sName, LineStrip2D[] aLineStripList, bool[] aLineStripListMask, LineStripViewPars xPars, [MarshalAs(UnmanagedType.U1)]bool bClearScene)
        {
            try
            {
                if (!(m_xViewCtrl != null)) { throw RxException.CreateFirst(("ViewImageTool instance not initialized"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::AddLineStripList"), (281), new Object[] { }); };

                // Same empty-list rule as for points: nothing is set and no routine runs.
                if (aLineStripList.Length != 0)
                {
                    m_xViewCtrl.SetVarString(("sName"), (sName));
                    // The mask array is passed to the helper together with the strips. The helper
                    // builds both element and index-list data in m_xObject.
                    m_xViewToolBaseHelper._CreateColorLineList(m_xObject, (aLineStripList), (aLineStripListMask), (true));
                    m_xViewCtrl.SetVarObject(("objData"), (m_xObject));

                    Int32 iClearScene = (bClearScene) ? ((Int32)(1)) : ((Int32)(0));
                    m_xViewCtrl.SetVarNumber(("bClearScene"), (iClearScene));

                    m_xViewCtrl.SetVarColor(("colPicked"), (xPars.colPicked));
                    m_xViewCtrl.SetVarColor(("colSelected"), (xPars.colSelected));
                    m_xViewCtrl.SetVarColor(("colPickSel"), (xPars.colPickSel));
                    m_xViewCtrl.SetVarNumber(("fLineWidth"), (xPars.fLineWidth));
                    m_xViewCtrl.SetVarNumber(("fUnitsPerSecond"), (xPars.fUnitsPerSecond));
                    m_xViewCtrl.SetVarNumber(("fPointsPerUnitLength"), (xPars.fPointsPerUnitLength));
                    m_xViewCtrl.SetVarNumber(("fGlowLength"), (xPars.fGlowLength));

                    m_xViewCtrl.ExecScript(("AddObject_LineStrips"));

                    // Line strips also leave index-list arrays in m_xObject, so both kinds are
                    // deleted, unlike the point and circle paths, which delete only the element
                    // array.
                    m_xObject.DeleteObjectElementArray();
                    m_xObject.DeleteIndexListArrays();
                }
            }
            catch (System.Exception __exception__)
            {
                throw RxException.Create(("Error adding line strip list"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::AddLineStripList"), (307), __exception__, new Object[] { });
            };
        }


        //--------------------------------------------------------------------------------
        // AddCircleList
        //
        // adds the circles to display as IGObjects
        //--------------------------------------------------------------------------------

        public void AddCircleList(String sName, Circle2D[] aCircleList, Vector4D vColor, CircleViewPars xPars, [MarshalAs(UnmanagedType.U1)]bool bClearScene)
        {
            try
            {
                if (!(m_xViewCtrl != null)) { throw RxException.CreateFirst(("ViewImageTool instance not initialized"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::AddCircleList"), (370), new Object[] { }); };

                // An empty circle list skips everything, including the bClearScene update that
                // comes first in this method.
                if (aCircleList.Length != 0)
                {
                    Int32 iClearScene = (bClearScene) ? ((Int32)(1)) : ((Int32)(0));
                    m_xViewCtrl.SetVarNumber(("bClearScene"), (iClearScene));

                    m_xViewCtrl.SetVarString(("sName"), (sName));
                    // This overload takes one color, vColor, that the helper applies with the
                    // plain circles. The other overload takes colors from each ColorCircle2D.
                    m_xViewToolBaseHelper._CreateColorCircleList(m_xObject, (aCircleList), (vColor), (true));
                    m_xViewCtrl.SetVarObject(("objData"), (m_xObject));

                    m_xViewCtrl.SetVarColor(("colPicked"), (xPars.colPicked));
                    m_xViewCtrl.SetVarColor(("colSelected"), (xPars.colSelected));
                    m_xViewCtrl.SetVarColor(("colPickSel"), (xPars.colPickSel));
                    m_xViewCtrl.SetVarNumber(("fLineWidth"), (xPars.fLineWidth));

                    // bEnableForPicking is turned into 0 or 1 for iEnablePicking. Only the circle
                    // paths set this variable.
                    Int32 iEnablePicking = xPars.bEnableForPicking ? ((Int32)(1)) : ((Int32)(0));
                    m_xViewCtrl.SetVarNumber(("iEnablePicking"), (iEnablePicking));
                    m_xViewCtrl.ExecScript(("AddObject_Circles"));

                    m_xObject.DeleteObjectElementArray();
                }
            }
            catch (System.Exception __exception__)
            {
                // Unlike most methods here, this uses CreateFirst and puts the caught exception in
                // the argument array instead of passing it as the inner-exception parameter.
                throw RxException.CreateFirst(("Error adding circle list"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::AddCircleList"), (394), new Object[] { __exception__ });
            }
        }


        //--------------------------------------------------------------------------------
        // AddCircleList
        //
        // adds the circles to display as IGObjects
        //--------------------------------------------------------------------------------

        public void AddCircleList(String sName, ColorCircle2D[] aCircleList, CircleViewPars xPars, [MarshalAs(UnmanagedType.U1)]bool bClearScene)
        {
            try
            {
                if (!(m_xViewCtrl != null)) { throw RxException.CreateFirst(("ViewImageTool instance not initialized"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::AddCircleList"), (335), new Object[] { }); };

                if (aCircleList.Length != 0)
                {
                    Int32 iClearScene = (bClearScene) ? ((Int32)(1)) : ((Int32)(0));
                    m_xViewCtrl.SetVarNumber(("bClearScene"), (iClearScene));

                    m_xViewCtrl.SetVarString(("sName"), (sName));
                    // Colors come from each element here, so no separate color argument is passed
                    // to the helper.
                    m_xViewToolBaseHelper._CreateColorCircleList(m_xObject, (aCircleList), (true));
                    m_xViewCtrl.SetVarObject(("objData"), (m_xObject));

                    m_xViewCtrl.SetVarColor(("colPicked"), (xPars.colPicked));
                    m_xViewCtrl.SetVarColor(("colSelected"), (xPars.colSelected));
                    m_xViewCtrl.SetVarColor(("colPickSel"), (xPars.colPickSel));
                    m_xViewCtrl.SetVarNumber(("fLineWidth"), (xPars.fLineWidth));

                    Int32 iEnablePicking = xPars.bEnableForPicking ? ((Int32)(1)) : ((Int32)(0));
                    m_xViewCtrl.SetVarNumber(("iEnablePicking"), (iEnablePicking));
                    m_xViewCtrl.ExecScript(("AddObject_Circles"));

                    m_xObject.DeleteObjectElementArray();
                }
            }
            catch (System.Exception __exception__)
            {
                // The caught exception is passed in the argument array of CreateFirst, as in the
                // other AddCircleList overload.
                throw RxException.CreateFirst(("Error adding circle list"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::AddCircleList"), (359), new Object[] { __exception__ });
            }
        }


        //--------------------------------------------------------------------------------
        // AddText
        //
        // adds a text list to the viewer
        //--------------------------------------------------------------------------------

        public void AddText(String sName, Text2D[] aTextList)
        {
            try
            {
                if (!(m_xViewCtrl != null)) { throw RxException.CreateFirst(("ViewImageTool instance not initialized"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::AddText"), (465), new Object[] { }); };

                // The number of texts sets the size of every tensor, and an empty list skips the
                // whole method body.
                int n = aTextList.Length;
                if (n != 0)
                {
                    int[] tDim = new int[] { (int)(n) };
                    // Points and alignments use dimension [2, n] and colors use [4, n], matching
                    // the interleaved layout filled below.
                    int[] tOffsetTextDim = new int[] { (int)(2), (int)(n) };
                    int[] tColorDim = new int[] { (int)(4), (int)(n) };
                    double[] tMagStep = new double[(int)(n)];

                    // Each text has two values per point and per alignment, and four per color.
                    // For n = 3 that gives 6 point values, 6 alignment values and 12 color values.
                    int tOne = (int)n * (int)2;
                    double[] tPoints = new double[(int)tOne];
                    double[] tAlign = new double[(int)tOne];
                    double[] tColors = new double[(int)n * (int)4];

                    int t = (int)0;
                    int p = (int)0;
                    int a = (int)0;
                    int c = (int)0;
                    // All texts are joined into this one string because the routine gets a single
                    // sText variable.
                    String sTextList = ((String)("").Clone());
                    int i = (int)0;
                    while (i < (int)n)
                    {
                        // t, p, a and c advance by 1, 2, 2 and 4 on each loop, so entry i lands at
                        // positions i, 2i, 2i and 4i. For i = 1, X goes to tPoints[2], Y to
                        // tPoints[3], and the color goes to tColors[4..7].
                        tMagStep[t] = aTextList[(int)i].MagStep;
                        tPoints[p] = aTextList[(int)i].Pnt.X;
                        tPoints[p + (int)1] = aTextList[(int)i].Pnt.Y;
                        tAlign[a] = aTextList[(int)i].Align.X;
                        tAlign[a + (int)1] = aTextList[(int)i].Align.Y;
                        tColors[c] = aTextList[(int)i].Col.X;
                        tColors[c + (int)1] = aTextList[(int)i].Col.Y;
                        tColors[c + (int)2] = aTextList[(int)i].Col.Z;
                        tColors[c + (int)3] = aTextList[(int)i].Col.W;
                        sTextList += (aTextList[(int)i].Text);
                        // Adds the separator only between entries, so three texts "a", "b", "c"
                        // become "a;b;c" with no trailing ";".
                        if (i < n - (int)1)
                        {
                            sTextList += (";");
                        }
                        i++;
                        t++;
                        p += (int)2;
                        a += (int)2;
                        c += (int)4;
                    };

                    m_xViewCtrl.SetVarString(("sName"), (sName));
                    m_xViewCtrl.SetVarString(("sText"), (sTextList));
                    // Sent as one flat array plus its dimension list, in the interleaved order
                    // built above.
                    m_xViewCtrl.SetVarTensor(("tColor"), (tColorDim), (tColors));
                    m_xViewCtrl.SetVarTensor(("tPoint"), (tOffsetTextDim), (tPoints));
                    m_xViewCtrl.SetVarTensor(("tAlign"), (tOffsetTextDim), (tAlign));
                    m_xViewCtrl.SetVarTensor(("tMagStep"), (tDim), (tMagStep));

                    // Runs once for the whole list, not once per text.
                    m_xViewCtrl.ExecScript(("AddText"));
                }
            }
            catch (System.Exception __exception__)
            {
                throw RxException.Create(("Error adding text"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::AddText"), (541), __exception__, new Object[] { });
            };
        }


        /// <summary>
        /// Sends the same variables as the list overload, with the single-entry dimensions [1], [2,
        /// 1] and [4, 1]. The text goes through unjoined, and there is no empty-list check.
        /// </summary>
        public void AddText(String sName, Text2D xText)
        {
            try
            {
                if (!(m_xViewCtrl != null)) { throw RxException.CreateFirst(("ViewImageTool instance not initialized"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::AddText"), (405), new Object[] { }); };

                // Each field is cast to double to match the tensor element type used by
                // SetVarTensor in the list overload.
                int[] tDim = new int[] { (int)1 };
                int[] tOffsetTextDim = new int[] { (int)2, (int)1 };
                int[] tColorDim = new int[] { (int)4, (int)1 };
                double[] tMagStep = new double[] { (double)(xText.MagStep) };
                double[] tPoint = new double[] { (double)(xText.Pnt.X), (double)(xText.Pnt.Y) };
                double[] tAlign = new double[] { (double)(xText.Align.X), (double)(xText.Align.Y) };
                double[] tColor = new double[] { (double)(xText.Col.X), (double)(xText.Col.Y), (double)(xText.Col.Z), (double)(xText.Col.W) };

                m_xViewCtrl.SetVarString(("sName"), (sName));
                m_xViewCtrl.SetVarString(("sText"), (xText.Text));
                m_xViewCtrl.SetVarTensor(("tColor"), (tColorDim), (tColor));
                m_xViewCtrl.SetVarTensor(("tPoint"), (tOffsetTextDim), (tPoint));
                m_xViewCtrl.SetVarTensor(("tAlign"), (tOffsetTextDim), (tAlign));
                m_xViewCtrl.SetVarTensor(("tMagStep"), (tDim), (tMagStep));

                m_xViewCtrl.ExecScript(("AddText"));
            }
            catch (System.Exception __exception__)
            {
                // Wraps the failure through CreateFirst with the exception in the argument array,
                // unlike the list overload, which uses Create.
                throw RxException.CreateFirst(("Error adding text"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::AddText"), (454), new Object[] { __exception__ });
            };
        }


        //--------------------------------------------------------------------------------
        // ClearImage
        //
        // clear the image
        //--------------------------------------------------------------------------------

        public void ClearImage()
        {
            try
            {
                // There is no null check here, so a null control causes a NullReferenceException
                // that is wrapped as "Error clearing image".
                m_xViewCtrl.ExecScript(("Image_Clear"));
            }
            catch (System.Exception __exception__)
            {
                throw RxException.Create(("Error clearing image"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::ClearImage"), (554), __exception__, new Object[] { });
            };
        }


        //--------------------------------------------------------------------------------
        // ClearObjectsAndText
        //
        // clears all objects and text
        //--------------------------------------------------------------------------------

        public void ClearObjectsAndText()
        {
            try
            {
                // Runs a single routine with no variables set first. A null control ends in a
                // wrapped exception, as in ClearImage.
                m_xViewCtrl.ExecScript(("ClearAll"));
            }
            catch (System.Exception __exception__)
            {
                throw RxException.Create(("Error clearing objects and text"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::ClearObjectsAndText"), (567), __exception__, new Object[] { });
            };
        }


        //--------------------------------------------------------------------------------
        // DrawToScene
        //
        // selects the scene to draw to
        //--------------------------------------------------------------------------------

        public void DrawToScene(String sName, [MarshalAs(UnmanagedType.U1)]bool bClearScene)
        {
            try
            {
                // Only stores variables and runs no routine, so the choice of scene takes effect
                // the next time a script reads sActiveSceneName.
                m_xViewCtrl.SetVarString(("sActiveSceneName"), (sName));
                Int32 iClearScene = (bClearScene) ? ((Int32)(1)) : ((Int32)(0));
                // Every Add method except AddText also writes bClearScene, so a later Add call
                // replaces the value set here.
                m_xViewCtrl.SetVarNumber(("bClearScene"), (iClearScene));
            }
            catch (System.Exception __exception__)
            {
                throw RxException.Create(("Error drawing to scene"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::DrawToScene"), (581), __exception__, new Object[] { });
            };
        }




        //--------------------------------------------------------------------------------
        // EnableLineStripAnimation
        //
        // Enable/disable animation of object line strips and optionally picking
        //--------------------------------------------------------------------------------

        public void EnableLineStripAnimation(String sName, [MarshalAs(UnmanagedType.U1)]bool bEnable, [MarshalAs(UnmanagedType.U1)]bool bPointsOnly, [MarshalAs(UnmanagedType.U1)]bool bEnablePicking)
        {
            try
            {
                m_xViewCtrl.SetVarString(("sName"), (sName));

                // Each flag is sent as 1 or 0 under its own name before the routine runs, so the
                // routine sees all three at once.
                Int32 iEnable = (bEnable) ? ((Int32)(1)) : ((Int32)(0));
                m_xViewCtrl.SetVarNumber(("bEnable"), (iEnable));
                Int32 iPointsOnly = (bPointsOnly) ? ((Int32)(1)) : ((Int32)(0));
                m_xViewCtrl.SetVarNumber(("bPointsOnly"), (iPointsOnly));
                Int32 iEnablePicking = (bEnablePicking) ? ((Int32)(1)) : ((Int32)(0));
                m_xViewCtrl.SetVarNumber(("bEnablePicking"), (iEnablePicking));

                // Acts on the object named by sName, which is set just above in the shared sName
                // variable.
                m_xViewCtrl.ExecScript(("LineStrips_AnimAsPoints"));
            }
            catch (System.Exception __exception__)
            {
                throw RxException.Create(("Error enabling line strip animation"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::EnableLineStripAnimation"), (324), __exception__, new Object[] { });
            };
        }



        //--------------------------------------------------------------------------------
        // _LoadToolScript
        //
        // loads the scriptpart for image object in view class
        //--------------------------------------------------------------------------------

        protected override void _LoadToolScript()
        {
            try
            {
                // The script name is appended directly to the runtime script path, so that path
                // must already end in a separator for the result to be valid.
                m_xViewCtrl.LoadScript(Jalrono.Net.Path.GetRuntimeScriptPath() + "Jalrono.CluVizNet.Core\\ViewImageTool.cbn");
            }
            catch (System.Exception __exception__)
            {
                throw RxException.Create(("Error loading tool script"), ("ViewImageTool.cpp"), ("CLUViz::Net::ViewImageTool::_LoadToolScript"), (41), __exception__, new Object[] { });
            };
        }
    }

}
