/*
 * Implements a one-row numeric slider control: a caption on the left, a track between two step
 * buttons, and the formatted value on the right, all centered on y = 10 inside a fixed 20-pixel
 * height. Values are kept as decimals. Property setters clamp them, then call UpdateValueString to
 * rebuild and measure the text, _UpdateRectangles to lay out the parts from the control width, and
 * _UpdateSliderAndRefresh to place the thumb; each step reads what the one before it computed.
 * Mouse clicks, the repeat timer and thumb dragging all funnel into _ChangeValueWithEvent, which
 * raises ValueChanging and ValueChanged around the Value setter. Between BeginInit and EndInit,
 * setters only store values, and EndInit runs the three update steps once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;

namespace Jalrono.Net.GUI
{
    using Image = System.Drawing.Image;
    using Math = System.Math;
    /// <summary>
    /// Represents a special user input GUI element, mainly used to
    /// adjust Double values within a minimum / maximum range.
    /// </summary>
    [ DefaultProperty( "Caption" )     ]
    [ DefaultEvent( "ValueChanged" )   ]
    [ Designer( typeof( ParamSliderDesigner ) ) ]
    public class ParamSlider : XtraUserControl, ISupportInitialize
    {
        /// <summary>
        /// Implements a method used by the Value property upon value changing.
        /// </summary>
        /// <param name="decNewValue">New value to set</param>
        /// <param name="eChangeSender">Indicates whether the new value is set
        /// by</param>
        public delegate void ValueChangingHandler( ref decimal decNewValue, EChangeSender eChangeSender );

        /// <summary>
        /// Raised when the slider value begins changing by user interface.
        /// </summary>
        public event ValueChangingHandler ValueChanging;

        /// <summary>
        /// Raised when the slider value has changed by user interface.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Height the control is forced to in the constructor and in OnResize; the layout code
        /// centers each part on y = 10, which is half of this.
        /// </summary>
        private static int sm_iFixedHeight = 20;

        private string m_sCap;
        private Decimal m_decValue;
        /// <summary>
        /// Copy of the value given while initializing or through Init; this class only ever writes
        /// it.
        /// </summary>
        private Decimal m_decInitValue;
        private Decimal m_decMaximum;
        /// <summary>
        /// The sliding bounds form an inner range inside Minimum..Maximum. User changes are clamped
        /// to them only when UseSlidingExtremum is true, and OnPaint marks them on the track.
        /// </summary>
        private Decimal m_decSlidingMaximum;
        private Decimal m_decMinimum;
        private Decimal m_decSlidingMinimum;
        private Decimal m_decStep;
        private string m_sUnit;
        /// <summary>
        /// Number of digits after the decimal point, used by both the Default and the Percent value
        /// strings through the F format specifier.
        /// </summary>
        private UInt32 m_uDecimalPlaces;
        private string m_sTooltipText;
        private bool m_bUseSlidingExtremum;
        private Font m_xCapFont;
        /// <summary>
        /// Text sizes are measured once, when the text changes, and then reused by layout, painting
        /// and caption hit testing.
        /// </summary>
        private Size m_xCapFontSize;
        /// <summary>
        /// Display string built by UpdateValueString and drawn at the right end of the control.
        /// </summary>
        private string m_sVal;
        private Font m_xValFont;
        private Size m_xValFontSize;
        private Rectangle m_xRectCaption;
        /// <summary>
        /// The button rectangles take the size of the loaded button images and are positioned by
        /// _UpdateRectangles.
        /// </summary>
        private Rectangle m_xRectLButton;
        private Rectangle m_xRectRButton;
        private Rectangle m_xRectValue;
        private Point m_xCapFontPos;
        private Point m_xValFontPos;
        /// <summary>
        /// End points of the track line. The thumb's left edge moves between m_xPosLine1.X and
        /// m_xPosLine2.X minus the thumb width.
        /// </summary>
        private PointF m_xPosLine1;
        private PointF m_xPosLine2;
        private Rectangle m_xRectSlider;
        /// <summary>
        /// Hover and press flags choose which image each part shows in OnPaint. The press flags
        /// also govern the repeat timer.
        /// </summary>
        private bool m_bOverLButton;
        private bool m_bOverRButton;
        private bool m_bOverSlider;
        private bool m_bOverCaption;
        private bool m_bPressLButton;
        private bool m_bPressRButton;
        /// <summary>
        /// While dragging, the thumb follows how far the cursor has moved in screen X since the
        /// press, using the two start positions below.
        /// </summary>
        private bool m_bIsDragging;
        private int m_iStartXScreen;
        private int m_iStartXSlider;
        /// <summary>
        /// Stays false until the constructor finishes, so resize events raised while fields and
        /// images are still unset skip layout.
        /// </summary>
        private bool m_bIsInitialized;
        private bool m_bIsMouseOver;
        /// <summary>
        /// True between BeginInit and EndInit. In that window, setters store raw values without
        /// clamping or layout.
        /// </summary>
        private bool m_bIsInitializing;
        private EValueStringType m_eValueStringType;
        private EValueScale m_eValueScale;
        /// <summary>
        /// Exponent for EValueScale.Exponential. The thumb position is fraction raised to
        /// m_fExpFactor, and dragging reverses this with the power 1/m_fExpFactor.
        /// </summary>
        private float m_fExpFactor;
        private Func<decimal, string> m_xValueFormatter;

        /// <summary>
        /// Button images are static and shared by every instance. The constructor loads them only
        /// while sm_xImgLButton is still null.
        /// </summary>
        private static Image sm_xImgLButton;
        private static Image sm_xImgLButtonPress;
        private static Image sm_xImgLButtonOver;
        private static Image sm_xImgRButton;
        private static Image sm_xImgRButtonPress;
        private static Image sm_xImgRButtonOver;
        /// <summary>
        /// Thumb bitmaps: sm_xSliderImageHigh is drawn while the pointer hovers over the thumb,
        /// sm_xSliderImageBlue otherwise.
        /// </summary>
        private static Bitmap sm_xSliderImageBlue;
        private static Bitmap sm_xSliderImageHigh;

        private System.Windows.Forms.ToolTip guiToolTip;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Repeat timer for a held step button. Its Tag carries the signed increment, and its
        /// Interval shrinks on each tick.
        /// </summary>
        private System.Windows.Forms.Timer guiTimerClick;

        /// <summary>
        /// Called around designer-generated property assignments. From here until EndInit, the
        /// setters skip clamping and layout.
        /// </summary>
        public void BeginInit()
        {
            m_bIsInitializing = true;
        }

        public void EndInit()
        {   
            m_bIsInitializing = false;

            // Rebuilds text, layout and thumb position once from the values stored during
            // initialization, in the same order the constructor uses.
            UpdateValueString();
            _UpdateRectangles();
            _UpdateSliderAndRefresh();
        }

        /// <summary>
        /// Constructs a ParamSlider
        /// </summary>
        public ParamSlider()
        {
            // Constructor is same for designtime and runtime
            InitializeComponent();

            // Set styles first, determining the design-time appearance
            this.SetStyle( ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.FixedHeight | 
                ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.OptimizedDoubleBuffer, true);

            // Single clicks raise OnMouseClick, which applies one Step per click on a step button;
            // standard double-click handling is switched off.
            this.SetStyle( ControlStyles.StandardClick , true );
            this.SetStyle( ControlStyles.StandardDoubleClick , false );
            
            // Setting Height here raises OnResize before m_bIsInitialized is set, so that override
            // skips layout at this point.
            this.Height = sm_iFixedHeight;

            m_bIsInitializing = false;

            // Evil hack:
            m_xValueFormatter = null;

            m_fExpFactor = 2f; // Default value.

            // Keeps the tooltip open for as long as the pointer stays on the caption or thumb.
            // OnMouseMove sets and clears its text.
            guiToolTip.AutoPopDelay = Int32.MaxValue;

            // Design time and Runtime needs this because sized by designer, not constructor
            if( sm_xImgLButton == null )
            {
                // The images must be loaded before the first property setter below, because the
                // Caption setter already calls _UpdateRectangles, which reads their sizes.
                ResourceManager xRes = new ResourceManager(
                    "Jalrono.NET.GUI.Icons",
                    System.Reflection.Assembly.GetExecutingAssembly());

                sm_xImgLButton        = ( Image ) xRes.GetObject( "slide_leftleft" );
                sm_xImgLButtonPress   = ( Image ) xRes.GetObject( "slide_leftleft_press" );
                sm_xImgLButtonOver    = ( Image ) xRes.GetObject( "slide_leftleft_over" );

                sm_xImgRButton        = ( Image ) xRes.GetObject( "slide_rightright" );
                sm_xImgRButtonPress   = ( Image ) xRes.GetObject( "slide_rightright_press" );
                sm_xImgRButtonOver    = ( Image ) xRes.GetObject( "slide_rightright_over" );
            }

            // The thumb is 16 by 8 and centered on y = 10. Its X here reads the track start before
            // it is computed, so _UpdateSliderAndRefresh replaces it.
            m_xRectSlider.Size = new Size( 16, 8 );
            m_xRectSlider.X    = ( int ) m_xPosLine1.X;
            m_xRectSlider.Y    = 10 - m_xRectSlider.Height / 2;

            // Redraws both thumb bitmaps into the static fields each time a control is
            // constructed.
            _SetSliderGraphic();

            // Set Default Values
            Caption        = "Param Caption";
            DecimalPlaces  = 2;
            Unit           = "";
            // Step is set before the bounds because the Maximum and Minimum setters keep at least
            // one Step between them. Maximum becomes max(100, 0 + 0.5) = 100, then Minimum becomes
            // min(0, 100 - 0.5) = 0.
            Step           = Convert.ToDecimal( 0.5  );
            Maximum        = Convert.ToDecimal( 100  );
            SlidingMaximum = Maximum;
            Minimum        = Convert.ToDecimal( 0    );
            SlidingMinimum = Minimum;
            // Value comes last so it is clamped against the final bounds; 50 lies inside 0..100
            // and is kept.
            Value          = Convert.ToDecimal( 50   );
            ToolTipText    = "";
            ValueStringType = EValueStringType.Default;
            m_bUseSlidingExtremum = false;

            // From here on, OnResize re-lays out the control.
            m_bIsInitialized = true;

            // Runs the three update steps again so layout uses the final caption, value text and
            // width.
            UpdateValueString();
            _UpdateRectangles();
            _UpdateSliderAndRefresh();
        }

        /// <summary>
        /// Value of the control.
        /// </summary>
        [ Category( "Dorbemex" ), DefaultValue( typeof( Decimal ), "50.0" ), RefreshProperties( RefreshProperties.Repaint ) ]
        public Decimal Value
        {
            get { return m_decValue; }
            set
            {
                if ( !m_bIsInitializing )
                {
                    // Clamps into Minimum..Maximum, not the sliding bounds; for example, 120 with
                    // bounds 0..100 becomes 100. The sliding bounds are applied earlier, in
                    // _ChangeValueWithEvent.
                    Decimal decValue = Math.Min( Math.Max( value, m_decMinimum ), m_decMaximum );

                    m_decValue = decValue;

                    UpdateValueString();
                    // Layout does not depend on the value, so only the string and the thumb are
                    // refreshed.
                    _UpdateSliderAndRefresh();
                }
                else
                {
                    // While initializing, the raw value is stored unclamped and also kept in
                    // m_decInitValue.
                    m_decValue = value;
                    m_decInitValue = value;
                }
            }
        }

        /// <summary>
        /// Maximum of the control. The Maximum value permitted.
        /// </summary>
        [ Category( "Dorbemex" ), DefaultValue( typeof( Decimal ), "100.0" ), RefreshProperties( RefreshProperties.Repaint ) ]
        public Decimal Maximum
        {
            get { return m_decMaximum; }
            set
            {
                if ( !m_bIsInitializing )
                {
                    // Keeps Maximum at least one Step above Minimum, which keeps the divisor in
                    // _UpdateSliderAndRefresh nonzero. With Minimum 0 and Step 0.5, assigning 0.2
                    // stores 0.5.
                    Decimal decMax = Math.Max( value, m_decMinimum + m_decStep );
                    m_decMaximum = decMax;

                    // A Value above the new Maximum is lowered directly through the field,
                    // bypassing the Value setter, so no events are raised.
                    if ( m_decValue > m_decMaximum )
                    {
                        m_decValue = m_decMaximum;
                        UpdateValueString();
                        _UpdateRectangles();
                    }

                    _UpdateSliderAndRefresh();
                }
                else
                {
                    m_decMaximum = value;
                }
            }
        }

        /// <summary>
        /// Minimum of the control. The Minimum value permitted.
        /// </summary>
        [ Category( "Dorbemex" ), DefaultValue( typeof( Decimal ), "0.0" ), RefreshProperties( RefreshProperties.Repaint ) ]
        public Decimal Minimum
        {
            get { return m_decMinimum; }
            set
            {
                if ( !m_bIsInitializing )
                {
                    // Mirrors Maximum: Minimum stays at least one Step below Maximum. With Maximum
                    // 100 and Step 0.5, assigning 100 stores 99.5.
                    Decimal decMin = Math.Min( value, m_decMaximum - m_decStep );
                    m_decMinimum = decMin;

                    if ( m_decValue < m_decMinimum )
                    {
                        m_decValue = m_decMinimum;
                        UpdateValueString();
                        _UpdateRectangles();
                    }

                    _UpdateSliderAndRefresh();
                }
                else
                {
                    m_decMinimum = value;
                }
            }
        }

        /// <summary>
        /// Sliding maximum of the control. The SlidingMaximum value permitted.
        /// </summary>
        [ Category( "Dorbemex" ), DefaultValue( typeof( Decimal ), "100.0" ), RefreshProperties( RefreshProperties.Repaint ) ]
        public Decimal SlidingMaximum
        {
            get { return m_decSlidingMaximum; }
            set
            {
                if ( !m_bIsInitializing )
                {
                    // Bounded below by Minimum + Step like Maximum, but not bounded by Maximum
                    // itself.
                    Decimal decMax = Math.Max( value, m_decMinimum + m_decStep );
                    m_decSlidingMaximum = decMax;

                    // Value is pulled into the sliding range even when UseSlidingExtremum is
                    // false.
                    if ( m_decValue > m_decSlidingMaximum )
                    {
                        m_decValue = m_decSlidingMaximum;
                        UpdateValueString();
                        _UpdateRectangles();
                    }

                    _UpdateSliderAndRefresh();
                }
                else
                {
                    m_decSlidingMaximum = value;
                }
            }
        }

        /// <summary>
        /// Sliding minimum of the control. The SlidingMinimum value permitted.
        /// </summary>
        [ Category( "Dorbemex" ), DefaultValue( typeof( Decimal ), "0.0" ), RefreshProperties( RefreshProperties.Repaint ) ]
        public Decimal SlidingMinimum
        {
            get { return m_decSlidingMinimum; }
            set
            {
                if ( !m_bIsInitializing )
                {
                    // Bounded above by Maximum - Step like Minimum, but not bounded below by
                    // Minimum.
                    Decimal decMin = Math.Min( value, m_decMaximum - m_decStep );
                    m_decSlidingMinimum = decMin;

                    if ( m_decValue < m_decSlidingMinimum )
                    {
                        m_decValue = m_decSlidingMinimum;
                        UpdateValueString();
                        _UpdateRectangles();
                    }

                    _UpdateSliderAndRefresh();
                }
                else
                {
                    m_decSlidingMinimum = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether slide is limited between the SlidingMinimum and
        /// SlidingMaximum values.
        /// </summary>
        [ Category( "Dorbemex" ), DefaultValue( false ), RefreshProperties( RefreshProperties.Repaint ) ]
        public bool UseSlidingExtremum
        {
            get { return m_bUseSlidingExtremum; }
            set
            {
                // Only triggers a repaint, because the flag affects the drawing of the range ticks
                // and later user changes; the current Value is not re-clamped.
                m_bUseSlidingExtremum = value;

                if ( !m_bIsInitializing )
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicates the increment/decrement value which is applied when use the buttons
        /// </summary>
        [ Category( "Dorbemex" ), DefaultValue( typeof( Decimal ), "0.5" ), RefreshProperties( RefreshProperties.Repaint ) ]
        public Decimal Step
        {
            get { return m_decStep; }
            set
            {
                const float fZERO     = 0.0f;
                Decimal decZERO    = Convert.ToDecimal( fZERO    );

                // Zero and negative steps are rejected because drag snapping divides by Step and
                // the bound setters keep a gap of one Step. The check applies even between
                // BeginInit and EndInit.
                if ( value <= decZERO )
                {
                    throw new ArgumentException( "Step has to be positive." );
                }

                m_decStep = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption of the control.
        /// </summary>
        [ Category( "Dorbemex" ) ]
        [ RefreshProperties( RefreshProperties.Repaint ) ]
        public string Caption
        {
            get { return m_sCap; }
            set
            {
                m_sCap = value;
                
                // A new font object is created on every assignment. The measured size drives both
                // the caption's truncation in OnPaint and the hover area for the tooltip.
                Font xCapFont = new Font("Segoe UI", 8.25F );
                m_xCapFont = xCapFont;
                Size xTextSize = TextRenderer.MeasureText( CreateGraphics(), m_sCap, xCapFont );
                m_xCapFontSize = xTextSize;
                // The caption also becomes the tooltip title.
                guiToolTip.ToolTipTitle = value;

                // An empty caption measures zero width, which makes _UpdateRectangles start the
                // left button at x = 0.
                if ( !m_bIsInitializing ) _UpdateRectangles();
            }
        }

        /// <summary>
        /// Gets or sets the number of decimal places of the value.
        /// </summary>
        [ Category( "Dorbemex" ) ]
        [ RefreshProperties( RefreshProperties.Repaint ) ]
        [ DefaultValue( typeof( UInt32 ), "2" ) ]
        public UInt32 DecimalPlaces
        {
            get { return m_uDecimalPlaces; }
            set
            {
                m_uDecimalPlaces = value;

                if ( !m_bIsInitializing )
                {
                    // Reformats the value string with the new digit count and re-lays out the
                    // control.
                    UpdateValueString();
                    _UpdateRectangles();
                    Invalidate();
                }
            }
        }

        
        /// <summary>
        /// Gets or sets the unit of the control.
        /// </summary>
        [ Category( "Dorbemex" ) ]
        [ RefreshProperties( RefreshProperties.Repaint ) ]
        [ DefaultValue( "" ) ]
        public string Unit
        {
            get { return m_sUnit; }
            set
            {
                m_sUnit = value;


                if ( !m_bIsInitializing )
                {
                    // The unit only affects the Default value string; Percent and Custom ignore
                    // it.
                    UpdateValueString();
                    _UpdateRectangles();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the tooltip text of the slider. Will be passed
        /// to the tooltip specified in the SetToolTip member.
        /// </summary>
        [ Category( "Dorbemex" ) ]
        [ Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
        [ DefaultValue( "" ) ]
        public string ToolTipText
        {
            get { return m_sTooltipText; }
            set
            {
                // Only stored here; OnMouseMove hands it to the tooltip when the pointer enters
                // the thumb or the caption.
                m_sTooltipText = value;
            }
        }

        /// <summary>
        /// Indicates and defines the value representation.
        /// </summary>
        [ Category( "Dorbemex" ) ]
        [ RefreshProperties( RefreshProperties.Repaint ) ]
        [ DefaultValue( typeof( EValueStringType ), "Default" ) ]
        public EValueStringType ValueStringType
        {
            get { return m_eValueStringType; }
            set
            {
                m_eValueStringType = value;

                if ( !m_bIsInitializing )
                {
                    // Switching the representation rebuilds and remeasures the string before the
                    // layout reads its size.
                    UpdateValueString();
                    _UpdateRectangles();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Allows to define a user based function that returns the string
        /// representation of the current value.
        /// </summary>
        [ Browsable( false ), EditorBrowsable( EditorBrowsableState.Always ) ]
        [ DefaultValue( typeof( Func<decimal, string> ), "nullptr" ) ]
        public Func<decimal, string> ValueStringFormatter
        {
            get { return m_xValueFormatter; }
            set
            {
                // Unlike the other setters, this one runs the updates even between BeginInit and
                // EndInit. The formatter is only called when ValueStringType is Custom.
                m_xValueFormatter = value;

                UpdateValueString();
                _UpdateRectangles();
                Invalidate();
            }
        }

        /// <summary>
        /// Specifies the slider scale of values. This is purely cosmetic and
        /// only changes the slider's position concerning the selected value.
        /// </summary>
        [ Category("Dorbemex") ]
        [ RefreshProperties( RefreshProperties.Repaint ) ]
        [ DefaultValue( typeof( EValueScale ), "Linear" ) ]
        public EValueScale ValueScale
        {
            get { return m_eValueScale; }
            set
            {
                // Does not move the thumb. The new scale applies at the next
                // _UpdateSliderAndRefresh call, such as after a value or size change.
                m_eValueScale = value;
            }
        }

        /// <summary>
        /// Specifies the exponent factor that is used to scale the slider's
        /// position concerning to the selected value (Value).
        /// The result is scaled exponentially, finally.
        /// </summary>
        [ Category( "Dorbemex" ) ]
        [ RefreshProperties( RefreshProperties.Repaint ) ]
        [ DefaultValue( typeof( Decimal ), "0.5" ) ]
        public Decimal ValueExponent
        {
            // Stored as a float, so the decimal passes through single precision in both
            // directions.
            get { return Convert.ToDecimal( m_fExpFactor ); }
            set { m_fExpFactor = Convert.ToSingle( value ); }
        }

        /// <summary>
        /// Applies the arguments to the Minimum, Value, Maximum and Step properties.
        /// </summary>
        public void Init( double dValue, double dMin, double dMax, double dStep )
        {
            // Assigns the fields directly, so none of the setters' clamping and no Step check
            // runs; the position and snapping math expect dMin < dMax and a positive dStep.
            // Convert.ToDecimal throws OverflowException for NaN, infinities or values outside the
            // decimal range.
            Decimal decStep = Convert.ToDecimal( dStep  );
            Decimal decMax  = Convert.ToDecimal( dMax );
            Decimal decMin  = Convert.ToDecimal( dMin  );
            // for backwards compatability
            Decimal decValue  = Convert.ToDecimal( dValue ); 

            m_decValue      = decValue;
            m_decInitValue  = decValue;
            m_decMinimum    = decMin;
            m_decMaximum    = decMax;
            m_decStep       = decStep;

            UpdateValueString();
            _UpdateRectangles();
            _UpdateSliderAndRefresh();
        }

        /// <summary>
        /// Applies the arguments to the Minimum, Value, Maximum properties and leaves Steps alone.
        /// </summary>
        public void Init( double dValue, double dMin, double dMax )
        {
            // Same as the four-argument overload, but keeps the current Step.
            Decimal decMax  = Convert.ToDecimal( dMax );
            Decimal decMin  = Convert.ToDecimal( dMin  );
            // for backwards compatability
            Decimal decValue = Convert.ToDecimal( dValue ); 

            m_decValue      = decValue;
            m_decInitValue  = Convert.ToDecimal( dValue  );
            m_decMinimum    = decMin;
            m_decMaximum    = decMax;

            UpdateValueString();
            _UpdateRectangles();
            _UpdateSliderAndRefresh();
        }

        /// <summary>
        /// Returns the left edge of the left step button. It lies at 40 percent of the width when a
        /// caption is present and at 0 otherwise.
        /// </summary>
        internal Int32 GetSliderSnapLine()
        {
            return m_xRectLButton.Left;
        }

        /// <summary>
        /// Displays the value and setups it's rendering.
        /// </summary>
        public void UpdateValueString()
        {
            // Scale factor for the Percent case.
            const Int32 iWHOLE_NUM = 100;

            switch ( m_eValueStringType )
            {
                case EValueStringType.Default:
                    string sUnit;

                    if ( m_sUnit != "" )
                    {
                        sUnit = " " + m_sUnit;
                    }
                    else
                    {
                        sUnit = "";
                    }

                    // Builds a format such as "F2", so 50 with Unit "mm" becomes "50.00 mm".
                    string sStringFormat = string.Format( "F{0}", m_uDecimalPlaces );

                    string sValStr = m_decValue.ToString( sStringFormat );

                    m_sVal = sValStr + sUnit;

                    break;

                case EValueStringType.Percent:
                    Decimal decFullCircle = Convert.ToDecimal( iWHOLE_NUM );
                    Decimal decRange      = m_decMaximum - m_decMinimum;
                    // Position of the value within the full range as a percentage. Value 25 with
                    // bounds 0..200 gives 12.5, shown as "12.50%" with two places; the unit is not
                    // appended.
                    Decimal decPercentVal = ( m_decValue - m_decMinimum ) / decRange * decFullCircle;

                    m_sVal = String.Format( "{0:F" + m_uDecimalPlaces + "}%", decPercentVal );
                    break;

                case EValueStringType.Custom:


                    string sFormattedVal;

                    if ( ValueStringFormatter != null )
                    {
                        // The formatter receives the raw decimal, and its result is shown as is,
                        // ignoring Unit and DecimalPlaces. Without a formatter, the value text is
                        // empty.
                        sFormattedVal = ValueStringFormatter.Invoke( m_decValue );
                    }
                    else
                    {
                        sFormattedVal = "";
                    }

                    m_sVal = sFormattedVal;

                    break;

                default:
                    m_sVal = "";
                    break;
            }

            
            
            // The value font is created lazily because this method can run before any font exists,
            // for example from the first Value assignment in the constructor.
            if ( m_xValFont == null ) m_xValFont = new Font("Segoe UI", 8.25F );
            Font xValFont = m_xValFont;
            Size xTextSize;
            using ( Graphics xGraphics = CreateGraphics() )
            {
                // The measured size is used for the value's vertical position in _UpdateRectangles
                // and for its truncation in OnPaint.
                xTextSize = TextRenderer.MeasureText( xGraphics, m_sVal, xValFont );
            }
            m_xValFontSize = xTextSize;
            
            Invalidate();
        }

        //--------------------------------------------------------------

        private void _UpdateSliderAndRefresh()
        {
            // Fraction of the way from Minimum to Maximum; 50 in 0..100 gives 0.5. Exponential
            // with factor 2 turns this into 0.25, so the same value sits further left.
            Single fPercentage = Convert.ToSingle(( m_decValue - m_decMinimum ) / ( m_decMaximum - m_decMinimum ) );
            
            if ( m_eValueScale == EValueScale.Exponential )
            {
                fPercentage = ( float ) Math.Pow(fPercentage, m_fExpFactor);
            }

            Single fLength     = ( float ) ( m_xPosLine2.X - m_xPosLine1.X );
            // The thumb's left edge can travel the track length minus its own width, so at Maximum
            // its right edge meets m_xPosLine2. With a 116-pixel track and a 16-pixel thumb, 0.25
            // places it 25 pixels from the start.
            Single fFreeLength = ( fLength - ( float ) m_xRectSlider.Width );
            Single fOff        = fPercentage * fFreeLength;

            m_xRectSlider.X = Convert.ToInt32( m_xPosLine1.X + fOff );

            // Refresh repaints immediately rather than only invalidating.
            Refresh();
        }

        private void _UpdateRectangles()
        {

            float fSliderStartX;
            // With a caption, the left button starts at 40 percent of the width, which is 143 for
            // the 358-pixel designer width. Without a caption, the track uses the whole left side.
            if ( m_xCapFontSize.Width > 0 )
            {
                fSliderStartX = ( float ) ( ( float ) Width * 0.4 );
            }
            else
            {
                fSliderStartX = 0.0f;
            }

            // The value text starts at 90 percent of the width but no closer than 70 pixels to the
            // right edge. At width 358 this is min(322.2, 288) = 288.
            float fX       = ( float ) ( Width * 0.9 );

            m_xCapFontPos.X = 2;
            // Text and images are centered on y = 10 by subtracting half their heights.
            m_xCapFontPos.Y = ( int ) ( 10 - ( ( float ) m_xCapFontSize.Height * 0.5 ) );

            m_xValFontPos.X = ( int ) Math.Min( fX, ( Width - 70 ) );
            m_xValFontPos.Y = ( int ) ( 10 - ( ( float ) m_xValFontSize.Height * 0.5 ) );

            m_xRectLButton.X = ( int ) fSliderStartX;
            // Reads the static button images, so this must not run before the constructor has
            // loaded them.
            m_xRectLButton.Y = ( int ) ( 10 - ( ( float ) sm_xImgLButton.Height * 0.5 ) );
            m_xRectLButton.Size = sm_xImgLButton.Size;

            // The right button sits 5 pixels left of the value text.
            m_xRectRButton.X = ( int ) ( m_xValFontPos.X - sm_xImgRButton.Width - 5 );
            m_xRectRButton.Y = ( int ) ( 10 - ( ( float ) sm_xImgRButton.Height * 0.5 ) );
            m_xRectRButton.Size = sm_xImgRButton.Size;

            // The track leaves a 2-pixel gap next to each button.
            m_xPosLine1     = new PointF( m_xRectLButton.X + m_xRectLButton.Width + 2, 10 );
            m_xPosLine2     = new PointF( m_xRectRButton.X - 2, 10 );
        }
        
        //--------------------------------------------------------------
        
        private void _SetSliderGraphic()
        {
            Bitmap xGoldImage, xBlueImage;
            Pen xBluePen, xGoldPen;

            // Both thumb bitmaps are white with a one-pixel border; the hover bitmap gets a blue
            // border and the normal one a dark gray border.
            xGoldPen = new Pen( Color.FromArgb( 0x00, 0x85, 0xc0 ) );
            xBluePen = new Pen( Color.FromArgb( 0x53, 0x53, 0x53 ) );

            sm_xSliderImageHigh = new Bitmap( 16, 6 );
            sm_xSliderImageBlue = new Bitmap( 16, 6 );

            xBlueImage = sm_xSliderImageBlue;
            Graphics xBlueGraphics = Graphics.FromImage( xBlueImage );

            xGoldImage = sm_xSliderImageHigh;
            Graphics xGoldGraphics = Graphics.FromImage( xGoldImage );

            Color xBlueBackgroundColor = Color.White;
            xBlueGraphics.Clear( xBlueBackgroundColor );
            // A 16x6 bitmap covers pixels 0..15 by 0..5, so a rectangle of width 15 and height 5
            // puts the border on the outermost pixels. OnPaint stretches the bitmap to the 16x8
            // thumb rectangle.
            xBlueGraphics.DrawRectangle( xBluePen, 0,0, 0x0f, 5 );

            Color xGoldBackgroundColor = Color.White;
            xGoldGraphics.Clear( xGoldBackgroundColor );
            xGoldGraphics.DrawRectangle( xGoldPen, 0, 0, 0x0f, 5 );
        }

        //--------------------------------------------------------------

        private void _ChangeValueWithEvent( Decimal decNew, EChangeSender eChangeSender )
        {
            // Sliding bounds are applied only to user-driven changes from buttons, the timer and
            // dragging. For example, a drag to 90 with SlidingMaximum 80 yields 80.
            if ( UseSlidingExtremum )
            {
                if ( decNew > m_decSlidingMaximum )
                {
                    decNew = m_decSlidingMaximum;
                }
                else if ( decNew < m_decSlidingMinimum )
                {
                    decNew = m_decSlidingMinimum;
                }
            }

            // Nothing is raised when the clamped value equals the current one, as with repeated
            // clicks at a bound. The comparison uses the value before any ValueChanging handler
            // runs.
            if ( m_decValue != decNew )
            {
                ValueChangingHandler xValueChanging = ValueChanging;
                // Handlers may rewrite decNew through the ref parameter; the Value setter then
                // still clamps the result to Minimum..Maximum.
                if ( xValueChanging != null ) xValueChanging( ref decNew, eChangeSender );
                Value = decNew;
                // The delegate is copied to a local before the null check, so an unsubscribe
                // between the check and the call cannot leave it null.
                EventHandler xValueChanged = ValueChanged;
                if ( xValueChanged != null ) xValueChanged( this, EventArgs.Empty );
            }
        }

        //--------------------------------------------------------------
        //--------------------------------------------------------------
        //--------------------------------------------------------------
        //--------------------------------------------------------------
        //--------------------------------------------------------------
        //--------------------------------------------------------------

        /// <summary>
        /// Overrides the OnPaint method to draw the label and the control.
        /// <see cref="_SetSliderGraphic" />
        /// </summary>
        /// <param name="e">The paint event</param>
        protected override void OnPaint( PaintEventArgs e )
        {
            // Drawing order is track, sliding-range ticks, thumb, caption, value, and then the two
            // buttons on top.
            e.Graphics.DrawLine(Pens.DarkGray, m_xPosLine1, m_xPosLine2);

            if ( Enabled && UseSlidingExtremum )
            {
                // Tick positions use the linear fraction of the range. The lower tick marks the
                // thumb's left edge at SlidingMinimum; the upper tick adds the thumb width to mark
                // its right edge at SlidingMaximum. With range 0..100, SlidingMinimum 20 and a
                // 100-pixel free length, the lower tick lands 20 pixels after the track start.
                Decimal decRange = m_decMaximum - m_decMinimum;

                Decimal decSlidingMinimumDiff = ( m_decSlidingMinimum - m_decMinimum ) / decRange;
                Decimal decSlidingMaximumDiff = ( m_decSlidingMaximum - m_decMinimum ) / decRange;

                Single fLength     = ( float ) ( m_xPosLine2.X - m_xPosLine1.X );
                Single fFreeLength = ( fLength - ( float ) m_xRectSlider.Width );
                Single fOffMin     = Convert.ToSingle( decSlidingMinimumDiff ) * fFreeLength;
                Single fOffMax     = Convert.ToSingle( decSlidingMaximumDiff ) * fFreeLength;

                Single posMin = ( m_xPosLine1.X + fOffMin );
                Single posMax = ( m_xRectSlider.Width + m_xPosLine1.X + fOffMax );

                // Each tick is a 4-pixel vertical stroke across the track.
                e.Graphics.DrawLine(Pens.DarkGray, posMin, m_xPosLine1.Y - 2, posMin, m_xPosLine1.Y + 2 );
                e.Graphics.DrawLine(Pens.DarkGray, posMax, m_xPosLine1.Y - 2, posMax, m_xPosLine1.Y + 2 );
            }

            // The thumb is skipped when the clip rectangle misses it, as with Invalidate calls for
            // a single button. A disabled control shows no thumb.
            if ( e.ClipRectangle.IntersectsWith( m_xRectSlider ) )
            {
                if ( Enabled && m_bOverSlider )
                {
                    e.Graphics.DrawImage(sm_xSliderImageHigh, m_xRectSlider,
                         0, 0, sm_xSliderImageHigh.Width, sm_xSliderImageHigh.Height, GraphicsUnit.Pixel);
                }
                else if ( Enabled )
                {
                    e.Graphics.DrawImage(sm_xSliderImageBlue, m_xRectSlider,
                               0, 0, sm_xSliderImageBlue.Width, sm_xSliderImageBlue.Height, GraphicsUnit.Pixel);
                }
            }

            e.Graphics.TextContrast = 0;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            Color xFontColor;

            // A disabled control draws its caption in gray.
            if ( Enabled )
            {
                xFontColor = this.ForeColor;
            }
            else
            {
                xFontColor = System.Drawing.Color.Gray;
            }

            if ( !string.IsNullOrEmpty( m_sCap ) )
            {
                Size sFittingCapFontSize    = m_xCapFontSize;

                // When the caption would run within 10 pixels of the left button, its box is
                // narrowed to end there and EndEllipsis shortens the text. A left button at 143
                // and a caption at x = 2 give a 131-pixel box.
                if ( m_xCapFontPos.X + m_xCapFontSize.Width > m_xRectLButton.X - 10 )
                {
                    Int32 iDifference       = -10 - m_xCapFontPos.X;
                    sFittingCapFontSize.Width   = m_xRectLButton.X + iDifference;
                }

                Rectangle xRect = new Rectangle( m_xCapFontPos, sFittingCapFontSize );

                TextRenderer.DrawText( e.Graphics, m_sCap, m_xCapFont, xRect, xFontColor, TextFormatFlags.EndEllipsis );
            }

            // The value text is drawn only while the control is enabled.
            if ( Enabled )
            {
                Rectangle xRect;
                // Same narrowing against the right edge: at width 358 with the text at 288, a box
                // wider than 60 pixels is cut to 60.
                if ( m_xValFontPos.X + m_xValFontSize.Width > Width - 10 )
                {
                    Size sFittingValFontSize    = m_xValFontSize;
                    Int32 iDifference           = -10 - m_xValFontPos.X;
                    sFittingValFontSize.Width   = Width + iDifference;

                    xRect = new Rectangle( m_xValFontPos, sFittingValFontSize );
                }
                else
                {
                    xRect = new Rectangle( m_xValFontPos, m_xValFontSize );
                }


                TextRenderer.DrawText( e.Graphics, m_sVal, m_xValFont, xRect, xFontColor, TextFormatFlags.EndEllipsis );
            }


            // The buttons are drawn last, over anything beneath them.
            _HandleOnPaint( e, m_xRectLButton, sm_xImgLButton, sm_xImgLButtonOver, sm_xImgLButtonPress, m_bOverLButton, m_bPressLButton );
            _HandleOnPaint( e, m_xRectRButton, sm_xImgRButton, sm_xImgRButtonOver, sm_xImgRButtonPress, m_bOverRButton, m_bPressRButton );
		}

        //--------------------------------------------------------------

        /// <summary>
        /// Overrides the OnResize method to redraw the control if its size changes.
        /// </summary>
        /// <param name="e">The resize event</param>
        protected override void OnResize( EventArgs e )
        {
            // Any attempted height change is reverted to the fixed height, which raises OnResize
            // again with the corrected size.
            if ( Size.Height != sm_iFixedHeight )
            {
                Size = new Size( Size.Width, sm_iFixedHeight );
            }
            
            // Layout depends on Width, so it is redone on each resize once construction is
            // complete.
            if ( m_bIsInitialized )
            {
                _UpdateRectangles();
                _UpdateSliderAndRefresh();
            }

            base.OnResize( e );
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Overrides the OnMouseMove method to draw lighter control buttons.
        /// <see cref="_HandleOnMouseMove" />
        /// </summary>
        /// <param name="e">The mouse move event</param>
        protected override void OnMouseMove( MouseEventArgs e )
        {
            // Cast to SingLe
            Single fXPosLine1 = m_xPosLine1.X;
            Single fXPosLine2 = m_xPosLine2.X;

            if ( m_bIsDragging )
            {
                // Adds the cursor's movement since the press to the thumb's start X. Using screen
                // coordinates keeps this working when the pointer leaves the control.
                int iXCoord = Cursor.Position.X + ( m_iStartXSlider - m_iStartXScreen );

                Int32 iFixedX;

                // Within 100 pixels beyond either end, the position is clamped onto the track.
                // Farther out, the thumb jumps back to where the drag started.
                if ( ( fXPosLine1 - iXCoord ) <= 100 && ( iXCoord - fXPosLine2 ) <= 100 )
                {
                    float test = ( float ) iXCoord;
                    iFixedX = ( int ) Math.Min( Math.Max( test, fXPosLine1 ), fXPosLine2 - m_xRectSlider.Width );
                }
                else
                {
                    iFixedX = m_iStartXSlider;
                }

                // The reverse of _UpdateSliderAndRefresh: the thumb's offset over the free length
                // gives a 0..1 fraction. For Exponential, the 1/exponent power undoes the scaling,
                // so 0.25 with factor 2 gives 0.5.
                Decimal decWidth3   = Convert.ToDecimal((((float)iFixedX - fXPosLine1) / (fXPosLine2 - fXPosLine1 - (float) m_xRectSlider.Width)));
                Decimal decWidth2   = decWidth3;

                if ( ValueScale == EValueScale.Exponential )
                {
                    decWidth2 = Convert.ToDecimal(Math.Pow(Convert.ToDouble(decWidth3), 1/m_fExpFactor));
                }

                Decimal decWidth1 = decWidth2 * ( m_decMaximum - m_decMinimum );

                // Maps the fraction back into Minimum..Maximum.
                Decimal decVal        = m_decMinimum + decWidth1;

                // Snaps to a multiple of Step counted from zero, not from Minimum. The cast
                // truncates toward zero, then a remainder of at least half a step rounds up. With
                // Step 0.5, 12.3 gives 24 steps = 12.0, and the remainder 0.3 >= 0.25 makes it
                // 12.5.
                Decimal decCorVal = ( Convert.ToDecimal((Int32)(decVal / m_decStep)) * m_decStep );

                Decimal decFinalVal = decCorVal;

                if ( ( decVal - decCorVal ) >= ( m_decStep / Convert.ToDecimal( 2.0 ) ) )
                {
                    decFinalVal = decCorVal + m_decStep;
                }

                // Drag updates go through the same event path as the buttons, tagged as Slider.
                _ChangeValueWithEvent( decFinalVal, EChangeSender.Slider );
            }
            else
            {
                // The hand cursor marks the thumb as draggable.
                if ( m_xRectSlider.Contains( e.Location ) )
                {
                    Cursor = Cursors.Hand;
                }
                else
                {
                    Cursor = Cursors.Default;
                }

                // Updates the hover state of each step button and pauses or resumes its
                // auto-repeat.
                Decimal decIncL = -m_decStep;
                _HandleOnMouseMove( e, m_xRectLButton, ref m_bOverLButton, m_bPressLButton, decIncL );

                Decimal decIncR = +m_decStep;
                _HandleOnMouseMove( e, m_xRectRButton, ref m_bOverRButton, m_bPressRButton, decIncR );

                // The tooltip text is set only when the pointer enters or leaves the thumb, not on
                // every move.
                if ( m_xRectSlider.Contains( e.Location ) )
                {
                    if ( !m_bOverSlider )
                    {
                        m_bOverSlider = true;
                        Invalidate( m_xRectSlider );
                        guiToolTip.SetToolTip( this, m_sTooltipText );
                    }
                }
                else
                {
                    if ( m_bOverSlider )
                    {
                        m_bOverSlider = false;
                        Invalidate( m_xRectSlider );
                        guiToolTip.SetToolTip( this, "" );
                    }
                }

                // The caption's hover area uses the measured text size, not the possibly truncated
                // box drawn in OnPaint.
                Rectangle xRect = new Rectangle( m_xCapFontPos.X, m_xCapFontPos.Y, m_xCapFontSize.Width, m_xCapFontSize.Height );
                if ( xRect.Contains( e.Location ) )
                {
                    if ( !m_bOverCaption )
                    {
                        m_bOverCaption = true;
                        guiToolTip.SetToolTip( this, m_sTooltipText );
                    }
                }
                else
                {
                    if ( m_bOverCaption )
                    {
                        m_bOverCaption = false;
                        guiToolTip.SetToolTip( this, "" );
                    }
                }
            }
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Overrides the OnMouseDown method to draw lighter control buttons and update the
        /// slider position.
        /// <see cref="_HandleOnMouseDown" />
        /// </summary>
        /// <param name="e">The mouse down event</param>
        protected override void OnMouseDown( MouseEventArgs e )
        {
            const Int32 iINC_ANGLE_STEP = 1;
            const Int32 iDEC_ANGLE_STEP = -1;

            // Only the left mouse button presses step buttons or starts a drag. A press on a step
            // button arms the repeat timer; the single immediate step comes from OnMouseClick.
            if ( e.Button == MouseButtons.Left )
            {
                Decimal decIncL = iDEC_ANGLE_STEP * m_decStep;
                _HandleOnMouseDown( e, m_xRectLButton, ref m_bPressLButton, decIncL );

                Decimal decIncR = iINC_ANGLE_STEP * m_decStep;
                _HandleOnMouseDown( e, m_xRectRButton, ref m_bPressRButton, decIncR );

                // The start positions are fixed at press time, and OnMouseMove measures cursor
                // movement against them.
                if ( m_xRectSlider.Contains( e.Location ) )
                {
                    if ( !m_bIsDragging )
                    {
                        m_bIsDragging = true;

                        m_iStartXScreen = Cursor.Position.X;
                        m_iStartXSlider = m_xRectSlider.X;
                    }
                }
            }
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Overrides the OnMouseUp method to draw lighter control buttons.
        /// <see cref="_HandleOnMouseUp" />
        /// </summary>
        /// <param name="e">The mouse move event</param>
        protected override void OnMouseUp( MouseEventArgs e )
        {
            // Releasing after a drag only ends the drag. Button press flags and the timer are
            // cleared only when no drag was active.
            if ( m_bIsDragging )
            {
                m_bIsDragging = false;
            }
            else
            {
                _HandleOnMouseUp( e, m_xRectLButton, ref m_bPressLButton );
                _HandleOnMouseUp( e, m_xRectRButton, ref m_bPressRButton );
            }

        }

        //--------------------------------------------------------------

        /// <summary>
        /// Overrides the OnMouseClick method to update the values of the control.
        /// <see cref="_HandleOnMouseClick" />
        /// </summary>
        /// <param name="e">The mouse move event</param>
        protected override void OnMouseClick( MouseEventArgs e )
        {
            const Int32 iINC_ANGLE_STEP = 1;
            const Int32 iDEC_ANGLE_STEP = -1;

            // A click inside a step button moves the value by one Step. Holding the button adds
            // repeats from the timer, starting after 500 ms.
            if ( e.Button == MouseButtons.Left )
            {
                Decimal decL = (Decimal)iDEC_ANGLE_STEP * m_decStep;
                _HandleOnMouseClick( e, m_xRectLButton, decL, EChangeSender.Button );
                
                Decimal decR = (Decimal)iINC_ANGLE_STEP * m_decStep;
                _HandleOnMouseClick( e, m_xRectRButton, decR, EChangeSender.Button );
            }

        }

        //--------------------------------------------------------------

        /// <summary>
        /// Overrides the OnMouseEnter method to draw lighter control buttons.
        /// </summary>
        /// <param name="e">The mouse enter event</param>
        protected override void OnMouseEnter( EventArgs e )
        {
            // The full repaint on enter and leave refreshes every part's appearance.
            m_bIsMouseOver = true;

            Invalidate();
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Overrides the OnMouseLeave method to draw lighter control buttons.
        /// <see cref="_HandleOnMouseLeave" />
        /// </summary>
        /// <param name="e">The mouse leave event</param>
        protected override void OnMouseLeave( EventArgs e )
        {
            m_bIsMouseOver = false;

            Invalidate();
            // Clears the hover highlights so the buttons and thumb are not left lit; press flags
            // and the timer are left as they are.
            _HandleOnMouseLeave( e, m_xRectLButton, ref m_bOverLButton );
            _HandleOnMouseLeave( e, m_xRectRButton, ref m_bOverRButton );
            _HandleOnMouseLeave( e, m_xRectSlider,  ref m_bOverSlider  );
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Overrides the OnMouseWheel method; the mouse wheel is ignored.
        /// </summary>
        /// <param name="e">The mouse wheel event</param>
        protected override void OnMouseWheel( MouseEventArgs e )
        {
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Redraws lighter control buttons.
        /// <see cref="OnPaint" />
        /// </summary>
        /// <param name="e">The paint event</param>
        /// <param name="xRect">The rectangle the cursor is over or dragging now</param>
        /// <param name="xImg">The gray button graphic</param>
        /// <param name="xImgOver">The gold button graphic, if the cursor is over</param>
        /// <param name="xImgPress">The blue button graphic, if the cursor is dragging or pressing</param>
        /// <param name="bOver">If the cursor is over the button</param>
        /// <param name="bPress">If the cursor is dragging or pressing</param>
        protected void _HandleOnPaint( PaintEventArgs e, Rectangle xRect,
            Image xImg, Image xImgOver, Image xImgPress,
            [ MarshalAs( UnmanagedType.U1 ) ] bool bOver, 
            [ MarshalAs( UnmanagedType.U1 ) ] bool bPress )
        {
            if ( e.ClipRectangle.IntersectsWith( xRect ) )
            {
                Image xCurrentImg;
                // Pressed takes precedence over hovered, and hovered over the normal image.
                if ( bPress )
                {
                    xCurrentImg = xImgPress;
                }
                else
                { 
                    if ( bOver )
                    {
                        xCurrentImg = xImgOver;
                    }
                    else
                    {
                        xCurrentImg = xImg;
                    }

                }

                // The source rectangle is taken from the normal image, so all three images are
                // drawn using its size.
                e.Graphics.DrawImage( xCurrentImg, xRect, 0, 0,  xImg.Width, xImg.Height, GraphicsUnit.Pixel );
            }
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Redraws lighter control buttons.
        /// <see cref="OnMouseMove" />
        /// </summary>
        /// <param name="e">The paint event</param>
        /// <param name="xRect">The rectangle</param>
        /// <param name="bOver">If the cursor is over the rectangle</param>
        /// <param name="bPressed">If the rect is dragging or pressed by a</param>
        /// <param name="decInc">Y</param>
        protected void _HandleOnMouseMove( MouseEventArgs e, Rectangle xRect, ref bool bOver,
            [ MarshalAs( UnmanagedType.U1 ) ] bool bPressed, Decimal decInc )
        {
            // Moving off a pressed button pauses auto-repeat, and moving back onto it resumes at
            // the interval it had reached.
            if ( xRect.Contains( e.Location ) )
            {
                if ( !bOver )
                {
                    bOver            = true;
                    Invalidate( xRect );

                    if ( bPressed ) guiTimerClick.Enabled  = true;
                }
            }
            else
            {
                if ( bOver )
                {
                    bOver            = false;
                    Invalidate( xRect );

                    if ( bPressed ) guiTimerClick.Enabled  = false;
                }
            }
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Redraws lighter control buttons.
        /// <see cref="OnMouseDown" />
        /// </summary>
        /// <param name="e">The paint event</param>
        /// <param name="xRect">The rectangle</param>
        /// <param name="bPressed">If the rect is dragging or pressed by a</param>
        /// <param name="decInc">Y</param>
        protected void _HandleOnMouseDown( MouseEventArgs e, Rectangle xRect, ref bool bPressed, Decimal decInc )
        {
            if ( xRect.Contains( e.Location ) )
            {
                // The flag arms the timer once per press, so it is not re-armed while the button
                // is held.
                if ( !bPressed )
                {
                    bPressed            = true;
                    Invalidate( xRect );
                    // The increment is stored in the timer's Tag so the tick handler knows the
                    // direction. The first repeat comes after 500 ms.
                    guiTimerClick.Tag   = decInc;
                    guiTimerClick.Interval  = 500;
                    guiTimerClick.Enabled   = true;
                }
            }
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Redraws lighter control buttons.
        /// <see cref="OnMouseUp" />
        /// </summary>
        /// <param name="e">The paint event</param>
        /// <param name="xRect">The rectangle dragging</param>
        /// <param name="bPressed">If the rect is dragging or pressed by a</param>
        protected void _HandleOnMouseUp( MouseEventArgs e, Rectangle xRect, ref bool bPressed )
        {
            // Releasing a pressed button stops auto-repeat and redraws the button unpressed.
            if ( bPressed )
            {
                bPressed           = false;
                Invalidate( xRect );
                guiTimerClick.Enabled  = false;
            }
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Redraws lighter control buttons.
        /// <see cref="OnMouseClick" />
        /// </summary>
        /// <param name="e">The mouse click event</param>
        /// <param name="xRect">The rectangle</param>
        /// <param name="decInc">Y</param>
        protected void _HandleOnMouseClick( MouseEventArgs e, Rectangle xRect, Decimal decInc, EChangeSender eChangeSender )
        {
            if ( xRect.Contains( e.Location ) )
            {

                // Adds the step to the current Value. Clamping to the sliding bounds and to
                // Minimum..Maximum happens later, in _ChangeValueWithEvent and the Value setter.
                Decimal decValue = Value + decInc;

                _ChangeValueWithEvent( decValue, eChangeSender );
            }
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Redraws lighter control buttons.
        /// <see cref="OnMouseLeave" />
        /// </summary>
        /// <param name="e">The mouse leave event</param>
        /// <param name="xRect">The rectangle the cursor is over or dragging now</param>
        /// <param name="bOver">If the cursor is over the button</param>
        protected void _HandleOnMouseLeave( EventArgs e, Rectangle xRect, ref bool bOver )
        {
            if ( bOver )
            {
                bOver           = false;
                Invalidate( xRect );
            }
        }

        //--------------------------------------------------------------
        //--------------------------------------------------------------
        //--------------------------------------------------------------
        //--------------------------------------------------------------
        //--------------------------------------------------------------
        //--------------------------------------------------------------

        private void guiTimerClick_Tick(object sender, EventArgs e)
        {

            // Tag holds the decimal set by _HandleOnMouseDown, which is negative for the left
            // button.
            Decimal decInc = Convert.ToDecimal(guiTimerClick.Tag);

            Decimal decValue = Value + decInc;

            _ChangeValueWithEvent( decValue, EChangeSender.Button );

            // Speed up the slider if the user paused before
            if ( guiTimerClick.Interval > 100 )
            {
                // Each tick divides the interval by 1.25, down to a floor of 100 ms: 500, 400,
                // 320, 256, 205, 164, 131, 105, then 100.
                guiTimerClick.Interval = Math.Max( Convert.ToInt32( guiTimerClick.Interval / 1.25 ), 100 );
            }
        }

        /// <summary>
        /// Creates the timer and tooltip inside the components container so Dispose releases them.
        /// This must run before the constructor touches guiToolTip.
        /// </summary>
        private void InitializeComponent()
        {
            this.components      = new System.ComponentModel.Container();
            this.guiTimerClick   = new System.Windows.Forms.Timer(this.components);
            guiToolTip           = new System.Windows.Forms.ToolTip( components );

            this.SuspendLayout();

            this.guiTimerClick.Tick +=           new System.EventHandler(this.guiTimerClick_Tick);

            this.guiToolTip.ShowAlways =         true;
            this.guiToolTip.ToolTipIcon =        System.Windows.Forms.ToolTipIcon.Info;

            this.AutoScaleMode              = System.Windows.Forms.AutoScaleMode.None;
            this.Name                       = "ParamSlider";

            this.Size                       = new System.Drawing.Size(358, 22);

            this.ResumeLayout(false);
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Dispose theComponent.
        /// </summary>
        /// <param name="bDisposing"></param>
        [ HandleProcessCorruptedStateExceptions ]
        protected override void Dispose( [MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 ) ] bool bDisposing )
        {
            // Members are released only on explicit disposal; the finally block disposes the base
            // control even if releasing them throws.
            if ( bDisposing )
            {
                try
                {
                    DisposeMembersSlim();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                // During finalization, only the base class cleanup runs.
                base.Dispose( false );
            }
        }

        private void DisposeMembersSlim()
        {
            var theComponents = components;
            if ( theComponents == null )
            {
            }
            else
            {
                // Disposing the container also disposes the timer and the tooltip that were added
                // to it.
                theComponents.Dispose();
            }
        }
    }
}
