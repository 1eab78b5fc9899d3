namespace Jalrono.Net.UI
{
    partial class FormException
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private DevExpress.XtraEditors.CheckEdit guiCheckAlwaysOnTop;
        private DevExpress.XtraEditors.SimpleButton guiButtonClose;
        private DevExpress.XtraEditors.SimpleButton guiButtonCopy;
        private DevExpress.XtraGrid.GridControl guiGridExceptions;
        private DevExpress.XtraGrid.Views.Grid.GridView guiGridExceptionsView;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormException));
            this.guiCheckAlwaysOnTop = new DevExpress.XtraEditors.CheckEdit();
            this.guiButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.guiButtonCopy = new DevExpress.XtraEditors.SimpleButton();
            this.guiGridExceptions = new DevExpress.XtraGrid.GridControl();
            this.guiGridExceptionsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.guiCheckAlwaysOnTop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiGridExceptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiGridExceptionsView)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // guiCheckAlwaysOnTop
            // 
            this.guiCheckAlwaysOnTop.EditValue = true;
            this.guiCheckAlwaysOnTop.Location = new System.Drawing.Point(3, 444);
            this.guiCheckAlwaysOnTop.Name = "guiCheckAlwaysOnTop";
            this.guiCheckAlwaysOnTop.Properties.AllowFocused = false;
            this.guiCheckAlwaysOnTop.Properties.AutoWidth = true;
            this.guiCheckAlwaysOnTop.Properties.Caption = "Always on top";
            this.guiCheckAlwaysOnTop.Size = new System.Drawing.Size(90, 19);
            this.guiCheckAlwaysOnTop.TabIndex = 0;
            this.guiCheckAlwaysOnTop.Visible = false;
            this.guiCheckAlwaysOnTop.CheckedChanged += new System.EventHandler(this.guiCheckAlwaysOnTop_CheckedChanged);
            // 
            // guiButtonClose
            // 
            this.guiButtonClose.AllowFocus = false;
            this.guiButtonClose.Location = new System.Drawing.Point(879, 444);
            this.guiButtonClose.Name = "guiButtonClose";
            this.guiButtonClose.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.guiButtonClose.Size = new System.Drawing.Size(75, 23);
            this.guiButtonClose.TabIndex = 1;
            this.guiButtonClose.Text = "Close";
            this.guiButtonClose.Click += new System.EventHandler(this.guiButtonClose_Click);
            // 
            // guiButtonCopy
            // 
            this.guiButtonCopy.AllowFocus = false;
            this.guiButtonCopy.Location = new System.Drawing.Point(798, 444);
            this.guiButtonCopy.Name = "guiButtonCopy";
            this.guiButtonCopy.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.guiButtonCopy.Size = new System.Drawing.Size(75, 23);
            this.guiButtonCopy.TabIndex = 2;
            this.guiButtonCopy.Text = "Copy";
            this.guiButtonCopy.Click += new System.EventHandler(this.guiButtonCopy_Click);
            // 
            // guiGridExceptions
            // 
            this.guiGridExceptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.guiGridExceptions, 3);
            this.guiGridExceptions.Cursor = System.Windows.Forms.Cursors.Default;
            this.guiGridExceptions.Location = new System.Drawing.Point(3, 38);
            this.guiGridExceptions.MainView = this.guiGridExceptionsView;
            this.guiGridExceptions.Name = "guiGridExceptions";
            this.guiGridExceptions.Size = new System.Drawing.Size(951, 400);
            this.guiGridExceptions.TabIndex = 3;
            this.guiGridExceptions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.guiGridExceptionsView});
            this.guiGridExceptions.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.guiGridExceptions_MouseDoubleClick);
            // 
            // guiGridExceptionsView
            // 
            this.guiGridExceptionsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.guiGridExceptionsView.GridControl = this.guiGridExceptions;
            this.guiGridExceptionsView.Name = "guiGridExceptionsView";
            this.guiGridExceptionsView.OptionsBehavior.Editable = false;
            this.guiGridExceptionsView.OptionsBehavior.ReadOnly = true;
            this.guiGridExceptionsView.OptionsCustomization.AllowColumnMoving = false;
            this.guiGridExceptionsView.OptionsCustomization.AllowFilter = false;
            this.guiGridExceptionsView.OptionsCustomization.AllowGroup = false;
            this.guiGridExceptionsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.guiGridExceptionsView.OptionsCustomization.AllowSort = false;
            this.guiGridExceptionsView.OptionsMenu.EnableColumnMenu = false;
            this.guiGridExceptionsView.OptionsMenu.EnableFooterMenu = false;
            this.guiGridExceptionsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.guiGridExceptionsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.guiGridExceptionsView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.guiGridExceptionsView.OptionsView.ShowDetailButtons = false;
            this.guiGridExceptionsView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.guiGridExceptionsView.OptionsView.ShowGroupPanel = false;
            this.guiGridExceptionsView.OptionsView.ShowIndicator = false;
            this.guiGridExceptionsView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.guiGridExceptionsView_RowCellStyle);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.FontSizeDelta = 10;
            this.tableLayoutPanel1.SetColumnSpan(this.labelControl1, 3);
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(101, 29);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Exception";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.guiCheckAlwaysOnTop, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.guiGridExceptions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.guiButtonCopy, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.guiButtonClose, 2, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(20, 20);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(957, 470);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // FormException
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(997, 510);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "FormException";
            this.Padding = new System.Windows.Forms.Padding(20);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exception";
            this.Activated += new System.EventHandler(this.FormException_Activated);
            this.Deactivate += new System.EventHandler(this.FormException_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.guiCheckAlwaysOnTop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiGridExceptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiGridExceptionsView)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
