/*
 * Opens each visualization window as a form with its own message loop on a dedicated STA thread.
 * ShowNew assigns the next handle and starts a thread running _ApplicationRun. That thread builds
 * the form, registers it in the static handle dictionary and signals the shared event before it
 * enters Application.Run. ShowNew waits on that event and rethrows any construction error handed
 * over through a static field. Destroy and DestroyAll close forms on their owning threads through
 * Invoke, and End closes all views before stopping the engine.
 */
using Jalrono.Net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Threading;
using System.Windows.Forms;

namespace CLUViz
{
   namespace Net
   {

      internal partial class ToolViewForm : System.Windows.Forms.Form
      {
         protected ToolViewForm(ToolViewForm.SCreateParams xParams)
         {
            // Set only after construction succeeds, so if any step throws, the finally block
            // disposes the half-built form before the wrapped exception leaves.
            bool bDisposed = false;
            try
            {
               try
               {
                  m_xViewCtrl = null;
                  InitializeComponent();
                  // Manual placement makes the form use the Location set below instead of a
                  // default position.
                  this.StartPosition = FormStartPosition.Manual;
                  this.ShowIcon = false;
                  if (xParams != null)
                  {
                     System.Drawing.Point xPosition = new System.Drawing.Point(xParams.iX, xParams.iY);
                     this.Location = xPosition;

                     System.Drawing.Size xSize = new System.Drawing.Size(xParams.iWidth, xParams.iHeight);
                     this.Size = xSize;

                     // ShowNew sets the handle before the thread starts, so handle 3 with the
                     // default caption gives the title "[3] Visualization".
                     this.Text = "[" + xParams.iHandle + "] " + xParams.sCaption;
                  }

                  // create and add view control
                  m_xViewCtrl = new ViewCtrl();
                  // Filling the form makes the view control cover the whole client area, so it
                  // resizes with the window.
                  m_xViewCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.Controls.Add(m_xViewCtrl);
                  m_xViewCtrl.LoadScript("CvCluVizTool.cbn");
               }
               catch (System.Exception xEx)
               {
                  Object[] aoParams = { };
                  throw RxException.Create("Error creating visualization form", "x:\\rxsw_pkg_rxflow.4.0\\rxmod\\rxruntime.4.0\\source\\rx.cluviznet.core\\ToolViewForm.h", "CLUViz::Net::ToolViewForm::ToolViewForm", 126, xEx, aoParams);
               }

               bDisposed = true;
            }
            finally
            {
               if (!bDisposed) base.Dispose(true);
            }
         }

         public class SCreateParams
         {
            public SCreateParams(int iX, int iY, int iWidth, int iHeight, string sCaption)
            {
               this.iX = iX;
               this.iY = iY;
               this.iWidth = iWidth;
               this.iHeight = iHeight;
               this.sCaption = sCaption;
               // A null or empty caption becomes "Visualization".
               if (String.IsNullOrEmpty(sCaption)) this.sCaption = "Visualization";
            }

            public int iX;
            public int iY;
            public int iWidth;
            public int iHeight;
            public string sCaption;
            /// <summary>
            /// Not set by the constructor; ShowNew assigns it before passing the object to the form
            /// thread.
            /// </summary>
            public int iHandle;
         }

         /// <summary>
         /// Runs on the new STA thread and stays there until the form closes.
         /// </summary>
         protected static void _ApplicationRun(Object oParams)
         {
            SCreateParams xParams = (SCreateParams)oParams;
            ToolViewForm xForm;
            try
            {
               xForm = new ToolViewForm(xParams);
            }
            catch (System.Exception xEx)
            {
               // The error is handed to ShowNew, which is released by the event and rethrows it.
               sm_xCreateError = xEx;
               sm_xEvent.Set();
               return;
            }
            // The form is registered before the event is set, so the handle that ShowNew returns
            // can already be found by Destroy.
            sm_dictHandleToForm[xParams.iHandle] = xForm;
            sm_xEvent.Set();
            // Shows the form and blocks this thread in its message loop until the form is closed.
            System.Windows.Forms.Application.Run(xForm);
         }

