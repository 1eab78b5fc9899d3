namespace RxCameraNetConfig
{
    partial class Form1
    {
        private System.Windows.Forms.Button but_Refresh;
        private System.Windows.Forms.Button but_Reset;
        private System.Windows.Forms.Label label_CamIp;
        private System.Windows.Forms.Label label_CamSub;
        private System.Windows.Forms.Label label_CamGate;
        private System.Windows.Forms.Button but_Apply;
        private System.Windows.Forms.Button but_Auto;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox_Nic;
        private System.Windows.Forms.Label label_FilterDriver;
        private System.Windows.Forms.Label label_NicGate;
        private System.Windows.Forms.Label label_NicSub;
        private System.Windows.Forms.Label label_NicIp;
        private System.Windows.Forms.GroupBox groupBox_Cam;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button but_Close;
        private System.Windows.Forms.TextBox txt_CamMac;
        private System.Windows.Forms.Label label_CamMac;
        private System.Windows.Forms.TextBox txt_NicMac;
        private System.Windows.Forms.Label label_NicMac;
        private System.Windows.Forms.TextBox txt_CamSerial;
        private System.Windows.Forms.Label label_Serial;
        private System.Windows.Forms.CheckBox chkBox_CamDhcp;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.WebBrowser webView;
        private System.Windows.Forms.Panel panel_bot;
        private System.Windows.Forms.Label label_Jumbo;
        private System.Windows.Forms.ComboBox comboBox_Jumbo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel_top;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem automaticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem applyToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem applyToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem automaticToolStripMenuItem1;
        private System.Windows.Forms.Button but_Elevate;
        private System.Windows.Forms.Panel panel_NetCardConf;
        private System.Windows.Forms.Button but_TestImageAcq;
        private System.Windows.Forms.ToolStripMenuItem acquisitionTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acquisitionTestToolStripMenuItem1;
        private System.ComponentModel.BackgroundWorker backgroundWorker_Apply;
        private System.ComponentModel.BackgroundWorker backgroundWorker_TestAcq;
        private System.ComponentModel.BackgroundWorker backgroundWorker_Update;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView rxTreeView1;
        private Jalrono.Net.GUI.NetworkEditBox netctrl_CamIp;
        private System.Windows.Forms.Panel borderPanel1;
        private System.Windows.Forms.CheckedListBox rxCheckedListBox_FilterDriver;
        private Jalrono.Net.GUI.NetworkEditBox netctrl_NicGate;
        private Jalrono.Net.GUI.NetworkEditBox netctrl_NicSub;
        private Jalrono.Net.GUI.NetworkEditBox netctrl_NicIP;
        private Jalrono.Net.GUI.NetworkEditBox netctrl_CamSub;
        private Jalrono.Net.GUI.NetworkEditBox netctrl_CamGate;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.but_Refresh = new System.Windows.Forms.Button();
            this.but_Reset = new System.Windows.Forms.Button();
            this.label_CamIp = new System.Windows.Forms.Label();
            this.label_CamSub = new System.Windows.Forms.Label();
            this.label_CamGate = new System.Windows.Forms.Label();
            this.but_Apply = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.but_Auto = new System.Windows.Forms.Button();
            this.groupBox_Nic = new System.Windows.Forms.GroupBox();
            this.but_Elevate = new System.Windows.Forms.Button();
            this.panel_NetCardConf = new System.Windows.Forms.Panel();
            this.label_NicIp = new System.Windows.Forms.Label();
            this.rxCheckedListBox_FilterDriver = new System.Windows.Forms.CheckedListBox();
            this.label_NicSub = new System.Windows.Forms.Label();
            this.label_Jumbo = new System.Windows.Forms.Label();
            this.label_NicGate = new System.Windows.Forms.Label();
            this.comboBox_Jumbo = new System.Windows.Forms.ComboBox();
            this.netctrl_NicSub = new Jalrono.Net.GUI.NetworkEditBox();
            this.txt_NicMac = new System.Windows.Forms.TextBox();
            this.label_FilterDriver = new System.Windows.Forms.Label();
            this.netctrl_NicGate = new Jalrono.Net.GUI.NetworkEditBox();
            this.label_NicMac = new System.Windows.Forms.Label();
            this.netctrl_NicIP = new Jalrono.Net.GUI.NetworkEditBox();
            this.groupBox_Cam = new System.Windows.Forms.GroupBox();
            this.but_TestImageAcq = new System.Windows.Forms.Button();
            this.txt_CamSerial = new System.Windows.Forms.TextBox();
            this.txt_CamMac = new System.Windows.Forms.TextBox();
            this.netctrl_CamIp = new Jalrono.Net.GUI.NetworkEditBox();
            this.chkBox_CamDhcp = new System.Windows.Forms.CheckBox();
            this.netctrl_CamGate = new Jalrono.Net.GUI.NetworkEditBox();
            this.label_Serial = new System.Windows.Forms.Label();
            this.label_CamMac = new System.Windows.Forms.Label();
            this.netctrl_CamSub = new Jalrono.Net.GUI.NetworkEditBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.webView = new System.Windows.Forms.WebBrowser();
            this.panel_bot = new System.Windows.Forms.Panel();
            this.but_Close = new System.Windows.Forms.Button();
            this.panel_top = new System.Windows.Forms.Panel();
            this.rxTreeView1 = new System.Windows.Forms.TreeView();
            this.borderPanel1 = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.applyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.automaticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acquisitionTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.backgroundWorker_Update = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker_Apply = new System.ComponentModel.BackgroundWorker();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.applyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.automaticToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.resetToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.acquisitionTestToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker_TestAcq = new System.ComponentModel.BackgroundWorker();
            this.groupBox_Nic.SuspendLayout();
            this.panel_NetCardConf.SuspendLayout();
            this.groupBox_Cam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel_bot.SuspendLayout();
            this.panel_top.SuspendLayout();
            this.borderPanel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // but_Refresh
            // 
            this.but_Refresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.but_Refresh.Location = new System.Drawing.Point(298, 8);
            this.but_Refresh.Name = "but_Refresh";
            this.but_Refresh.Size = new System.Drawing.Size(75, 23);
            this.but_Refresh.TabIndex = 2;
            this.but_Refresh.Text = "Refresh";
            this.but_Refresh.UseVisualStyleBackColor = true;
            this.but_Refresh.Click += new System.EventHandler(this.But_Refresh_Click);
            // 
            // but_Reset
            // 
            this.but_Reset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.but_Reset.Location = new System.Drawing.Point(90, 8);
            this.but_Reset.Name = "but_Reset";
            this.but_Reset.Size = new System.Drawing.Size(75, 23);
            this.but_Reset.TabIndex = 50;
            this.but_Reset.Text = "Reset Changes";
            this.but_Reset.UseVisualStyleBackColor = true;
            this.but_Reset.Click += new System.EventHandler(this.But_Reset_MouseClick);
            // 
            // label_CamIp
            // 
            this.label_CamIp.AutoSize = true;
            this.label_CamIp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_CamIp.Location = new System.Drawing.Point(20, 24);
            this.label_CamIp.Name = "label_CamIp";
            this.label_CamIp.Size = new System.Drawing.Size(16, 13);
            this.label_CamIp.TabIndex = 5;
            this.label_CamIp.Text = "IP";
            // 
            // label_CamSub
            // 
            this.label_CamSub.AutoSize = true;
            this.label_CamSub.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_CamSub.Location = new System.Drawing.Point(20, 50);
            this.label_CamSub.Name = "label_CamSub";
            this.label_CamSub.Size = new System.Drawing.Size(70, 13);
            this.label_CamSub.TabIndex = 7;
            this.label_CamSub.Text = "Subnetmask";
            // 
            // label_CamGate
            // 
            this.label_CamGate.AutoSize = true;
            this.label_CamGate.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_CamGate.Location = new System.Drawing.Point(20, 76);
            this.label_CamGate.Name = "label_CamGate";
            this.label_CamGate.Size = new System.Drawing.Size(51, 13);
            this.label_CamGate.TabIndex = 16;
            this.label_CamGate.Text = "Gateway";
            // 
            // but_Apply
            // 
            this.but_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.but_Apply.Location = new System.Drawing.Point(9, 8);
            this.but_Apply.Name = "but_Apply";
            this.but_Apply.Size = new System.Drawing.Size(75, 23);
            this.but_Apply.TabIndex = 23;
            this.but_Apply.Text = "Apply Changes";
            this.but_Apply.UseVisualStyleBackColor = true;
            this.but_Apply.Click += new System.EventHandler(this.But_Apply_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "beta_general_check_mark_16.png");
            this.imageList1.Images.SetKeyName(1, "beta_networking_connect_16.png");
            this.imageList1.Images.SetKeyName(2, "beta_networking_disconnect_16.png");
            this.imageList1.Images.SetKeyName(3, "beta_networking_urgent_16.png");
            // 
            // but_Auto
            // 
            this.but_Auto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.but_Auto.Location = new System.Drawing.Point(171, 8);
            this.but_Auto.Name = "but_Auto";
            this.but_Auto.Size = new System.Drawing.Size(75, 23);
            this.but_Auto.TabIndex = 29;
            this.but_Auto.Text = "Automatic Camera Configuration";
            this.but_Auto.UseVisualStyleBackColor = true;
            this.but_Auto.Click += new System.EventHandler(this.But_Auto_Click);
            // 
            // groupBox_Nic
            // 
            this.groupBox_Nic.Controls.Add(this.but_Elevate);
            this.groupBox_Nic.Controls.Add(this.panel_NetCardConf);
            this.groupBox_Nic.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Nic.Location = new System.Drawing.Point(3, 3);
            this.groupBox_Nic.MinimumSize = new System.Drawing.Size(222, 245);
            this.groupBox_Nic.Name = "groupBox_Nic";
            this.groupBox_Nic.Size = new System.Drawing.Size(222, 308);
            this.groupBox_Nic.TabIndex = 32;
            this.groupBox_Nic.TabStop = false;
            this.groupBox_Nic.Text = "Network Card Configuration";
            // 
            // but_Elevate
            // 
            this.but_Elevate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.but_Elevate.Location = new System.Drawing.Point(23, 279);
            this.but_Elevate.Name = "but_Elevate";
            this.but_Elevate.Size = new System.Drawing.Size(188, 23);
            this.but_Elevate.TabIndex = 34;
            this.but_Elevate.Text = "Restart as Administrator";
            this.toolTip1.SetToolTip(this.but_Elevate, "Elevated privileges are required to change network card settings.");
            this.but_Elevate.UseVisualStyleBackColor = true;
            this.but_Elevate.Click += new System.EventHandler(this.But_Elevate_Click);
            // 
            // panel_NetCardConf
            // 
            this.panel_NetCardConf.Controls.Add(this.label_NicIp);
            this.panel_NetCardConf.Controls.Add(this.rxCheckedListBox_FilterDriver);
            this.panel_NetCardConf.Controls.Add(this.label_NicSub);
            this.panel_NetCardConf.Controls.Add(this.label_Jumbo);
            this.panel_NetCardConf.Controls.Add(this.label_NicGate);
            this.panel_NetCardConf.Controls.Add(this.comboBox_Jumbo);
            this.panel_NetCardConf.Controls.Add(this.netctrl_NicSub);
            this.panel_NetCardConf.Controls.Add(this.txt_NicMac);
            this.panel_NetCardConf.Controls.Add(this.label_FilterDriver);
            this.panel_NetCardConf.Controls.Add(this.netctrl_NicGate);
            this.panel_NetCardConf.Controls.Add(this.label_NicMac);
            this.panel_NetCardConf.Controls.Add(this.netctrl_NicIP);
            this.panel_NetCardConf.Location = new System.Drawing.Point(11, 15);
            this.panel_NetCardConf.Name = "panel_NetCardConf";
            this.panel_NetCardConf.Size = new System.Drawing.Size(205, 258);
            this.panel_NetCardConf.TabIndex = 37;
            // 
            // label_NicIp
            // 
            this.label_NicIp.AutoSize = true;
            this.label_NicIp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_NicIp.Location = new System.Drawing.Point(9, 9);
            this.label_NicIp.Name = "label_NicIp";
            this.label_NicIp.Size = new System.Drawing.Size(16, 13);
            this.label_NicIp.TabIndex = 12;
            this.label_NicIp.Text = "IP";
            // 
            // rxCheckedListBox_FilterDriver
            // 
            this.rxCheckedListBox_FilterDriver.CheckOnClick = true;
            this.rxCheckedListBox_FilterDriver.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.rxCheckedListBox_FilterDriver.FormattingEnabled = true;
            this.rxCheckedListBox_FilterDriver.Location = new System.Drawing.Point(12, 152);
            this.rxCheckedListBox_FilterDriver.Name = "rxCheckedListBox_FilterDriver";
            this.rxCheckedListBox_FilterDriver.Size = new System.Drawing.Size(188, 106);
            this.rxCheckedListBox_FilterDriver.TabIndex = 33;
            this.toolTip1.SetToolTip(this.rxCheckedListBox_FilterDriver, "Filterdrivers get enabled exclusively because one driver can interfere with another. They are needed for some cameras to work or improve framerates.");
            this.rxCheckedListBox_FilterDriver.SelectedIndexChanged += new System.EventHandler(this.rxCheckedListBox_FilterDriver_SelectedIndexChanged);
            // 
            // label_NicSub
            // 
            this.label_NicSub.AutoSize = true;
            this.label_NicSub.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_NicSub.Location = new System.Drawing.Point(9, 35);
            this.label_NicSub.Name = "label_NicSub";
            this.label_NicSub.Size = new System.Drawing.Size(70, 13);
            this.label_NicSub.TabIndex = 14;
            this.label_NicSub.Text = "Subnetmask";
            // 
            // label_Jumbo
            // 
            this.label_Jumbo.AutoSize = true;
            this.label_Jumbo.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_Jumbo.Location = new System.Drawing.Point(9, 114);
            this.label_Jumbo.Name = "label_Jumbo";
            this.label_Jumbo.Size = new System.Drawing.Size(74, 13);
            this.label_Jumbo.TabIndex = 36;
            this.label_Jumbo.Text = "Jumbo Mode";
            this.toolTip1.SetToolTip(this.label_Jumbo, "Jumbo frame/maximum MTU settings");
            // 
            // label_NicGate
            // 
            this.label_NicGate.AutoSize = true;
            this.label_NicGate.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_NicGate.Location = new System.Drawing.Point(9, 61);
            this.label_NicGate.Name = "label_NicGate";
            this.label_NicGate.Size = new System.Drawing.Size(51, 13);
            this.label_NicGate.TabIndex = 18;
            this.label_NicGate.Text = "Gateway";
            // 
            // comboBox_Jumbo
            // 
            this.comboBox_Jumbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Jumbo.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.comboBox_Jumbo.FormattingEnabled = true;
            this.comboBox_Jumbo.Location = new System.Drawing.Point(83, 111);
            this.comboBox_Jumbo.Name = "comboBox_Jumbo";
            this.comboBox_Jumbo.Size = new System.Drawing.Size(117, 21);
            this.comboBox_Jumbo.TabIndex = 35;
            this.comboBox_Jumbo.SelectionChangeCommitted += new System.EventHandler(this.ComboBox_Jumbo_SelectionChangeCommitted);
            // 
            // netctrl_NicSub
            // 
            this.netctrl_NicSub.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.netctrl_NicSub.IP = "255.255.255.255";
            this.netctrl_NicSub.Location = new System.Drawing.Point(83, 30);
            this.netctrl_NicSub.Name = "netctrl_NicSub";
            this.netctrl_NicSub.Size = new System.Drawing.Size(117, 22);
            this.netctrl_NicSub.TabIndex = 33;
            this.netctrl_NicSub.ValueChanged += new System.EventHandler(this.Netctrl_ValueChanged);
            // 
            // txt_NicMac
            // 
            this.txt_NicMac.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txt_NicMac.Location = new System.Drawing.Point(83, 84);
            this.txt_NicMac.Name = "txt_NicMac";
            this.txt_NicMac.ReadOnly = true;
            this.txt_NicMac.Size = new System.Drawing.Size(117, 22);
            this.txt_NicMac.TabIndex = 32;
            // 
            // label_FilterDriver
            // 
            this.label_FilterDriver.AutoSize = true;
            this.label_FilterDriver.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_FilterDriver.Location = new System.Drawing.Point(12, 136);
            this.label_FilterDriver.Name = "label_FilterDriver";
            this.label_FilterDriver.Size = new System.Drawing.Size(67, 13);
            this.label_FilterDriver.TabIndex = 22;
            this.label_FilterDriver.Text = "Filter Driver";
            // 
            // netctrl_NicGate
            // 
            this.netctrl_NicGate.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.netctrl_NicGate.IP = "255.255.255.255";
            this.netctrl_NicGate.Location = new System.Drawing.Point(83, 56);
            this.netctrl_NicGate.Name = "netctrl_NicGate";
            this.netctrl_NicGate.Size = new System.Drawing.Size(117, 22);
            this.netctrl_NicGate.TabIndex = 32;
            this.netctrl_NicGate.ValueChanged += new System.EventHandler(this.Netctrl_ValueChanged);
            // 
            // label_NicMac
            // 
            this.label_NicMac.AutoSize = true;
            this.label_NicMac.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_NicMac.Location = new System.Drawing.Point(9, 87);
            this.label_NicMac.Name = "label_NicMac";
            this.label_NicMac.Size = new System.Drawing.Size(75, 13);
            this.label_NicMac.TabIndex = 16;
            this.label_NicMac.Text = "MAC Address";
            // 
            // netctrl_NicIP
            // 
            this.netctrl_NicIP.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.netctrl_NicIP.IP = "255.255.255.255";
            this.netctrl_NicIP.Location = new System.Drawing.Point(83, 4);
            this.netctrl_NicIP.Name = "netctrl_NicIP";
            this.netctrl_NicIP.Size = new System.Drawing.Size(117, 22);
            this.netctrl_NicIP.TabIndex = 34;
            this.netctrl_NicIP.ValueChanged += new System.EventHandler(this.Netctrl_ValueChanged);
            // 
            // groupBox_Cam
            // 
            this.groupBox_Cam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Cam.Controls.Add(this.but_TestImageAcq);
            this.groupBox_Cam.Controls.Add(this.txt_CamSerial);
            this.groupBox_Cam.Controls.Add(this.txt_CamMac);
            this.groupBox_Cam.Controls.Add(this.label_CamSub);
            this.groupBox_Cam.Controls.Add(this.netctrl_CamIp);
            this.groupBox_Cam.Controls.Add(this.chkBox_CamDhcp);
            this.groupBox_Cam.Controls.Add(this.netctrl_CamGate);
            this.groupBox_Cam.Controls.Add(this.label_Serial);
            this.groupBox_Cam.Controls.Add(this.label_CamMac);
            this.groupBox_Cam.Controls.Add(this.label_CamGate);
            this.groupBox_Cam.Controls.Add(this.netctrl_CamSub);
            this.groupBox_Cam.Controls.Add(this.label_CamIp);
            this.groupBox_Cam.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Cam.Location = new System.Drawing.Point(229, 3);
            this.groupBox_Cam.MinimumSize = new System.Drawing.Size(224, 102);
            this.groupBox_Cam.Name = "groupBox_Cam";
            this.groupBox_Cam.Size = new System.Drawing.Size(224, 308);
            this.groupBox_Cam.TabIndex = 33;
            this.groupBox_Cam.TabStop = false;
            this.groupBox_Cam.Text = "Camera Configuration";
            // 
            // but_TestImageAcq
            // 
            this.but_TestImageAcq.Location = new System.Drawing.Point(23, 279);
            this.but_TestImageAcq.Name = "but_TestImageAcq";
            this.but_TestImageAcq.Size = new System.Drawing.Size(188, 23);
            this.but_TestImageAcq.TabIndex = 33;
            this.but_TestImageAcq.Text = "Test Image Acquisition";
            this.but_TestImageAcq.UseVisualStyleBackColor = true;
            this.but_TestImageAcq.Click += new System.EventHandler(this.But_TestImageAcq_Click);
            // 
            // txt_CamSerial
            // 
            this.txt_CamSerial.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txt_CamSerial.Location = new System.Drawing.Point(94, 125);
            this.txt_CamSerial.Name = "txt_CamSerial";
            this.txt_CamSerial.ReadOnly = true;
            this.txt_CamSerial.Size = new System.Drawing.Size(117, 22);
            this.txt_CamSerial.TabIndex = 32;
            this.txt_CamSerial.Visible = false;
            // 
            // txt_CamMac
            // 
            this.txt_CamMac.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txt_CamMac.Location = new System.Drawing.Point(94, 99);
            this.txt_CamMac.Name = "txt_CamMac";
            this.txt_CamMac.ReadOnly = true;
            this.txt_CamMac.Size = new System.Drawing.Size(117, 22);
            this.txt_CamMac.TabIndex = 32;
            // 
            // netctrl_CamIp
            // 
            this.netctrl_CamIp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.netctrl_CamIp.IP = "255.255.255.255";
            this.netctrl_CamIp.Location = new System.Drawing.Point(94, 19);
            this.netctrl_CamIp.Name = "netctrl_CamIp";
            this.netctrl_CamIp.Size = new System.Drawing.Size(117, 22);
            this.netctrl_CamIp.TabIndex = 31;
            this.netctrl_CamIp.ValueChanged += new System.EventHandler(this.Netctrl_ValueChanged);
            // 
            // chkBox_CamDhcp
            // 
            this.chkBox_CamDhcp.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBox_CamDhcp.Enabled = false;
            this.chkBox_CamDhcp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.chkBox_CamDhcp.Location = new System.Drawing.Point(23, 151);
            this.chkBox_CamDhcp.Name = "chkBox_CamDhcp";
            this.chkBox_CamDhcp.Size = new System.Drawing.Size(188, 17);
            this.chkBox_CamDhcp.TabIndex = 20;
            this.chkBox_CamDhcp.Text = "DHCP";
            this.chkBox_CamDhcp.ThreeState = true;
            this.chkBox_CamDhcp.UseVisualStyleBackColor = true;
            this.chkBox_CamDhcp.Visible = false;
            // 
            // netctrl_CamGate
            // 
            this.netctrl_CamGate.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.netctrl_CamGate.IP = "255.255.255.255";
            this.netctrl_CamGate.Location = new System.Drawing.Point(94, 71);
            this.netctrl_CamGate.Name = "netctrl_CamGate";
            this.netctrl_CamGate.Size = new System.Drawing.Size(117, 22);
            this.netctrl_CamGate.TabIndex = 31;
            this.netctrl_CamGate.ValueChanged += new System.EventHandler(this.Netctrl_ValueChanged);
            // 
            // label_Serial
            // 
            this.label_Serial.AutoSize = true;
            this.label_Serial.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_Serial.Location = new System.Drawing.Point(20, 128);
            this.label_Serial.Name = "label_Serial";
            this.label_Serial.Size = new System.Drawing.Size(56, 13);
            this.label_Serial.TabIndex = 16;
            this.label_Serial.Text = "Serial No.";
            this.label_Serial.Visible = false;
            // 
            // label_CamMac
            // 
            this.label_CamMac.AutoSize = true;
            this.label_CamMac.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_CamMac.Location = new System.Drawing.Point(20, 102);
            this.label_CamMac.Name = "label_CamMac";
            this.label_CamMac.Size = new System.Drawing.Size(75, 13);
            this.label_CamMac.TabIndex = 16;
            this.label_CamMac.Text = "MAC Address";
            // 
            // netctrl_CamSub
            // 
            this.netctrl_CamSub.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.netctrl_CamSub.IP = "255.255.255.255";
            this.netctrl_CamSub.Location = new System.Drawing.Point(94, 45);
            this.netctrl_CamSub.Name = "netctrl_CamSub";
            this.netctrl_CamSub.Size = new System.Drawing.Size(117, 22);
            this.netctrl_CamSub.TabIndex = 31;
            this.netctrl_CamSub.ValueChanged += new System.EventHandler(this.Netctrl_ValueChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(257, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(110, 52);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 460F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel_bot, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel_top, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(469, 488);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 320F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(469, 570);
            this.tableLayoutPanel1.TabIndex = 34;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox_Nic);
            this.panel1.Controls.Add(this.groupBox_Cam);
            this.panel1.Location = new System.Drawing.Point(3, 213);
            this.panel1.MinimumSize = new System.Drawing.Size(456, 294);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(456, 314);
            this.panel1.TabIndex = 35;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.webView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(463, 213);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(3, 314);
            this.panel2.TabIndex = 36;
            // 
            // webView
            // 
            this.webView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView.Location = new System.Drawing.Point(0, 0);
            this.webView.MinimumSize = new System.Drawing.Size(20, 20);
            this.webView.Name = "webView";
            this.webView.Size = new System.Drawing.Size(20, 314);
            this.webView.TabIndex = 0;
            this.webView.Visible = false;
            this.webView.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.WebView_Navigating);
            // 
            // panel_bot
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel_bot, 2);
            this.panel_bot.Controls.Add(this.but_Close);
            this.panel_bot.Controls.Add(this.but_Apply);
            this.panel_bot.Controls.Add(this.but_Auto);
            this.panel_bot.Controls.Add(this.but_Refresh);
            this.panel_bot.Controls.Add(this.but_Reset);
            this.panel_bot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_bot.Location = new System.Drawing.Point(3, 533);
            this.panel_bot.Name = "panel_bot";
            this.panel_bot.Size = new System.Drawing.Size(463, 34);
            this.panel_bot.TabIndex = 37;
            // 
            // but_Close
            // 
            this.but_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.but_Close.Location = new System.Drawing.Point(379, 8);
            this.but_Close.Name = "but_Close";
            this.but_Close.Size = new System.Drawing.Size(75, 23);
            this.but_Close.TabIndex = 35;
            this.but_Close.Text = "Close";
            this.but_Close.UseVisualStyleBackColor = true;
            this.but_Close.Click += new System.EventHandler(this.But_Close_MouseClick);
            // 
            // panel_top
            // 
            this.panel_top.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.panel_top, 2);
            this.panel_top.Controls.Add(this.rxTreeView1);
            this.panel_top.Controls.Add(this.borderPanel1);
            this.panel_top.Controls.Add(this.menuStrip1);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_top.Location = new System.Drawing.Point(3, 3);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(463, 204);
            this.panel_top.TabIndex = 38;
            // 
            // rxTreeView1
            // 
            this.rxTreeView1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rxTreeView1.FullRowSelect = true;
            this.rxTreeView1.HideSelection = false;
            this.rxTreeView1.HotTracking = true;
            this.rxTreeView1.ImageIndex = 0;
            this.rxTreeView1.ImageList = this.imageList1;
            this.rxTreeView1.ItemHeight = 20;
            this.rxTreeView1.Location = new System.Drawing.Point(77, 40);
            this.rxTreeView1.Name = "rxTreeView1";
            this.rxTreeView1.SelectedImageIndex = 0;
            this.rxTreeView1.ShowLines = false;
            this.rxTreeView1.Size = new System.Drawing.Size(188, 37);
            this.rxTreeView1.TabIndex = 36;
            this.rxTreeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.rxTreeView1_AfterSelect);
            this.rxTreeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.rxTreeView1_NodeMouseClick);
            this.rxTreeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rxTreeView1_MouseDown);
            // 
            // borderPanel1
            // 
            this.borderPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.borderPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.borderPanel1.Controls.Add(this.pictureBox1);
            this.borderPanel1.Location = new System.Drawing.Point(26, 83);
            this.borderPanel1.Name = "borderPanel1";
            this.borderPanel1.Size = new System.Drawing.Size(390, 64);
            this.borderPanel1.TabIndex = 39;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.actionsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(463, 24);
            this.menuStrip1.TabIndex = 37;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.But_Close_MouseClick);
            // 
            // actionsToolStripMenuItem
            // 
            this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.resetToolStripMenuItem,
            this.toolStripSeparator1,
            this.applyToolStripMenuItem,
            this.automaticToolStripMenuItem,
            this.acquisitionTestToolStripMenuItem});
            this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            this.actionsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.actionsToolStripMenuItem.Size = new System.Drawing.Size(93, 20);
            this.actionsToolStripMenuItem.Text = "Configuration";
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.But_Refresh_Click);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.resetToolStripMenuItem.Text = "Reset";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.But_Reset_MouseClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(194, 6);
            // 
            // applyToolStripMenuItem
            // 
            this.applyToolStripMenuItem.Name = "applyToolStripMenuItem";
            this.applyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.applyToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.applyToolStripMenuItem.Text = "Apply";
            this.applyToolStripMenuItem.Click += new System.EventHandler(this.But_Apply_Click);
            // 
            // automaticToolStripMenuItem
            // 
            this.automaticToolStripMenuItem.Name = "automaticToolStripMenuItem";
            this.automaticToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.automaticToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.automaticToolStripMenuItem.Text = "Automatic";
            this.automaticToolStripMenuItem.Click += new System.EventHandler(this.But_Auto_Click);
            // 
            // acquisitionTestToolStripMenuItem
            // 
            this.acquisitionTestToolStripMenuItem.Name = "acquisitionTestToolStripMenuItem";
            this.acquisitionTestToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.acquisitionTestToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.acquisitionTestToolStripMenuItem.Text = "Acquisition test";
            this.acquisitionTestToolStripMenuItem.Click += new System.EventHandler(this.But_TestImageAcq_Click);
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.Controls.Add(this.tableLayoutPanel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(461, 570);
            this.panel3.TabIndex = 36;
            // 
            // backgroundWorker_Update
            // 
            this.backgroundWorker_Update.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_Update_DoWork);
            this.backgroundWorker_Update.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_Update_RunWorkerCompleted);
            // 
            // backgroundWorker_Apply
            // 
            this.backgroundWorker_Apply.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_Apply_DoWork);
            this.backgroundWorker_Apply.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_Apply_RunWorkerCompleted);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applyToolStripMenuItem1,
            this.automaticToolStripMenuItem1,
            this.toolStripSeparator2,
            this.resetToolStripMenuItem1,
            this.refreshToolStripMenuItem1,
            this.acquisitionTestToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(157, 120);
            // 
            // applyToolStripMenuItem1
            // 
            this.applyToolStripMenuItem1.Name = "applyToolStripMenuItem1";
            this.applyToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.applyToolStripMenuItem1.Text = "Apply";
            this.applyToolStripMenuItem1.Click += new System.EventHandler(this.But_Apply_Click);
            // 
            // automaticToolStripMenuItem1
            // 
            this.automaticToolStripMenuItem1.Name = "automaticToolStripMenuItem1";
            this.automaticToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.automaticToolStripMenuItem1.Text = "Automatic";
            this.automaticToolStripMenuItem1.Click += new System.EventHandler(this.But_Auto_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(153, 6);
            // 
            // resetToolStripMenuItem1
            // 
            this.resetToolStripMenuItem1.Name = "resetToolStripMenuItem1";
            this.resetToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.resetToolStripMenuItem1.Text = "Reset";
            this.resetToolStripMenuItem1.Click += new System.EventHandler(this.But_Reset_MouseClick);
            // 
            // refreshToolStripMenuItem1
            // 
            this.refreshToolStripMenuItem1.Name = "refreshToolStripMenuItem1";
            this.refreshToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.refreshToolStripMenuItem1.Text = "Refresh";
            this.refreshToolStripMenuItem1.Click += new System.EventHandler(this.But_Refresh_Click);
            // 
            // acquisitionTestToolStripMenuItem1
            // 
            this.acquisitionTestToolStripMenuItem1.Name = "acquisitionTestToolStripMenuItem1";
            this.acquisitionTestToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.acquisitionTestToolStripMenuItem1.Text = "Acquisition test";
            this.acquisitionTestToolStripMenuItem1.Click += new System.EventHandler(this.But_TestImageAcq_Click);
            // 
            // backgroundWorker_TestAcq
            // 
            this.backgroundWorker_TestAcq.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_TestAcq_DoWork);
            this.backgroundWorker_TestAcq.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_TestAcq_RunWorkerCompleted);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(461, 570);
            this.Controls.Add(this.panel3);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dorbemex Camera Configuration";
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.groupBox_Nic.ResumeLayout(false);
            this.panel_NetCardConf.ResumeLayout(false);
            this.panel_NetCardConf.PerformLayout();
            this.groupBox_Cam.ResumeLayout(false);
            this.groupBox_Cam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel_bot.ResumeLayout(false);
            this.panel_top.ResumeLayout(false);
            this.panel_top.PerformLayout();
            this.borderPanel1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
