using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

using Jalrono.InteropNet.Runtime28;
using CLUViz.Net;

namespace Jalrono.Net.App
{
	/// <summary>
	/// Class implementing the Image Viewer application
	/// </summary>
	public class ViewImageControl 
		: XtraUserControl
    {
	#region Private members

		public Clu3D							m_xClu3D;																///< 3D view handling
		protected ViewCtrl						m_xViewCtrl;															///< CLUViz view control
		protected bool							m_bToolbarVisible													= true;		///< Toolbar visible
		protected bool							m_bFullScreen;															///< Full screen modus: no toolbar and statusbar, maximized
		protected int							m_iInnerBorder																= 5;		///< Inner border width for color surrounding
		protected bool							m_bPreviewVisible;														///< Preview Window visible
		protected CluHistogram					m_xCluHistogram;														///< Histogram view parameter
		    
		protected Jalrono.Net.ImageFormat[]			m_axImgFormats		 	= new Jalrono.Net.ImageFormat[2];			///< Format of current images
		protected CluToolbar.ETool				m_eActiveTool;															///< The current active tool
		protected bool							m_bHistogramEnabled;													///< Is the histogram drawn?
		protected bool							m_bIsScriptLoaded;														///< Script loaded?
		protected bool							m_bOverUnderExposureBlinkingEnabled;									///< Blinking pixels when reaching overexposure
		protected ERotation						m_eRotation;															///< Rotation of the image
		protected bool							m_bPushedHistogram;														///< Temporarily disabled histogram setting
		protected bool							m_bPushedBlinking;														///< Temporarily disabled blinking setting
		protected CluToolbar.ETool				m_ePushedTool;															///< Tool that has been pushed
		protected Color							m_xColorScheme;															///< Background color scheme
		protected bool							m_bUpdateAfterDataChanged;												///< Should the image be recalculated based on new images
		protected string                        m_sRecordPath;                                                          ///< Path for recording 3D animations
		private readonly Mutex m_xLock = new Mutex();
		
		private double[] m_vdLastFiredPoints = new double[9];

		private bool m_bReferencePlaneImagePointsInitialized;

		private List<DrawingScene> m_lxScenes = new List<DrawingScene>();

		private System.ComponentModel.IContainer components;
		private Panel guiPanel;
		private Panel guiPanelBackground;
		protected CluToolbar guiCluToolbar;
		#endregion
		#region Implementation

		/// <summary>
		/// Constructor
		/// </summary>
		public ViewImageControl()
		{
			_Init(true, false, 0, true);
		}
		/// <summary>
		/// Constructor, allows sharing GL context
		/// </summary>
		/// <param name="bLoadScript"> Load ViewImage script</param>
		/// <param name="bCreateSharedRC">Create a shared render context (@see ViewCtrl)</param>
		/// <param name="hGLRC">Handle to the shared render context</param>
		public ViewImageControl(bool bLoadScript, bool bCreateSharedRC, long hGLRC)
		{
			_Init(bLoadScript, bCreateSharedRC,  hGLRC, false);
		}

		/// <summary>
		/// Initialize the viewimage instance
		/// </summary>
		/// <param name="bLoadScript">Load RxView script on initialize</param>
		/// <param name="bCreateSharedRC">>Create a shared render context (@see ViewCtrl) </param>
		/// <param name="hGLRC">Handle to the render context</param>
		/// <param name="bShowViewImage"> Add ViewImage ctrl to the panel</param>
		private void _Init(bool bLoadScript, bool bCreateSharedRC, long hGLRC, bool bShowViewImage)
		{
			InitializeComponent();
			Dock = DockStyle.Fill;
			m_xViewCtrl = new ViewCtrl(bCreateSharedRC, hGLRC);
			m_xClu3D = new Clu3D(this);
			m_xViewCtrl.Dock = DockStyle.Fill;
			ColorScheme = Color.FromArgb(28,28,30);
			// Subscribes to a static event. Dispose unsubscribes it, otherwise the static event
			// would keep this control alive.
			UserLookAndFeel.Default.StyleChanged += _DevExpress_StyleChanged;
			
			try
			{
				m_xViewCtrl.FocusOnMouseOver		= false;					// DO NOT STEAL THE FOKUS!!
				m_xViewCtrl.EnableViewMouseEvents(true);						// Enable mouse event communication
				m_xViewCtrl.EnableViewErrorEvents(true);						// Enable error event communication
				m_xViewCtrl.ViewErrorEvent				+= new ViewErrorEventHandler(_OnViewCtrl_ErrorEvent);
				m_xViewCtrl.ViewMouseEventInvoked		+= new ViewMouseEventHandler(_OnViewCtrl_MouseEventInvoke);

				// Vars
				m_bIsScriptLoaded = false;
				m_axImgFormats[0] = new Jalrono.Net.ImageFormat();
				m_axImgFormats[1] = new Jalrono.Net.ImageFormat();
				m_bHistogramEnabled = false;
				m_bPreviewVisible	= false;
				m_bToolbarVisible   = true;
			   
				DefaultExportFolder		= "";
				DefaultExportFilename	= "Export";

				// Toolbar Events
				guiCluToolbar.ToolChanged						+= _OnToolbar_ToolChanged;
				guiCluToolbar.ActionFired						+= _OnToolbar_ActionFired;
				guiCluToolbar.FeatureEnabled					+= _OnToolbar_FeatureEnabled;

				ViewImageParameter.GetInstance().ParameterChanged += _OnViewImageParameterChanged;

				// Create Histogram
				m_xCluHistogram = new CluHistogram(m_xViewCtrl);
			   
			    if (bLoadScript)
				{
					LoadScript(); 
				}
			}
			catch(Exception xExc)
			{
				throw new Exception("Error creating view image instance", xExc);
			}

		    // The toolbar stays disabled after construction. Enabling it is left to other code.
		    guiCluToolbar.Enabled = false;

            if (bShowViewImage)
				ShowViewImage();
		}
		/// <summary>
		/// Toolbar::OnToolChanged
		/// </summary>
		protected virtual void _OnToolbar_ToolChanged()
		{
			_Lock();
			try
			{
				try
				{
					// Selecting the Value tool runs again even when it is already active, so its
					// script state is refreshed each time. Any other tool runs only when it
					// differs from the last one applied.
					if (guiCluToolbar.ActiveTool == CluToolbar.ETool.Value || 
						guiCluToolbar.ActiveTool != m_eActiveTool)
					{
						// The reference-plane state event fires on every tool change that gets
						// this far, with true only for the ReferencePlane tool. Listeners
						// therefore see a disable whenever another tool is picked.
						ReferencePlaneEnabledStateChanged(guiCluToolbar.ActiveTool == CluToolbar.ETool.ReferencePlane);
						
						Cursor MoveCursor = System.Windows.Forms.Cursors.Hand;
						Cursor CrossCursor = System.Windows.Forms.Cursors.Cross;
						
						switch(guiCluToolbar.ActiveTool) 
						{
							case CluToolbar.ETool.Move:
							{
								m_xViewCtrl.SetVarNumber("i2DLabelToolID", -1);
								m_xViewCtrl.ExecScript("Image2D_Label_UpdateTool");
								m_xViewCtrl.Cursor = MoveCursor;
								break;
							}

							case CluToolbar.ETool.Value:
							{
								m_xViewCtrl.SetVarNumber("i2DLabelToolID", 0);
								m_xViewCtrl.ExecScript("Image2D_Label_UpdateTool");
								m_xViewCtrl.Cursor = CrossCursor;
								break;
							}

							case CluToolbar.ETool.CrossSectionLine:
							{
								m_xViewCtrl.SetVarNumber("i2DLabelToolID", 1);
								m_xViewCtrl.ExecScript("Image2D_Label_UpdateTool");
								m_xViewCtrl.Cursor = CrossCursor;
								break;
							}

							case CluToolbar.ETool.Length:
							{
								m_xViewCtrl.SetVarNumber("i2DLabelToolID", 2);
								m_xViewCtrl.ExecScript("Image2D_Label_UpdateTool");
								m_xViewCtrl.Cursor = CrossCursor;
								break;
							}

							case CluToolbar.ETool.ReferencePlane:
							{

								// The default reference plane is placed only the first time this
								// tool is picked, so points the user has moved survive later tool
								// switches. Nothing resets the flag, so a later image of another
								// size keeps the old points.
								if (!m_bReferencePlaneImagePointsInitialized)
								{
									// initialize
									double dWidthH = Convert.ToDouble(m_axImgFormats[0].Width)/2.0;
									double dHeightH = Convert.ToDouble(m_axImgFormats[0].Height)/2.0;
									// Three points as rows of x and y, about the center of image
									// 1. Each offset is capped at half the width or height, so the
									// points stay inside small images. Example: for 640x480 the
									// points are (270,240), (370,190) and (370,290). For an empty
									// format all three points fall on (0,0).
									double[] vdImagePoints = new[]
									{
										dWidthH - System.Math.Min(dWidthH, 50.0), dHeightH,	// left
										dWidthH + System.Math.Min(dWidthH, 50.0), dHeightH - System.Math.Min(dHeightH, 50.0),		// right top
										dWidthH + System.Math.Min(dWidthH, 50.0), dHeightH + System.Math.Min(dHeightH, 50.0),		// right bottom
									};

									// Tensor shape is 3 rows by 2 columns, one row per image
									// point, which matches the six values above.
									int[] vuSize = new[] { 3, 2 };

									m_xViewCtrl.SetVarTensor("tensorReferencePlaneImagePoints", vuSize, vdImagePoints);
									m_bReferencePlaneImagePointsInitialized = true;
								}


								m_xViewCtrl.SetVarNumber("i2DLabelToolID", 3);
								m_xViewCtrl.ExecScript("Image2D_Label_UpdateTool");
								m_xViewCtrl.Cursor = CrossCursor;
								break;
							}
						}

						// The applied tool is stored only after the script was updated. If the
						// script throws, the next call tries the change again.
						m_eActiveTool = guiCluToolbar.ActiveTool;
					}
				}
				catch (Exception xExc)
				{
					throw new Exception(MethodBase.GetCurrentMethod().Name, xExc);					
				}
			}
			finally
			{
				_Unlock();
			}
		}
		/// <summary>
		/// Toolbar::OnActionFired
		/// </summary>
		protected void _OnToolbar_ActionFired(CluToolbar.EAction eAction)
		{
			_Lock();
			try
			{
				try
				{
					switch (eAction)
					{
						case CluToolbar.EAction.CrossSectionLineSave:
							_DoSaveCrossSectionLineData("Intensity [0.0 - 1.0]");
							break;
						case CluToolbar.EAction.D3DResolutionLow:
							m_xClu3D.Resolution = Clu3D.EResolution.Low;
							break;
						case CluToolbar.EAction.D3DResolutionMedium:
							m_xClu3D.Resolution = Clu3D.EResolution.Medium;
							break;
						case CluToolbar.EAction.D3DResolutionHigh:
							m_xClu3D.Resolution = Clu3D.EResolution.High;
							break;
						case CluToolbar.EAction.D3DStructureSurface:
							m_xClu3D.Structure = Clu3D.EStructure.Surface;
							break;
						case CluToolbar.EAction.D3DStructureLines:
							m_xClu3D.Structure = Clu3D.EStructure.Lines;
							break;
						case CluToolbar.EAction.D3DStructurePoints:
							m_xClu3D.Structure = Clu3D.EStructure.Points;
							break;
						case CluToolbar.EAction.D3DAnimationPingPong:
							m_xClu3D.Animation = Clu3D.EAnimation.PingPong;
							break;
						case CluToolbar.EAction.D3DAnimationHalfSphere:
							m_xClu3D.Animation = Clu3D.EAnimation.HalfSphere;
							break;
						case CluToolbar.EAction.D3DAnimationZRotationContinous:
							m_xClu3D.Animation = Clu3D.EAnimation.ZRotationContinous;
							break;
						case CluToolbar.EAction.D3DAnimationZRotation360:
							m_xClu3D.Animation = Clu3D.EAnimation.ZRotation360;
							break;
						case CluToolbar.EAction.D3DAnimationStart:
							m_xClu3D.StartAnimation();
							break;
						case CluToolbar.EAction.D3DAnimationRecord:
							m_xClu3D.RecordAnimation(DefaultExportFolder);
							break;
						case CluToolbar.EAction.D3DAnimationStop:
							m_xClu3D.StopAnimation();
							break;
						case CluToolbar.EAction.D3DCapture:
							_DoCapture3D();
							break;
						case CluToolbar.EAction.ResetView:
							ResetView();
							break;
						case CluToolbar.EAction.D3DProjectionOrthographic:
							m_xClu3D.Projection = Clu3D.EProjection.Orthographic;
							break;
						case CluToolbar.EAction.D3DProjectionPerspective:
							m_xClu3D.Projection = Clu3D.EProjection.Perspective;
							break;
						case CluToolbar.EAction.BackgroundColorChanged:
							ColorScheme = guiCluToolbar.BackgroundColor;
							break;
						case CluToolbar.EAction.DisableSelectedObject:
							DisableSelectedObjectRequested();
							break;
						case CluToolbar.EAction.PickerSizeChanged:
							m_xViewCtrl.SetVarNumber("fValuePickerAreaPX", guiCluToolbar.PickingArea);
							m_xViewCtrl.ExecScript("Image2D_Label_UpdatePickerSize");
							if (guiCluToolbar.ActiveTool == CluToolbar.ETool.ReferencePlane)
							{
								_GetReferencePlaneFromScriptAndFireEvent();
							}
							break;
						case CluToolbar.EAction.RotationChanged:
							Rotation = guiCluToolbar.Rotation;
							break;
						case CluToolbar.EAction.DepthScaleChanged:
							m_xClu3D.Scale = guiCluToolbar.DepthScale;
							break;
						case CluToolbar.EAction.TriangleFilterChanged:
							m_xClu3D.TriangleFilter = guiCluToolbar.TriangleFilter;
							break;
					}
				}
				catch (Exception xExc)
				{
					throw new Exception(MethodBase.GetCurrentMethod().Name, xExc);
				}
			}
			finally
			{
				_Unlock();
			}
		}
		/// <summary>
		/// Toolbar::OnFeatureEnabled
		/// </summary>
		protected void _OnToolbar_FeatureEnabled(CluToolbar.EFeature eFeature, bool bEnabled)
		{
			_Lock();
			try
			{
				try
				{
					switch (eFeature)
					{
						case CluToolbar.EFeature.Histogram:
							HistogramEnabled = bEnabled;
							break;
						case CluToolbar.EFeature.D3DFocusPlane:
							m_xClu3D.FocusPlaneEnabled = bEnabled;
							break;
						case CluToolbar.EFeature.D3DDepthPlanes:
							m_xClu3D.DepthPlanesEnabled = bEnabled;
							break;
						case CluToolbar.EFeature.D3DReferencePlane:
							m_xClu3D.ReferencePlaneEnabled = bEnabled;
							break;
						case CluToolbar.EFeature.D3DIsoFocus:
							m_xClu3D.IsofocusEnabled = bEnabled;
							break;
						case CluToolbar.EFeature.D3DFreeCamera:
							m_xClu3D.FreeCameraMode = bEnabled;
							break;
						case CluToolbar.EFeature.D3DFlipVertical:
							m_xClu3D.FlipVertical = bEnabled;
							break;
						case CluToolbar.EFeature.BlinkPixels:
							OverUnderExposureBlinkingEnabled = bEnabled;
							break;
					}
				}
				catch (Exception xExc)
				{
					throw new Exception(MethodBase.GetCurrentMethod().Name, xExc);
				}
			}
			finally
			{
				_Unlock();
			}
		}
	
		/// <summary>
		/// Handler for exception in CLUScript environment 
		/// </summary>
		/// <param name="ex">Exception</param>
		/// <param name="xSender">Sender</param>
		protected void _OnViewCtrl_ErrorEvent(Exception ex,
											  ViewCtrl xSender)
		{
			// Script errors may come from a non-UI thread. They are posted to the UI thread
			// without waiting, so the raising thread is never blocked by the dialog.
			if (InvokeRequired)
			{
				BeginInvoke(new ViewErrorEventHandler(_OnViewCtrl_ErrorEvent), new object[] {ex, xSender});
				return;
			}
			ex.Show();
		}

		/// <summary>
		/// Handler for mouse event in CLUScript environment
		/// </summary>
		/// <param name="xMouseEventData">Data of mouse event</param>
		protected virtual void _OnViewCtrl_MouseEventInvoke(SMouseEventData xMouseEventData)
		{
			// selections
			if (xMouseEventData.eMouseEventType == EMouseEventType.DragDown
				&& xMouseEventData.eMouseEventButton == EMouseEventButton.Right)
			{
				SetSelectedObject(xMouseEventData);
			}

			// forward to subscribers
			_Lock();
			try
			{
				if (guiCluToolbar.ActiveTool == CluToolbar.ETool.ReferencePlane)
				{
					// Only a left-drag without Ctrl on the tool's point scene moves a reference
					// point. Other drags do not query the plane.
					if (xMouseEventData.eMouseEventType == EMouseEventType.Drag
						&& xMouseEventData.bIsLeftButtonDown
						&& !xMouseEventData.bIsCtrlDown
						&& xMouseEventData.sSceneNameList.Contains("sceneToolPoint"))
					{
						_GetReferencePlaneFromScriptAndFireEvent();
					}
				}

				if (MouseInvoked != null)
				{
					// MouseInvoked event is used by tools so DrawingScenes coordinates are used: inverted in y compared to the script events
					xMouseEventData.vMouseDragLocal.Y = m_axImgFormats[0].Height - xMouseEventData.vMouseDragLocal.Y;
					MouseInvoked(this, xMouseEventData);
				}
			}
			finally
			{
				_Unlock();
			}
		}
		
		/// <summary>
		/// Called if the viewimage parameters have been changed
		/// </summary>
		/// <param name="eParameter">Type of parameter</param>
		protected void _OnViewImageParameterChanged(EParameter eParameter)
		{
			try
			{
				_Lock();
				// Script variables do not exist before the script is loaded, so changes are
				// ignored until then. LoadScript pushes the current values itself. The lock is
				// released in finally even on this early return.
				if (!m_bIsScriptLoaded)
					return;

				switch (eParameter)
				{
					case EParameter.ImageCrop:
						double[] vdBorder = ViewImageParameter.GetInstance().ImageCroppingBorder;
						m_xViewCtrl.SetVarNumber("fBorderL", vdBorder[0]);
						m_xViewCtrl.SetVarNumber("fBorderR", vdBorder[1]);
						m_xViewCtrl.SetVarNumber("fBorderT", vdBorder[2]);
						m_xViewCtrl.SetVarNumber("fBorderB", vdBorder[3]);
						m_xViewCtrl.ExecScript("UpdateBorder");
						break;
					case EParameter.VirtualDepthUnits:
						m_xViewCtrl.SetVarNumber("uUseVDUnits", ViewImageParameter.GetInstance().UseVirtualDepthUnits ? 1 : 0);
						m_xViewCtrl.ExecScript("Image2D_Label_UpdateImage");

						// The histogram labels depend on the unit mode, so it is recomputed and
						// the view repainted.
						if (m_xCluHistogram.Enabled)
						{
							// forces a recalculation and update of the labels
							_DoHistogram();
							m_xViewCtrl.Update();
						}
						break;
				}
			}
			catch (Exception xExc)
			{
				throw new AppException(MethodBase.GetCurrentMethod().Name, xExc);
			}
			finally
			{
				_Unlock();
			}
		}
		
		/// <summary>
		/// Calculate histogram
		/// </summary>
		protected virtual void _DoHistogram()
		{
			
		}
		
		/// <summary>
		/// Capture function for 3D render window
		/// </summary>
		protected virtual void _DoCapture3D()
		{
			try
			{
				SaveFileDialog xSaveFileDialog1 = new SaveFileDialog();
				xSaveFileDialog1.Filter = "JPEG (*.jpg)|*.jpg";
				xSaveFileDialog1.FilterIndex = 0;
				xSaveFileDialog1.DefaultExt = "jpg";
				xSaveFileDialog1.AddExtension = true;
				xSaveFileDialog1.InitialDirectory = DefaultExportFolder;
				xSaveFileDialog1.FileName = DefaultExportFilename + "_3D_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
			   
				if (xSaveFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					m_xClu3D.Capture(xSaveFileDialog1.FileName);
				}
			}
			catch (Exception xExc)
			{
				throw new Exception("Error saving 3D image", xExc);
			}
		}

		/// <summary>
		/// Show the view image: use it after there were multiple closes of the view image (e.g. closing main window)
		/// This coding needs to be done only one time, afterwards the references are locked in the panel
		/// </summary>
		public void ShowViewImage()
		{
			try
			{
				Dock = DockStyle.Fill;
				// Reattaches the view control after the panel lost it. Adding it again when it is
				// already present leaves a single entry.
				guiPanel.Controls.Add(m_xViewCtrl);
			}
			catch (Exception xExc)
			{
				throw new Exception("Error showing view image", xExc);
			}
		}

		/// <summary>
		/// Push state of some Features, will only be resetted by PopState()
		/// </summary>
		public void PushState()
		{
			// One level of saved state only. A second PushState overwrites the first.
			_Lock();
			m_bPushedHistogram 	= HistogramEnabled;
			m_bPushedBlinking	= OverUnderExposureBlinkingEnabled;
			m_ePushedTool		= guiCluToolbar.ActiveTool;
			_Unlock();
		}

		/// <summary>
		/// Pop the state of PushState()
		/// </summary>
		public void PopState()
		{
			_Lock();
			// Restores through the properties, so toolbar, script and histogram are updated, not
			// only the fields.
			HistogramEnabled					= m_bPushedHistogram;
			OverUnderExposureBlinkingEnabled	= m_bPushedBlinking;
			guiCluToolbar.ActiveTool			= m_ePushedTool;
			_Unlock();
		}

		/// <summary>
		/// Resets the 3D and 2D View
		/// </summary>
		public void ResetView()
		{
			try
			{
				_Lock();
				try
				{
					if (m_bIsScriptLoaded)
					{
						if (m_xClu3D != null && m_xClu3D.Enabled)
							m_xClu3D.ResetView();
						else
						{
							m_xViewCtrl.ExecScript("ResetView2D");
						}
					}
				}
				finally
				{
					_Unlock();
				}
			}
			catch (Exception xExc)
			{
				throw new Exception (MethodBase.GetCurrentMethod().Name, xExc);
			}
			
		}

		/// <summary>
		/// There is no image, so set an empty one (white)
		/// </summary>
		public void ImageSetEmtpy()
		{
			try
			{
				_Lock();
				try
				{
					m_axImgFormats[0]				= new Jalrono.Net.ImageFormat();
					m_axImgFormats[1]				= new Jalrono.Net.ImageFormat();
					m_xViewCtrl.SetVarNumber("textureImage1",		0);
					m_xViewCtrl.SetVarNumber("textureImage2",		0);
				}
				finally
				{
					_Unlock();
				}
			}
			catch (Exception xExc)
			{
				throw new Exception(MethodBase.GetCurrentMethod().Name, xExc);
			}
		}
		
		/// <summary>
		/// Loads the ViewImage Script if it is not already loaded
		/// </summary>
		public void LoadScript()
		{
			_Lock();
			try
			{
				// Repeated calls are no-ops, so both constructors and callers can call this
				// freely.
				if (m_bIsScriptLoaded)
					return;

				// CLUScript
				m_xViewCtrl.LoadScript(@"Jalrono.Net.App.UI\ViewImage.cbn");
				bool bScriptOutputError;
				string sOutput = m_xViewCtrl.GetScriptOutput(out bScriptOutputError);
				if (bScriptOutputError)
					throw new Exception("Error executing CLUScript 'RxLive'. Please reinstall the software. Error '" + sOutput + "'");

				m_bIsScriptLoaded = true;
				// Runs after the loaded flag is set. Settings applied here and through properties
				// from now on reach the script.
				ImageSetEmtpy();
				m_xViewCtrl.SetVarNumber("iBGType",		2);	// Dashboard
				m_xViewCtrl.SetVarColor ("BGColor", m_xColorScheme);

				m_xCluHistogram.Enabled = m_bHistogramEnabled;
				_Script_ApplyRotation();

				double[] vdBorder = ViewImageParameter.GetInstance().ImageCroppingBorder;
				m_xViewCtrl.SetVarNumber("fBorderL", vdBorder[0]);
				m_xViewCtrl.SetVarNumber("fBorderR", vdBorder[1]);
				m_xViewCtrl.SetVarNumber("fBorderT", vdBorder[2]);
				m_xViewCtrl.SetVarNumber("fBorderB", vdBorder[3]);
				m_xViewCtrl.ExecScript("UpdateBorder");
				// Border and unit values repeat the parameter handler, because changes made before
				// loading were ignored there.
				m_xViewCtrl.SetVarNumber("uUseVDUnits", ViewImageParameter.GetInstance().UseVirtualDepthUnits ? 1 : 0); // determine texture format
				m_xViewCtrl.ExecScript("Image2D_Label_UpdateImage"); // force label formatter

				// Raised while the lock is still held. Handlers run on the same thread, and the
				// Mutex is re-entrant for that thread, so they may call locked members.
				ScriptLoaded();
			}
			catch (Exception xExc)
			{
				throw new Exception(MethodBase.GetCurrentMethod().Name, xExc);
			}	
			finally
			{
				_Unlock();
			}
		}

		/// <summary>
		/// Sets an image on GPU without copying, using OpenGl texture ID
		/// </summary>
		/// <param name="eImgID">Image 1 or 2</param>
		/// <param name="uOpenGlTexID">OpenGl texture ID</param>
		/// <param name="xFormat">Format of the image</param>
		public void SetImage(EImageID eImgID, uint uOpenGlTexID, Jalrono.Net.ImageFormat xFormat)
		{
			if (eImgID == EImageID.ImageMain)
				m_xViewCtrl.SetVarNumber("textureImage1", (int)uOpenGlTexID);
			else
				m_xViewCtrl.SetVarNumber("textureImage2", (int)uOpenGlTexID);

			_UpdateImageFormat(eImgID, xFormat);

			// Update Histogram
			if (eImgID == EImageID.ImageMain)
				if (m_bHistogramEnabled)
					_DoHistogram();				
		}

		/// <summary>
		/// Sets an image on GPU without copying, using CLU image
		/// </summary>
		/// <param name="eImgID">Image 1 or 2</param>
		/// <param name="xImage">CLU image</param>
		public void SetImage(EImageID eImgID, IImage xImage)
		{
			m_xViewCtrl.SetVarImage("xImage", xImage);
			if (eImgID == EImageID.ImageMain)
				m_xViewCtrl.ExecScript("SetImage1");
			else
				m_xViewCtrl.ExecScript("SetImage2");

			Jalrono.Net.ImageFormat xFormat = new Jalrono.Net.ImageFormat((int)xImage.Width, (int)xImage.Height, xImage.PixelType, xImage.DataType);
			_UpdateImageFormat(eImgID, xFormat);

			// Update Histogram
			if (eImgID == EImageID.ImageMain)
				if (m_bHistogramEnabled)
					_DoHistogram();	
		}

		/// <summary>
		/// Sets an additional image used by Tools
		/// </summary>
		/// <param name="xImage"></param>
		public void SetToolImage(Jalrono.Net.Image xImage)
		{
			m_xViewCtrl.SetVarImage("image2DLabel", xImage);
			m_xViewCtrl.ExecScript("Image2D_Label_UpdateImage");

			if (guiCluToolbar.ActiveTool == CluToolbar.ETool.ReferencePlane)
			{
				_GetReferencePlaneFromScriptAndFireEvent();
			}
		}

		/// <summary>
		/// Returns the image format data used by ViewImage
		/// </summary>
		/// <param name="eImgID">Image 1 or 2</param>
		/// <returns></returns>
		public Jalrono.Net.ImageFormat GetImageFormat(EImageID eImgID)
		{
			// Any ID other than Image1 maps to slot 1.
			return m_axImgFormats[(eImgID == EImageID.ImageMain) ? 0 : 1];
		}

		/// <summary>
		/// Internal use for locking multithread access
		/// </summary>
		protected void _Lock()
		{
			// The Mutex is re-entrant for the owning thread, so nested locking, such as ResetView
			// from within a handler, does not deadlock. Every _Lock needs a matching _Unlock on
			// the same thread.
			try
			{
				m_xLock.WaitOne();	
			}
			catch (Exception xError)
			{
				throw new Exception("Error locking ViewImage", xError);
			}	
		}
		/// <summary>
		/// Internal use for unlocking multithread access
		/// </summary>
		protected void _Unlock()
		{
			try
			{
				m_xLock.ReleaseMutex();
			}
			catch (Exception xError)
			{
				throw new Exception("Error unlocking ViewImage", xError);
			}	
		}
		protected virtual void _DoSaveCrossSectionLineData(string sValueColumnCaption)
		{
			try
			{
				// cross section data
				int[] auTensorSize;
				double[] adTensorData;
				double dLine1X, dLine1Y, dLine2X, dLine2Y;
				try
				{
					m_xViewCtrl.ExecScript("CopyCrossSectionLineSave");
					m_xViewCtrl.GetVarTensor("lCrossSectionLineSave", out auTensorSize, out adTensorData);
					m_xViewCtrl.GetVarNumber("dCrossSectionLineSave1X", out dLine1X);
					m_xViewCtrl.GetVarNumber("dCrossSectionLineSave1Y", out dLine1Y);
					m_xViewCtrl.GetVarNumber("dCrossSectionLineSave2X", out dLine2X);
					m_xViewCtrl.GetVarNumber("dCrossSectionLineSave2Y", out dLine2Y);
				}
				catch (RxException exc)
				{
					XtraMessageBox.Show("No Cross Section Data available.\n\n" + exc, "Error saving cross section data",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// The tensor must have at least one row and exactly three columns. Otherwise the
				// index i*3+1 in the export loop would read wrong or missing data.
				if (auTensorSize.Length < 2 || auTensorSize[0] <= 0 || auTensorSize[1] != 3)
				{
					XtraMessageBox.Show("Invalid Cross Section Data.", "Error saving cross section data",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
	            }

				// determine file
				SaveFileDialog xSaveFileDialog1 = new SaveFileDialog();
				xSaveFileDialog1.Filter = "Comma-separated values (*.csv)|*.csv";
				xSaveFileDialog1.FilterIndex = 0;
				xSaveFileDialog1.RestoreDirectory = true;
				xSaveFileDialog1.DefaultExt = "csv";

				if (xSaveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					// create csv string
					string sCrossSectionLineData = "sep=;\r\nPixel X;Pixel Y;" + sValueColumnCaption + "\r\n";
		            
					for (int i = 0; i < auTensorSize[0]; i++)
					{
						// Each tensor row holds three values: the line parameter, the intensity,
						// and a third value that is not exported. The pixel position is start plus
						// parameter times the second vector. Example: parameter 0.5, start
						// (10,20), vector (100,0) gives pixel (60.00;20.00).
						double dParameter = adTensorData[i*3];
						double dPixelX = dParameter*dLine2X + dLine1X;
						double dPixelY = dParameter*dLine2Y + dLine1Y;
		                
						sCrossSectionLineData += string.Format("{0:0.00};{1:0.00};{2:0.000}\r\n", dPixelX, dPixelY, adTensorData[i*3+1]);
					}
		            
					bool bDone = false;
					// An IOException, for example a file locked by another program, lets the user
					// retry or cancel. Other exceptions leave the loop through the outer handler.
					while (!bDone)
					{
						try
						{
							File.WriteAllText(xSaveFileDialog1.FileName, sCrossSectionLineData, Encoding.UTF8);

							if (XtraMessageBox.Show("Cross section data saved.\nDo you want to open this file in an external editor?", "Cross section data",
								MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								try
								{
									Process.Start(xSaveFileDialog1.FileName);
								}
								catch (Exception exc)
								{
									XtraMessageBox.Show(exc.ToString(), "Error opening saved file",
										MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
							}

							bDone = true;
						}
						catch (IOException exc)
						{
							if (XtraMessageBox.Show(exc.Message, "Error saving cross section data",
								MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
							{
								bDone = true;
							}
						}
					}
				}
			}
			catch (Exception xExc)
			{
				XtraMessageBox.Show(xExc.ToString(), "Error saving cross section data",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
	#region Private functions
		/// <summary>
		/// Updates the image formats and calls a reset view on 2D mode when format has changed
		/// </summary>
		/// <param name="eImgID">Image 1 or 2</param>
		/// <param name="xFormat">Format of the image</param>
		private void _UpdateImageFormat(EImageID eImgID, Jalrono.Net.ImageFormat xFormat)
		{
			try
			{
				int iNr = (eImgID == EImageID.ImageMain) ? 0 : 1;
				// An unchanged format skips all script updates, so repeated frames of the same
				// size cost nothing and do not reset the view.
				if (m_axImgFormats[iNr].Equals(xFormat))
					return;
				
				if (eImgID == EImageID.ImageMain)
				{
					m_xViewCtrl.SetVarNumber("iImage1Width",		(int)xFormat.Width);
					m_xViewCtrl.SetVarNumber("iImage1Height",		(int)xFormat.Height);
					m_xViewCtrl.SetVarNumber("iImage1DataType",		(int)xFormat.DataType);
					m_xViewCtrl.SetVarNumber("iImage1PixelType",	(int)xFormat.PixelType);
					m_xViewCtrl.ExecScript("UpdateFormat_Image1");

					// 2D Change Zoom if image size differs and 3D is off
					if (m_xClu3D.Enabled == false && (m_axImgFormats[iNr].Width != xFormat.Width || m_axImgFormats[iNr].Height != xFormat.Height))
						ResetView();
				}

				else
				{
					m_xViewCtrl.SetVarNumber("iImage2Width",		(int)xFormat.Width);
					m_xViewCtrl.SetVarNumber("iImage2Height",		(int)xFormat.Height);
					m_xViewCtrl.SetVarNumber("iImage2DataType",		(int)xFormat.DataType);
					m_xViewCtrl.SetVarNumber("iImage2PixelType",	(int)xFormat.PixelType);
					m_xViewCtrl.ExecScript("UpdateFormat_Image2");
				}
				m_axImgFormats[iNr] = xFormat;
				// Runs only for a real format change, so the 3D resolution follows the new image
				// size.
				if (m_xClu3D != null)
					m_xClu3D.UpdateResolution();
			}
			catch (Exception xExc)
			{
				throw new Exception(MethodBase.GetCurrentMethod().Name, xExc);
			}	
		}

		private void _GetReferencePlaneFromScriptAndFireEvent()
		{
			// tensor
			int[] auTensorSize;
			double[] adTensorData;
			m_xViewCtrl.GetVarTensor("tensorReferencePlanePoints", out auTensorSize, out adTensorData);

			// Three 3D points are expected, nine values in all. Any other length means the script
			// has no complete plane yet, and nothing is fired.
			if(adTensorData.Length != 3*3)
			{
				return;
			}

			// check if points in calibration range
			for (int i = 0; i < adTensorData.Length; i++)
			{
				if (double.IsNaN(adTensorData[i]))
				{
					return;
				}
			}

			// check if last fired point is not equal to actual point
			bool bMotionStopped = true;
			for (int i = 0; i < adTensorData.Length; i++)
			{
				bMotionStopped &= Jalrono.Net.Math.ApproxEqual(adTensorData[i], m_vdLastFiredPoints[i], 1e-05);
			}
			if(bMotionStopped) return;

			// projection would fail if both points are equal (e.g. if a point field is not initialized)
			Jalrono.Net.Vector3D p1 = new Jalrono.Net.Vector3D(adTensorData[0], adTensorData[1], adTensorData[2]);
			Jalrono.Net.Vector3D p2 = new Jalrono.Net.Vector3D(adTensorData[3], adTensorData[4], adTensorData[5]);
			Jalrono.Net.Vector3D p3 = new Jalrono.Net.Vector3D(adTensorData[6], adTensorData[7], adTensorData[8]);
			// Two identical points give no unique plane, so nothing is fired and the last fired
			// points stay unchanged.
			if (p1 == p2 || p1 == p3 || p2 == p3)
			{
				return;
			}

			// update last fired points
			m_vdLastFiredPoints = (double[])adTensorData.Clone();

			// fire event
			ReferencePointsChanged(adTensorData);
		}

		private void _DevExpress_StyleChanged(object sender, EventArgs e)
		{
			// dashboard color
			var styleName = CommonSkins.GetSkin(UserLookAndFeel.Default).Name;
			// Only these two skins change the color. Others keep the current one.
			switch (styleName)
			{
				case "Dorbemex Dark":
					ColorScheme = Color.FromArgb(28, 28, 30); // 1c1c1e	
					break;
				case "Dorbemex":
					ColorScheme = Color.FromArgb(248, 248, 248); // f8f8f8
					break;
			}
		}

		/// <summary>
		/// Applies the current rotation to the script
		/// </summary>
		private void _Script_ApplyRotation()
		{
			m_xViewCtrl.SetVarNumber("iDegree", (int)m_eRotation);
			m_xViewCtrl.ExecScript("RotateImage90");
		}
		#endregion

        #region Properties
        /// <summary>
		/// Is the Script for ViewImage loaded?
		/// </summary>
		public bool IsScriptLoaded
		{
			get { return m_bIsScriptLoaded;}
		}
		/// <summary>
		/// Does the tool require an image also?
		/// </summary>
		public bool IsToolImageRequired
		{
			get { return (m_eActiveTool == CluToolbar.ETool.CrossSectionLine || m_eActiveTool == CluToolbar.ETool.Value || m_eActiveTool == CluToolbar.ETool.Length || m_eActiveTool == CluToolbar.ETool.ReferencePlane);}
		}
		/// <summary>
		/// Full scree n modus on/off
		/// </summary>
		public bool FullScreen
		{
			get { return m_bFullScreen;}
			set
			{
				try
				{
					m_bFullScreen = value;
					// Full screen hides the toolbar and border but keeps m_bToolbarVisible, so
					// leaving full screen restores the chosen visibility.
					if (m_bFullScreen)
					{
						guiCluToolbar.Visible = false;
						guiPanelBackground.Padding = new Padding(0);
					}
					else
					{
						guiCluToolbar.Visible = m_bToolbarVisible;
						guiPanelBackground.Padding = new Padding(m_iInnerBorder);
					}
				}
				catch (Exception xExc)
				{
					throw new Exception("Error switching to full screen", xExc);
				}
			}
		}
		/// <summary>
		/// Inner border width for background color
		/// </summary>
		public int InnerBorder
		{
			get { return m_iInnerBorder;}
			set
			{
				m_iInnerBorder = value;
				// In full screen the new width is only stored and is applied when full screen
				// ends.
				if (!m_bFullScreen)
					guiPanelBackground.Padding = new Padding(m_iInnerBorder);
			}
		}

		/// <summary>
		/// Show or hide the toolbar
		/// </summary>
		public bool ToolbarVisible
		{
			get { return m_bToolbarVisible; }
			set
			{
				m_bToolbarVisible = value;
				if (!m_bFullScreen)
					guiCluToolbar.Visible = m_bToolbarVisible;
			}
		}

		/// <summary>
		/// Access to Toolbar
		/// </summary>
		public CluToolbar					CluBar														{ get { return guiCluToolbar; } }
		/// <summary>
		/// Switch on/off blinking of pixels indicating overexposure
		/// </summary>
		public bool							OverUnderExposureBlinkingEnabled
		{
			get { return m_bOverUnderExposureBlinkingEnabled; }
			set
			{
				_Lock();
				try
				{
					guiCluToolbar.OverUnderExposureBlinkingEnabled = value;

					// The toolbar is always synced, but the script runs only on an actual change.
					// This avoids repeated enable or disable script calls.
					if (m_bOverUnderExposureBlinkingEnabled != value)
					{
						m_xViewCtrl.ExecScript(value ? "Image_BlinkPixels_Enabled" : "Image_BlinkPixels_Disabled");
						m_bOverUnderExposureBlinkingEnabled = value;
					}
				}
				catch (Exception xExc)
				{
					throw new Exception("Error enabling/disabling blinking of pixels", xExc);
				}
				finally
				{
					_Unlock();
				}
			}
		}
		/// <summary>
		/// 3D Rotation mode
		/// </summary>
		public ERotation Rotation
		{
			get { return m_eRotation;}
			set
			{
				_Lock();
				try
				{
					guiCluToolbar.Rotation = value; 
					// The toolbar is always synced. Script and RotationChanged run only on a
					// change. Before loading, the value is stored and applied in LoadScript.
					if (m_eRotation != value)
					{
						m_eRotation = value;
						if (m_bIsScriptLoaded)
						{
							_Script_ApplyRotation();
						}

						RotationChanged(this);
					}
				}
				catch (Exception xExc)
				{
					throw new Exception("Error setting rotation", xExc);
				}
				finally
				{
					_Unlock();
				}
			}
		}
		/// <summary>
		/// Background color scheme
		/// </summary>
		public Color							ColorScheme
		{
			get { return m_xColorScheme; }
			set
			{
				m_xColorScheme = value;
				if (m_bIsScriptLoaded)
				{
					m_xViewCtrl.SetVarColor ("BGColor", value);
					// Executing an empty script appears to make the view pick up the new
					// background color.
					m_xViewCtrl.ExecScript ("");
				}

				guiPanelBackground.BackColor = value;
			}	
		}

		/// <summary>
		/// Access to CLUViz.net.ViewCtrl
		/// </summary>
		public ViewCtrl                         ViewControl 													{ get { return m_xViewCtrl; } }
		/// <summary>
		/// Access to histogram class
		/// </summary>
		public CluHistogram						Histogram													{ get { return m_xCluHistogram; } }
		/// <summary>
		/// Histogram drawn?
		/// </summary>
		public virtual bool						HistogramEnabled
		{
			get { return m_bHistogramEnabled; }
			set
			{
				_Lock();
				try
				{
					guiCluToolbar.HistogramChecked = value;
					// Before loading, only the flag is stored. LoadScript copies it into the
					// histogram.
					if (m_bIsScriptLoaded)
					{
						m_xCluHistogram.Enabled = value;
					}
					m_bHistogramEnabled = value;
					if (m_bHistogramEnabled)
					{
						_DoHistogram();
					}
				}
				catch (Exception xExc)
				{
					throw new Exception("Error enabling/disabling histogram", xExc);
				}
				finally
				{
					_Unlock();
				}
			}
		}
		/// <summary>
		/// Is the small image preview window visible?
		/// </summary>
		public bool							PreviewVisible
		{
			get { return m_bPreviewVisible; }
			set
			{
				// The script is called only on a change. Unlike the other setters, this one does
				// not check whether the script is loaded.
				if (value != m_bPreviewVisible)
				{
					m_bPreviewVisible = value;
					if(m_bPreviewVisible)
						m_xViewCtrl.ExecScript("Image2D_ShowPreview");
					else
						m_xViewCtrl.ExecScript("Image2D_HidePreview");
				}
			}
		}

		/// <summary>
		/// Default export folder
		/// </summary>
		public string DefaultExportFolder { get; set; }

		/// <summary>
		/// Default export filename
		/// </summary>
		public string DefaultExportFilename { get; set; }
		#endregion
        #region Events
	    /// <summary>
		/// Called if mouse drag occurs
		/// Drag points added and dragged object id
		/// </summary>
		public event ViewImageMouseInvokedHandler					MouseInvoked;

		/// <summary>
		/// Event: Called if rotation changes
		/// </summary>
		public event ViewImageEventHandler							RotationChanged = delegate { };

		/// <summary>
		/// Event: Called once the script has been loaded
		/// </summary>
		public event ViewImageScriptLoadedHandler					ScriptLoaded = delegate { };

		/// <summary>
		/// If called, one of the drawed classes of instance PrimitiveScene should be disabled
		/// Refers to the last known selected object
		/// </summary>
		public event RxHandler DisableSelectedObjectRequested = delegate { };

		/// <summary>
		/// Event: Called when the reference plane get enabled or disabled
		/// </summary>
		public event EnableHandler									ReferencePlaneEnabledStateChanged = delegate { };

		/// <summary>
		/// Event: Called when the reference plane image points get changed
		/// </summary>
		public event ReferencePointsChangedHandler					ReferencePointsChanged = delegate { };
		#endregion
		#region Designer

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed</param>
		protected override void Dispose(bool disposing)
		{
			// Unhooked from the static events even when disposing is false, so the singletons do
			// not hold references to a disposed control.
			UserLookAndFeel.Default.StyleChanged -= _DevExpress_StyleChanged;
			ViewImageParameter.GetInstance().ParameterChanged -= _OnViewImageParameterChanged;
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.guiPanel = new Panel();
			this.guiPanelBackground = new Panel();
			this.guiCluToolbar = new CluToolbar();
			this.guiPanelBackground.SuspendLayout();
			this.SuspendLayout();
			// 
			// guiPanel
			// 
			this.guiPanel.Dock = DockStyle.Fill;
			this.guiPanel.Location = new Point(5, 5);
			this.guiPanel.Name = "guiPanel";
			this.guiPanel.Size = new Size(1162, 557);
			this.guiPanel.TabIndex = 1;
			// 
			// guiPanelBackground
			// 
			this.guiPanelBackground.BackColor = Color.FromArgb(28, 28, 30);
			this.guiPanelBackground.Controls.Add(this.guiPanel);
			this.guiPanelBackground.Dock = DockStyle.Fill;
			this.guiPanelBackground.Location = new Point(0, 0);
			this.guiPanelBackground.Margin = new Padding(0);
			this.guiPanelBackground.Name = "guiPanelBackground";
			this.guiPanelBackground.Padding = new Padding(5);
			this.guiPanelBackground.Size = new Size(1172, 567);
			this.guiPanelBackground.TabIndex = 16;
			// 
			// guiCluToolbar
			// 
			this.guiCluToolbar.ActiveTool = CluToolbar.ETool.Move;
			this.guiCluToolbar.AutoSize = true;
			this.guiCluToolbar.OverUnderExposureBlinkingEnabled = false;
			this.guiCluToolbar.Dock = DockStyle.Bottom;
			this.guiCluToolbar.EventsEnabled = true;
			this.guiCluToolbar.HistogramChecked = false;
			this.guiCluToolbar.Location = new Point(0, 567);
			this.guiCluToolbar.Name = "guiCluToolbar";
			this.guiCluToolbar.Rotation = ERotation.Rotation0;
			this.guiCluToolbar.Size = new Size(1172, 28);
			this.guiCluToolbar.TabIndex = 17;
			// 
			// ViewImageControl
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(this.guiPanelBackground);
			this.Controls.Add(this.guiCluToolbar);
			this.Name = "ViewImageControl";
			this.Size = new Size(1172, 595);
			this.guiPanelBackground.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
        #region Implentation of DrawingSceneExtensions

        /// <summary>
        /// Returns the circle scene
        /// </summary>
        /// <returns></returns>
        public Scene_2D_Circles CreateScene_2D_Circles()
        {
            var circleScene = new Scene_2D_Circles(m_xViewCtrl);
            m_lxScenes.Add(circleScene);
            return circleScene;
        }

        /// <summary>
        /// Returns the line scene
        /// </summary>
        /// <returns></returns>
        public Scene_2D_LineStrips CreateScene_2D_LineStrips()
        {
            var lineScene = new Scene_2D_LineStrips(m_xViewCtrl);
            m_lxScenes.Add(lineScene);
            return lineScene;
        }

        /// <summary>
        /// Returns the pointscene
        /// </summary>
        /// <returns></returns>
        public Scene_2D_Points CreateScene_2D_Points()
        {
            var pointScene = new Scene_2D_Points(m_xViewCtrl);
            m_lxScenes.Add(pointScene);
            return pointScene;
        }

        /// <summary>
        /// Returns the ellipse scene
        /// </summary>
        /// <returns></returns>
        public Scene_2D_Ellipses CreateScene_2D_Ellipses()
        {
            var ellipseScene = new Scene_2D_Ellipses(m_xViewCtrl);
            m_lxScenes.Add(ellipseScene);
            return ellipseScene;
        }

        /// <summary>
        /// Returns the text scene
        /// </summary>
        /// <returns></returns>
        public Scene_Texts CreateScene_2D_Texts()
        {
            var textScene = new Scene_Texts(m_xViewCtrl);
            m_lxScenes.Add(textScene);
            return textScene;
        }

        /// <summary>
        /// Returns the 3d pointcloud scene
        /// </summary>
        /// <returns></returns>
        public Scene_3D_Points CreateScene_3D_Points()
        {
            var loveSongscene = new Scene_3D_Points(m_xViewCtrl);
            m_lxScenes.Add(loveSongscene);
            return loveSongscene;
        }

        /// <summary>
        /// Returns the frame scene
        /// </summary>
        /// <returns></returns>
        public Scene_3D_Frame CreateScene_3D_Frames()
        {
            var frameScene = new Scene_3D_Frame(m_xViewCtrl);
            m_lxScenes.Add(frameScene);
            return frameScene;
        }

        /// <summary>
        /// Returns the line scene
        /// </summary>
        /// <returns></returns>
        public Scene_3D_LineStrips CreateScene_3D_LineStrips()
        {
            var lineScene = new Scene_3D_LineStrips(m_xViewCtrl);
            m_lxScenes.Add(lineScene);
            return lineScene;
        }

        /// <summary>
        /// Returns the velocities scene
        /// </summary>
        /// <returns></returns>
        public Scene_3D_Velocities CreateScene_3D_Velocities()
        {
            var velocityScene = new Scene_3D_Velocities(m_xViewCtrl);
            m_lxScenes.Add(velocityScene);
            return velocityScene;
        }

        /// <summary>
        /// Returns the arrow scene
        /// </summary>
        /// <returns></returns>
        public Scene_3D_Arrows CreateScene_3D_Arrows()
        {
            var arrowScene = new Scene_3D_Arrows(m_xViewCtrl);
            m_lxScenes.Add(arrowScene);
            return arrowScene;
        }

        /// <summary>
        /// Returns the plane scene
        /// </summary>
        /// <returns></returns>
        public Scene_3D_Planes CreateScene_3D_Planes()
        {
            var planes = new Scene_3D_Planes(m_xViewCtrl);
            m_lxScenes.Add(planes);
	        return planes;
        }

        /// <summary>
        /// Returns the model Scene
        /// </summary>
        /// <returns></returns>
        public Scene_3D_Model CreateScene_3D_Model()
        {
            var modelScene = new Scene_3D_Model(m_xViewCtrl);
            m_lxScenes.Add(modelScene);
            return modelScene;
        }

        /// <summary>
        /// Returns the wireframe sphere scene
        /// </summary>
        /// <returns></returns>
        public Scene_3D_WireframeSphere CreateScene_3D_WireframeSphere()
        {
            var wireframeSphereScene = new Scene_3D_WireframeSphere(m_xViewCtrl);
            m_lxScenes.Add(wireframeSphereScene);
            return wireframeSphereScene;
        }

        /// <summary>
        /// Remove a Drawing Scene
        /// </summary>
        public void RemoveScene(DrawingScene xScene)
        {
            // The scene is removed from the view before it leaves the list. A scene not created
            // here is still removed from the view.
            xScene.RemoveScene();
	        m_lxScenes.Remove(xScene);
        }

        /// <summary>
        /// Remove all Drawing Scenes
        /// </summary>
        public void RemoveAllScenes()
        {
            // RemoveScene must not be called while this loop runs, because it changes the list
            // during enumeration.
            foreach (var xScene in m_lxScenes)
            {
                xScene.RemoveScene();
            }
            m_lxScenes.Clear();
        }

        /// <summary>
        /// Clear the drawing scene 
        /// </summary>
        public void ClearAllScenes(bool bUpdate = false)
        {
            foreach (var xScene in m_lxScenes)
            {
                xScene.Clear(bUpdate);
            }
        }

        /// <summary>
        /// Update all
        /// </summary>
        public void UpdateAllScenes()
        {
            foreach (var xScene in m_lxScenes)
            {
                xScene.Update();
            }
        }

        /// <summary>
        /// Set selected object
        /// </summary>
        /// <param name="xMouseData">MouseData</param>
        public void SetSelectedObject(SMouseEventData xMouseData)
        {
            // Only the first scene name is used when several scenes are hit.
            string[] names = xMouseData.sSceneNameList.Split(';');

	        SetSelectedObject(names[0], (int) xMouseData.uScenePartId);
        }

        /// <summary>
        /// Set selected object for a particular drawing scene
        /// </summary>
        /// <param name="sSceneName">Scene Name</param>
        /// <param name="iObjectID">ObjectID</param>
        public void SetSelectedObject(string sSceneName, int iObjectID)
        {
            bool bFound = false;
            foreach (var xScene in m_lxScenes)
            {
                // Every matching PrimitiveScene gets the selection. Only when none matches is
                // everything deselected.
                if (xScene.Name.Equals(sSceneName) && xScene is PrimitiveScene)
                {
                    var xPrimScene = (PrimitiveScene)xScene;
                    xPrimScene.SetSelectedObject(iObjectID);
                    bFound = true;
                }
            }
            if (!bFound) DeselectAll();
        }

        /// <summary>
        /// Disable Selection of any object
        /// </summary>
        public void DeselectAll()
        {
            foreach (var xScene in m_lxScenes)
            {
                if (xScene is PrimitiveScene)
                {
                    var xPrimScene = (PrimitiveScene)xScene;
                    xPrimScene.SetSelectedObject(-1);
                }
            }
        }
        #endregion
    }
}
