/*
 * Drives a 3D depth view inside a ViewImageControl by setting named variables on its ViewControl
 * and then running named scripts that read them. The m_bEnabled and m_bCreated flags control when
 * Depth3D_Create runs: the Enabled setter, the ScriptLoaded handler and Update can each run it,
 * and only the first does so. Depth data, resolution, structure, planes and camera settings are
 * pushed only when they change, and the last depth data is cached for that comparison. Four
 * animation modes exist: two are stepped by WinForms timers, which can also save one image per
 * step, and two are run by scripts. Start, step and stop are reported to the control's CluBar
 * through three events.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Jalrono.Net;

namespace Jalrono.Net.App
{
    using Path = System.IO.Path;
    /// <summary>
    /// iMaxStep is the number of steps StartAnimation expects: 360 for ZRotation360, 90 * 360 for
    /// HalfSphere and 0 for the script-driven modes.
    /// </summary>
    public delegate void AnimationStartedHandler(int iMaxStep);

    /// <summary>
    /// Receives a ready-made label for the current step, such as "45°" or "120°, 5.00°".
    /// </summary>
    public delegate void AnimationStepChangedHandler(string sStepLabel);

    public delegate void AnimationStoppedHandler();

    public class Clu3D
    {
        /// <summary>
        /// These explicit values are cast to int and sent as i3DObjectStructure, so the numbers
        /// matter as well as the names.
        /// </summary>
        public enum EStructure
        {
            Surface = 1,
            Lines = 2,
            Points = 3
        }

        public enum EResolution
        {
            Low,
            Medium,
            High
        }

        public enum EProjection
        {
            Perspective,
            Orthographic
        }

        public enum EAnimation
        {
            ZRotation360,
            ZRotationContinous,
            PingPong,
            HalfSphere
        }

        /// <summary>
        /// CameraLookAt casts this to int for iPosition, which gives Current 0, Top 1, Right 2,
        /// Bottom 3 and Left 4.
        /// </summary>
        public enum ECameraPosition
        {
            Current,
            Top,
            Right,
            Bottom,
            Left
        }

        /// <summary>
        /// The struct only holds references to its arrays, so a copy shares them with the caller;
        /// changing an array in place changes the cached copy too.
        /// </summary>
        public struct SDepth3DData
        {
            /// <summary>
            /// Update reads the first four entries in this order: focus, near, far and col plane.
            /// </summary>
            public double[] adDepthPlanesMM;
            /// <summary>
            /// Sent as a 4x4 tensor, so it needs 16 values.
            /// </summary>
            public double[] adGlobalToReferenceTransform;
            public double dObjectWidthUX;
            public double dUnitsPerMM;

            /// <summary>
            /// Compares every array element and both scalars with exact equality; any difference in
            /// length or value gives false.
            /// </summary>
            public bool IsEqualTo(SDepth3DData xOtherDepthData)
            {
                // A default instance has null arrays, so the empty cache never matches and the
                // first Update always pushes its data.
                if (adDepthPlanesMM == null
                    || adGlobalToReferenceTransform == null)
                    return false;

                if (adDepthPlanesMM.Length == xOtherDepthData.adDepthPlanesMM.Length)
                {
                    for (int i = 0; i < adDepthPlanesMM.Length; i++)
                    {
                        if (adDepthPlanesMM[i] != xOtherDepthData.adDepthPlanesMM[i])
                            return false;
                    }
                }
                else
                    return false;

                if (adGlobalToReferenceTransform.Length == xOtherDepthData.adGlobalToReferenceTransform.Length)
                {
                    for (int i = 0; i < adGlobalToReferenceTransform.Length; i++)
                    {
                        if (adGlobalToReferenceTransform[i] != xOtherDepthData.adGlobalToReferenceTransform[i])
                            return false;
                    }
                }
                else
                    return false;

                if (dObjectWidthUX != xOtherDepthData.dObjectWidthUX)
                    return false;

                if (dUnitsPerMM != xOtherDepthData.dUnitsPerMM)
                    return false;

                return true;
            }
        }

        public event AnimationStartedHandler AnimationStarted;

        public event AnimationStepChangedHandler AnimationStepChanged;

        public event AnimationStoppedHandler AnimationStopped;

        /// <summary>
        /// Sets defaults (Surface, PingPong, scale 1, High resolution) without sending them to the
        /// script. It also connects the animation events to the control's CluBar, so those handlers
        /// are always present when the events are raised.
        /// </summary>
        public Clu3D(ViewImageControl xViewCtrl)
        {
            m_xViewImage = xViewCtrl;

            m_bEnabled = false;
            m_bCreated = false;

            m_eStructure = EStructure.Surface;
            m_eAnimation = EAnimation.PingPong;

            m_dScale = 1.0;

            // A 1 ms interval makes the timer tick as often as the UI message loop allows; ticks
            // run on the UI thread.
            xTimerZRotation360 = new System.Windows.Forms.Timer();
            xTimerZRotation360.Tick += OnTimer360Tick;
            xTimerZRotation360.Interval = 1;

            xTimerHalfSphere = new System.Windows.Forms.Timer();
            xTimerHalfSphere.Tick += OnTimerHalfSphereTick;
            xTimerHalfSphere.Interval = 1;

            m_eResolution = EResolution.High;

            AnimationStopped += m_xViewImage.CluBar.OnAnimationStopped;
            AnimationStarted += m_xViewImage.CluBar.OnAnimationStarted;
            AnimationStepChanged += m_xViewImage.CluBar.OnAnimationStepChanged;

            m_xTargetBoundingVol = null;

            m_xCurrentDepth3DData = new SDepth3DData();
            // If Enabled is set before the script has loaded, this handler finishes the creation
            // later.
            m_xViewImage.ScriptLoaded += _OnViewImage_ScriptLoaded;
        }

        /// <summary>
        /// Does nothing while disabled. On the first enabled call it creates the 3D object and
        /// applies the resolution. After that it sends data only when it differs from the cached
        /// copy, then runs Depth3D_UpdateDepthData once after all the variables are set.
        /// </summary>
        public void Update(SDepth3DData xDepth3DData)
        {
            try
            {
                if (!m_bEnabled)
                    return;
                if (!m_bCreated)
                {
                    m_xViewImage.ViewControl.ExecScript("Depth3D_Create");
                    UpdateResolution();
                    m_bCreated = true;
                }

                // The cache is replaced before the variables are sent. If a later line throws, a
                // repeat call with the same data returns here without resending. When the caller
                // reuses the same arrays, the arrays are compared with themselves and always
                // match.
                if (m_xCurrentDepth3DData.IsEqualTo(xDepth3DData))
                    return;
                else
                    m_xCurrentDepth3DData = xDepth3DData;

                m_xViewImage.ViewControl.SetVarNumber("d3DPlaneFocusMM", xDepth3DData.adDepthPlanesMM[0]);
                m_xViewImage.ViewControl.SetVarNumber("d3DPlaneNearMM", xDepth3DData.adDepthPlanesMM[1]);
                m_xViewImage.ViewControl.SetVarNumber("d3DPlaneFarMM", xDepth3DData.adDepthPlanesMM[2]);
                m_xViewImage.ViewControl.SetVarNumber("d3DPlaneColMM", xDepth3DData.adDepthPlanesMM[3]);
                // These dimensions tell SetVarTensor to treat the 16-value array as 4 rows of 4.
                int[] xTensorDims = { 4, 4 };
                m_xViewImage.ViewControl.SetVarTensor("t3DRefToGlobal", xTensorDims, xDepth3DData.adGlobalToReferenceTransform);
                m_xViewImage.ViewControl.SetVarNumber("d3DObjectWidthUX", xDepth3DData.dObjectWidthUX);
                m_xViewImage.ViewControl.SetVarNumber("d3DUnitsPerMM", xDepth3DData.dUnitsPerMM);
                
                m_xViewImage.ViewControl.ExecScript("Depth3D_UpdateDepthData");
            }
            catch (Exception xEx)
            {
                // The original exception stays available as the inner exception.
                throw new Exception("Error updating 3D object", xEx);
            }
        }

        /// <summary>
        /// Drawing is turned off while both rotations are reset to zero and turned on again inside
        /// each case. An EAnimation value not listed below leaves drawing off.
        /// </summary>
        public void StartAnimation()
        {
            m_xViewImage.ViewControl.EnableDrawing(false);

            m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1AxisX", 0);
            m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1AxisY", 0);
            m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1AxisZ", 0);
            m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1Angle", 0);
            m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation2AxisX", 0);
            m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation2AxisY", 0);
            m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation2AxisZ", 0);
            m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation2Angle", 0);
            // The Animation setter reads this flag to restart a running animation in its new mode.
            m_bIsAnimated = true;

            switch (m_eAnimation)
            {
                case EAnimation.ZRotation360:
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1AxisX", 0);
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1AxisY", 0);
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1AxisZ", 1);
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1Angle", 0);
                    // Enable Drawing
                    this.m_xViewImage.ViewControl.EnableDrawing(true);
                    m_xViewImage.ViewControl.ExecScript("Depth3D_SetRotation");

                    // 360 matches the tick handler, which runs for angles 0 to 359 and stops at
                    // 360.
                    AnimationStarted(360);
                    m_dAngleZ = 0;
                    xTimerZRotation360.Enabled = true;
                    break;
                case EAnimation.PingPong:
                    // Mode 1 and mode 2 are run by scripts and have no timer here, so they report
                    // 0 steps and no step labels.
                    m_xViewImage.ViewControl.SetVarNumber("i3DObjectAnimationMode", 1);
                    this.m_xViewImage.ViewControl.EnableDrawing(true);
                    m_xViewImage.ViewControl.ExecScript("Depth3D_Animation_Start");
                    AnimationStarted(0);
                    break;
                case EAnimation.ZRotationContinous:
                    m_xViewImage.ViewControl.SetVarNumber("i3DObjectAnimationMode", 2);
                    this.m_xViewImage.ViewControl.EnableDrawing(true);
                    m_xViewImage.ViewControl.ExecScript("Depth3D_Animation_Start");
                    AnimationStarted(0);
                    break;
                case EAnimation.HalfSphere:
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1AxisX", 1);
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1AxisY", 0);
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1AxisZ", 0);
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1Angle", 0);
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation2AxisX", 0);
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation2AxisY", 0);
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation2AxisZ", 1);
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation2Angle", 0);
                    // Enable Drawing
                    this.m_xViewImage.ViewControl.EnableDrawing(true);

                    m_xViewImage.ViewControl.ExecScript("Depth3D_SetRotation");

                    // 90 * 360 = 32400 steps: one full Z turn of 360 steps for each X angle from 0
                    // to 89.
                    AnimationStarted(90 * 360);
                    m_dAngleX = 0;
                    m_dAngleZ = 0;
                    m_iHalfSphereIndexX = 0;
                    m_iHalfSphereIndexZ = 0;
                    xTimerHalfSphere.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Stops both timers whatever the mode is. It also runs Depth3D_Animation_Stop, which is
        /// the only stop for the script-driven modes.
        /// </summary>
        public void StopAnimation()
        {
            m_bIsRecording = false;

            xTimerZRotation360.Enabled = false;
            xTimerHalfSphere.Enabled = false;
            m_bIsAnimated = false;

            m_xViewImage.ViewControl.ExecScript("Depth3D_Animation_Stop");

            // Clearing m_bIsRecording first means a later StartAnimation does not save images
            // unless RecordAnimation is called again.
            AnimationStopped?.Invoke();
        }

        /// <summary>
        /// The chosen file name is used as the base for each saved frame. Only the two timer tick
        /// handlers read m_bIsRecording, so frames are saved only for ZRotation360 and HalfSphere.
        /// </summary>
        public void RecordAnimation(string sInitialDirectory)
        {
            
            System.Windows.Forms.SaveFileDialog xSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            xSaveFileDialog.Filter = "PNG|*.png|Bitmap|*.bmp|JPEG|*.jpg";
            // FilterIndex counts from 1, so 3 selects the JPEG entry by default.
            xSaveFileDialog.FilterIndex = 3;
            xSaveFileDialog.Title = "Set Base Name";
            xSaveFileDialog.InitialDirectory = sInitialDirectory;
            xSaveFileDialog.FileName = m_eAnimation.ToString();
            if (xSaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only the directory, the name without extension and the extension are used when
                // frame names are built.
                m_xFile = new FileInfo(xSaveFileDialog.FileName);
                m_bIsRecording = true;
                StartAnimation();
            }
        }

        /// <summary>
        /// Sets s3DRenderFilename to the target name and runs Depth3D_Render once.
        /// </summary>
        public void Capture(string sFilename)
        {
            try
            {
                m_xViewImage.ViewControl.SetVarString("s3DRenderFilename", sFilename);
                m_xViewImage.ViewControl.ExecScript("Depth3D_Render");
            }
            catch (Exception xEx)
            {
                throw new Exception("Error saving 3D image", xEx);
            }
        }

        /// <summary>
        /// With no valid stored bounding volume it runs the script reset. Otherwise it aims the
        /// camera at the stored volume again from the default Top position.
        /// </summary>
        public void ResetView()
        {
            if(m_xTargetBoundingVol == null || !m_xTargetBoundingVol.IsValid())
                m_xViewImage.ViewControl.ExecScript("ResetView3D");
            else
                CameraLookAt(m_xTargetBoundingVol);
        }

        /// <summary>
        /// Does nothing before creation, but the stored m_eResolution is applied when creation
        /// calls this. Disabled views always get 100, whatever the chosen resolution.
        /// </summary>
        public void UpdateResolution()
        {
            try
            {
                if (!m_bCreated)
                    return;
                if (m_bEnabled)
                {
                    switch (m_eResolution)
                    {
                        case EResolution.Low:
                            m_xViewImage.ViewControl.SetVarNumber("i3DObjectResolution", (int)10000);
                            break;
                        case EResolution.Medium:
                            m_xViewImage.ViewControl.SetVarNumber("i3DObjectResolution", (int)99856);
                            break;
                        case EResolution.High:
                            m_xViewImage.ViewControl.SetVarNumber("i3DObjectResolution", (int)1000000);
                            break;
                    }
                }
                else
                {
                    // Low resolution for max speed viewer
                    m_xViewImage.ViewControl.SetVarNumber("i3DObjectResolution", (int)100);
                }
                // Runs in every branch, including the disabled one, so the grid is rebuilt
                // whenever this method passes the creation check.
                m_xViewImage.ViewControl.ExecScript("Image3D_UpdateGrid");
            }
            catch (Exception xEx)
            {
                throw new Exception("Error updating 3D object", xEx);
            }
        }


        /// <summary>
        /// Each tick applies the current Z angle, saves a frame if recording, reports the angle and
        /// moves on by 1 degree. Angle 359 is the last frame; when the angle reaches 360,
        /// StopAnimation runs.
        /// </summary>
        private void OnTimer360Tick(object sender, EventArgs e)
        {
            m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1Angle", m_dAngleZ);
            m_xViewImage.ViewControl.ExecScript("Depth3D_SetRotation");
            if (this.m_bIsRecording)
            {
                string sFilename = Path.GetFileNameWithoutExtension(this.m_xFile.FullName);
                string sFilenameExtension = Path.GetExtension(this.m_xFile.FullName);
                // Pads the angle to three digits: a base file ZRotation360.jpg at 45 degrees gives
                // dir\ZRotation360_045.jpg.
                string sFilenameToSave = string.Format("{0}\\{1}_{2:D3}{3}", m_xFile.DirectoryName, sFilename, (int)m_dAngleZ, sFilenameExtension);
                // The capture runs before sFilename is set; the save script is run last, after the
                // file name is set.
                m_xViewImage.ViewControl.ExecScript("Depth3D_DoCapture");
                m_xViewImage.ViewControl.SetVarString("sFilename", sFilenameToSave);
                m_xViewImage.ViewControl.ExecScript("Depth3D_SaveCapture");
            }
            AnimationStepChanged(string.Format("{0:F0}°", m_dAngleZ));
            m_dAngleZ++;
            if (m_dAngleZ >= 360)
            {
                StopAnimation();
            }
        }

        /// <summary>
        /// Runs the inner loop over Z and the outer loop over X. Z goes up by 1 degree per tick
        /// and, when it reaches 360, goes back to 0 while X goes up by 1. The animation stops when
        /// X reaches 90, so the last frame is X 89, Z 359.
        /// </summary>
        private void OnTimerHalfSphereTick(object sender, EventArgs e)
        {
            m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation1Angle", m_dAngleX);
            m_xViewImage.ViewControl.SetVarNumber("d3DObjectRotation2Angle", m_dAngleZ);
            m_xViewImage.ViewControl.ExecScript("Depth3D_SetRotation");
            if (this.m_bIsRecording)
            {
                string sFilename = Path.GetFileNameWithoutExtension(this.m_xFile.FullName);
                string sFilenameExtension = Path.GetExtension(this.m_xFile.FullName);
                // Z is padded to three digits and then X to two: Z 120 and X 5 give
                // base_120_05.ext.
                string sFilenameToSave = string.Format("{0}\\{1}_{2:D3}_{3:D2}{4}", m_xFile.DirectoryName, sFilename, (int)m_dAngleZ, (int)m_dAngleX, sFilenameExtension);
                m_xViewImage.ViewControl.ExecScript("Depth3D_DoCapture");
                m_xViewImage.ViewControl.SetVarString("sFilename", sFilenameToSave);
                m_xViewImage.ViewControl.ExecScript("Depth3D_SaveCapture");
            }
            // The X angle is shown with two decimals, as in "120°, 5.00°".
            AnimationStepChanged(string.Format("{0:F0}°, {1:F2}°", m_dAngleZ, m_dAngleX));
            m_iHalfSphereIndexZ++;
            m_dAngleZ++;
            if (m_dAngleZ >= 360)
            {
                m_iHalfSphereIndexZ = 0;
                m_dAngleZ = 0;
                m_dAngleX += 1;
                m_iHalfSphereIndexX++;
      
            }
            // This is checked after the Z wrap, so StopAnimation runs on the tick that completes Z
            // 359 at X 89.
            if (m_dAngleX >= 90)
            {
                StopAnimation();
            }
        }

        /// <summary>
        /// Covers the case where Enabled was set to true before the script loaded. Setting it again
        /// skips the early return because nothing is created yet, so the object is created now.
        /// </summary>
        private void _OnViewImage_ScriptLoaded()
        {
            if (m_bEnabled == true && m_bCreated == false)
                this.Enabled = true;
        }

        private ViewImageControl m_xViewImage;

        private bool m_bEnabled;

        private bool m_bCreated;


        /// <summary>
        /// Setting this runs the script calls only once the script has loaded; before that, only
        /// the value is stored.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_bEnabled;
            }
            set
            {
                // The early return needs both creation and an unchanged value. Before creation,
                // setting the same value still goes on to create the object.
                if (m_bCreated && m_bEnabled == value)
                    return;

                // Stored before the script check so that a value set too early is kept for
                // _OnViewImage_ScriptLoaded.
                m_bEnabled = value;
                if (!m_xViewImage.IsScriptLoaded)
                    return;

                try
                {
                    if (!m_bCreated)
                    {
                        m_xViewImage.ViewControl.ExecScript("Depth3D_Create");
                        m_bCreated = true;
                        // Setting the X inversion also sends the Y flag, which is false by
                        // default, so both inversion variables start in a known state.
                        this.FreeCameraInvertXAxisRotation = true;
                    }
                    
                    // When enabling, the full resolution is applied before Depth3D_Enable runs.
                    // When disabling, Depth3D_Disable runs first and the resolution then drops to
                    // 100.
                    if (m_bEnabled)
                    {
                        UpdateResolution();
                        m_xViewImage.ViewControl.ExecScript("Depth3D_Enable");
                    }
                    else
                    {
                        m_xViewImage.ViewControl.ExecScript("Depth3D_Disable");

                        UpdateResolution();
                    }
                }
                catch (Exception xEx)
                {
                    throw new Exception("Error enabling", xEx);
                }
            }
        }

        private bool m_bFocusPlaneEnabled;

        public bool FocusPlaneEnabled
        {
            get
            {
                return m_bFocusPlaneEnabled;
            }
            // The script runs only on a change. The field is updated whether or not the value
            // changed, unless the script throws.
            set
            {
                try
                {
                    if (m_bFocusPlaneEnabled != value)
                    {
                        if (value)
                            m_xViewImage.ViewControl.ExecScript("Depth3D_EnableFocusPlane");
                        else
                            m_xViewImage.ViewControl.ExecScript("Depth3D_DisableFocusPlane");
                    }
                }
                catch (Exception xEx)
                {
                    throw new Exception("Error enabling focus plane", xEx);
                }
                m_bFocusPlaneEnabled = value;
            }
        }

        private bool m_bDepthPlanesEnabled;

        public bool DepthPlanesEnabled
        {
            get
            {
                return m_bDepthPlanesEnabled;
            }
            set
            {
                try
                {
                    if (m_bDepthPlanesEnabled != value)
                    {
                        if (value)
                            m_xViewImage.ViewControl.ExecScript("Depth3D_EnableDepthPlanes");
                        else
                            m_xViewImage.ViewControl.ExecScript("Depth3D_DisableDepthPlanes");
                    }
                }
                catch (Exception xEx)
                {
                    throw new Exception("Error enabling depth plane", xEx);
                }
                m_bDepthPlanesEnabled = value;
            }
        }

        /// <summary>
        /// Starts as true without a script call, so the first call that sets false does run the
        /// disable script.
        /// </summary>
        private bool m_bReferencePlaneEnabled = true;
        public bool ReferencePlaneEnabled
        {
            get
            {
                return m_bReferencePlaneEnabled;
            }
            set
            {
                try
                {
                    if (m_bReferencePlaneEnabled != value)
                    {
                        if (value)
                            m_xViewImage.ViewControl.ExecScript("Depth3D_EnableBackgroundPlane");
                        else
                            m_xViewImage.ViewControl.ExecScript("Depth3D_DisableBackgroundPlane");

                        // Unlike the other plane setters, the field is set only inside the change
                        // branch.
                        m_bReferencePlaneEnabled = value;
                    }
                }
                catch (Exception xEx)
                {
                    throw new Exception("Error enabling/disabling reference plane", xEx);
                }
            }
        }

        private bool m_bIsofocusEnabled;

        public bool IsofocusEnabled
        {
            get
            {
                return m_bIsofocusEnabled;
            }
            // Script failures here pass through without the wrapping used by the plane setters.
            set
            {
                if (m_bIsofocusEnabled != value)
                {
                    if (value)
                        m_xViewImage.ViewControl.ExecScript("Depth3D_Isofucs_Enable");
                    else
                        m_xViewImage.ViewControl.ExecScript("Depth3D_Isofucs_Disable");
                    m_bIsofocusEnabled = value;
                }
            }
        }

        private bool m_bIsAnimated;

        private EResolution m_eResolution;

        public EResolution Resolution
        {
            get
            {
                return m_eResolution;
            }
            // Stores the value even before creation; UpdateResolution applies it only once the
            // object exists.
            set
            {
                if (m_eResolution != value)
                {
                    m_eResolution = value;
                    UpdateResolution();
                }
            }
        }

        private EStructure m_eStructure;

        public EStructure Structure
        {
            get
            {
                return m_eStructure;
            }
            set
            {
                if (m_eStructure != value)
                {
                    // The new value is sent before the field is updated, so if the script throws,
                    // the old value stays stored and the same value can be sent again.
                    m_xViewImage.ViewControl.SetVarNumber("i3DObjectStructure", (int)value);
                    m_xViewImage.ViewControl.ExecScript("Depth3D_UpdateStructure");
                    m_eStructure = value;
                }
            }
        }

        private EProjection m_eProjection;

        public EProjection Projection
        {
            get
            {
                return m_eProjection;
            }
            // Runs the script on every set, even if the value is unchanged; Perspective is sent as
            // 0 and Orthographic as 1.
            set
            {
                m_eProjection = value;
                if (m_eProjection == EProjection.Perspective)
                {
                    m_xViewImage.ViewControl.SetVarNumber("i3DProjectionType", (int)0);
                }
                else if (m_eProjection == EProjection.Orthographic)
                {
                    m_xViewImage.ViewControl.SetVarNumber("i3DProjectionType", (int)1);
                }
                m_xViewImage.ViewControl.ExecScript("Depth3D_ProjectionType");
            }
        }

        private EAnimation m_eAnimation;

        public EAnimation Animation
        {
            get
            {
                return m_eAnimation;
            }
            set
            {
                // While an animation is running, it is stopped and restarted so the new mode takes
                // effect at once.
                if (value != m_eAnimation)
                {
                    m_eAnimation = value;
                    if (m_bIsAnimated)
                    {
                        StopAnimation();
                        StartAnimation();
                    }
                }
            }
        }

        private double m_dScale;

        public double Scale
        {
            get
            {
                return m_dScale;
            }
            set
            {
                // Compared with exact equality; because the start value is 1.0, setting 1.0 before
                // any other value sends nothing.
                if (m_dScale != value)
                {
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectScale", value);
                    m_xViewImage.ViewControl.ExecScript("Depth3D_UpdateScale");
                    m_dScale = value;
                }
            }
        }

        private double m_dTriangleFilter;

        public double TriangleFilter
        {
            get
            {
                return m_dTriangleFilter;
            }
            set
            {
                if (m_dTriangleFilter != value)
                {
                    
                    m_xViewImage.ViewControl.SetVarNumber("d3DObjectTriangleFilter", value);
                    m_xViewImage.ViewControl.ExecScript("Depth3D_UpdateTriangleFilter");
                    m_dTriangleFilter = value;
                }
            }
        }

       
        /// <summary>
        /// Write-only with no stored state, so the matching script runs on every set.
        /// </summary>
        public bool FreeCameraMode
        {
            set {
                if (value == true)
                    m_xViewImage.ViewControl.ExecScript("Depth3D_EnableFreeCamera");
                else
                    m_xViewImage.ViewControl.ExecScript("Depth3D_DisableFreeCamera");
            }
        }

        public bool FlipVertical
        {
            set {
                if (value == true)
                    m_xViewImage.ViewControl.ExecScript("Depth3D_EnableFlipVertical");
                else
                    m_xViewImage.ViewControl.ExecScript("Depth3D_DisableFlipVertical");
            }
        }

        private bool m_bFreeCameraInvertXAxisRotation;
        /// <summary>
        /// Both inversion flags are sent on every set because the script reads the two together;
        /// the other flag keeps its stored value.
        /// </summary>
        public bool FreeCameraInvertXAxisRotation
        {
            set {
                m_bFreeCameraInvertXAxisRotation = value;
                m_xViewImage.ViewControl.SetVarNumber("iInvertXAxisRotation", m_bFreeCameraInvertXAxisRotation ? 1 : 0);
                m_xViewImage.ViewControl.SetVarNumber("iInvertYAxisRotation", m_bFreeCameraInvertYAxisRotation ? 1 : 0);
                m_xViewImage.ViewControl.ExecScript("Depth3D_SetRotationAxisInversion");
            }
        }

        private bool m_bFreeCameraInvertYAxisRotation;
        public bool FreeCameraInvertYAxisRotation
        {
            set {
                m_bFreeCameraInvertYAxisRotation = value;
                m_xViewImage.ViewControl.SetVarNumber("iInvertXAxisRotation", m_bFreeCameraInvertXAxisRotation ? 1 : 0);
                m_xViewImage.ViewControl.SetVarNumber("iInvertYAxisRotation", m_bFreeCameraInvertYAxisRotation ? 1 : 0);
                m_xViewImage.ViewControl.ExecScript("Depth3D_SetRotationAxisInversion");
            }
        }

        /// <summary>
        /// The bounding sphere's X, Y and Z are sent as the look-at point, and W is sent as
        /// lookAtSphereRadius. The volume is stored even if it is null or invalid, in which case
        /// ResetView later falls back to ResetView3D.
        /// </summary>
        public void CameraLookAt(BoundingVolume xBoundingVolume, ECameraPosition ePosition = ECameraPosition.Top)
        {
            if (xBoundingVolume != null && xBoundingVolume.IsValid())
            {
                Vector4D xSphere = xBoundingVolume.GetBoundingSphere();
                m_xViewImage.ViewControl.SetVarNumber("lookAtX", xSphere.X);
                m_xViewImage.ViewControl.SetVarNumber("lookAtY", xSphere.Y);
                m_xViewImage.ViewControl.SetVarNumber("lookAtZ", xSphere.Z);
                m_xViewImage.ViewControl.SetVarNumber("lookAtSphereRadius", xSphere.W);
                m_xViewImage.ViewControl.SetVarNumber("iPosition", (int)ePosition);
                m_xViewImage.ViewControl.ExecScript("Depth3D_CameraLookAt");
            }
            m_xTargetBoundingVol = xBoundingVolume;
        }

        public void ClearCurrentBoundingVolume()
        {
            m_xTargetBoundingVol = null;
        }

        public BoundingVolume GetCurrentBoundingVolume()
        {
            return m_xTargetBoundingVol;
        }

        /// <summary>
        /// Write-only; the value is sent at once with no stored copy.
        /// </summary>
        public float MouseSensitivity
        {
            set {
                m_xViewImage.ViewControl.SetVarNumber("fMouseSensitivity", value);
            }
        }

        private System.Windows.Forms.Timer xTimerZRotation360;

        private System.Windows.Forms.Timer xTimerHalfSphere;

        /// <summary>
        /// In ZRotation360 this is the single rotation angle; in HalfSphere it is the inner angle,
        /// which goes back to 0 after each full turn.
        /// </summary>
        private double m_dAngleZ;

        private double m_dAngleX;

        private int m_iHalfSphereIndexX;

        private int m_iHalfSphereIndexZ;

        /// <summary>
        /// Set by RecordAnimation and cleared by StopAnimation; the timer ticks check it on each
        /// step.
        /// </summary>
        private bool m_bIsRecording;

        private FileInfo m_xFile;

        /// <summary>
        /// Set by CameraLookAt and read by ResetView; null means there is no target.
        /// </summary>
        private BoundingVolume m_xTargetBoundingVol;

        /// <summary>
        /// Holds the last depth data that Update sent and is used to skip repeats.
        /// </summary>
        private SDepth3DData m_xCurrentDepth3DData;
    }
}
