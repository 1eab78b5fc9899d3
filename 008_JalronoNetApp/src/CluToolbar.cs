/*
 * Wraps a DevExpress bar in a user control that acts as a toolbar for a view with image and 3D
 * options, and turns clicks on its items into outgoing events: ToolChanged, ActionFired with an
 * EAction, and FeatureEnabled with an EFeature and a flag. The host configures it through
 * SetButtonVisibility, SetButtonToolTip, ActiveTool and Rotation. It reads settings back through
 * PickingArea, DepthScale, TriangleFilter and BackgroundColor, and the first three of these are
 * computed from the bar items each time they are read. Animation feedback runs the other way: the
 * host calls OnAnimationStarted, then OnAnimationStepChanged once per step, then
 * OnAnimationStopped. The m_bEventsEnabled flag is shared by the constructor, the plane handlers
 * and the picking-area handler, and while it is false some notifications are held back.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Jalrono.Net.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalrono.Net.App
{
    using Math = System.Math;
    /// <summary>
    /// Owns every bar item and keeps the mutually exclusive groups consistent, such as the tools,
    /// rotations, resolutions and structures. Subscribers learn about a change only through the
    /// four events declared below, and never by reading the items directly.
    /// </summary>
    public class CluToolbar : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Each event starts with an empty delegate, so it is never null and the class can raise it
        /// without a null check even when nobody has subscribed.
        /// </summary>
        public event ToolChangedHandler ToolChanged = delegate {};
        public event ActionFiredHandler ActionFired = delegate {};
        public event FeatureEnabledHandler FeatureEnabled = delegate {};
        public event ReferencePositionChangedHandler ReferencePositionChanged = delegate {};                
        //==================================================================================
        public enum EButton // Which buttons can be shown on the toolbar?
        {                   // Numeric values just allow EButton to be used as index!
            Move                 = 0,
            ValuePicker          = 1,
            Length               = 2,
            CrossSectionLine     = 3,
            CrossSectionLineSave = 4,
            RefPlaneSettings     = 5,
            Rotate               = 6,
            Blink                = 7,
            Histogram            = 8,
            Background           = 9,
            Reset                = 10,
            DDD_Option           = 11,
            DDD_Animation        = 12,
            DDD_Capture          = 13,
            DisableSelectedObject = 14,
        };
        /// <summary>
        /// Passed to ActionFired for one-shot commands and for changed settings. For the settings,
        /// the subscriber reads the new value back from a property such as DepthScale, PickingArea,
        /// Rotation or BackgroundColor.
        /// </summary>
        public enum EAction // Which actions can be fired?
        {
            CrossSectionLineSave      = 0,
            D3DResolutionLow          = 1,
            D3DResolutionMedium       = 2,
            D3DResolutionHigh         = 3,
            D3DStructureSurface       = 4,
            D3DStructureLines         = 5,
            D3DStructurePoints        = 6,
            D3DAnimationStart         = 7,
            D3DAnimationStop          = 8,
            D3DAnimationRecord        = 9,
            D3DAnimationZRotationContinous = 10,
            D3DAnimationZRotation360  = 11,
            D3DAnimationPingPong      = 12,
            D3DAnimationHalfSphere    = 13,
            D3DCapture                = 14,
            ResetView                 = 15,
            D3DProjectionPerspective  = 16,
            D3DProjectionOrthographic = 17,
            BackgroundColorChanged    = 18,
            DisableSelectedObject     = 19,
            PickerSizeChanged         = 20,
            RotationChanged           = 21,
            DepthScaleChanged         = 22,
            TriangleFilterChanged     = 23,
        }
        /// <summary>
        /// Passed to FeatureEnabled together with a bool. D3DIsoFocus is the only value used for a
        /// choice between two options: true means isodepth texture and false means the focus image.
        /// </summary>
        public enum EFeature // Features that can be enabled?
        {
            Histogram          = 0,
            D3DFocusPlane      = 1,
            D3DDepthPlanes     = 2,
            D3DReferencePlane  = 3,
            D3DIsoFocus        = 4,
            D3DAnimationPingPong = 5,
            D3DFreeCamera      = 6,
            D3DFlipVertical    = 7,
            BlinkPixels        = 8,
        }
        /// <summary>
        /// The values the ActiveTool property can hold. None has no case in the setter's switch, so
        /// assigning it changes the stored tool and raises ToolChanged but leaves every tool item's
        /// check state as it was.
        /// </summary>
        public enum ETool // Available tools
        {
            None         =0,
            Move         =1,
            Value        =2,
            CrossSectionLine =3,
            Length         =4,
            ReferencePlane =5,
        }
        /// <summary>
        /// Backing field for ActiveTool. The constructor sets it to Move, which matches the Move
        /// item that the initializer checks, so no ToolChanged fires during construction.
        /// </summary>
        protected ETool m_eActiveTool;
        //==================================================================================
        //==================================================================================
        protected bool  m_bEventsEnabled;     // Some plane events are only forwarded while this flag is set.
        protected bool  m_bDemoMode;
        /// <summary>
        /// Container that owns the bar manager and its items. Dispose releases it.
        /// </summary>
        System.ComponentModel.IContainer components;
        private BarManager barManager1;
        private BarCheckItem Item_Tools_Move;
        private BarCheckItem Item_Tools_CSL;
        private BarButtonItem Item_Tools_CSL_Save;
        private BarCheckItem Item_Tools_Length;
        private BarSubItem Item_Rotate;
        private BarCheckItem Item_Blink;
        private BarCheckItem Item_Histogram;
        private BarButtonItem Item_BackColor;
        private BarButtonItem Item_Reset;
        private ColorDialog colorDialog1;
        private BarCheckItem Item_Rotate_0;
        private BarCheckItem Item_Rotate_90;
        private BarCheckItem Item_Rotate_180;
        private BarCheckItem Item_Rotate_270;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private StandaloneBarDockControl standaloneBarDockControl1;
        private BarSubItem Item_3D_Options;
        private BarButtonItem Item_3D_Capture;
        private BarSubItem Item_3D_Animation;
        private BarButtonItem Item_3D_Animation_Start;
        private BarButtonItem Item_3D_Animation_Record;
        private BarButtonItem Item_3D_Animation_Stop;
        private BarEditItem Item_3D_Animation_Progress;
        private RepositoryItemProgressBar Item_3D_Animation_ProgressBar;
        private BarStaticItem Item_3D_Animation_Info;
        private BarSubItem Item_3D_Options_Resolution;
        private BarSubItem Item_3D_Options_Structure;
        private BarSubItem Item_3D_Options_Texture;
        private BarSubItem Item_3D_Options_Planes;
        private BarSubItem Item_3D_Options_Projection;
        private BarEditItem Item_3D_Options_DepthScale;
        private BarCheckItem Item_3D_Options_Resolution_Low;
        private BarCheckItem Item_3D_Options_Resolution_Medium;
        private BarCheckItem Item_3D_Options_Resolution_High;
        private BarCheckItem Item_3D_Options_Structure_Surface;
        private BarCheckItem Item_3D_Options_Structure_Lines;
        private BarCheckItem Item_3D_Options_Structure_Points;
        private BarCheckItem Item_3D_Options_Texture_Isodepth;
        private BarCheckItem Item_3D_Options_Texture_Focus;
        private BarButtonItem Item_3D_Options_Texture_Toggle;
        private BarCheckItem Item_3D_Options_Planes_Focus;
        private BarCheckItem Item_3D_Options_Planes_Depth;
        private BarCheckItem Item_3D_Options_Projection_Perspective;
        private BarCheckItem Item_3D_Options_Projection_Orthographic;
        private RepositoryItemTrackBar Item_3D_Options_DepthScaleTrackBar;          
        private BarCheckItem Item_3D_Animation_PingPong;
        private BarCheckItem Item_3D_Animation_360;
        private BarCheckItem Item_3D_Animation_Continuous;
        private BarCheckItem Item_3D_Animation_HalfSphere;
        private BarSubItem barSubItem3;
        private BarSubItem barSubItem4;
        private BarSubItem barSubItem5;
        private BarSubItem barSubItem6;
        private BarCheckItem barCheckItem2;
        private BarSubItem barSubItem1;
        private BarEditItem guiTrackBarReferencePosition;
        private BarHeaderItem barHeaderItem1; 
        private BarCheckItem Item_3D_Options_Planes_Reference;
        private BarCheckItem Item_Tools_Edit_ReferencePlane;
        private BarButtonItem Item_Tools_Picker;
        private BarToggleSwitchItem Item_3D_Options_FreeCamera;
        private BarButtonItem Item_DisableSelectedObject;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;        
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private BarSubItem guiBarSubItemArea;
        private BarEditItem barEditItemPickingArea;
        private RepositoryItemSpinEdit barEditItemPickingAreaSpinEdit;
        private BarStaticItem barStaticItem1;
        private BarToggleSwitchItem Item_3D_Options_FlipVertical;
        private BarEditItem Item_3D_Options_TriangleFilter;
        private RepositoryItemTrackBar Item_3D_Options_TriangleFilterTrackBar;

        /// <summary>
        /// InitializeComponent has to run first, because every assignment that follows touches
        /// items it creates. The Rotation setter also writes the rotate menu caption, so the
        /// caption matches the 0° item from the start.
        /// </summary>
        public CluToolbar()
        {
            InitializeComponent();
            Enabled=true;
            m_eActiveTool = ETool.Move;  
            m_xBackgroundColor = Color.Black;
            Rotation = ERotation.Rotation0;
            // The default picking size of 3 is written while events are off, so PickerSizeChanged
            // is not fired if the spin editor's EditValueChanged handler runs during construction.
            // The flag is turned back on straight after.
            m_bEventsEnabled=false;
            barEditItemPickingArea.EditValue = 3;
            m_bEventsEnabled = true;
        }
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        public ETool ActiveTool
        {
            get
            {
                return m_eActiveTool;
            }
            // Does nothing when the value is unchanged, so ToolChanged fires only on a real
            // change. Each case clears the other tool items and checks its own. The value picker
            // is a check-style button item, so it uses Down instead of Checked.
            set // Set the active tool
            {
                if( m_eActiveTool != value )
                {
                    switch( value )
                    {
                        case ETool.Move:
                            Item_Tools_CSL.Checked          = false;
                            Item_Tools_Picker.Down          = false;
                            Item_Tools_Length.Checked       = false;
                            Item_Tools_Edit_ReferencePlane.Checked = false;
                            Item_Tools_Move.Checked         = true;
                            break;
                        case ETool.Value:
                            Item_Tools_Move.Checked         = false;
                            Item_Tools_Picker.Down             = true;
                            Item_Tools_CSL.Checked          = false;
                            Item_Tools_Length.Checked       = false;
                            Item_Tools_Edit_ReferencePlane.Checked = false;
                            break;
                        case ETool.CrossSectionLine:
                            Item_Tools_Move.Checked         = false;
                            Item_Tools_Picker.Down          = false;
                            Item_Tools_Length.Checked       = false;
                            Item_Tools_Edit_ReferencePlane.Checked = false;
                            Item_Tools_CSL.Checked          = true;
                            break;
                        case ETool.Length:
                            Item_Tools_Move.Checked         = false;
                            Item_Tools_Picker.Down          = false;
                            Item_Tools_CSL.Checked          = false;
                            Item_Tools_Edit_ReferencePlane.Checked = false;
                            Item_Tools_Length.Checked       = true;
                            break;
                        case ETool.ReferencePlane:
                            Item_Tools_Move.Checked         = false;
                            Item_Tools_Picker.Down          = false;
                            Item_Tools_CSL.Checked          = false;
                            Item_Tools_Length.Checked          = false;
                            Item_Tools_Edit_ReferencePlane.Checked          = true;
                            break;
                    }
                    // The field is updated before ToolChanged is raised, so handlers that read
                    // ActiveTool see the new tool.
                    m_eActiveTool = value;
                    ToolChanged(); // Trigger event
                }
            }
        }
        //==================================================================================
        public void SetButtonVisibility( params EButton[] aeButtons )
        {
            // Every button is visited, not only the listed ones. Listed buttons are shown and all
            // others are hidden. For example, passing Move and Reset leaves just those two, and an
            // empty call hides everything. Duplicates in the list make no difference. BeginUpdate
            // and EndUpdate batch the many item changes into one layout pass.
            barManager1.BeginUpdate();
            foreach( EButton eButton in (EButton[]) Enum.GetValues( typeof(EButton) ) )
            {
                SetButtonVisibility( eButton, Array.Exists( aeButtons, x=>x==eButton ) );
            }
            barManager1.EndUpdate();
            Refresh();
        }
        //==================================================================================
        public void SetButtonToolTip(EButton eButton, string sToolTip )
        {
            // A new one-line SuperToolTip is built on each call and replaces whatever tip the
            // chosen item had. An EButton value without a case only builds and discards the tip.
            DevExpress.Utils.SuperToolTip xSuperTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem xToolTipItem1 = new DevExpress.Utils.ToolTipItem();
            xToolTipItem1.Text = sToolTip;
            xSuperTip.Items.Add(xToolTipItem1);
            barManager1.BeginUpdate();
            switch( eButton )
            {
                case EButton.Move:
                    Item_Tools_Move.SuperTip = xSuperTip;
                    break;
                case EButton.ValuePicker:
                    Item_Tools_Picker.SuperTip = xSuperTip;
                    break;
                case EButton.Length:
                    Item_Tools_Length.SuperTip = xSuperTip;
                    break;
                case EButton.CrossSectionLine:
                    Item_Tools_CSL.SuperTip = xSuperTip;
                    break;
                case EButton.CrossSectionLineSave:
                    Item_Tools_CSL_Save.SuperTip = xSuperTip;
                    break;
                case EButton.RefPlaneSettings:
                    Item_Tools_Edit_ReferencePlane.SuperTip = xSuperTip;
                    break;
                case EButton.Rotate:
                    Item_Rotate.SuperTip = xSuperTip;
                    break;
                case EButton.Blink:
                    Item_Blink.SuperTip = xSuperTip;
                    break;
                case EButton.Histogram:
                    Item_Histogram.SuperTip = xSuperTip;
                    break;
                case EButton.Background:
                    Item_BackColor.SuperTip = xSuperTip;
                    break;
                case EButton.Reset:
                    Item_Reset.SuperTip = xSuperTip;
                    break;
                case EButton.DDD_Option:
                    Item_3D_Options.SuperTip = xSuperTip;
                    break;
                case EButton.DDD_Animation:
                    Item_3D_Animation.SuperTip = xSuperTip;
                    break;
                case EButton.DDD_Capture:
                    Item_3D_Capture.SuperTip = xSuperTip;
                    break;
                case EButton.DisableSelectedObject:
                    Item_DisableSelectedObject.SuperTip = xSuperTip;
                    break;
            }
            barManager1.EndUpdate();
        }
        //==================================================================================
        public void SetButtonVisibility( EButton eButton, bool bVisible)
        {
            // Hiding a tool button whose tool is active switches the tool back to Move, so the
            // user is never left in a mode whose button can't be seen or clicked. Showing a button
            // never changes the active tool.
            switch( eButton )
            {
                case EButton.Move:
                    Item_Tools_Move.Visibility                   = _ToVisibility(bVisible);
                    break;
                case EButton.ValuePicker:
                    Item_Tools_Picker.Visibility                   = _ToVisibility( bVisible );
                    // The picking-area submenu only matters for the value picker, so it is shown
                    // and hidden together with the picker.
                    guiBarSubItemArea.Visibility                   = _ToVisibility( bVisible );
                    if( !bVisible && Item_Tools_Picker.Down )
                        ActiveTool = ETool.Move; // Dann muss man nix abwählen
                    break;
                case EButton.Length:
                    Item_Tools_Length.Visibility                   = _ToVisibility( bVisible );
                    if( !bVisible && Item_Tools_Length.Checked )
                        ActiveTool = ETool.Move; // Dann muss man nix abwählen
                    break;
                case EButton.CrossSectionLine:
                    Item_Tools_CSL.Visibility                    = _ToVisibility( bVisible );

                    if( !bVisible && Item_Tools_CSL.Checked )
                        ActiveTool = ETool.Move; // Dann muss man nix abwählen
                    break;
                case EButton.CrossSectionLineSave:
                    Item_Tools_CSL_Save.Visibility               = _ToVisibility( bVisible );
                    break;
                case EButton.RefPlaneSettings:
                    Item_Tools_Edit_ReferencePlane.Visibility               = _ToVisibility( bVisible );
                    if( !bVisible && Item_Tools_Edit_ReferencePlane.Checked )
                        ActiveTool = ETool.Move; // Dann muss man nix abwählen
                    break;
                case EButton.Rotate:
                    Item_Rotate.Visibility                       = _ToVisibility( bVisible );
                    break;
                case EButton.Blink:
                    Item_Blink.Visibility                        = _ToVisibility( bVisible );
                    // Hiding the blink button while it is on also turns blinking off and tells
                    // subscribers directly. The item's click handler, which normally raises this
                    // feature event, is not involved when the check is changed from code.
                    if( !bVisible && Item_Blink.Checked )
                    {
                        OverUnderExposureBlinkingEnabled = false;
                        FeatureEnabled( EFeature.BlinkPixels, false );
                    }
                    break;
                case EButton.Histogram:
                    Item_Histogram.Visibility                    = _ToVisibility( bVisible );
                    break;
                case EButton.Background:
                    Item_BackColor.Visibility                    = _ToVisibility( bVisible );
                    break;
                case EButton.Reset:
                    Item_Reset.Visibility                        = _ToVisibility( bVisible );
                    break;
                case EButton.DDD_Option:
                    Item_3D_Options.Visibility                   = _ToVisibility( bVisible );
                    // These four items have keyboard shortcuts (Ctrl+T, Ctrl+F, Ctrl+D, Ctrl+R).
                    // Besides hiding the menu, they are disabled so the shortcuts do nothing while
                    // the 3D options are hidden.
                    Item_3D_Options_Texture_Toggle.Enabled       = bVisible;
                    Item_3D_Options_Planes_Focus.Enabled         = bVisible;
                    Item_3D_Options_Planes_Depth.Enabled         = bVisible;
                    Item_3D_Options_Planes_Reference.Enabled     = bVisible;
                    break;
                case EButton.DDD_Animation:
                    // The start and stop buttons are separate items on the bar, so they are hidden
                    // together with the animation menu. The record item is never shown here and
                    // keeps the Never visibility it was given at initialization.
                    Item_3D_Animation.Visibility                 = _ToVisibility( bVisible );
                    Item_3D_Animation_Start.Visibility           = _ToVisibility( bVisible );
                    Item_3D_Animation_Stop.Visibility            = _ToVisibility( bVisible );
                    break;
                case EButton.DDD_Capture:
                    Item_3D_Capture.Visibility                   = _ToVisibility( bVisible );
                    break;
                case EButton.DisableSelectedObject:
                    Item_DisableSelectedObject.Visibility = _ToVisibility(bVisible);
                    // The Delete shortcut exists only while the button is visible. Hiding the
                    // button removes the shortcut, so Delete no longer fires
                    // DisableSelectedObject.
                    Item_DisableSelectedObject.ItemShortcut = (bVisible ? new BarShortcut(Keys.Delete) : null);
                    break;
            }
        }
        //==================================================================================
        public bool GetButtonVisibility( EButton eButton )
        {
            // An item counts as visible only when its Visibility is exactly Always; any other
            // BarItemVisibility counts as hidden. Any EButton value without a case below returns
            // false.
            switch( eButton )
            {
                case EButton.Move:
                    return Item_Tools_Move.Visibility                   == BarItemVisibility.Always;                             
                case EButton.ValuePicker:
                    return Item_Tools_Picker.Visibility                   == BarItemVisibility.Always;                             
                case EButton.Length:
                    return Item_Tools_Length.Visibility                   == BarItemVisibility.Always;                             
                case EButton.CrossSectionLine:
                    return Item_Tools_CSL.Visibility                    == BarItemVisibility.Always;                             
                case EButton.CrossSectionLineSave:
                    return Item_Tools_CSL_Save.Visibility               == BarItemVisibility.Always;                             
                case EButton.RefPlaneSettings:
                    return Item_Tools_Edit_ReferencePlane.Visibility               == BarItemVisibility.Always;                             
                case EButton.Rotate:
                    return Item_Rotate.Visibility                       == BarItemVisibility.Always;                             
                case EButton.Blink:
                    return Item_Blink.Visibility                        == BarItemVisibility.Always;                             
                case EButton.Histogram:
                    return Item_Histogram.Visibility                    == BarItemVisibility.Always;                             
                case EButton.Background:
                    return Item_BackColor.Visibility                    == BarItemVisibility.Always;                             
                case EButton.Reset:
                    return Item_Reset.Visibility                        == BarItemVisibility.Always;                             
                case EButton.DDD_Option:
                    return Item_3D_Options.Visibility                   == BarItemVisibility.Always;                             
                case EButton.DDD_Animation:
                    return Item_3D_Animation.Visibility                 == BarItemVisibility.Always;                             
                case EButton.DDD_Capture:
                    return Item_3D_Capture.Visibility                   == BarItemVisibility.Always;                             
            }
            return false;
        }
        //==================================================================================
        //==================================================================================
        public ERotation Rotation
        {
            // Returns the first checked item in the order 0, 90, 180, 270. If none is checked, it
            // falls back to Rotation0.
            get
            {
                if( Item_Rotate_0.Checked   ) return ERotation.Rotation0;
                if( Item_Rotate_90.Checked  ) return ERotation.Rotation90;
                if( Item_Rotate_180.Checked ) return ERotation.Rotation180;
                if( Item_Rotate_270.Checked ) return ERotation.Rotation270;
                return ERotation.Rotation0;
            }
            // Exactly one item ends up checked when the value matches one of the four. Any other
            // value unchecks all four, and the getter then reports Rotation0. The caption shows
            // the enum's underlying number followed by a degree sign.
            set
            {
                Item_Rotate_0.Checked   = (value == ERotation.Rotation0);
                Item_Rotate_90.Checked  = (value == ERotation.Rotation90);
                Item_Rotate_180.Checked = (value == ERotation.Rotation180);
                Item_Rotate_270.Checked = (value == ERotation.Rotation270);
                Item_Rotate.Caption = string.Format("{0}°", (uint)value);
            }
        }
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        public bool HistogramChecked
        {
            // Reads and writes the item's check state directly. Setting it does not raise
            // FeatureEnabled, because only a click on the item does that.
            get
            {
                return Item_Histogram.Checked;
            }
            set
            {
                Item_Histogram.Checked = value;
            }
        }
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        public bool OverUnderExposureBlinkingEnabled
        {
            // Setting this only changes the item's check state. FeatureEnabled is raised only by
            // the item's click handler or by SetButtonVisibility when it hides the button.
            get
            {
                return Item_Blink.Checked;
            }
            set
            {
                Item_Blink.Checked = value;
            }
        }
        //==================================================================================
        protected Color m_xBackgroundColor ;
        public Color BackgroundColor
        {
            get
            {
                return m_xBackgroundColor;
            }
        }
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        public bool EventsEnabled
        {
            get
            {
                return m_bEventsEnabled;
            }
            // While this is false, the focus-plane, depth-plane and reference-plane handlers and
            // the picking-area spin handler do not notify subscribers. The check items themselves
            // still change.
            set
            {
                m_bEventsEnabled = value;
            }
        }
        //==================================================================================
        //==================================================================================
        public double PickingArea
        {
            get
            {
                return Convert.ToDouble( barEditItemPickingArea.EditValue );
            }
            // Stores the value as a decimal to match the spin editor's type. It raises
            // PickerSizeChanged itself instead of relying on the editor's change handler.
            set
            {
                barEditItemPickingArea.EditValue = (decimal) value;
                ActionFired(EAction.PickerSizeChanged);
            }
        }
        //==================================================================================
        public double DepthScale
        {
            get
            {
                return Math.Pow( 10, (double)(Convert.ToDouble(Item_3D_Options_DepthScale.EditValue) / 100.0) - 1.0 );
            }
        }
        //==================================================================================
        public double TriangleFilter
        {
            get
            {
                return Math.Pow( 1.0 - Convert.ToDouble(Item_3D_Options_TriangleFilter.EditValue) / 100.0, 4.0 );
            }
        }
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================

        //==================================================================================
        //==================================================================================
        //==================================================================================
        private BarItemVisibility _ToVisibility( bool bCondition )
        {
            // The shared true/false mapping for visibility: true becomes Always and false becomes
            // Never. GetButtonVisibility checks for Always only, so the two agree.
            if( bCondition )
                return BarItemVisibility.Always;
            return BarItemVisibility.Never;
        }

        //==================================================================================
        public void OnAnimationStopped()
        {
            // Restores the idle state: start is enabled, stop is disabled, and the progress bar
            // and info text are hidden. These changes are batched in one update.
            barManager1.BeginUpdate();
            Item_3D_Animation_Start.Enabled = true;
            Item_3D_Animation_Stop.Enabled  = false;
            Item_3D_Animation_Progress.Visibility = BarItemVisibility.Never;
            Item_3D_Animation_Info.Visibility     = BarItemVisibility.Never;
            barManager1.EndUpdate();
        }
        //==================================================================================
        public void OnAnimationStarted( int iAnimationSteps )
        {
            // The start and stop buttons flip whatever the step count is. The progress widgets are
            // prepared only for a positive count. With zero or a negative count, only the buttons
            // change.
            Item_3D_Animation_Start.Enabled = false;
            Item_3D_Animation_Stop.Enabled  = true;
            if( iAnimationSteps > 0 )
            {
                barManager1.BeginUpdate();
                // With 36 steps, for example, the maximum becomes 36 and the value starts at 0.
                // The value is stored as the decimal 0m because OnAnimationStepChanged unboxes it
                // as a decimal.
                Item_3D_Animation_ProgressBar.Maximum = iAnimationSteps;
                Item_3D_Animation_Progress.EditValue = 0m;
                Item_3D_Animation_Progress.Visibility = BarItemVisibility.Always;
                Item_3D_Animation_Info.Caption = "";
                Item_3D_Animation_Info.Visibility     = BarItemVisibility.Always;
                barManager1.EndUpdate();
            }
        }
        //==================================================================================
        public void OnAnimationStepChanged( string sInfo )
        {
            // Each call moves the bar forward by one and shows the host's text. This needs
            // EditValue to hold a boxed decimal, which OnAnimationStarted provides when it is
            // given a positive step count.
            Item_3D_Animation_Progress.EditValue =  ( (decimal) Item_3D_Animation_Progress.EditValue ) + 1;
            Item_3D_Animation_Info.Caption       = sInfo;
        }

        //==================================================================================
        //==================================================================================
        private void Move_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clicking Move always selects it, even if the click leaves the item unchecked.
            ActiveTool = ETool.Move;
        }
        //==================================================================================
        private void Pick_ItemClick(object sender, ItemClickEventArgs e)
        {
            // If the click leaves the picker button up, the tool falls back to Move. This way some
            // tool is always active after a click.
            ActiveTool = Item_Tools_Picker.Down ? ETool.Value : ETool.Move;
        }
        //==================================================================================
        private void Length_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same fallback as the picker: if the click unchecks the length tool, Move becomes the
            // active tool.
            ActiveTool = Item_Tools_Length.Checked ? ETool.Length : ETool.Move;
        }
        //==================================================================================
        private void Rotate0_ItemClick(object sender, ItemClickEventArgs e)
        {
            Rotation = Item_Rotate_0.Checked ? ERotation.Rotation0 : ERotation.Rotation0;
            ActionFired( EAction.RotationChanged );
        }
        //==================================================================================
        private void Rotate90_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The rotate items share GroupIndex 7. If the click leaves this item unchecked, the
            // rotation falls back to 0°. RotationChanged is raised on every click, so subscribers
            // read Rotation again even when it did not change.
            Rotation = Item_Rotate_90.Checked ? ERotation.Rotation90 : ERotation.Rotation0;
            ActionFired( EAction.RotationChanged );
        }
        //==================================================================================
        private void Rotate180_ItemClick(object sender, ItemClickEventArgs e)
        {
            Rotation = Item_Rotate_180.Checked ? ERotation.Rotation180 : ERotation.Rotation0;
            ActionFired( EAction.RotationChanged );
        }
        //==================================================================================
        private void Rotate270_ItemClick(object sender, ItemClickEventArgs e)
        {
            Rotation = Item_Rotate_270.Checked ? ERotation.Rotation270 : ERotation.Rotation0;
            ActionFired( EAction.RotationChanged );
        }
        //==================================================================================
        private void Histogram_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Forwards the item's new check state. Any exception thrown by a subscriber is
                // wrapped in an AppException that carries this method's name. The other handlers
                // with a try/catch wrap exceptions in the same way.
                FeatureEnabled(EFeature.Histogram, Item_Histogram.Checked);
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Blink_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Raised only by a user click. When SetButtonVisibility hides the button, it
                // raises the same feature event itself.
                FeatureEnabled(EFeature.BlinkPixels, Item_Blink.Checked);
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }

        //==================================================================================
        private void Reset_ItemClick(object sender, ItemClickEventArgs e)
        {           
            // Moves the depth scale back to the neutral 100, which makes DepthScale 1.0.
            // DepthScaleChanged is raised before ResetView, so the restored scale is already in
            // place when the view resets.
            Item_3D_Options_DepthScale.EditValue = 100;
            ActionFired( EAction.DepthScaleChanged );
            ActionFired( EAction.ResetView );
        }
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        private void Cross_ItemClick(object sender, ItemClickEventArgs e)
        {
            // If the click unchecks the cross-section tool, Move becomes the active tool.
            ActiveTool = Item_Tools_CSL.Checked ? ETool.CrossSectionLine : ETool.Move;
        }
        //==================================================================================
        private void BackgroundColor_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Fills the dialog's custom palette with the application's preset colors.
            // ColorDialog.CustomColors takes OLE color integers, which is why each one goes
            // through ColorTranslator.ToOle.
            colorDialog1.CustomColors = new int[]
            {
                ColorTranslator.ToOle( RxColors.LightBackground ),
                ColorTranslator.ToOle( RxColors.LightWhite ),
                ColorTranslator.ToOle( RxColors.Blue ),
                ColorTranslator.ToOle( RxColors.DimBlack ),
                ColorTranslator.ToOle( RxColors.DarkBlack ),
            };
            // The dialog opens on the current color. Only OK stores the new color and raises
            // BackgroundColorChanged. Cancel leaves both the field and the subscribers untouched.
            colorDialog1.Color = m_xBackgroundColor;
            if( colorDialog1.ShowDialog(this) == DialogResult.OK )
            {
                m_xBackgroundColor = colorDialog1.Color;
                ActionFired( EAction.BackgroundColorChanged );
            }
        }
        //==================================================================================
        private void Item_Tools_CSL_Save_ItemClick(object sender, ItemClickEventArgs e)
        {
            ActionFired( EAction.CrossSectionLineSave );
        }
        //==================================================================================
        //==================================================================================
        private void Item_3D_Options_Resolution_Low_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The resolution items share GroupIndex 1, so one choice raises CheckedChanged on
                // both the newly checked item and the one being unchecked. Acting only when
                // Checked is true means each change is reported once. The structure, texture,
                // projection and animation-mode handlers use the same guard.
                if( Item_3D_Options_Resolution_Low.Checked )
                    ActionFired( EAction.D3DResolutionLow );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_Resolution_Medium_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                if( Item_3D_Options_Resolution_Medium.Checked )
                    ActionFired( EAction.D3DResolutionMedium );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_Resolution_High_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                if( Item_3D_Options_Resolution_High.Checked )
                    ActionFired( EAction.D3DResolutionHigh );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_Structure_Surface_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                if( Item_3D_Options_Structure_Surface.Checked )
                    ActionFired( EAction.D3DStructureSurface );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_Structure_Lines_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                if( Item_3D_Options_Structure_Lines.Checked )
                    ActionFired( EAction.D3DStructureLines );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_Structure_Points_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                if( Item_3D_Options_Structure_Points.Checked )
                    ActionFired( EAction.D3DStructurePoints );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_Texture_Isodepth_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Isodepth and Focus Image share GroupIndex 3 and both report through D3DIsoFocus.
                // Checking Isodepth sends true.
                if( Item_3D_Options_Texture_Isodepth.Checked )
                    FeatureEnabled( EFeature.D3DIsoFocus, true );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_Texture_Focus_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Checking Focus Image sends D3DIsoFocus false, the opposite of the Isodepth item.
                if( Item_3D_Options_Texture_Focus.Checked )
                    FeatureEnabled( EFeature.D3DIsoFocus, false );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        //==================================================================================
        private void Item_3D_Options_Texture_Toggle_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Also reached through Ctrl+T. It checks whichever texture item is currently unchecked
            // and raises the matching D3DIsoFocus value directly, so the toggle works from the
            // shortcut without opening the menu.
            if( Item_3D_Options_Texture_Isodepth.Checked )
            {
                Item_3D_Options_Texture_Focus.Checked = true;
                FeatureEnabled( EFeature.D3DIsoFocus, false );
            }
            else
            {
                Item_3D_Options_Texture_Isodepth.Checked = true;
                FeatureEnabled( EFeature.D3DIsoFocus, true);
            }
        }
        //==================================================================================
        //==================================================================================
        //==================================================================================
        private void Item_3D_Options_DepthScale_EditValueChanged(object sender, EventArgs e)
        {
            // After notifying subscribers, it posts the active in-place editor so that the track
            // bar's value is written to the bar item's EditValue, which is what DepthScale reads.
            ActionFired( EAction.DepthScaleChanged );
            if( barManager1.ActiveEditItemLink != null )
                barManager1.ActiveEditItemLink.PostEditor();
        }
        //==================================================================================
        //==================================================================================
        private void Item_3D_Options_TriangleFilter_EditValueChanged(object sender, EventArgs e)
        {
            // Same pattern as the depth scale: notify subscribers, then post the active editor so
            // TriangleFilter reads the track bar's latest value.
            ActionFired( EAction.TriangleFilterChanged );
            if( barManager1.ActiveEditItemLink != null )
                barManager1.ActiveEditItemLink.PostEditor();
        }
        private void Item_3D_Options_TriangleFilterTrackBar_BeforeShowValueToolTip(object sender, TrackBarValueToolTipEventArgs e)
        {
            // Shows the computed filter as a percentage, not the raw slider position. For example,
            // a slider at 50 gives 0.0625 and the tooltip reads "6.25%".
            e.ShowArgs.ToolTip = (TriangleFilter * 100.0).ToString("F2") + "%";
        }

        //==================================================================================
        //==================================================================================
        private void Item_Tools_Edit_ReferencePlane_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Wired to CheckedChanged rather than ItemClick. When the item ends up unchecked, the
            // tool falls back to Move.
            ActiveTool = Item_Tools_Edit_ReferencePlane.Checked  ? ETool.ReferencePlane : ETool.Move;
        }
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        private void Item_3D_Options_Planes_Focus_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Only forwarded while m_bEventsEnabled is set, so with EventsEnabled false,
                // toggling the focus plane (also reachable through Ctrl+F) does not reach
                // subscribers.
                if( m_bEventsEnabled )
                    FeatureEnabled( EFeature.D3DFocusPlane, Item_3D_Options_Planes_Focus.Checked );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_Planes_Depth_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Same gating as the focus plane. Ctrl+D also toggles this item.
                if( m_bEventsEnabled )
                    FeatureEnabled( EFeature.D3DDepthPlanes, Item_3D_Options_Planes_Depth.Checked );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_Projection_Perspective_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                if( Item_3D_Options_Projection_Perspective.Checked )
                    ActionFired( EAction.D3DProjectionPerspective );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_Projection_Orthographic_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                if( Item_3D_Options_Projection_Orthographic.Checked )
                    ActionFired( EAction.D3DProjectionOrthographic );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_FreeCamera_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The toggle switch reports both directions, so subscribers get true and false
                // alike.
                FeatureEnabled( EFeature.D3DFreeCamera, Item_3D_Options_FreeCamera.Checked );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_FlipVertical_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Like Free Camera, every change of the switch is forwarded with its new state.
                FeatureEnabled( EFeature.D3DFlipVertical, Item_3D_Options_FlipVertical.Checked );
            }
            catch (Exception x)
            {
                throw new AppException(System.Reflection.MethodBase.GetCurrentMethod().Name, x);
            }
        }

        //==================================================================================
        private void Item_3D_Capture_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // One-shot command. The subscriber does the capturing.
                ActionFired( EAction.D3DCapture );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Animation_Start_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The toolbar does not change its own buttons here. The host is expected to call
                // OnAnimationStarted, which disables start and enables stop.
                ActionFired( EAction.D3DAnimationStart );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Animation_Record_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The record item is set to Never at initialization and no visibility code shows
                // it, so this handler only runs if that visibility is changed.
                ActionFired( EAction.D3DAnimationRecord );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Animation_Stop_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The start and stop buttons are switched back when the host calls
                // OnAnimationStopped, not here.
                ActionFired( EAction.D3DAnimationStop );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Animation_PingPong_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The four animation modes share GroupIndex 8. Only the newly checked mode is
                // reported.
                if( Item_3D_Animation_PingPong.Checked )
                    ActionFired( EAction.D3DAnimationPingPong );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Animation_360_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                if( Item_3D_Animation_360.Checked )
                    ActionFired( EAction.D3DAnimationZRotation360 );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Animation_Continuous_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                if( Item_3D_Animation_Continuous.Checked )
                    ActionFired( EAction.D3DAnimationZRotationContinous );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Animation_HalfSphere_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                if( Item_3D_Animation_HalfSphere.Checked )
                    ActionFired( EAction.D3DAnimationHalfSphere );
            }
            catch( Exception x )
            {
                throw new AppException( System.Reflection.MethodBase.GetCurrentMethod().Name, x );
            }
        }
        //==================================================================================
        private void Item_3D_Options_Planes_Reference_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Any change to the reference-plane check switches the tool to Move first, even
                // when events are off, so the reference-plane editing tool is not left active for
                // a plane that may have just been hidden.
                ActiveTool = ETool.Move;
                // The feature event goes out only while m_bEventsEnabled is set. The tool reset
                // above happens either way.
                if( m_bEventsEnabled )
                    FeatureEnabled( EFeature.D3DReferencePlane, Item_3D_Options_Planes_Reference.Checked );
            }
            catch (Exception x)
            {
                throw new AppException(System.Reflection.MethodBase.GetCurrentMethod().Name, x);
            }
        }
        //==================================================================================
        //==================================================================================
        //_______________________________________________________________________________________________________________________
        private void repositoryItemSpinEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // This returns early while events are off, so the constructor's default value of 3
            // fires nothing.
            if( m_bEventsEnabled == false ) return;
            // The active in-place editor is posted before the event fires, so a subscriber that
            // reads PickingArea sees the spun value and not the previous one.
            if( barManager1.ActiveEditItemLink != null )
                barManager1.ActiveEditItemLink.PostEditor(); 
            ActionFired(Jalrono.Net.App.CluToolbar.EAction.PickerSizeChanged);
        }
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        //==================================================================================
        private void Item_DisableSelectedObject_ItemClick( object sender, ItemClickEventArgs e )
        {
            // Also triggered by the Delete shortcut, which SetButtonVisibility assigns only while
            // this button is visible.
            ActionFired( EAction.DisableSelectedObject );
        }
        //==================================================================================
        //==================================================================================

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposing the container also disposes the bar manager that was created inside it,
            // together with the items it owns.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Generated component initializer

        /// <summary>
        /// Builds the bar manager and one standalone bar hosted in a layout control, places items
        /// into menus, and connects each item to its handler. It also sets the starting states the
        /// rest of the class expects: Move tool checked, 0° rotation, High resolution, Surface
        /// structure, Focus Image texture, Reference plane on, Perspective projection, Ping-Pong
        /// animation and a depth scale of 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalrono.Net.App.CluToolbar));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem39 = new DevExpress.Utils.ToolTipItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.Item_Tools_Move = new DevExpress.XtraBars.BarCheckItem();
            this.Item_Tools_Picker = new DevExpress.XtraBars.BarButtonItem();
            this.Item_Tools_Length = new DevExpress.XtraBars.BarCheckItem();
            this.Item_Tools_CSL = new DevExpress.XtraBars.BarCheckItem();
            this.guiBarSubItemArea = new DevExpress.XtraBars.BarSubItem();
            this.barEditItemPickingArea = new DevExpress.XtraBars.BarEditItem();
            this.barEditItemPickingAreaSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.Item_Tools_CSL_Save = new DevExpress.XtraBars.BarButtonItem();
            this.Item_Tools_Edit_ReferencePlane = new DevExpress.XtraBars.BarCheckItem();
            this.Item_Rotate = new DevExpress.XtraBars.BarSubItem();
            this.Item_Rotate_0 = new DevExpress.XtraBars.BarCheckItem();
            this.Item_Rotate_90 = new DevExpress.XtraBars.BarCheckItem();
            this.Item_Rotate_180 = new DevExpress.XtraBars.BarCheckItem();
            this.Item_Rotate_270 = new DevExpress.XtraBars.BarCheckItem();
            this.Item_Blink = new DevExpress.XtraBars.BarCheckItem();
            this.Item_DisableSelectedObject = new DevExpress.XtraBars.BarButtonItem();
            this.Item_Histogram = new DevExpress.XtraBars.BarCheckItem();
            this.Item_BackColor = new DevExpress.XtraBars.BarButtonItem();
            this.Item_Reset = new DevExpress.XtraBars.BarButtonItem();
            this.Item_3D_Options = new DevExpress.XtraBars.BarSubItem();
            this.Item_3D_Options_Resolution = new DevExpress.XtraBars.BarSubItem();
            this.Item_3D_Options_Resolution_Low = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_Resolution_Medium = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_Resolution_High = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_Structure = new DevExpress.XtraBars.BarSubItem();
            this.Item_3D_Options_Structure_Surface = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_Structure_Lines = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_Structure_Points = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_Texture = new DevExpress.XtraBars.BarSubItem();
            this.Item_3D_Options_Texture_Isodepth = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_Texture_Focus = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_Texture_Toggle = new DevExpress.XtraBars.BarButtonItem();
            this.Item_3D_Options_DepthScale = new DevExpress.XtraBars.BarEditItem();
            this.Item_3D_Options_DepthScaleTrackBar = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.Item_3D_Options_TriangleFilter = new DevExpress.XtraBars.BarEditItem();
            this.Item_3D_Options_TriangleFilterTrackBar = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.Item_3D_Options_Planes = new DevExpress.XtraBars.BarSubItem();
            this.Item_3D_Options_Planes_Focus = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_Planes_Depth = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_Planes_Reference = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_Projection = new DevExpress.XtraBars.BarSubItem();
            this.Item_3D_Options_Projection_Perspective = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_Projection_Orthographic = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Options_FreeCamera = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.Item_3D_Options_FlipVertical = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.Item_3D_Capture = new DevExpress.XtraBars.BarButtonItem();
            this.Item_3D_Animation = new DevExpress.XtraBars.BarSubItem();
            this.Item_3D_Animation_PingPong = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Animation_360 = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Animation_Continuous = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Animation_HalfSphere = new DevExpress.XtraBars.BarCheckItem();
            this.Item_3D_Animation_Start = new DevExpress.XtraBars.BarButtonItem();
            this.Item_3D_Animation_Record = new DevExpress.XtraBars.BarButtonItem();
            this.Item_3D_Animation_Stop = new DevExpress.XtraBars.BarButtonItem();
            this.Item_3D_Animation_Progress = new DevExpress.XtraBars.BarEditItem();
            this.Item_3D_Animation_ProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.Item_3D_Animation_Info = new DevExpress.XtraBars.BarStaticItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barCheckItem2 = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.guiTrackBarReferencePosition = new DevExpress.XtraBars.BarEditItem();
            this.barHeaderItem1 = new DevExpress.XtraBars.BarHeaderItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barEditItemPickingAreaSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Item_3D_Options_DepthScaleTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Item_3D_Options_TriangleFilterTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Item_3D_Animation_ProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.Item_Tools_Move,
            this.Item_Tools_CSL,
            this.Item_Tools_CSL_Save,
            this.Item_Tools_Length,
            this.Item_Rotate,
            this.Item_Blink,
            this.Item_Histogram,
            this.Item_BackColor,
            this.Item_Reset,
            this.Item_Rotate_0,
            this.Item_Rotate_90,
            this.Item_Rotate_180,
            this.Item_Rotate_270,
            this.Item_3D_Options,
            this.Item_3D_Capture,
            this.Item_3D_Animation,
            this.Item_3D_Animation_Start,
            this.Item_3D_Animation_Record,
            this.Item_3D_Animation_Stop,
            this.Item_3D_Animation_Progress,
            this.Item_3D_Animation_Info,
            this.Item_3D_Options_Resolution,
            this.Item_3D_Options_Structure,
            this.Item_3D_Options_Texture,
            this.Item_3D_Options_Planes,
            this.Item_3D_Options_Projection,
            this.Item_3D_Options_DepthScale,
            this.Item_3D_Options_Resolution_Low,
            this.Item_3D_Options_Resolution_Medium,
            this.Item_3D_Options_Resolution_High,
            this.Item_3D_Options_Structure_Surface,
            this.Item_3D_Options_Structure_Lines,
            this.Item_3D_Options_Structure_Points,
            this.Item_3D_Options_Texture_Isodepth,
            this.Item_3D_Options_Texture_Focus,
            this.Item_3D_Options_Texture_Toggle,
            this.Item_3D_Options_Planes_Focus,
            this.Item_3D_Options_Planes_Depth,
            this.Item_3D_Options_Projection_Perspective,
            this.Item_3D_Options_Projection_Orthographic,
            this.Item_3D_Animation_PingPong,
            this.Item_3D_Animation_360,
            this.Item_3D_Animation_Continuous,
            this.Item_3D_Animation_HalfSphere,
            this.barSubItem3,
            this.barSubItem4,
            this.barSubItem5,
            this.barCheckItem2,
            this.barSubItem6,
            this.guiTrackBarReferencePosition,
            this.barHeaderItem1,
            this.Item_3D_Options_Planes_Reference,
            this.Item_Tools_Edit_ReferencePlane,
            this.Item_Tools_Picker,
            this.Item_3D_Options_FreeCamera,
            this.Item_DisableSelectedObject,
            this.guiBarSubItemArea,
            this.barEditItemPickingArea,
            this.barStaticItem1,
            this.Item_3D_Options_FlipVertical,
            this.Item_3D_Options_TriangleFilter});
            this.barManager1.MaxItemId = 92;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.Item_3D_Animation_ProgressBar,
            this.Item_3D_Options_DepthScaleTrackBar,
            this.barEditItemPickingAreaSpinEdit,
            this.Item_3D_Options_TriangleFilterTrackBar});
            this.barManager1.ShowScreenTipsInMenus = true;
            this.barManager1.TransparentEditors = true;
            // 
            // bar1
            // 
            this.bar1.BarName = "guiToolbar";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(620, 225);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Tools_Move),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Tools_Picker),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Tools_Length),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Tools_CSL),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.guiBarSubItemArea, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Tools_CSL_Save, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Tools_Edit_ReferencePlane),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Rotate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Blink),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_DisableSelectedObject),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Histogram),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_BackColor),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Reset),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.Item_3D_Options, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Capture, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.Item_3D_Animation, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Animation_Start),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Animation_Record),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Animation_Stop),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Animation_Progress),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Animation_Info)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.None;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = "guiToolbar";
            // 
            // Item_Tools_Move
            // 
            this.Item_Tools_Move.BindableChecked = true;
            this.Item_Tools_Move.Caption = "Move";
            this.Item_Tools_Move.Checked = true;
            this.Item_Tools_Move.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_Tools_Move.Glyph")));
            this.Item_Tools_Move.GroupIndex = 6;
            this.Item_Tools_Move.Id = 0;
            this.Item_Tools_Move.Name = "Item_Tools_Move";
            this.Item_Tools_Move.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Move_ItemClick);
            // 
            // Item_Tools_Picker
            // 
            this.Item_Tools_Picker.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.Item_Tools_Picker.Caption = "Value Picker";
            this.Item_Tools_Picker.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_Tools_Picker.Glyph")));
            this.Item_Tools_Picker.GroupIndex = 6;
            this.Item_Tools_Picker.Id = 79;
            this.Item_Tools_Picker.Name = "Item_Tools_Picker";
            this.Item_Tools_Picker.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Pick_ItemClick);
            // 
            // Item_Tools_Length
            // 
            this.Item_Tools_Length.Caption = "Length Tool";
            this.Item_Tools_Length.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_Tools_Length.Glyph")));
            this.Item_Tools_Length.GroupIndex = 6;
            this.Item_Tools_Length.Id = 4;
            this.Item_Tools_Length.Name = "Item_Tools_Length";
            this.Item_Tools_Length.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Length_ItemClick);
            // 
            // Item_Tools_CSL
            // 
            this.Item_Tools_CSL.Caption = "Cross Section Line";
            this.Item_Tools_CSL.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_Tools_CSL.Glyph")));
            this.Item_Tools_CSL.GroupIndex = 6;
            this.Item_Tools_CSL.Id = 2;
            this.Item_Tools_CSL.Name = "Item_Tools_CSL";
            this.Item_Tools_CSL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Cross_ItemClick);
            // 
            // guiBarSubItemArea
            // 
            this.guiBarSubItemArea.Caption = "Picking Area";
            this.guiBarSubItemArea.Id = 84;
            this.guiBarSubItemArea.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItemPickingArea, "", false, true, true, 20),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1)});
            this.guiBarSubItemArea.MenuCaption = "Picking Area (Tool Image)";
            this.guiBarSubItemArea.Name = "guiBarSubItemArea";
            this.guiBarSubItemArea.ShowMenuCaption = true;
            // 
            // barEditItemPickingArea
            // 
            this.barEditItemPickingArea.AutoHideEdit = false;
            this.barEditItemPickingArea.Caption = "Size";
            this.barEditItemPickingArea.Edit = this.barEditItemPickingAreaSpinEdit;
            this.barEditItemPickingArea.Id = 85;
            this.barEditItemPickingArea.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Immediate;
            this.barEditItemPickingArea.Name = "barEditItemPickingArea";
            // 
            // barEditItemPickingAreaSpinEdit
            // 
            this.barEditItemPickingAreaSpinEdit.Appearance.Options.UseTextOptions = true;
            this.barEditItemPickingAreaSpinEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.barEditItemPickingAreaSpinEdit.AutoHeight = false;
            this.barEditItemPickingAreaSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, true, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject12, "", null, null, true)});
            this.barEditItemPickingAreaSpinEdit.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.barEditItemPickingAreaSpinEdit.IsFloatValue = false;
            this.barEditItemPickingAreaSpinEdit.Mask.EditMask = "N00";
            this.barEditItemPickingAreaSpinEdit.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.barEditItemPickingAreaSpinEdit.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barEditItemPickingAreaSpinEdit.Name = "barEditItemPickingAreaSpinEdit";
            this.barEditItemPickingAreaSpinEdit.EditValueChanged += new System.EventHandler(this.repositoryItemSpinEdit1_EditValueChanged);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = resources.GetString("barStaticItem1.Caption");
            this.barStaticItem1.Id = 87;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // Item_Tools_CSL_Save
            // 
            this.Item_Tools_CSL_Save.Caption = "Save cross section line as...";
            this.Item_Tools_CSL_Save.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_Tools_CSL_Save.Glyph")));
            this.Item_Tools_CSL_Save.Id = 3;
            this.Item_Tools_CSL_Save.Name = "Item_Tools_CSL_Save";
            this.Item_Tools_CSL_Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_Tools_CSL_Save_ItemClick);
            // 
            // Item_Tools_Edit_ReferencePlane
            // 
            this.Item_Tools_Edit_ReferencePlane.Caption = "Edit Reference Plane";
            this.Item_Tools_Edit_ReferencePlane.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_Tools_Edit_ReferencePlane.Glyph")));
            this.Item_Tools_Edit_ReferencePlane.GroupIndex = 6;
            this.Item_Tools_Edit_ReferencePlane.Id = 74;
            this.Item_Tools_Edit_ReferencePlane.Name = "Item_Tools_Edit_ReferencePlane";
            this.Item_Tools_Edit_ReferencePlane.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_Tools_Edit_ReferencePlane_CheckedChanged);
            // 
            // Item_Rotate
            // 
            this.Item_Rotate.Caption = "Rotate";
            this.Item_Rotate.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_Rotate.Glyph")));
            this.Item_Rotate.Id = 5;
            this.Item_Rotate.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Rotate_0),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Rotate_90),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Rotate_180),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_Rotate_270)});
            this.Item_Rotate.Name = "Item_Rotate";
            // 
            // Item_Rotate_0
            // 
            this.Item_Rotate_0.BindableChecked = true;
            this.Item_Rotate_0.Caption = "0°";
            this.Item_Rotate_0.Checked = true;
            this.Item_Rotate_0.GroupIndex = 7;
            this.Item_Rotate_0.Id = 16;
            this.Item_Rotate_0.Name = "Item_Rotate_0";
            this.Item_Rotate_0.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Rotate0_ItemClick);
            // 
            // Item_Rotate_90
            // 
            this.Item_Rotate_90.Caption = "90°";
            this.Item_Rotate_90.GroupIndex = 7;
            this.Item_Rotate_90.Id = 17;
            this.Item_Rotate_90.Name = "Item_Rotate_90";
            this.Item_Rotate_90.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Rotate90_ItemClick);
            // 
            // Item_Rotate_180
            // 
            this.Item_Rotate_180.Caption = "180°";
            this.Item_Rotate_180.GroupIndex = 7;
            this.Item_Rotate_180.Id = 18;
            this.Item_Rotate_180.Name = "Item_Rotate_180";
            this.Item_Rotate_180.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Rotate180_ItemClick);
            // 
            // Item_Rotate_270
            // 
            this.Item_Rotate_270.Caption = "270°";
            this.Item_Rotate_270.GroupIndex = 7;
            this.Item_Rotate_270.Id = 19;
            this.Item_Rotate_270.Name = "Item_Rotate_270";
            this.Item_Rotate_270.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Rotate270_ItemClick);
            // 
            // Item_Blink
            // 
            this.Item_Blink.Caption = "Identify over- and underexposed areas";
            this.Item_Blink.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_Blink.Glyph")));
            this.Item_Blink.Id = 6;
            this.Item_Blink.Name = "Item_Blink";
            this.Item_Blink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Blink_ItemClick);
            // 
            // Item_DisableSelectedObject
            // 
            this.Item_DisableSelectedObject.Caption = "Disable";
            this.Item_DisableSelectedObject.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_DisableSelectedObject.Glyph")));
            this.Item_DisableSelectedObject.Id = 83;
            this.Item_DisableSelectedObject.Name = "Item_DisableSelectedObject";
            this.Item_DisableSelectedObject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_DisableSelectedObject_ItemClick);
            // 
            // Item_Histogram
            // 
            this.Item_Histogram.Caption = "Show/Hide image histogram";
            this.Item_Histogram.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_Histogram.Glyph")));
            this.Item_Histogram.Id = 7;
            this.Item_Histogram.Name = "Item_Histogram";
            this.Item_Histogram.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Histogram_ItemClick);
            // 
            // Item_BackColor
            // 
            this.Item_BackColor.Caption = "Background Color";
            this.Item_BackColor.Description = "Set background color";
            this.Item_BackColor.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_BackColor.Glyph")));
            this.Item_BackColor.Id = 8;
            this.Item_BackColor.Name = "Item_BackColor";
            this.Item_BackColor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BackgroundColor_ItemClick);
            // 
            // Item_Reset
            // 
            this.Item_Reset.Caption = "Reset view";
            this.Item_Reset.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_Reset.Glyph")));
            this.Item_Reset.Id = 9;
            this.Item_Reset.Name = "Item_Reset";
            this.Item_Reset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Reset_ItemClick);
            // 
            // Item_3D_Options
            // 
            this.Item_3D_Options.AutoFillEditorWidth = false;
            this.Item_3D_Options.Caption = "3D Options";
            this.Item_3D_Options.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Options.Glyph")));
            this.Item_3D_Options.Id = 22;
            this.Item_3D_Options.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Resolution),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Structure),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Texture),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_DepthScale, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_TriangleFilter),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Planes, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Projection),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_FreeCamera),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_FlipVertical)});
            this.Item_3D_Options.Name = "Item_3D_Options";
            // 
            // Item_3D_Options_Resolution
            // 
            this.Item_3D_Options_Resolution.Caption = "Resolution";
            this.Item_3D_Options_Resolution.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Options_Resolution.Glyph")));
            this.Item_3D_Options_Resolution.Id = 30;
            this.Item_3D_Options_Resolution.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Resolution_Low),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Resolution_Medium),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Resolution_High)});
            this.Item_3D_Options_Resolution.Name = "Item_3D_Options_Resolution";
            // 
            // Item_3D_Options_Resolution_Low
            // 
            this.Item_3D_Options_Resolution_Low.Caption = "Low";
            this.Item_3D_Options_Resolution_Low.GroupIndex = 1;
            this.Item_3D_Options_Resolution_Low.Id = 37;
            this.Item_3D_Options_Resolution_Low.Name = "Item_3D_Options_Resolution_Low";
            this.Item_3D_Options_Resolution_Low.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Resolution_Low_CheckedChanged);
            // 
            // Item_3D_Options_Resolution_Medium
            // 
            this.Item_3D_Options_Resolution_Medium.Caption = "Medium";
            this.Item_3D_Options_Resolution_Medium.GroupIndex = 1;
            this.Item_3D_Options_Resolution_Medium.Id = 38;
            this.Item_3D_Options_Resolution_Medium.Name = "Item_3D_Options_Resolution_Medium";
            this.Item_3D_Options_Resolution_Medium.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Resolution_Medium_CheckedChanged);
            // 
            // Item_3D_Options_Resolution_High
            // 
            this.Item_3D_Options_Resolution_High.BindableChecked = true;
            this.Item_3D_Options_Resolution_High.Caption = "High";
            this.Item_3D_Options_Resolution_High.Checked = true;
            this.Item_3D_Options_Resolution_High.GroupIndex = 1;
            this.Item_3D_Options_Resolution_High.Id = 39;
            this.Item_3D_Options_Resolution_High.Name = "Item_3D_Options_Resolution_High";
            this.Item_3D_Options_Resolution_High.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Resolution_High_CheckedChanged);
            // 
            // Item_3D_Options_Structure
            // 
            this.Item_3D_Options_Structure.Caption = "Structure";
            this.Item_3D_Options_Structure.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Options_Structure.Glyph")));
            this.Item_3D_Options_Structure.Id = 31;
            this.Item_3D_Options_Structure.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Structure_Surface),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Structure_Lines),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Structure_Points)});
            this.Item_3D_Options_Structure.Name = "Item_3D_Options_Structure";
            // 
            // Item_3D_Options_Structure_Surface
            // 
            this.Item_3D_Options_Structure_Surface.BindableChecked = true;
            this.Item_3D_Options_Structure_Surface.Caption = "Surface";
            this.Item_3D_Options_Structure_Surface.Checked = true;
            this.Item_3D_Options_Structure_Surface.GroupIndex = 2;
            this.Item_3D_Options_Structure_Surface.Id = 40;
            this.Item_3D_Options_Structure_Surface.Name = "Item_3D_Options_Structure_Surface";
            this.Item_3D_Options_Structure_Surface.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Structure_Surface_CheckedChanged);
            // 
            // Item_3D_Options_Structure_Lines
            // 
            this.Item_3D_Options_Structure_Lines.Caption = "Lines";
            this.Item_3D_Options_Structure_Lines.GroupIndex = 2;
            this.Item_3D_Options_Structure_Lines.Id = 41;
            this.Item_3D_Options_Structure_Lines.Name = "Item_3D_Options_Structure_Lines";
            this.Item_3D_Options_Structure_Lines.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Structure_Lines_CheckedChanged);
            // 
            // Item_3D_Options_Structure_Points
            // 
            this.Item_3D_Options_Structure_Points.Caption = "Points";
            this.Item_3D_Options_Structure_Points.GroupIndex = 2;
            this.Item_3D_Options_Structure_Points.Id = 42;
            this.Item_3D_Options_Structure_Points.Name = "Item_3D_Options_Structure_Points";
            this.Item_3D_Options_Structure_Points.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Structure_Points_CheckedChanged);
            // 
            // Item_3D_Options_Texture
            // 
            this.Item_3D_Options_Texture.Caption = "Texture";
            this.Item_3D_Options_Texture.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Options_Texture.Glyph")));
            this.Item_3D_Options_Texture.Id = 33;
            this.Item_3D_Options_Texture.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Texture_Isodepth),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Texture_Focus),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Texture_Toggle, true)});
            this.Item_3D_Options_Texture.Name = "Item_3D_Options_Texture";
            // 
            // Item_3D_Options_Texture_Isodepth
            // 
            this.Item_3D_Options_Texture_Isodepth.Caption = "Isodepth";
            this.Item_3D_Options_Texture_Isodepth.GroupIndex = 3;
            this.Item_3D_Options_Texture_Isodepth.Id = 43;
            this.Item_3D_Options_Texture_Isodepth.Name = "Item_3D_Options_Texture_Isodepth";
            this.Item_3D_Options_Texture_Isodepth.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Texture_Isodepth_CheckedChanged);
            // 
            // Item_3D_Options_Texture_Focus
            // 
            this.Item_3D_Options_Texture_Focus.BindableChecked = true;
            this.Item_3D_Options_Texture_Focus.Caption = "Focus Image";
            this.Item_3D_Options_Texture_Focus.Checked = true;
            this.Item_3D_Options_Texture_Focus.GroupIndex = 3;
            this.Item_3D_Options_Texture_Focus.Id = 44;
            this.Item_3D_Options_Texture_Focus.Name = "Item_3D_Options_Texture_Focus";
            this.Item_3D_Options_Texture_Focus.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Texture_Focus_CheckedChanged);
            // 
            // Item_3D_Options_Texture_Toggle
            // 
            this.Item_3D_Options_Texture_Toggle.Caption = "Toggle Texture Type";
            this.Item_3D_Options_Texture_Toggle.Id = 45;
            this.Item_3D_Options_Texture_Toggle.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control))));
            this.Item_3D_Options_Texture_Toggle.Name = "Item_3D_Options_Texture_Toggle";
            this.Item_3D_Options_Texture_Toggle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Texture_Toggle_ItemClick);
            // 
            // Item_3D_Options_DepthScale
            // 
            this.Item_3D_Options_DepthScale.Caption = "Depth Scale";
            this.Item_3D_Options_DepthScale.Edit = this.Item_3D_Options_DepthScaleTrackBar;
            this.Item_3D_Options_DepthScale.EditValue = "100";
            this.Item_3D_Options_DepthScale.EditWidth = 150;
            this.Item_3D_Options_DepthScale.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Options_DepthScale.Glyph")));
            this.Item_3D_Options_DepthScale.Id = 36;
            this.Item_3D_Options_DepthScale.Name = "Item_3D_Options_DepthScale";
            this.Item_3D_Options_DepthScale.EditValueChanged += new System.EventHandler(this.Item_3D_Options_DepthScale_EditValueChanged);
            // 
            // Item_3D_Options_DepthScaleTrackBar
            // 
            this.Item_3D_Options_DepthScaleTrackBar.AllowFocused = false;
            this.Item_3D_Options_DepthScaleTrackBar.AutoSize = false;
            this.Item_3D_Options_DepthScaleTrackBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.Item_3D_Options_DepthScaleTrackBar.LabelAppearance.Options.UseTextOptions = true;
            this.Item_3D_Options_DepthScaleTrackBar.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Item_3D_Options_DepthScaleTrackBar.Maximum = 200;
            this.Item_3D_Options_DepthScaleTrackBar.Name = "Item_3D_Options_DepthScaleTrackBar";
            this.Item_3D_Options_DepthScaleTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // Item_3D_Options_TriangleFilter
            // 
            this.Item_3D_Options_TriangleFilter.Caption = "Triangle Filter";
            this.Item_3D_Options_TriangleFilter.Edit = this.Item_3D_Options_TriangleFilterTrackBar;
            this.Item_3D_Options_TriangleFilter.EditWidth = 150;
            this.Item_3D_Options_TriangleFilter.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Options_TriangleFilter.Glyph")));
            this.Item_3D_Options_TriangleFilter.Id = 90;
            this.Item_3D_Options_TriangleFilter.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Options_TriangleFilter.LargeGlyph")));
            this.Item_3D_Options_TriangleFilter.Name = "Item_3D_Options_TriangleFilter";
            toolTipTitleItem6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipTitleItem6.Appearance.Options.UseImage = true;
            toolTipTitleItem6.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem1.Image")));
            toolTipTitleItem6.Text = "Triangle Filter";
            toolTipItem39.LeftIndent = 6;
            toolTipItem39.Text = "Filters triangles in the 3D surface view that are larger than the given percentage" +
    " value of the min-max-coloring-range.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem39);
            this.Item_3D_Options_TriangleFilter.SuperTip = superToolTip6;
            this.Item_3D_Options_TriangleFilter.EditValueChanged += new System.EventHandler(this.Item_3D_Options_TriangleFilter_EditValueChanged);
            // 
            // Item_3D_Options_TriangleFilterTrackBar
            // 
            this.Item_3D_Options_TriangleFilterTrackBar.AllowFocused = false;
            this.Item_3D_Options_TriangleFilterTrackBar.AutoSize = false;
            this.Item_3D_Options_TriangleFilterTrackBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.Item_3D_Options_TriangleFilterTrackBar.LabelAppearance.Options.UseTextOptions = true;
            this.Item_3D_Options_TriangleFilterTrackBar.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Item_3D_Options_TriangleFilterTrackBar.Maximum = 100;
            this.Item_3D_Options_TriangleFilterTrackBar.Name = "Item_3D_Options_TriangleFilterTrackBar";
            this.Item_3D_Options_TriangleFilterTrackBar.ShowValueToolTip = true;
            this.Item_3D_Options_TriangleFilterTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.Item_3D_Options_TriangleFilterTrackBar.BeforeShowValueToolTip += new DevExpress.XtraEditors.TrackBarValueToolTipEventHandler(this.Item_3D_Options_TriangleFilterTrackBar_BeforeShowValueToolTip);
            // 
            // Item_3D_Options_Planes
            // 
            this.Item_3D_Options_Planes.Caption = "Planes";
            this.Item_3D_Options_Planes.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Options_Planes.Glyph")));
            this.Item_3D_Options_Planes.Id = 34;
            this.Item_3D_Options_Planes.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Planes_Focus),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Planes_Depth),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Planes_Reference)});
            this.Item_3D_Options_Planes.Name = "Item_3D_Options_Planes";
            // 
            // Item_3D_Options_Planes_Focus
            // 
            this.Item_3D_Options_Planes_Focus.Caption = "Focus";
            this.Item_3D_Options_Planes_Focus.Id = 46;
            this.Item_3D_Options_Planes_Focus.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control))));
            this.Item_3D_Options_Planes_Focus.Name = "Item_3D_Options_Planes_Focus";
            this.Item_3D_Options_Planes_Focus.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Planes_Focus_CheckedChanged);
            // 
            // Item_3D_Options_Planes_Depth
            // 
            this.Item_3D_Options_Planes_Depth.Caption = "Depth";
            this.Item_3D_Options_Planes_Depth.Id = 47;
            this.Item_3D_Options_Planes_Depth.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control))));
            this.Item_3D_Options_Planes_Depth.Name = "Item_3D_Options_Planes_Depth";
            this.Item_3D_Options_Planes_Depth.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Planes_Depth_CheckedChanged);
            // 
            // Item_3D_Options_Planes_Reference
            // 
            this.Item_3D_Options_Planes_Reference.BindableChecked = true;
            this.Item_3D_Options_Planes_Reference.Caption = "Reference";
            this.Item_3D_Options_Planes_Reference.Checked = true;
            this.Item_3D_Options_Planes_Reference.Id = 73;
            this.Item_3D_Options_Planes_Reference.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control))));
            this.Item_3D_Options_Planes_Reference.Name = "Item_3D_Options_Planes_Reference";
            this.Item_3D_Options_Planes_Reference.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Planes_Reference_CheckedChanged);
            // 
            // Item_3D_Options_Projection
            // 
            this.Item_3D_Options_Projection.Caption = "Projection";
            this.Item_3D_Options_Projection.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Options_Projection.Glyph")));
            this.Item_3D_Options_Projection.Id = 35;
            this.Item_3D_Options_Projection.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Projection_Perspective),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Projection_Orthographic)});
            this.Item_3D_Options_Projection.Name = "Item_3D_Options_Projection";
            // 
            // Item_3D_Options_Projection_Perspective
            // 
            this.Item_3D_Options_Projection_Perspective.BindableChecked = true;
            this.Item_3D_Options_Projection_Perspective.Caption = "Perspective";
            this.Item_3D_Options_Projection_Perspective.Checked = true;
            this.Item_3D_Options_Projection_Perspective.GroupIndex = 4;
            this.Item_3D_Options_Projection_Perspective.Id = 48;
            this.Item_3D_Options_Projection_Perspective.Name = "Item_3D_Options_Projection_Perspective";
            this.Item_3D_Options_Projection_Perspective.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Projection_Perspective_CheckedChanged);
            // 
            // Item_3D_Options_Projection_Orthographic
            // 
            this.Item_3D_Options_Projection_Orthographic.Caption = "Orthographic";
            this.Item_3D_Options_Projection_Orthographic.GroupIndex = 4;
            this.Item_3D_Options_Projection_Orthographic.Id = 49;
            this.Item_3D_Options_Projection_Orthographic.Name = "Item_3D_Options_Projection_Orthographic";
            this.Item_3D_Options_Projection_Orthographic.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_Projection_Orthographic_CheckedChanged);
            // 
            // Item_3D_Options_FreeCamera
            // 
            this.Item_3D_Options_FreeCamera.Caption = "Free Camera";
            this.Item_3D_Options_FreeCamera.Id = 82;
            this.Item_3D_Options_FreeCamera.Name = "Item_3D_Options_FreeCamera";
            this.Item_3D_Options_FreeCamera.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_FreeCamera_CheckedChanged);
            // 
            // Item_3D_Options_FlipVertical
            // 
            this.Item_3D_Options_FlipVertical.Caption = "Flip Vertical";
            this.Item_3D_Options_FlipVertical.Id = 89;
            this.Item_3D_Options_FlipVertical.Name = "Item_3D_Options_FlipVertical";
            this.Item_3D_Options_FlipVertical.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Options_FlipVertical_CheckedChanged);
            // 
            // Item_3D_Capture
            // 
            this.Item_3D_Capture.Caption = "Saves 3D view to a file";
            this.Item_3D_Capture.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Capture.Glyph")));
            this.Item_3D_Capture.Id = 23;
            this.Item_3D_Capture.Name = "Item_3D_Capture";
            this.Item_3D_Capture.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Capture_ItemClick);
            // 
            // Item_3D_Animation
            // 
            this.Item_3D_Animation.Caption = "3D Animation";
            this.Item_3D_Animation.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Animation.Glyph")));
            this.Item_3D_Animation.Id = 24;
            this.Item_3D_Animation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Animation_PingPong),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Animation_360),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Animation_Continuous),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Animation_HalfSphere)});
            this.Item_3D_Animation.Name = "Item_3D_Animation";
            // 
            // Item_3D_Animation_PingPong
            // 
            this.Item_3D_Animation_PingPong.BindableChecked = true;
            this.Item_3D_Animation_PingPong.Caption = "Ping-Pong Animation";
            this.Item_3D_Animation_PingPong.Checked = true;
            this.Item_3D_Animation_PingPong.GroupIndex = 8;
            this.Item_3D_Animation_PingPong.Id = 50;
            this.Item_3D_Animation_PingPong.Name = "Item_3D_Animation_PingPong";
            this.Item_3D_Animation_PingPong.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Animation_PingPong_CheckedChanged);
            // 
            // Item_3D_Animation_360
            // 
            this.Item_3D_Animation_360.Caption = "360° Rotation";
            this.Item_3D_Animation_360.GroupIndex = 8;
            this.Item_3D_Animation_360.Id = 51;
            this.Item_3D_Animation_360.Name = "Item_3D_Animation_360";
            this.Item_3D_Animation_360.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Animation_360_CheckedChanged);
            // 
            // Item_3D_Animation_Continuous
            // 
            this.Item_3D_Animation_Continuous.Caption = "Continuous Rotation";
            this.Item_3D_Animation_Continuous.GroupIndex = 8;
            this.Item_3D_Animation_Continuous.Id = 52;
            this.Item_3D_Animation_Continuous.Name = "Item_3D_Animation_Continuous";
            this.Item_3D_Animation_Continuous.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Animation_Continuous_CheckedChanged);
            // 
            // Item_3D_Animation_HalfSphere
            // 
            this.Item_3D_Animation_HalfSphere.Caption = "Half-Sphere";
            this.Item_3D_Animation_HalfSphere.GroupIndex = 8;
            this.Item_3D_Animation_HalfSphere.Id = 53;
            this.Item_3D_Animation_HalfSphere.Name = "Item_3D_Animation_HalfSphere";
            this.Item_3D_Animation_HalfSphere.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Animation_HalfSphere_CheckedChanged);
            // 
            // Item_3D_Animation_Start
            // 
            this.Item_3D_Animation_Start.Caption = "Start Animation";
            this.Item_3D_Animation_Start.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Animation_Start.Glyph")));
            this.Item_3D_Animation_Start.Id = 25;
            this.Item_3D_Animation_Start.Name = "Item_3D_Animation_Start";
            this.Item_3D_Animation_Start.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Animation_Start_ItemClick);
            // 
            // Item_3D_Animation_Record
            // 
            this.Item_3D_Animation_Record.Caption = "Start && Record Animation";
            this.Item_3D_Animation_Record.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Animation_Record.Glyph")));
            this.Item_3D_Animation_Record.Id = 26;
            this.Item_3D_Animation_Record.Name = "Item_3D_Animation_Record";
            this.Item_3D_Animation_Record.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.Item_3D_Animation_Record.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Animation_Record_ItemClick);
            // 
            // Item_3D_Animation_Stop
            // 
            this.Item_3D_Animation_Stop.Caption = "Stop Animation";
            this.Item_3D_Animation_Stop.Glyph = ((System.Drawing.Image)(resources.GetObject("Item_3D_Animation_Stop.Glyph")));
            this.Item_3D_Animation_Stop.Id = 27;
            this.Item_3D_Animation_Stop.Name = "Item_3D_Animation_Stop";
            this.Item_3D_Animation_Stop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Item_3D_Animation_Stop_ItemClick);
            // 
            // Item_3D_Animation_Progress
            // 
            this.Item_3D_Animation_Progress.Caption = "Progress";
            this.Item_3D_Animation_Progress.Edit = this.Item_3D_Animation_ProgressBar;
            this.Item_3D_Animation_Progress.EditWidth = 73;
            this.Item_3D_Animation_Progress.Id = 28;
            this.Item_3D_Animation_Progress.Name = "Item_3D_Animation_Progress";
            this.Item_3D_Animation_Progress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // Item_3D_Animation_ProgressBar
            // 
            this.Item_3D_Animation_ProgressBar.Name = "Item_3D_Animation_ProgressBar";
            // 
            // Item_3D_Animation_Info
            // 
            this.Item_3D_Animation_Info.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.Item_3D_Animation_Info.Caption = "Info";
            this.Item_3D_Animation_Info.Id = 29;
            this.Item_3D_Animation_Info.Name = "Item_3D_Animation_Info";
            this.Item_3D_Animation_Info.TextAlignment = System.Drawing.StringAlignment.Near;
            this.Item_3D_Animation_Info.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(1328, 28);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1328, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 40);
            this.barDockControlBottom.Size = new System.Drawing.Size(1328, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 40);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1328, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 40);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Far, Collimation and Near Plane";
            this.barSubItem3.Id = 55;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Collimation Plane";
            this.barSubItem4.Id = 56;
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barSubItem5
            // 
            this.barSubItem5.Caption = "Far Plane";
            this.barSubItem5.Id = 57;
            this.barSubItem5.Name = "barSubItem5";
            // 
            // barCheckItem2
            // 
            this.barCheckItem2.Caption = "barCheckItem2";
            this.barCheckItem2.Id = 60;
            this.barCheckItem2.Name = "barCheckItem2";
            // 
            // barSubItem6
            // 
            this.barSubItem6.Caption = "Reference Plane";
            this.barSubItem6.Id = 63;
            this.barSubItem6.Name = "barSubItem6";
            // 
            // guiTrackBarReferencePosition
            // 
            this.guiTrackBarReferencePosition.Edit = null;
            this.guiTrackBarReferencePosition.Id = 72;
            this.guiTrackBarReferencePosition.Name = "guiTrackBarReferencePosition";
            // 
            // barHeaderItem1
            // 
            this.barHeaderItem1.Caption = "Reference Plane";
            this.barHeaderItem1.Id = 66;
            this.barHeaderItem1.Name = "barHeaderItem1";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "3D Options";
            this.barSubItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItem1.Glyph")));
            this.barSubItem1.Id = 22;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Resolution),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Structure),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Texture),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Planes, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Item_3D_Options_Projection)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.standaloneBarDockControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(610, 100, 609, 519);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1328, 28);
            this.layoutControl1.TabIndex = 5;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1328, 28);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.standaloneBarDockControl1;
            this.layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(1328, 28);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // CluToolbar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CluToolbar";
            this.Size = new System.Drawing.Size(1328, 40);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barEditItemPickingAreaSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Item_3D_Options_DepthScaleTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Item_3D_Options_TriangleFilterTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Item_3D_Animation_ProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
        /// <summary>
        /// Signature for ActionFired. The single EAction tells the subscriber which command ran or
        /// which setting to read again.
        /// </summary>
        public delegate void ActionFiredHandler(Jalrono.Net.App.CluToolbar.EAction eAction);
        /// <summary>
        /// Signature for FeatureEnabled: the feature and its new on or off state.
        /// </summary>
        public delegate void FeatureEnabledHandler(Jalrono.Net.App.CluToolbar.EFeature eFeature, bool bEnabled);
        public delegate void ReferencePositionChangedHandler(double dReferencePosition);
        /// <summary>
        /// Signature for ToolChanged. It carries no arguments, so subscribers read ActiveTool to
        /// learn the new tool.
        /// </summary>
        public delegate void ToolChangedHandler();
    }
}