         /// <summary>
         /// Creates and starts the engine only when none exists, so a later call while an engine is
         /// running also ignores its path argument.
         /// </summary>
         public static void Init(string sEnvironmentPath)
         {
            Exception xEx = null;
            try
            {
               if (sm_xEngine == null)
               {
                  sm_xEngine = new EngineCtrl();
                  sm_xEngine.Start();
                  if (!String.IsNullOrEmpty(sEnvironmentPath))
                  {
                     // For example, "C:\\Env" becomes "C:\\Env\\Script".
                     sm_xEngine.ScriptPath = sEnvironmentPath + "\\Script";
                  }
               }
            }
            catch (System.Exception ex)
            {
               xEx = ex;
               Object[] aoParams = { };
               throw RxException.Create("Error calling initialize", "x:\\rxsw_pkg_rxflow.4.0\\rxmod\\rxruntime.4.0\\source\\rx.cluviznet.core\\ToolViewForm.h", "CLUViz::Net::ToolViewForm::Init", 195, xEx, aoParams);
            }
         }

         /// <summary>
         /// Views are closed before the engine stops. Clearing the field lets a later Init start a
         /// fresh engine.
         /// </summary>
         public static void End()
         {
            Exception xEx = null;
            try
            {
               DestroyAll();
               if (sm_xEngine != null)
               {
                  sm_xEngine.End();
                  sm_xEngine = null;
               }
            }
            catch (System.Exception ex)
            {
               xEx = ex;
               Object[] aoParams = { };
               throw RxException.Create("Error calling finalize", "x:\\rxsw_pkg_rxflow.4.0\\rxmod\\rxruntime.4.0\\source\\rx.cluviznet.core\\ToolViewForm.h", "CLUViz::Net::ToolViewForm::End", 218, xEx, aoParams);
            }
         }

         public static int ShowNew(SCreateParams xParams)
         {
            Exception xEx = null;
            int iHandle;
            try
            {
               if (sm_xEngine == null)
               {
                  Object[] aoParams = { };
                  throw RxException.CreateFirst("Tool has not been initialized", "x:\\rxsw_pkg_rxflow.4.0\\rxmod\\rxruntime.4.0\\source\\rx.cluviznet.core\\ToolViewForm.h", "CLUViz::Net::ToolViewForm::ShowNew", 237, aoParams);
               }
               // The first handle is 1, so 0 is never issued.
               sm_iLastHandle = sm_iLastHandle + 1;
               xParams.iHandle = sm_iLastHandle;
               Thread xThread = new Thread(_ApplicationRun);
               // Windows Forms needs a single-threaded apartment on the thread that runs the
               // message loop.
               xThread.SetApartmentState(ApartmentState.STA);
               xThread.Name = "ToolViewForm Thread";
               xThread.Start(xParams);
               // Blocks until the form thread reports either a registered form or a construction
               // error. Reset then re-arms the event for the next call.
               sm_xEvent.Wait();
               sm_xEvent.Reset();
               if (sm_xCreateError != null)
               {
                  Exception xCreateError = sm_xCreateError;
                  sm_xCreateError = null;
                  // The rethrown error is caught below and wrapped again as "Error creating new
                  // view".
                  throw xCreateError;
               }
               iHandle = sm_iLastHandle;
            }
            catch (System.Exception ex)
            {
               xEx = ex;
               Object[] aoParams = { };
               throw RxException.Create("Error creating new view", "x:\\rxsw_pkg_rxflow.4.0\\rxmod\\rxruntime.4.0\\source\\rx.cluviznet.core\\ToolViewForm.h", "CLUViz::Net::ToolViewForm::ShowNew", 256, xEx, aoParams);
            }
            return iHandle;
         }

