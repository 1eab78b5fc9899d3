using Jalrono.Net;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CLUViz
{
   //! Data field populated and sent to mouse event callback functions.
   [StructLayout(LayoutKind.Sequential, Size = 1944)]
   [UnsafeValueType]
   [NativeCppClass]
   public struct SMouseEventData
   {
      private long __instance;
   }

   namespace Net
   {
      /// <summary>
      /// Native-side mouse callback. The data pointer is valid only during the call, and pvContext
      /// is passed through unchanged.
      /// </summary>
      public unsafe delegate void NativeViewMouseEventHandler(CLUViz.SMouseEventData* pvData, void* pvContext);

      //! Error event callback function from CLUViz services.
      /*!
       *  This event callback provides the caller with a mechanism for receiving error information.
       */
      public unsafe delegate void NativeViewErrorEventHandler(Jalrono.CRxException* xException, void* pvContext);

      //! Event to provide context for mouse-event callbacks.
      public enum EMouseEventType
      {
         //! No event.
         None = 0,

         //! Mouse-over event.
         Over = 1,

         //! Mouse-select event.
         Select = 2,

         //! Mouse-drag event.
         Drag = 3,

         //! Mouse-drag-end event.
         DragEnd = 4,

         //! Mouse-click event.
         Click = 5,

         //! Mouse-click-down event.
         Down = 6,

         //! Mouse-click-up event.
         Up = 7,

         //! Start of a mouse drag.
         DragDown = 8
      }

      //! Which of the mouse buttons created the mouse event, if any.
      public enum EMouseEventButton
      {
         //! No button.
         None = 0,

         //! Left button.
         Left = 1,

         //! Middle button.
         Middle = 2,

         //! Right button.
         Right = 3
      }

      /// <summary>
      /// What a mouse handler asks the view to do after the event: nothing, redraw, or run a
      /// script.
      /// </summary>
      public enum EMouseEventReturnType
      {
         None = 0,
         PostRedisplay = 1,
         ExecScript = 2
      }

      //! Event handler prototype for application errors.
      public delegate void ViewErrorEventHandler(System.Exception ex, ViewCtrl xSender);

      //! Event handler prototype for mouse events.
      public delegate void ViewMouseEventHandler(SMouseEventData xMouseEventData);
   }
}

namespace Jalrono
{
   namespace Net
   {
      /// <summary>
      /// Keeps a native mouse callback delegate referenced so that it is not collected while native
      /// code may still call it.
      /// </summary>
      public partial class NativeMouseDelegateHolder : System.IDisposable
      {
         public NativeMouseDelegateHolder(CLUViz.Net.NativeViewMouseEventHandler xDelegate)
         {
            m_xDelegate = xDelegate;
         }

         /// <summary>
         /// Allocated by NativeFunction; freed on Dispose or finalization.
         /// </summary>
         private GCHandle m_hDelegate;
         private CLUViz.Net.NativeViewMouseEventHandler m_xDelegate;

         public CLUViz.Net.NativeViewMouseEventHandler Delegate
         {
            get
            {
               return m_xDelegate;
            }
         }

         /// <summary>
         /// Finalizer path; it touches only the GCHandle, which is a struct, and no other managed
         /// objects.
         /// </summary>
         ~NativeMouseDelegateHolder()
         {
            this.Dispose(false);
         }

         protected virtual void Dispose(bool bDisposing)
         {
            this.CleanupMemory();
         }

         public void Dispose()
         {
            this.Dispose(true);
            // Once cleanup has run, finalization is not needed.
            GC.SuppressFinalize(this);
         }

         private void CleanupMemory()
         {
            if (m_hDelegate.IsAllocated) m_hDelegate.Free();
         }
      }

      //! Error event callback function from CLUViz services.
      /*!
       *  This event callback provides the caller with a mechanism for receiving error information.
       */
      public partial class NativeErrorDelegateHolder : System.IDisposable
      {
         /// <summary>
         /// Same delegate-lifetime rule as NativeMouseDelegateHolder, for the error callback.
         /// </summary>
         public NativeErrorDelegateHolder(CLUViz.Net.NativeViewErrorEventHandler xDelegate)
         {
            m_xDelegate = xDelegate;
         }

         private GCHandle m_hDelegate;
         private CLUViz.Net.NativeViewErrorEventHandler m_xDelegate;

         public CLUViz.Net.NativeViewErrorEventHandler Delegate
         {
            get
            {
               return m_xDelegate;
            }
         }

         ~NativeErrorDelegateHolder()
         {
            this.Dispose(false);
         }

         protected virtual void Dispose(bool bDisposing)
         {
            this.CleanupMemory();
         }

         public void Dispose()
         {
            this.Dispose(true);
            GC.SuppressFinalize(this);
         }

