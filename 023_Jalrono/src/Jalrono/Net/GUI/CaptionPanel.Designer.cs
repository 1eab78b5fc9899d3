#pragma warning disable 1591

namespace Jalrono.Net.GUI
{
    partial class CaptionPanel
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlCaption = new Jalrono.Net.GUI.GUIPanel();
            ((System.ComponentModel.ISupportInitialize)this.pnlCaption).BeginInit();
            this.SuspendLayout();
            this.pnlCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCaption.Location = new System.Drawing.Point(0, 0);
            this.pnlCaption.Name = "pnlCaption";
            this.pnlCaption.Size = new System.Drawing.Size(150, 150);
            this.pnlCaption.TabIndex = 0;
            this.pnlCaption.Title = "";
            System.Drawing.SizeF autoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleDimensions = autoScaleDimensions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlCaption);
            this.Name = "CaptionPanel";
            ((System.ComponentModel.ISupportInitialize)this.pnlCaption).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        internal GUIPanel pnlCaption;
    }
}

#pragma warning restore 1591