         public static void Destroy(int iHandle)
         {
            Exception xEx = null;
            try
            {
               ToolViewForm xForm;
               // Handle 0 and unknown handles return without any action.
               if ((iHandle != 0) && sm_dictHandleToForm.ContainsKey(iHandle))
               {
                  xForm = sm_dictHandleToForm[iHandle];
                  if (!xForm.IsDisposed)
                  {
                     // Forms that have already closed by themselves are skipped, but their entries
                     // are still removed below.
                     _CloseFormInvoked(xForm);
                  }
                  sm_dictHandleToForm.Remove(iHandle);
               }
            }
            catch (System.Exception ex)
            {
               xEx = ex;
               Object[] aoParams = { };
               throw RxException.Create("Error destroying handle", "x:\\rxsw_pkg_rxflow.4.0\\rxmod\\rxruntime.4.0\\source\\rx.cluviznet.core\\ToolViewForm.h", "CLUViz::Net::ToolViewForm::Destroy", 332, xEx, aoParams);
            }
         }

         public static void DestroyAll()
         {
            Exception xEx = null;
            try
            {
               ToolViewForm xForm;
               // Closes every open form. Unlike Destroy, it leaves the dictionary entries in
               // place.
               Dictionary<int, ToolViewForm>.ValueCollection.Enumerator xIt = sm_dictHandleToForm.Values.GetEnumerator();
               while (xIt.MoveNext())
               {
                  xForm = xIt.Current;
                  if (!xForm.IsDisposed)
                  {
                     _CloseFormInvoked(xForm);
                  }
               }
            }
            catch (System.Exception ex)
            {
               xEx = ex;
               Object[] aoParams = { };
               throw RxException.Create("Error destroying all handles", "x:\\rxsw_pkg_rxflow.4.0\\rxmod\\rxruntime.4.0\\source\\rx.cluviznet.core\\ToolViewForm.h", "CLUViz::Net::ToolViewForm::DestroyAll", 356, xEx, aoParams);
            }
         }

         private delegate void CloseFormHandler(ToolViewForm xForm);

         /// <summary>
         /// When called from another thread, Invoke reruns this method on the form's own thread and
         /// waits. The rerun then takes the Close branch.
         /// </summary>
         private static void _CloseFormInvoked(ToolViewForm xForm)
         {
            if (xForm.InvokeRequired)
            {
               Object[] aoParams = { xForm };
               xForm.Invoke(new CloseFormHandler(_CloseFormInvoked), aoParams);
            }
            else
            {
               xForm.Close();
            }
         }

         private void InitializeComponent()
         {
            this.components = new System.ComponentModel.Container();
            this.Padding = new System.Windows.Forms.Padding(0);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         }

         /// <summary>
         /// The component container is disposed only on an explicit dispose. The finally block
         /// makes sure the base form is still disposed if that step throws.
         /// </summary>
         protected override void Dispose(bool bDisposing)
         {
            if (bDisposing)
            {
               try
               {
                  if (this.components != null) this.components.Dispose();
               }
               finally
               {
                  base.Dispose(true);
               }
            }
            else
            {
               base.Dispose(false);
            }
         }

         protected ViewCtrl m_xViewCtrl;
         private System.ComponentModel.Container components;

         /// <summary>
         /// Null means the tool is not initialized; ShowNew checks this before creating a view.
         /// </summary>
         protected static EngineCtrl sm_xEngine = null;
         protected static int sm_iLastHandle = 0;
         protected static Dictionary<int, ToolViewForm> sm_dictHandleToForm = new Dictionary<int, ToolViewForm>();
         protected static System.Threading.ManualResetEventSlim sm_xEvent = new System.Threading.ManualResetEventSlim();
         /// <summary>
         /// Written by the form thread when construction fails, and read and cleared by ShowNew
         /// after the event is set.
         /// </summary>
         private static Exception sm_xCreateError = null;
      }

   }

}