         private void CleanupMemory()
         {
            // Checking IsAllocated makes repeated Dispose calls harmless.
            if (m_hDelegate.IsAllocated) m_hDelegate.Free();
         }
      }
   }
}

namespace CLUViz
{
   namespace Net
   {
      public abstract partial class ViewToolBase : System.IDisposable
      {
         //! Constructor directly attaching to a view control object as a parent.
         /*!
         *  \param xViewCtrl
         *         Parent view control.
         */
         public ViewToolBase(ViewCtrl xViewCtrl)
         {
            // Defaults are set before attaching, because AttachTo calls the derived
            // _LoadToolScript, which may read them.
            this._Init();
            this.AttachTo(xViewCtrl);
         }

         //! Default constructor.
         public ViewToolBase()
         {
            // Leaves the tool unattached; IsValid stays false until AttachTo succeeds.
            this._Init();
         }

         private void _Init()
         {
            /*  set defaults */
            m_xViewCtrl = null;

            m_xObject = new StdVboMoniker();

            // Default polygon resolution for circles; 32 edges means each edge spans 11.25
            // degrees.
            m_iNumCircleEdges = 32;
         }

         protected virtual void Dispose(bool bDisposing)
         {
            if (bDisposing)
            {
               // Detaching happens only on explicit Dispose. There is no finalizer, so an
               // undisposed tool stays attached.
               this.Detach();
            }
         }

         public void Dispose()
         {
            this.Dispose(true);
            GC.SuppressFinalize(this);
         }

         //! Checks if object is still attached to parent widget.
         /*!
         *  \return
         *         True if view tool is still attached to its parent view control.
         */
         public bool IsValid
         {
            get
            {
               return (this.m_xViewCtrl != null);
            }
         }

         //! Queries the viewcontrol the tool is attached to.
         /*!
         *  \returns
         *  Returns handle to view control.
         */
         public ViewCtrl ViewControl
         {
            get
            {
               return m_xViewCtrl;
            }
         }

         //! Attaches this object to a specified view control.
         /*!
         *  \param xViewCtrl
         *         View control to attach this tool to.
         */
         public void AttachTo(ViewCtrl xViewCtrl)
         {
            // A tool belongs to only one view, so attaching again first detaches it from the old
            // view.
            if (m_xViewCtrl != null) Detach();
            m_xViewCtrl = xViewCtrl;
            // The field is assigned before the null check, so AttachTo(null) leaves the tool
            // detached and then throws.
            if (xViewCtrl == null)
            {
               Object[] aoParams = { };
               throw RxException.CreateFirst("Invalid view control reference", "ViewToolBase.cpp", "CLUViz::Net::ViewToolBase::AttachTo", 54, aoParams);
            }
            // Runs only after a successful attach, so the derived script loader can rely on a
            // non-null m_xViewCtrl.
            this._LoadToolScript();
         }

         //! Sets the default number of edges used when creating circles.
         public int CircleEdgeCount
         {
            get
            {
               return m_iNumCircleEdges;
            }
            set
            {
               // Not validated; zero or negative values are passed on unchanged.
               m_iNumCircleEdges = value;
            }
         }

         //! Pointer to parent view control object.
         protected ViewCtrl m_xViewCtrl;

         /// <summary>
         /// One drawable object per tool, created in _Init and kept across re-attachment.
         /// </summary>
         protected StdVboMoniker m_xObject;

         private int m_iNumCircleEdges;

         //! Loads the script files required for this tool.
         protected abstract void _LoadToolScript();
      }

      //! Specifies viewing properties for visualizing a line strip.
      public class LineStripViewPars
      {
         //! Specifies color for "Picked" appearance.
         public System.Drawing.Color colPicked;
         //! Specifies color for "Selected" appearance.
         public System.Drawing.Color colSelected;
         //! Specifies color for Picked and Selected appearance.
         public System.Drawing.Color colPickSel;
         //! Specifies line width.
         public float fLineWidth;
         //! Specifies units per second.
         public float fUnitsPerSecond;
         //! Specifies points per unit length.
         public float fPointsPerUnitLength;
         //! Specifies length of glow.
         public float fGlowLength;

         //! Default constructor.
         public LineStripViewPars()
         {
            colPicked = System.Drawing.Color.Red;
            colSelected = System.Drawing.Color.Green;
            colPickSel = System.Drawing.Color.Blue;
            fLineWidth = 10;
            fUnitsPerSecond = 1;
            fPointsPerUnitLength = 0.5f;
            fGlowLength = 0.5f;
         }
      }

