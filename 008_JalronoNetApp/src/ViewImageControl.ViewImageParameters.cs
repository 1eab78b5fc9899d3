using System.Linq;

namespace Jalrono.Net.App
{
    /// <summary>
    /// View Image Parameter
    /// </summary>
    public enum EParameter
    {
        /// <summary>
        /// CroppingBorder has changed
        /// </summary>
        ImageCrop,

        /// <summary>
        /// VirtualDepthUnits has changed
        /// </summary>
        VirtualDepthUnits
    }

    #region ViewImageParameter

    /// <summary>
    /// View Image Parameter
    /// </summary>
    public class ViewImageParameter
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        protected ViewImageParameter()
        {
            // Initialize all default parameters
            // Initialize to default
            UseVirtualDepthUnits = false;
        }

        #endregion // Constructor

        #region GetInstance 

        private static ViewImageParameter sm_xInstance;

        /// <summary>
        /// Get instance of ViewImageParameters
        /// </summary>
        /// <returns></returns>
        public static ViewImageParameter GetInstance()
        {
            // Lazy creation without a lock; two threads arriving together could each build an
            // instance.
            if (sm_xInstance == null)
            {
                return sm_xInstance = new ViewImageParameter();
            }
            return sm_xInstance;
        }

        #endregion // GetInstance 

        #region IsDirty

        /// <summary>
        /// A single flag, not a counter: one ResumeUpdate ends every earlier SuspendUpdate.
        /// </summary>
        bool m_bSuspended = false;

        /// <summary>
        /// Suspend update
        /// </summary>
        public void SuspendUpdate()
        {
            m_bSuspended = true;
        }

        /// <summary>
        /// Resume update
        /// </summary>
        public void ResumeUpdate()
        {
            m_bSuspended = false;
        }

        #endregion // IsDirty

        #region Event

        /// <summary>
        /// Parameter has changed
        /// </summary>
        /// <param name="eParameter"></param>
        public delegate void ViewImageParameterChangedHandler(EParameter eParameter);

        private ViewImageParameterChangedHandler m_xParameterChanged;

        /// <summary>
        /// Event ParameterChanged
        /// </summary>
        public event ViewImageParameterChangedHandler ParameterChanged
        {
            add
            {
                ViewImageParameterChangedHandler Handler2;
                ViewImageParameterChangedHandler Handler = m_xParameterChanged;
                do
                {
                    Handler2 = Handler;
                    ViewImageParameterChangedHandler Handler3 = (ViewImageParameterChangedHandler)System.Delegate.Combine(Handler2, value);
                    // Retries until no other thread replaced the handler between the read and the
                    // swap; a plain += could drop a subscriber added concurrently.
                    Handler = System.Threading.Interlocked.CompareExchange<ViewImageParameterChangedHandler>(ref m_xParameterChanged, Handler3, Handler2);
                }
                while (!ReferenceEquals(Handler, Handler2));
            }
            remove
            {
                ViewImageParameterChangedHandler Handler2;
                ViewImageParameterChangedHandler Handler = m_xParameterChanged;
                do
                {
                    Handler2 = Handler;
                    ViewImageParameterChangedHandler Handler3 = (ViewImageParameterChangedHandler)System.Delegate.Remove(Handler2, value);
                    // Same compare-and-swap loop as add, so a concurrent add or remove is never
                    // lost.
                    Handler = System.Threading.Interlocked.CompareExchange<ViewImageParameterChangedHandler>(ref m_xParameterChanged, Handler3, Handler2);
                }
                while (!ReferenceEquals(Handler, Handler2));
            }
        }

        /// <summary>
        /// Notify parameter change
        /// </summary>
        /// <param name="eParameter"></param>
        private void _Changed(EParameter eParameter)
        {
            // Copies the delegate to a local first, so a subscriber removed after the null check
            // cannot cause a null call.
            ViewImageParameterChangedHandler xHandler = m_xParameterChanged;
            // While suspended, changes are applied but not reported, and ResumeUpdate does not
            // replay them; callers must refresh listeners themselves.
            if (!m_bSuspended && xHandler != null)
                xHandler(eParameter);
        }

        #endregion Event

        #region CroppingBorder

        private double[] m_xCroppingBorder = new double[4];

        /// <summary>
        /// CroppingBorder of image
        /// </summary>
        public double[] ImageCroppingBorder
        {
            get
            {
                // Returns a copy; assign the edited array back to apply and report the change.
                return (double[])m_xCroppingBorder.Clone();
            }

            set
            {
                // SequenceEqual throws on a null value; listeners fire only when the four values
                // differ element by element.
                if (!m_xCroppingBorder.SequenceEqual(value))
                {
                    // Stores a copy of the caller's array, so later writes into it do not change
                    // the border.
                    m_xCroppingBorder = (double[])value.Clone();
                    _Changed(EParameter.ImageCrop);
                }
            }
        }

        #endregion // CroppingBorder

        #region UseVirtualDepthUnits

        private bool m_bUseVirtualDepthUnits = false;

        /// <summary>
        /// Use virtual depth units for mono display
        /// </summary>
        public bool UseVirtualDepthUnits
        {
            get
            {
                return m_bUseVirtualDepthUnits;
            }

            set
            {
                // Setting the same value again raises no event.
                if (value != m_bUseVirtualDepthUnits)
                {
                    m_bUseVirtualDepthUnits = value;
                    _Changed(EParameter.VirtualDepthUnits);
                }
            }
        }

        #endregion // UseVirtualDepthUnits

    }
    #endregion // ViewImageParameter

}
