/*
 * Main window of a tool that shows network adapters and the IP cameras found on them as a
 * two-level tree, lets the user edit adapter and camera addresses, and writes the edits back. UI
 * handlers collect the selected node and the edited values into a WorkerArgs and start one of
 * three BackgroundWorkers. The update worker re-reads adapters, recreates the camera server and
 * rediscovers cameras. The apply worker writes settings and then always chains into the update
 * worker, and the test worker grabs one image. Top-level node Tags hold CardInfo and child Tags
 * hold CamInfo, and the check-mark image key on a camera node is the flag that Apply, Automatic,
 * the acquisition test and the context menu read to tell whether camera and adapter share a
 * subnet.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Net.Sockets;
using System.Threading;

namespace RxCameraNetConfig
{
    public partial class Form1 : Form
    {
        #region Native methods

        /// <summary>
        /// Win32 button message that shows the elevation shield icon on a button when sent with
        /// lParam 1; Form1_Shown sends it to the elevate button.
        /// </summary>
        private const uint BCM_SETSHIELD = 0x160C;

        /// <summary>
        /// ANSI SendMessage import, used only to send the shield message to the elevate button's
        /// native handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageA", CharSet = CharSet.Ansi)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        #endregion

        #region Private Variables
        /// <summary>
        /// Cameras from the last discovery. _ListCams fills this list on the update worker thread,
        /// and _InitTreeViewCams turns each entry into a child node on the UI thread.
        /// </summary>
        private List<CamInfo> m_lCamInfo;

        /// <summary>
        /// Adapters read on each update. The list order is also the order of the top-level tree
        /// nodes, which _InitTreeViewNics relies on when it looks nodes up by list index.
        /// </summary>
        private List<CardInfo> m_lNICs;

        /// <summary>
        /// Fetched again through GetInstance on every update; its NICs collection is the source for
        /// m_lNICs.
        /// </summary>
        private Jalrono.Net.Network.Manager m_NetManager;

        /// <summary>
        /// Camera server that drives discovery. It stays null until the first update runs
        /// _InitCamServer, and each update releases it and builds a new one. ReleaseResources
        /// releases it on dispose.
        /// </summary>
        private Jalrono.LFR.Net.CameraServer m_xCamServer;

        /// <summary>
        /// Signalled by _OnImageCaptured. The test worker resets it before opening the camera, so a
        /// signal left over from an earlier test cannot count, and then waits on it for up to 5000
        /// ms.
        /// </summary>
        private ManualResetEvent m_evImageCaptured = new ManualResetEvent(false);

        private Progress m_hProgressWin;

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Builds the controls, expands the tree and puts a heading into the hidden web view. If
        /// any of this throws, the base form is disposed before the exception is rethrown, so the
        /// partly built form is torn down. The data fields are filled later, by the first update
        /// that Form1_Shown starts.
        /// </summary>
        public Form1()
        {
            try
            {
                InitializeComponent();
                rxTreeView1.ExpandAll();
                webView.DocumentText = "<body>" +
                    String.Format("<h2>Dorbemex IP-Tools v{0}</h2>", "4.0.51.2" + "</body>");
                webView.Update();
                m_xCamServer = null;
                m_lCamInfo = null;
                m_lNICs = null;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Reached only from Dispose(true). Disposes the designer container, which owns the image
        /// list, tooltip and context menu, and then releases the camera server if an update has
        /// created one.
        /// </summary>
        private void ReleaseResources()
        {
            if (components != null)
            {
                components.Dispose();
            }
            if (m_xCamServer != null)
            {
                m_xCamServer.Release();
            }
        }

        #endregion

        #region Logging

        // Status messages callback
        public void OnStatusMessage(Jalrono.LFR.Net.EStatusMsgSrc eSource, Jalrono.LFR.Net.EStatusMsg eMsg, string sSourceName, string sMessage, int iValue)
        {
            // Prepend Message type
            String sPrint;
            // Turns the severity into a prefix padded to the same width so console lines line up;
            // any value not listed gets the unknown marker.
            switch (eMsg)
            {
                case Jalrono.LFR.Net.EStatusMsg.Debug:
                    sPrint = "DEBUG    # ";
                    break;
                case Jalrono.LFR.Net.EStatusMsg.Info:
                    sPrint = "INFO     # ";
                    break;
                case Jalrono.LFR.Net.EStatusMsg.Error:
                    sPrint = "ERROR    # ";
                    break;
                case Jalrono.LFR.Net.EStatusMsg.Assertion:
                    sPrint = "ASSERT   # ";
                    break;
                case Jalrono.LFR.Net.EStatusMsg.Exception:
                    sPrint = "EXCEPT   # ";
                    break;
                case Jalrono.LFR.Net.EStatusMsg.Fatal:
                    sPrint = "FATAL    # ";
                    break;
                case Jalrono.LFR.Net.EStatusMsg.Warning:
                    sPrint = "WARNING  # ";
                    break;
                default:
                    sPrint = "UKNWNMSG # ";
                    break;
            }

            // Indent by the given level
            if (0 < iValue)
            {
                // iValue is the indent depth, and each level appends "... ". For example, Info
                // with iValue 2 gives "INFO     # ... ... ". Zero or negative values add nothing.
                int i = iValue;
                do
                {
                    sPrint += "... ";
                    --i;
                }
                while (0 < i);
            }

            // Print the message
            if (sMessage != null)
            {
                // Writes the prefix, source kind, source name and text, for example "ERROR    #
                // <source>: <name> - <text>". Messages whose text is null are dropped, and output
                // goes only to the console.
                Console.WriteLine(string.Format("{3}{0}: {1} - {2}", eSource.ToString(), sSourceName, sMessage, sPrint));
            }
        }

        #endregion

        #region UI functions

        /// <summary>
        /// Runs when the form is first shown. It sets up the elevate button according to the
        /// process's admin rights and docks the tree, wait panel and picture into the top panel. It
        /// then enters wait mode with both editor groups cleared, authenticates with the camera
        /// runtime, and starts the first update with an empty WorkerArgs. Because sMac is unset, no
        /// node is reselected when that update finishes.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            if (NetCfgHelper.IsAdmin())
            {
                but_Elevate.Enabled = false;
                but_Elevate.Text = "Running as Administrator";
            }
            else
            {
                but_Elevate.Enabled = true;
                but_Elevate.Text = "Restart as Administrator";
                // The shield icon only appears on buttons drawn with the system flat style, so the
                // style is set before the message is sent.
                but_Elevate.FlatStyle = FlatStyle.System;
                // Reading Handle forces the native button window to exist, which the message needs
                // as its target.
                IntPtr buttonHandle = but_Elevate.Handle;
                SendMessage(buttonHandle, BCM_SETSHIELD, IntPtr.Zero, new IntPtr(1));
            }
            rxTreeView1.Dock = DockStyle.Fill;
            borderPanel1.Dock = DockStyle.Fill;
            pictureBox1.Dock = DockStyle.Fill;
            // Docking is resolved from the back of the z-order. Sending the menu to the back last
            // makes it take the top edge first, and the filled tree and wait panel then share the
            // remaining space; only one of them is visible at a time.
            borderPanel1.SendToBack();
            menuStrip1.SendToBack();
            // The wait picture replaces the tree until the update completion handler calls
            // _UnWaitUI.
            _WaitUI();
            _DisableCamCtrl();
            _DisableNicCtrl();

            // Authenticate
            Jalrono.LFR.Net.LightFieldRuntime.Authenticate();

            // Update
            this.backgroundWorker_Update.RunWorkerAsync(new WorkerArgs());
        }
        private void WebView_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url.AbsoluteUri.Contains("rxtools://"))
            {
                e.Cancel = true;
            }
        }
        private void rxCheckedListBox_FilterDriver_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps at most the selected filter entry checked. The handler then counts the click
            // as an edit by enabling Apply and Reset.
            _CheckOnlySelection(rxCheckedListBox_FilterDriver);
            Netctrl_ValueChanged(null, null);
        }
        /// <summary>
        /// Shared by every address editor and called directly, with null arguments, from the filter
        /// list and the frame size combo. It enables Apply and Reset on the button and both menus.
        /// It does not compare against the stored values, so typing a value back to what it was
        /// still counts as a change.
        /// </summary>
        private void Netctrl_ValueChanged(object sender, EventArgs e)
        {
            but_Apply.Enabled = true;
            applyToolStripMenuItem.Enabled = true;
            applyToolStripMenuItem1.Enabled = true;
            but_Reset.Enabled = true;
            resetToolStripMenuItem.Enabled = true;
            resetToolStripMenuItem1.Enabled = true;
        }

        /// <summary>
        /// Picks its path from the selected node's Tag. On a camera node with a parent adapter, it
        /// validates the four address editors, asks before breaking the subnet pairing, copies the
        /// edits into CamInfo and the parent CardInfo, and applies both. On an adapter node, it
        /// checks every child camera against the new adapter address and applies only the adapter.
        /// Any other selection does nothing.
        /// </summary>
        private void But_Apply_Click(object sender, EventArgs e)
        {
            CamInfo camInfo = null;
            CardInfo cardInfo = null;
            CardInfo parentCardInfo = null;
            if (rxTreeView1.SelectedNode != null)
            {
                // The "as" casts leave at most one of camInfo and cardInfo non-null; an untagged
                // node leaves both null.
                camInfo = rxTreeView1.SelectedNode.Tag as CamInfo;
                cardInfo = rxTreeView1.SelectedNode.Tag as CardInfo;
                if (rxTreeView1.SelectedNode.Parent != null)
                {
                    parentCardInfo = rxTreeView1.SelectedNode.Parent.Tag as CardInfo;
                }
            }
            if (camInfo != null && parentCardInfo != null)
            {
                // IPAddress.Parse throws FormatException if an editor's text is not an address;
                // the editor strings are passed in unchanged.
                IPAddress camIP = IPAddress.Parse(netctrl_CamIp.IP);
                IPAddress camSub = IPAddress.Parse(netctrl_CamSub.IP);
                IPAddress nicIP = IPAddress.Parse(netctrl_NicIP.IP);
                IPAddress nicSub = IPAddress.Parse(netctrl_NicSub.IP);
                // Short-circuit evaluation: the dialog only appears when the camera and adapter
                // settings fail the check, and answering No returns before any object has been
                // changed.
                if (!Jalrono.Net.Network.NIC.IsConfigValid(camIP, camSub, nicIP, nicSub)
                    && MessageBox.Show("Warning:\nThe camera and the NIC will no longer be in the same subnet.\n\nThe camera won't work with these settings. Are you sure?",
                    "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
                // Set when at least one other camera under the same adapter would fail the check
                // against the new adapter address and mask. The selected camera is skipped by
                // reference comparison.
                bool noneOfCamsInNewConfig = false;
                foreach (TreeNode node in rxTreeView1.SelectedNode.Parent.Nodes)
                {
                    // Direct cast, because _InitTreeViewCams creates every child node of an
                    // adapter with a CamInfo tag.
                    CamInfo item = (CamInfo)node.Tag;
                    if (item != camInfo && !Jalrono.Net.Network.NIC.IsConfigValid(nicIP, nicSub, item.IP, item.Subnet))
                    {
                        noneOfCamsInNewConfig = true;
                    }
                }
                if (noneOfCamsInNewConfig)
                {
                    if (MessageBox.Show("Another camera will not work with these adapter settings. Are you sure you want to set these values?",
                        "Warning: New Adapter Settings will break other camera settings!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                        == DialogResult.No)
                    {
                        return;
                    }
                }

                // Wait mode begins only after both dialogs have been answered, so a cancel returns
                // with the UI still usable.
                _WaitUI();
                // The edits are written into the shared CamInfo object before the worker runs. The
                // update that the apply chains into rediscovers the cameras and replaces these
                // objects either way.
                camInfo.IP = camIP;
                camInfo.Subnet = camSub;
                camInfo.Gateway = IPAddress.Parse(netctrl_CamGate.IP);
                _UpdateCardFromUI(parentCardInfo);

                // A camera that already shows the check mark gets bSetPermAfter false, and one
                // that does not gets true. The flag is passed on to CamInfo.SetChangedValues by
                // the apply worker.
                bool persistentSettings = rxTreeView1.SelectedNode.ImageKey != "beta_general_check_mark_16.png";
                WorkerArgs workerArgs; workerArgs = new WorkerArgs();
                workerArgs.bSetPermAfter = persistentSettings;
                workerArgs.sMac = camInfo.sMac;
                workerArgs.camInfo = camInfo;
                workerArgs.cardInfo = parentCardInfo;
                _DisableCamCtrl();
                _DisableNicCtrl();
                this.backgroundWorker_Apply.RunWorkerAsync(workerArgs);
            }
            else if (cardInfo != null)
            {
                // Set if any camera under this adapter would fail the check against the edited
                // adapter address and mask.
                bool noCams = false;
                foreach (var item in rxTreeView1.SelectedNode.Nodes)
                {
                    CamInfo cam = (CamInfo)((TreeNode)item).Tag;
                    if (!Jalrono.Net.Network.NIC.IsConfigValid(IPAddress.Parse(netctrl_NicIP.IP), IPAddress.Parse(netctrl_NicSub.IP), cam.IP, cam.Subnet))
                    {
                        noCams = true;
                    }
                }
                // Declining leaves wait mode and reloads the editors from the stored CardInfo
                // through the reset handler, so the rejected edits disappear.
                if (noCams && MessageBox.Show("A camera will not work with these adapter settings. Are you sure you want to set these values?",
                    "Warning: New Adapter Settings will break other camera settings!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                    == DialogResult.No)
                {
                    _UnWaitUI();
                    But_Reset_MouseClick(null, null);
                    return;
                }
                // On this path camInfo stays null, so the apply worker writes only the adapter
                // settings.
                _UpdateCardFromUI(cardInfo);
                WorkerArgs workerArgs; workerArgs = new WorkerArgs();
                workerArgs.sMac = cardInfo.Mac;
                workerArgs.cardInfo = cardInfo;
                workerArgs.camInfo = null;
                _WaitUI();
                _DisableCamCtrl();
                _DisableNicCtrl();
                this.backgroundWorker_Apply.RunWorkerAsync(workerArgs);
            }
        }

        /// <summary>
        /// Stores the MAC of the selected adapter or camera in sMac, so the update completion
        /// handler can select the same node again after the tree has been rebuilt. With nothing
        /// selected, sMac stays unset.
        /// </summary>
        private void But_Refresh_Click(object sender, EventArgs e)
        {
            CamInfo camInfo = null; CardInfo cardInfo1 = null;
            _WaitUI();
            if (rxTreeView1.SelectedNode != null)
            {
                camInfo = rxTreeView1.SelectedNode.Tag as CamInfo;
                cardInfo1 = rxTreeView1.SelectedNode.Tag as CardInfo;
            }
            WorkerArgs workerArgs; workerArgs = new WorkerArgs();
            if (camInfo != null)
            {
                workerArgs.sMac = camInfo.sMac;
            }
            else if (cardInfo1 != null)
            {
                workerArgs.sMac = cardInfo1.Mac;
            }
            _DisableNicCtrl();
            _DisableCamCtrl();
            backgroundWorker_Update.RunWorkerAsync(workerArgs);
        }
        /// <summary>
        /// Loads the editors for the node that was just selected. For an adapter, the NIC editors
        /// are filled and the camera group is cleared, with Apply, Automatic, Reset and the test
        /// turned off. For a camera, both the camera editors and the parent adapter's editors are
        /// filled, and the test is enabled only when the node has the check mark. Any other node
        /// clears both groups.
        /// </summary>
        private void rxTreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            CardInfo cardInfo = (e.Node.Tag as CardInfo);
            CamInfo camInfo = (e.Node.Tag as CamInfo);
            if (cardInfo != null)
            {
                // _RefreshNicCtrl enables Reset for admin processes, so Reset is switched off
                // again here: a fresh selection has no pending edits.
                _RefreshNicCtrl(cardInfo);
                _DisableCamCtrl();
                but_Apply.Enabled = false;
                applyToolStripMenuItem.Enabled = false;
                applyToolStripMenuItem1.Enabled = false;
                but_Auto.Enabled = false;
                automaticToolStripMenuItem.Enabled = false;
                automaticToolStripMenuItem1.Enabled = false;
                but_Reset.Enabled = false;
                resetToolStripMenuItem.Enabled = false;
                resetToolStripMenuItem1.Enabled = false;
                acquisitionTestToolStripMenuItem1.Enabled = false;
                acquisitionTestToolStripMenuItem1.Visible = false;
                acquisitionTestToolStripMenuItem.Enabled = false;
            }
            else if (camInfo != null)
            {
                // _RefreshCamCtrl reads rxTreeView1.SelectedNode. During AfterSelect that is
                // already e.Node, so its check-mark test refers to this camera.
                _RefreshCamCtrl(camInfo);
                cardInfo = (e.Node.Parent.Tag as CardInfo);
                if (cardInfo != null)
                {
                    _RefreshNicCtrl(cardInfo);
                }
                // Reset was enabled by _EnableCamCtrl and is turned back off, because no edits
                // exist yet.
                but_Apply.Enabled = false;
                applyToolStripMenuItem.Enabled = false;
                applyToolStripMenuItem1.Enabled = false;
                but_Reset.Enabled = false;
                resetToolStripMenuItem.Enabled = false;
                resetToolStripMenuItem1.Enabled = false;

                if (e.Node.ImageKey == "beta_general_check_mark_16.png")
                {
                    acquisitionTestToolStripMenuItem.Enabled = true;
                    but_TestImageAcq.Enabled = true;
                }
                else
                {
                    acquisitionTestToolStripMenuItem.Enabled = false;
                    but_TestImageAcq.Enabled = false;
                }
            }
            else
            {
                _DisableNicCtrl();
                _DisableCamCtrl();
                but_Apply.Enabled = false;
                applyToolStripMenuItem.Enabled = false;
                applyToolStripMenuItem1.Enabled = false;
                but_Auto.Enabled = false;
                automaticToolStripMenuItem.Enabled = false;
                automaticToolStripMenuItem1.Enabled = false;
                but_Reset.Enabled = false;
                resetToolStripMenuItem.Enabled = false;
                resetToolStripMenuItem1.Enabled = false;
                acquisitionTestToolStripMenuItem.Enabled = false;
                acquisitionTestToolStripMenuItem1.Visible = false;
                acquisitionTestToolStripMenuItem1.Enabled = false;
            }
            this.Cursor = Cursors.Default;
        }
        private void But_Auto_Click(object sender, EventArgs e)
        {
            // Automatic configuration needs a camera node without the check mark. It sets
            // bForceValid, so the apply worker calls ForceValidCamSettings instead of writing the
            // editor values, and cardInfo stays null, so the adapter is left alone. A camera that
            // already has the check mark just leaves wait mode.
            _WaitUI();
            CamInfo camInfo = null;
            if (rxTreeView1.SelectedNode != null)
            {
                camInfo = rxTreeView1.SelectedNode.Tag as CamInfo;
            }
            if (camInfo == null)
            {
                MessageBox.Show("Please select a Camera", "No target for auto configuration", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                _UnWaitUI();
            }
            else if (rxTreeView1.SelectedNode.ImageKey == "beta_general_check_mark_16.png")
            {
                _UnWaitUI();
            }
            else
            {
                WorkerArgs workerArgs = new WorkerArgs();
                workerArgs.bSetPermAfter = true;
                workerArgs.sMac = camInfo.sMac;
                workerArgs.bForceValid = true;
                workerArgs.camInfo = camInfo;
                _DisableCamCtrl();
                _DisableNicCtrl();
                this.backgroundWorker_Apply.RunWorkerAsync(workerArgs);
            }
        }
        private void But_Reset_MouseClick(object sender, EventArgs e)
        {
            // Reloads the editors from the stored values of the selected node. For a camera, both
            // the camera and the parent adapter editors are reloaded, because Apply on a camera
            // node writes both.
            CardInfo cardInfo = rxTreeView1.SelectedNode.Tag as CardInfo;
            CamInfo camInfo = rxTreeView1.SelectedNode.Tag as CamInfo;
            if (cardInfo != null)
            {
                _RefreshNicCtrl(cardInfo);
            }
            else if (camInfo != null)
            {
                CardInfo parentCard = (CardInfo)rxTreeView1.SelectedNode.Parent.Tag;
                _RefreshCamCtrl(camInfo);
                _RefreshNicCtrl(parentCard);
            }
            but_Reset.Enabled = false;
        }
        private void ComboBox_Jumbo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Netctrl_ValueChanged(null, null);
        }
        private void But_Close_MouseClick(object sender, EventArgs e)
        {
            // Closes all forms and ends the message loop, which leads to Dispose and the release
            // of the camera server.
            Application.Exit();
        }
        private void But_Elevate_Click(object sender, EventArgs e)
        {
            // The "runas" verb starts a new copy of this executable through the Windows elevation
            // prompt, and this instance then exits. If the user declines, Process.Start throws
            // Win32Exception, which is caught, and this instance keeps running.
            ProcessStartInfo procInfo = new ProcessStartInfo();
            procInfo.Verb = "runas";
            procInfo.FileName = System.Reflection.Assembly.GetExecutingAssembly().Location;
            procInfo.WorkingDirectory = Environment.CurrentDirectory;
            try
            {
                Process.Start(procInfo);
                Application.Exit();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Don't do anything, user canceled it
            }
        }

        private void But_TestImageAcq_Click(object sender, EventArgs e)
        {
            // Runs only for a camera node with the check mark. Wait mode hides the tree and the
            // camera group is disabled until the test's completion handler turns them back on.
            _WaitUI();
            CamInfo camInfo = null;
            if (rxTreeView1.SelectedNode != null)
            {
                camInfo = rxTreeView1.SelectedNode.Tag as CamInfo;
            }
            if (camInfo == null)
            {
                MessageBox.Show("Please select a camera first.");
                _UnWaitUI();
                return;
            }
            if (rxTreeView1.SelectedNode.ImageKey != "beta_general_check_mark_16.png")
            {
                MessageBox.Show("The camera and the associated network card need to be in the same subnet first!");
                _UnWaitUI();
                return;
            }
            WorkerArgs args = new WorkerArgs();
            args.sMac = camInfo.sMac;
            args.camInfo = (CamInfo)camInfo;
            groupBox_Cam.Enabled = false;
            backgroundWorker_TestAcq.RunWorkerAsync(args);
        }
        private void rxTreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A TreeView does not select a node on right click by itself, so the node is selected
            // here first. That raises AfterSelect synchronously, and the button states it sets for
            // this node are then copied to the context menu items.
            rxTreeView1.SelectedNode = e.Node;
            if (MouseButtons.Right == e.Button)
            {
                Point p = Control.MousePosition;
                contextMenuStrip1.Show(p);
                applyToolStripMenuItem1.Enabled = but_Apply.Enabled ? true : false;
                automaticToolStripMenuItem1.Enabled = but_Auto.Enabled ? true : false;
                resetToolStripMenuItem1.Enabled = but_Reset.Enabled ? true : false;
                refreshToolStripMenuItem1.Enabled = but_Refresh.Enabled ? true : false;
                // The acquisition test item is visible only on camera nodes and enabled only when
                // the node has the check mark.
                if (e.Node.Tag is CamInfo)
                {
                    acquisitionTestToolStripMenuItem1.Visible = true;
                    if (e.Node.ImageKey == "beta_general_check_mark_16.png")
                    {
                        acquisitionTestToolStripMenuItem1.Enabled = true;
                    }
                    else
                    {
                        acquisitionTestToolStripMenuItem1.Enabled = false;
                    }
                }
                else
                {
                    acquisitionTestToolStripMenuItem1.Visible = false;
                }
            }
        }
        private void rxTreeView1_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click on empty tree space shows the menu with only Refresh enabled.
            // e.Location is in client coordinates, which GetNodeAt expects, while the menu is
            // placed at the screen position from MousePosition.
            if (e.Button == MouseButtons.Right)
            {
                Point p = Control.MousePosition;
                Point loc = e.Location;
                if (rxTreeView1.GetNodeAt(loc) == null)
                {
                    p = Control.MousePosition;
                    contextMenuStrip1.Show(p);
                    applyToolStripMenuItem1.Enabled = false;
                    automaticToolStripMenuItem1.Enabled = false;
                    resetToolStripMenuItem1.Enabled = false;
                    refreshToolStripMenuItem1.Enabled = true;
                    acquisitionTestToolStripMenuItem1.Visible = false;
                }
            }
        }

        #endregion

        #region Worker functions for update, apply, and testacq, and backgroundWorker callbacks

        /// <summary>
        /// Runs on a worker thread. It drops the old adapter list and camera server, pauses for 5 s
        /// after an apply, builds a fresh adapter list and rediscovers cameras. The WorkerArgs goes
        /// back as the result, so the completion handler can reselect a node and report apply
        /// errors. An exception thrown here reaches the completion handler as e.Error.
        /// </summary>
        private void backgroundWorker_Update_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // 1. Clear old lists and server
            if (m_lNICs != null)
            {
                m_lNICs.Clear();
                m_lNICs = null;
            }
            if (m_xCamServer != null)
            {
                m_xCamServer.Release();
                m_xCamServer = null;
            }

            // 2. Get new network manager (should be a persistent one, but try anyway to prevent memory leaks)
            WorkerArgs workerArgs = (WorkerArgs)e.Argument;
            // The apply worker sets this flag after writing without throwing. The 5 s pause gives
            // devices time to take on new addresses before they are read back, and it is skipped
            // when the camera reported it was in use.
            if (workerArgs.bWaitForNewSettings)
            {
                // Cleared so that the same WorkerArgs, passed on as the result, does not cause a
                // second pause if it is reused.
                workerArgs.bWaitForNewSettings = false;
                if (!workerArgs.bUnknownFail && !workerArgs.bCameraInUse)
                {
                    Thread.Sleep(5000);
                }
            }
            m_lNICs = new List<CardInfo>();
            m_NetManager = Jalrono.Net.Network.Manager.GetInstance();
            // Each adapter is wrapped in a CardInfo. This list order becomes the order of the
            // top-level nodes.
            foreach (var item in m_NetManager.NICs)
            {
                m_lNICs.Add(new CardInfo(item));
            }

            // 3. Init the server again
            _InitCamServer();

            e.Result = workerArgs;
        }

        /// <summary>
        /// Creates a new camera server, routes its status messages to OnStatusMessage, loads driver
        /// files (null argument) and discovers cameras. It is called from the update worker, so all
        /// of this runs off the UI thread.
        /// </summary>
        private void _InitCamServer()
        {
            m_xCamServer = new Jalrono.LFR.Net.CameraServer();
            m_xCamServer.StatusMessage += new Jalrono.LFR.Net.StatusMessageHandler(this.OnStatusMessage);
            m_xCamServer.InitializeDriverFiles(null);
            _ListCams();
        }

        /// <summary>
        /// Builds m_lCamInfo from the discovered cameras that expose the IP camera interface and
        /// skips the rest. The three addresses start as null and are filled through ref parameters
        /// by GetIPConfig.
        /// </summary>
        private void _ListCams()
        {
            m_lCamInfo = new List<CamInfo>();
            foreach (Jalrono.LFR.Net.Camera cam in m_xCamServer.DiscoverCameras())
            {
                Jalrono.LFR.Net.IPCamera ipCam = cam.GetInterface(Jalrono.LFR.Net.Interfaces.ECamera.IPCamera) as Jalrono.LFR.Net.IPCamera;
                if (ipCam == null)
                {
                    continue;
                }
                IPAddress ip = null, sub = null, gate = null;
                ipCam.GetIPConfig(ref ip, ref sub, ref gate);
                // The camera's adapter names its tree node through the NIC description.
                m_lCamInfo.Add(new CamInfo(ip, sub, gate, ipCam.DhcpState, ipCam.PersistentState, ipCam.MacAddress, new Jalrono.Net.Network.NIC(ipCam.Adapter), cam));
            }
        }

        /// <summary>
        /// Runs on the UI thread. If the worker threw, it shows the error and leaves wait mode
        /// without rebuilding the tree. Otherwise the order matters: adapter nodes must exist
        /// before camera nodes are attached to them by description, and camera nodes must exist
        /// before _UpdateValidity sets their icons.
        /// </summary>
        private void backgroundWorker_Update_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("An error occurred reading the network configuration: " + e.Error.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                _UnWaitUI();
                return;
            }
            WorkerArgs workerArgs = (WorkerArgs)e.Result;
            _InitTreeViewNics();
            _InitTreeViewCams();
            _UpdateValidity();
            _UnWaitUI();
            // Apply errors ride through the update in the same WorkerArgs, so they are shown only
            // after the tree has been rebuilt.
            if (workerArgs.bErrorWithString)
            {
                workerArgs.bErrorWithString = false;
                MessageBox.Show("An error occurred applying the settings: " + workerArgs.sError, "Error applying settings!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            // The node of the adapter or camera that was selected before the update is selected again.
            foreach (TreeNode cardNode in rxTreeView1.Nodes)
            {
                // Setting SelectedNode raises AfterSelect, which fills the editors for the
                // restored node. Matching continues through all nodes, and the last match wins.
                if (((CardInfo)cardNode.Tag).Mac == workerArgs.sMac)
                {
                    rxTreeView1.SelectedNode = cardNode;
                }
                foreach (TreeNode camNode in cardNode.Nodes)
                {
                    if (((CamInfo)camNode.Tag).sMac == workerArgs.sMac)
                    {
                        rxTreeView1.SelectedNode = camNode;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread. The result is set first, so the completion handler always gets
        /// the WorkerArgs; every exception is caught and turned into error fields. Adapter settings
        /// are written before camera settings. bWaitForNewSettings is set only if no exception
        /// skipped past both writes.
        /// </summary>
        private void backgroundWorker_Apply_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            WorkerArgs workerArgs = (WorkerArgs)e.Argument;
            e.Result = workerArgs;
            try
            {
                if (workerArgs.cardInfo != null)
                {
                    workerArgs.cardInfo.SetChangedValues();
                }
                if (workerArgs.camInfo != null)
                {
                    // bForceValid comes from Automatic and selects ForceValidCamSettings;
                    // otherwise the changed values are written using the bSetPermAfter flag.
                    Jalrono.InteropNet.Runtime30.Camera.ESetIpCode res = workerArgs.bForceValid
                        ? workerArgs.camInfo.ForceValidCamSettings()
                        : workerArgs.camInfo.SetChangedValues(workerArgs.bSetPermAfter);
                    if (res != Jalrono.InteropNet.Runtime30.Camera.ESetIpCode.Ok)
                    {
                        // A refusal records the result code in the message and flags CameraInUse,
                        // which later suppresses the 5 s pause in the update worker.
                        workerArgs.bCameraInUse = res == Jalrono.InteropNet.Runtime30.Camera.ESetIpCode.CameraInUse;
                        workerArgs.sError = "The camera refused the IP configuration (" + res.ToString() + ").";
                        workerArgs.bErrorWithString = true;
                    }
                }
                workerArgs.bWaitForNewSettings = true;
            }
            catch (Exception ex)
            {
                workerArgs.bUnknownFail = true;
                workerArgs.sError = ex.Message;
                workerArgs.bErrorWithString = true;
            }
        }

        private void backgroundWorker_Apply_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            WorkerArgs workerArgs = (WorkerArgs)e.Result;
            // When bDontUpdateAfterApply is set, wait mode simply ends; otherwise the update
            // worker gets the same WorkerArgs, carrying sMac, the error fields and the wait flag.
            if (workerArgs.bDontUpdateAfterApply)
            {
                workerArgs.bDontUpdateAfterApply = false;
                _UnWaitUI();
            }
            else
            {
                backgroundWorker_Update.RunWorkerAsync(workerArgs);
            }
        }

        private void backgroundWorker_TestAcq_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a worker thread and steps through open, image output mode, start, attach
            // handler, trigger, then waits up to 5 s. Each step has its own try. A failure records
            // which step failed and undoes only the steps already done, in reverse order: detach,
            // stop, close.
            WorkerArgs args = (WorkerArgs)e.Argument;
            e.Result = args;
            m_evImageCaptured.Reset();
            Jalrono.LFR.Net.Camera cam = args.camInfo.Handle;
            try
            {
                cam.Open();
            }
            catch (Exception ex)
            {
                args.sError = "Exception opening camera: " + ex.ToString();
                args.bErrorWithString = true;
                return;
            }
            try
            {
                // Sets the image output mode property to 2 before capture starts.
                cam.SetProperty(Jalrono.InteropNet.Runtime30.Camera.EProperty.EPropCamImageOutMode, 2);
            }
            catch (Exception ex)
            {
                args.sError = "Exception setting video mode: " + ex.ToString();
                args.bErrorWithString = true;
                cam.Close();
                return;
            }
            try
            {
                cam.Start();
            }
            catch (Exception ex)
            {
                args.sError = "Exception starting capture: " + ex.ToString();
                args.bErrorWithString = true;
                cam.Close();
                return;
            }
            try
            {
                // The handler is attached after Start and before Trigger, so the image produced by
                // the trigger is caught.
                cam.ImageCaptured += new Jalrono.LFR.Net.Camera.ImageCapturedHandler(this._OnImageCaptured);
            }
            catch (Exception ex)
            {
                args.sError = "Exception attaching to event: " + ex.ToString();
                args.bErrorWithString = true;
                cam.Stop();
                cam.Close();
                return;
            }
            try
            {
                cam.Trigger();
            }
            catch (Exception ex)
            {
                args.sError = "Exception triggering: " + ex.ToString();
                args.bErrorWithString = true;
                cam.ImageCaptured -= new Jalrono.LFR.Net.Camera.ImageCapturedHandler(this._OnImageCaptured);
                cam.Stop();
                cam.Close();
                return;
            }
            // bAcqSuccess is true only if _OnImageCaptured signalled within 5000 ms. The handler
            // is detached and the camera is stopped and closed whether or not an image arrived.
            args.bAcqSuccess = m_evImageCaptured.WaitOne(5000);
            cam.ImageCaptured -= new Jalrono.LFR.Net.Camera.ImageCapturedHandler(this._OnImageCaptured);
            cam.Stop();
            cam.Close();
        }
        private void backgroundWorker_TestAcq_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. It shows the step error, or success, or the timeout. Every
            // branch leaves wait mode and re-enables the camera group that But_TestImageAcq_Click
            // disabled.
            WorkerArgs args = (WorkerArgs)e.Result;
            if (args.bErrorWithString)
            {
                MessageBox.Show("An error occurred testing the image acquisition: " + args.sError, "Error testing image acquisition!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                _UnWaitUI();
                groupBox_Cam.Enabled = true;
            }
            else
            {
                _UnWaitUI();
                if (args.bAcqSuccess)
                {
                    MessageBox.Show("The image acquisition was successful.", "Success!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("THe image acquisition timed out.", "Something went wrong!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    MessageBox.Show("Fail!");
                }
                groupBox_Cam.Enabled = true;
            }
        }

        #endregion

        #region More private helper methods

        private void _InitTreeViewNics()
        {
            // Replaces all top-level nodes (and with them all camera nodes) with one node per
            // adapter. Each node is tagged with its CardInfo and named by its description, so
            // Nodes.Find can locate it later. The icon shows the link state, and
            // BeginUpdate/EndUpdate hold off repainting until the nodes are built.
            rxTreeView1.BeginUpdate();
            rxTreeView1.Nodes.Clear();
            foreach (var item in m_lNICs)
            {
                rxTreeView1.Nodes.Add(new TreeNode(item.Description));
                // IndexOf(item) is the index of the node just added, because nodes and list are
                // filled in the same order. This holds only while each CardInfo appears once in
                // m_lNICs.
                rxTreeView1.Nodes[m_lNICs.IndexOf(item)].Tag = item;
                rxTreeView1.Nodes[m_lNICs.IndexOf(item)].Name = item.Description;
                if (item.IsLinkUp)
                {
                    rxTreeView1.Nodes[m_lNICs.IndexOf(item)].SelectedImageKey = "beta_networking_connect_16.png";
                    rxTreeView1.Nodes[m_lNICs.IndexOf(item)].ImageKey = "beta_networking_connect_16.png";
                }
                else
                {
                    rxTreeView1.Nodes[m_lNICs.IndexOf(item)].SelectedImageKey = "beta_networking_disconnect_16.png";
                    rxTreeView1.Nodes[m_lNICs.IndexOf(item)].ImageKey = "beta_networking_disconnect_16.png";
                }
            }
            rxTreeView1.EndUpdate();
        }

        private void _InitTreeViewCams()
        {
            foreach (var item in m_lCamInfo)
            {
                // Looks up the adapter node whose Name equals the camera NIC's description; the
                // search includes child nodes. The first match receives the camera node, and at
                // least one match must exist.
                TreeNode[] foundNode = rxTreeView1.Nodes.Find(item.NIC.Description, true);
                // Formats each byte as two uppercase hex digits with a colon between bytes but not
                // after the last one: bytes 00, 1A, FF give "00:1A:FF".
                byte[] mac = item.Mac.GetAddressBytes();
                string str = "";
                for (int i = 0; i < mac.Length; ++i)
                {
                    str += mac[i].ToString("X2");
                    if (i != mac.Length - 1)
                    {
                        str += ":";
                    }
                }
                TreeNode camNode = new TreeNode("Camera: " + item.DriverName + "        MAC: " + str + "         IP: " + item.IP.ToString());
                foundNode[0].Nodes.Add(camNode);
                foundNode[0].Nodes[foundNode[0].Nodes.IndexOf(camNode)].Tag = item;
            }
        }

        private void _UpdateValidity()
        {
            // Gives a camera node the check mark when the camera's IP and subnet validate against
            // at least one IPv4 address of its NIC, paired with the subnet at the same index;
            // otherwise the node gets the urgent icon. Other handlers read this icon as the
            // validity flag. It throws if the NIC's address and subnet arrays differ in length.
            foreach (TreeNode cards in rxTreeView1.Nodes)
            {
                foreach (TreeNode camNode in cards.Nodes)
                {
                    CamInfo camInfo = ((TreeNode)camNode).Tag as CamInfo;
                    if (camInfo != null)
                    {
                        bool isValid = false;
                        if (camInfo.NIC.IpAddresses.Length != camInfo.NIC.Subnets.Length)
                        {
                            throw new Exception("Error checking validity: subnet & IP address array length doesn't match");
                        }
                        // A second enumerator walks the subnets in step with the addresses, so the
                        // third address is checked with the third mask. MoveNext runs before the
                        // IPv4 test, so skipped IPv6 entries still advance the subnets and the
                        // pairing stays aligned.
                        var enumerator = ((IEnumerable<IPAddress>)(camInfo.NIC.Subnets)).GetEnumerator();
                        foreach (var item in camInfo.NIC.IpAddresses)
                        {
                            if (!enumerator.MoveNext())
                            {
                                throw new Exception("Error: subnet list unexpectedly too short");
                            }
                            if (item.AddressFamily == AddressFamily.InterNetwork && Jalrono.Net.Network.NIC.IsConfigValid(camInfo.IP, camInfo.Subnet, item, enumerator.Current))
                            {
                                isValid = true;
                                break;
                            }
                        }
                        if (isValid)
                        {
                            camNode.SelectedImageKey = "beta_general_check_mark_16.png";
                            camNode.ImageKey = "beta_general_check_mark_16.png";
                        }
                        else
                        {
                            camNode.SelectedImageKey = "beta_networking_urgent_16.png";
                            camNode.ImageKey = "beta_networking_urgent_16.png";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disables all checkboxes of this chkboxlist except for the one selected, eliminating multiple selections by user clicks
        /// </summary>
        /// <param name="cbox">The checkbox list for which we only want one single checkbox active</param>
        private void _CheckOnlySelection(CheckedListBox cbox)
        {
            // Does nothing when no item is selected. Otherwise every other item is unchecked and
            // the selected item keeps whatever check state it has. For example, with A and C
            // checked and C selected, only C stays checked.
            object selectedItem = cbox.SelectedItem;
            if (selectedItem != null)
            {
                for (int i = 0; i < cbox.Items.Count; ++i)
                {
                    if (cbox.Items[i] == selectedItem)
                    {
                        if (!cbox.GetItemChecked(i))
                        {
                            cbox.SetItemChecked(i, false);
                        }
                        else
                        {
                            cbox.SetItemChecked(i, true);
                        }
                    }
                    else
                    {
                        cbox.SetItemChecked(i, false);
                    }
                }
            }
        }

        /// <summary>
        /// Inits all UI elements
        /// </summary>
        private void _RefreshNicCtrl(CardInfo card)
        {
            // Enabling comes first but takes effect only in an admin process. A null card throws
            // after that.
            _EnableNicCtrl();
            if (card == null)
            {
                throw new Exception("error _refreshNicCtrl: null pointer as argument");
            }
            netctrl_NicIP.IP = card.IP.ToString();
            netctrl_NicSub.IP = card.Subnet.ToString();
            netctrl_NicGate.IP = card.Gateway.ToString();

            List<string> framesizeStrings = card.AllFramesizes;
            comboBox_Jumbo.BeginUpdate();
            comboBox_Jumbo.Items.Clear();
            foreach (var item in framesizeStrings)
            {
                comboBox_Jumbo.Items.Add(item);
            }
            // A first entry equal to "FrameSize not supported" marks an adapter without frame size
            // settings, and that single entry is selected. Otherwise the entry whose text equals
            // CurrFramesize is selected, and no match leaves no selection. The list must hold at
            // least one entry.
            if (framesizeStrings[0] != "FrameSize not supported")
            {
                string idxString = card.CurrFramesize;
                for (int i = 0; i < comboBox_Jumbo.Items.Count; ++i)
                {
                    if (idxString == comboBox_Jumbo.Items[i].ToString())
                    {
                        comboBox_Jumbo.SelectedIndex = i;
                    }
                }
            }
            else
            {
                comboBox_Jumbo.SelectedIndex = 0;
            }
            comboBox_Jumbo.EndUpdate();

            string str = card.Mac;
            // card.Mac is hex digits without separators. Inserting ':' at positions 2, 5, 8, 11
            // and 14 turns "001A2B3C4D5E" into "00:1A:2B:3C:4D:5E"; each insert shifts the later
            // positions by one, which the step of 3 allows for.
            for (int pos = 2; pos < 17; pos += 3)
            {
                str = str.Insert(pos, ":");
            }
            txt_NicMac.Text = str;
            rxCheckedListBox_FilterDriver.BeginUpdate();
            rxCheckedListBox_FilterDriver.Items.Clear();
            // Active filters are matched only against the current position of their own
            // enumerator. An entry is checked only while active filters come in the same order as
            // AllFilters. For example, with all filters [A,B,C] and active [B], B is checked; with
            // active [C,A], only C is checked, because A is never revisited.
            var currFlt = card.ActiveFilters.GetEnumerator();
            bool currFltLeft = currFlt.MoveNext();
            foreach (var flt in card.AllFilters)
            {
                rxCheckedListBox_FilterDriver.Items.Add(flt.Description);
                if (currFltLeft)
                {
                    Jalrono.Net.Network.FilterDriver currFltrDrv = (Jalrono.Net.Network.FilterDriver)currFlt.Current;
                    if (flt.Description == currFltrDrv.Description)
                    {
                        rxCheckedListBox_FilterDriver.SetItemChecked(rxCheckedListBox_FilterDriver.Items.IndexOf(flt.Description), true);
                        currFltLeft = currFlt.MoveNext();
                    }
                }
            }
            rxCheckedListBox_FilterDriver.EndUpdate();
            // Apply is turned off last, after the editors and lists have been filled, so the
            // loaded values do not show as pending edits.
            but_Apply.Enabled = false;
            applyToolStripMenuItem.Enabled = false;
            applyToolStripMenuItem1.Enabled = false;
        }

        /// <summary>
        /// Sets all UI-elements
        /// </summary>
        private void _RefreshCamCtrl(CamInfo camInfo)
        {
            _EnableCamCtrl();
            if (camInfo.IP != null)
            {
                netctrl_CamIp.IP = camInfo.IP.ToString();
            }
            else
            {
                netctrl_CamIp.IP = "0.0.0.0";
            }

            if (camInfo.Subnet != null)
            {
                netctrl_CamSub.IP = camInfo.Subnet.ToString();
            }
            else
            {
                netctrl_CamSub.IP = "0.0.0.0";
            }
            if (camInfo.Gateway != null)
            {
                netctrl_CamGate.IP = camInfo.Gateway.ToString();
            }
            else
            {
                netctrl_CamGate.IP = "0.0.0.0";
            }
            if (camInfo.Mac == null)
            {
                txt_CamMac.Text = "00:00:00:00:00:00";
                txt_CamMac.Enabled = false;
            }
            else
            {
                byte[] mac = camInfo.Mac.GetAddressBytes();
                string str = "";
                for (int i = 0; i < mac.Length; ++i)
                {
                    str += mac[i].ToString("X2");
                    if (i != mac.Length - 1)
                    {
                        str += ":";
                    }
                }
                txt_CamMac.Text = str;
            }

            if (camInfo.DhcpState == Jalrono.InteropNet.Runtime30.EThreeState.EThreeStateFalse)
            {
                chkBox_CamDhcp.Enabled = true;
                chkBox_CamDhcp.CheckState = CheckState.Unchecked;
            }
            else if (camInfo.DhcpState == Jalrono.InteropNet.Runtime30.EThreeState.EThreeStateTrue)
            {
                chkBox_CamDhcp.Enabled = true;
                chkBox_CamDhcp.CheckState = CheckState.Checked;
            }
            else if (camInfo.DhcpState == Jalrono.InteropNet.Runtime30.EThreeState.EThreeStateUnknown)
            {
                chkBox_CamDhcp.Enabled = false;
                chkBox_CamDhcp.CheckState = CheckState.Indeterminate;
            }
            else
            {
                throw new Exception("Unknown dhcp state found");
            }
            if (rxTreeView1.SelectedNode.ImageKey == "beta_general_check_mark_16.png")
            {
                but_Auto.Enabled = false;
                automaticToolStripMenuItem.Enabled = false;
                automaticToolStripMenuItem1.Enabled = false;
            }
            but_Apply.Enabled = false;
            applyToolStripMenuItem.Enabled = false;
            applyToolStripMenuItem1.Enabled = false;
        }

        /// <summary>
        /// Disables cam UI
        /// </summary>
        private void _DisableCamCtrl()
        {
            // Blanks the camera editors and disables the camera group and Automatic; Apply and
            // Reset are left as they are.
            netctrl_CamIp.IP = "0.0.0.0";
            netctrl_CamSub.IP = "0.0.0.0";
            netctrl_CamGate.IP = "0.0.0.0";
            txt_CamMac.Text = "";
            txt_CamSerial.Text = "";
            chkBox_CamDhcp.CheckState = CheckState.Indeterminate;
            groupBox_Cam.Enabled = false;
            but_Auto.Enabled = false;
            automaticToolStripMenuItem.Enabled = false;
            automaticToolStripMenuItem1.Enabled = false;
        }

        private void _EnableCamCtrl()
        {
            groupBox_Cam.Enabled = true;
            but_Reset.Enabled = true;
            resetToolStripMenuItem.Enabled = true;
            resetToolStripMenuItem1.Enabled = true;
            but_Auto.Enabled = true;
            automaticToolStripMenuItem.Enabled = true;
            automaticToolStripMenuItem1.Enabled = true;
        }

        /// <summary>
        /// Disables all NIC-UI
        /// </summary>
        private void _DisableNicCtrl()
        {
            // Clears the camera side first, then blanks the adapter editors and lists, greys the
            // group, and disables Automatic, Apply and Reset on the buttons and both menus.
            _DisableCamCtrl();
            netctrl_NicIP.IP = "0.0.0.0";
            netctrl_NicSub.IP = "0.0.0.0";
            netctrl_NicGate.IP = "0.0.0.0";
            txt_NicMac.Text = "";
            comboBox_Jumbo.Items.Clear();
            rxCheckedListBox_FilterDriver.Items.Clear();
            panel_NetCardConf.Enabled = false;
            groupBox_Nic.ForeColor = SystemColors.ControlDark;
            but_Auto.Enabled = false;
            automaticToolStripMenuItem.Enabled = false;
            automaticToolStripMenuItem1.Enabled = false;
            but_Apply.Enabled = false;
            applyToolStripMenuItem.Enabled = false;
            applyToolStripMenuItem1.Enabled = false;
            but_Reset.Enabled = false;
            resetToolStripMenuItem.Enabled = false;
            resetToolStripMenuItem1.Enabled = false;
        }

        private void _EnableNicCtrl()
        {

            // Adapter editing is enabled only in an admin process; otherwise the panel and Reset
            // keep their current state.
            if (NetCfgHelper.IsAdmin())
            {
                panel_NetCardConf.Enabled = true;
                groupBox_Nic.ForeColor = SystemColors.ControlText;
                but_Reset.Enabled = true;
                resetToolStripMenuItem.Enabled = true;
                resetToolStripMenuItem1.Enabled = true;
            };
        }

        private void _UpdateCardFromUI(CardInfo card)
        {
            // Copies the editors into the CardInfo without touching the adapter itself; the apply
            // worker writes the values through SetChangedValues.
            card.IP = IPAddress.Parse(netctrl_NicIP.IP);
            card.Subnet = IPAddress.Parse(netctrl_NicSub.IP);
            card.Gateway = IPAddress.Parse(netctrl_NicGate.IP);
            var chkedIdx = rxCheckedListBox_FilterDriver.CheckedIndices;
            var activeFltList = new List<Jalrono.Net.Network.FilterDriver>();
            // A filter becomes active when the list index of its description is checked.
            // FindStringExact returns -1 for a missing description, which CheckedIndices never
            // contains. The result keeps the AllFilters order, which _RefreshNicCtrl's in-order
            // matching expects.
            foreach (var flt in card.AllFilters)
            {
                int idx = rxCheckedListBox_FilterDriver.FindStringExact(flt.Description);
                if (chkedIdx.Contains(idx))
                {
                    activeFltList.Add(flt);
                }
            }
            card.ActiveFilters = activeFltList;
            // A frame size must be selected here, because SelectedItem.ToString() is called on it.
            card.CurrFramesize = comboBox_Jumbo.SelectedItem.ToString();
        }

        private void _WaitUI()
        {
            // Replaces the tree with the wait picture, removes the window's control box and
            // disables Close, the menu and Refresh. Callers also disable the editors, so no second
            // worker can be started while one is busy; a BackgroundWorker that is still running
            // throws on RunWorkerAsync.
            pictureBox1.Show();
            borderPanel1.Show();
            rxTreeView1.Hide();
            this.ControlBox = false;
            but_Close.Enabled = false;
            closeToolStripMenuItem.Enabled = false;
            menuStrip1.Enabled = false;
            but_Refresh.Enabled = false;
            refreshToolStripMenuItem.Enabled = false;
            refreshToolStripMenuItem1.Enabled = false;
        }
        private void _UnWaitUI()
        {
            // Reverses _WaitUI and expands the tree, since rebuilt nodes start collapsed. The
            // editors are not re-enabled here; AfterSelect does that when a node is selected.
            pictureBox1.Hide();
            borderPanel1.Hide();
            rxTreeView1.Show();
            rxTreeView1.ExpandAll();
            this.ControlBox = true;
            but_Close.Enabled = true;
            closeToolStripMenuItem.Enabled = true;
            menuStrip1.Enabled = true;
            but_Refresh.Enabled = true;
            refreshToolStripMenuItem.Enabled = true;
            refreshToolStripMenuItem1.Enabled = true;
        }

        /// <summary>
        /// Handles image captured callback
        /// </summary>
        private void _OnImageCaptured(App.Imaging.Net.ConstImage ev, uint CamIdx)
        {
            // Only signals the test worker that an image arrived; the image and camera index are
            // not used.
            m_evImageCaptured.Set();
        }

        #endregion

        #region Dispose, end of class

        /// <summary>
        /// Dispose(true) releases the components and the camera server, and runs base disposal in
        /// finally, so it still runs if Release throws. Dispose(false) only calls the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseResources();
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

        #endregion

    }
}