      //! Specifies viewing properties for visualizing points.
      public class PointViewPars
      {
         //! Specifies color for "Picked" appearance.
         public System.Drawing.Color colPicked;
         //! Specifies color for "Selected" appearance.
         public System.Drawing.Color colSelected;
         //! Specifies color for Picked and Selected appearance.
         public System.Drawing.Color colPickSel;
         //! Specifies point size.
         public float fPointSize;

         //! Default constructor.
         public PointViewPars()
         {
            colPicked = System.Drawing.Color.Red;
            colSelected = System.Drawing.Color.Green;
            colPickSel = System.Drawing.Color.Blue;
            fPointSize = 20;
         }
      }

      public partial class ViewToolBaseHelper
      {
         public ViewToolBaseHelper()
         {
            // Default scale of 1.0 means input coordinates are used unchanged; the setter applies
            // no range check.
            this.m_dUnitFactor = 1.0;
         }

         private double m_dUnitFactor;

         public double UnitFactor
         {
            get
            {
               return m_dUnitFactor;
            }
            set
            {
               m_dUnitFactor = value;
            }
         }

         /// <summary>
         /// The overloads below only route by point dimension and by whether IDs or masks are
         /// given, to the matching 2D or 3D creator.
         /// </summary>
         public void _CreateColorPointList(StdVboMoniker xObject, ColorPoint3D[] aColPntList, uint[] aColPntId, bool bEnablePartPicking)
         {
            CreateColorPointList3D(xObject, aColPntList, aColPntId, bEnablePartPicking);
         }

         public void _CreateColorPointList(StdVboMoniker xObject, ColorPoint2D[] aColPntList, uint[] aColPntId, bool bEnablePartPicking)
         {
            CreateColorPointList2D(xObject, aColPntList, aColPntId, bEnablePartPicking);
         }

         public void _CreateColorPointList(StdVboMoniker xObject, ColorPoint3D[] aColPntList, bool bEnablePartPicking)
         {
            CreateColorPointList3D(xObject, aColPntList, bEnablePartPicking);
         }

         public void _CreateColorPointList(StdVboMoniker xObject, ColorPoint2D[] aColPntList, bool bEnablePartPicking)
         {
            CreateColorPointList2D(xObject, aColPntList, bEnablePartPicking);
         }

         public void _CreateColorLineList(StdVboMoniker xObject, LineStrip2D[] aLineStripList, bool bEnablePartPicking)
         {
            CreateColorLineList2D(xObject, aLineStripList, bEnablePartPicking);
         }

         public void _CreateColorLineList(StdVboMoniker xObject, LineStrip3D[] aLineStripList, bool[] aLineStripListMask, bool bEnablePartPicking)
         {
            CreateColorLineList3D(xObject, aLineStripList, aLineStripListMask, bEnablePartPicking);
         }

         public void _CreateColorLineList(StdVboMoniker xObject, LineStrip2D[] aLineStripList, bool[] aLineStripListMask, bool bEnablePartPicking)
         {
            CreateColorLineList2D(xObject, aLineStripList, aLineStripListMask, bEnablePartPicking);
         }

         /// <summary>
         /// The velocity and color arrays are per strip, so presumably aLineStripVelocityList[i]
         /// and aLineStripColorList[i] describe aLineStripList[i].
         /// </summary>
         public void _CreateColorVelocityLineList(StdVboMoniker xObject, LineStrip2D[] aLineStripList, double[][] aLineStripVelocityList, Vector4D[][] aLineStripColorList, bool bEnablePartPicking)
         {
            CreateColorVelocityLineList2D(xObject, aLineStripList, aLineStripVelocityList, aLineStripColorList, bEnablePartPicking);
         }

         public void _CreateColorVelocityLineList(StdVboMoniker xObject, LineStrip3D[] aLineStripList, double[][] aLineStripVelocityList, Vector4D[][] aLineStripColorList, bool bEnablePartPicking)
         {
            CreateColorVelocityLineList3D(xObject, aLineStripList, aLineStripVelocityList, aLineStripColorList, bEnablePartPicking);
         }
      }

      //! Specifies appearance for drawing circles.
      public class CircleViewPars
      {
         //! Specifies color for "Picked" appearance.
         public System.Drawing.Color colPicked;
         //! Specifies color for "Selected" appearance.
         public System.Drawing.Color colSelected;
         //! Specifies color for picked and selected appearance.
         public System.Drawing.Color colPickSel;
         //! Specifies line width.
         public float fLineWidth;
         //! Indicates whether or not the circle can be picked using the mouse.
         public bool bEnableForPicking;

         //! Default constructor.
         public CircleViewPars()
         {
            colPicked = System.Drawing.Color.Red;
            colSelected = System.Drawing.Color.Green;
            colPickSel = System.Drawing.Color.Blue;
            fLineWidth = 3;
            bEnableForPicking = true;
         }
      }
   }
}
