/*
 * Provides a four-part IPv4 entry control: four borderless text boxes separated by dot labels, on
 * a fixed 117x22 surface that the control paints itself. The boxes are chained into a ring through
 * their Tag properties, and the key handlers follow that ring to move focus forward or back.
 * guiTextBox_KeyDown classifies each keystroke and leaves its verdict in m_bHandled and
 * m_bProcessed. guiTextBox_KeyPress reads those flags for the same keystroke, since KeyDown fires
 * first, while m_bAutoMoved carries a flag from one keystroke's KeyPress to the next KeyDown.
 * Every text change in any box is re-raised as ValueChanged.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalrono.Net.GUI
{
	[
	DefaultEvent("ValueChanged"),
	Designer(typeof(NetworkEditBoxDesigner)),
	DefaultProperty("IP")
	]
	public class NetworkEditBox : System.Windows.Forms.UserControl
	{
        public event EventHandler ValueChanged;

		/// <summary>
		/// Set by KeyDown so that KeyPress suppresses the character: a separator key, or any key
		/// typed into a full three-character part with nothing selected.
		/// </summary>
		private bool m_bHandled = false;
		/// <summary>
		/// Set by KeyDown for Delete and Backspace, so that KeyPress lets the key through without
		/// the digit checks.
		/// </summary>
		private bool m_bProcessed = false;
		/// <summary>
		/// Set when KeyPress has moved focus to the next part because the current one was complete;
		/// the next KeyDown reads it and clears it.
		/// </summary>
		private bool m_bAutoMoved = false;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.Container components = null;
        
		public NetworkEditBox()
		{
			InitializeComponent();

			SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer,true);
			SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);

			// Tag links each part to the next and wraps from the fourth back to the first, so
			// following Tag three times reaches the previous part.
			textBox1.Tag = textBox2;
			textBox2.Tag = textBox3;
			textBox3.Tag = textBox4;
			textBox4.Tag = textBox1;
		}
        
		public string IP
		{
			get
			{
				// Parts are joined exactly as typed, so an empty part yields a string such as
				// "10..0.1".
				return textBox1.Text+"."+textBox2.Text+"."+textBox3.Text+"."+textBox4.Text;
			}
			set
			{
				string[] sSplit = value.Split('.');
				if(sSplit.Length!=4)
					throw new System.ArgumentException("Given string isn't a well formed IP address of form XXX.XXX.XXX.XXX");
				// Each of the four parts must parse as an integer no greater than 255; int.Parse
				// throws its own exception for text that is not a number.
				if(int.Parse(sSplit[0])>255)
					throw new System.ArgumentException("Given string isn't a well formed IP address of form XXX.XXX.XXX.XXX");
				if(int.Parse(sSplit[1])>255)
					throw new System.ArgumentException("Given string isn't a well formed IP address of form XXX.XXX.XXX.XXX");
				if(int.Parse(sSplit[2])>255)
					throw new System.ArgumentException("Given string isn't a well formed IP address of form XXX.XXX.XXX.XXX");
				if(int.Parse(sSplit[3])>255)
					throw new System.ArgumentException("Given string isn't a well formed IP address of form XXX.XXX.XXX.XXX");

				// Values are parsed and reformatted before display, which drops leading zeros,
				// e.g. "010" is shown as "10".
				int a = int.Parse(sSplit[0]);
				textBox1.Text = a.ToString();
				int b = int.Parse(sSplit[1]);
				textBox2.Text = b.ToString();
				int c = int.Parse(sSplit[2]);
				textBox3.Text = c.ToString();
				int d = int.Parse(sSplit[3]);
				textBox4.Text = d.ToString();
			}
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			// Width-1 and Height-1 keep the one-pixel border lines on the last visible column and
			// row.
			int iW2 = Width-1;
			int iH2 = Height-1;


			e.Graphics.FillRectangle(Brushes.White,ClientRectangle);

			//Lower
			Color cLowerLine = Color.FromArgb(227,233,239);
			e.Graphics.DrawLine(new Pen(cLowerLine),0,iH2,iW2,iH2);
		
			//Upper
			Color cUpperLine = Color.FromArgb(171,173,179);
			e.Graphics.DrawLine(new Pen(cUpperLine),0,0,iW2,0);

			//Left
			Color cLeftLine = Color.FromArgb(226,227,234);
			e.Graphics.DrawLine(new Pen(cLeftLine),0,0,0,iH2);

			//Right
			Color cRightLine = Color.FromArgb(219,223,230);
			e.Graphics.DrawLine(new Pen(cRightLine),iW2,0,iW2,iH2);
		}

		protected override void OnResize(EventArgs e)
		{
			// Pins the control at 117x22, the size the child layout is placed for, whatever size a
			// parent or the designer requests.
			Size = new Size(117,22);
			base.OnResize (e);
		}

		#region Code gÃ©nÃ©rÃ© par le Concepteur de composants
		/// <summary> 
		/// MÃ©thode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette mÃ©thode avec l'Ã©diteur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.Color.White;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(6, 4);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(19, 13);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "255";
			this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox1.TextChanged += new System.EventHandler(this.guiTextBox_TextChanged);
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.guiTextBox_KeyDown);
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTextBox_KeyPress);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(24, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = ".";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(51, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(10, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = ".";
			// 
			// textBox2
			// 
			this.textBox2.BackColor = System.Drawing.Color.White;
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox2.Location = new System.Drawing.Point(33, 4);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(19, 13);
			this.textBox2.TabIndex = 5;
			this.textBox2.Text = "255";
			this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox2.TextChanged += new System.EventHandler(this.guiTextBox_TextChanged);
			this.textBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.guiTextBox_KeyDown);
			this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTextBox_KeyPress);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(80, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(10, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = ".";
			// 
			// textBox3
			// 
			this.textBox3.BackColor = System.Drawing.Color.White;
			this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox3.Location = new System.Drawing.Point(62, 4);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(19, 13);
			this.textBox3.TabIndex = 7;
			this.textBox3.Text = "255";
			this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox3.TextChanged += new System.EventHandler(this.guiTextBox_TextChanged);
			this.textBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.guiTextBox_KeyDown);
			this.textBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTextBox_KeyPress);
			// 
			// textBox4
			// 
			this.textBox4.BackColor = System.Drawing.Color.White;
			this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox4.Location = new System.Drawing.Point(90, 4);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(19, 13);
			this.textBox4.TabIndex = 9;
			this.textBox4.Text = "255";
			this.textBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox4.TextChanged += new System.EventHandler(this.guiTextBox_TextChanged);
			this.textBox4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.guiTextBox_KeyDown);
			this.textBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTextBox_KeyPress);
			// 
			// NetworkEditBox
			// 
			System.Drawing.SizeF autoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleDimensions = autoScaleDimensions;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBox4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Name = "NetworkEditBox";
			this.Size = new System.Drawing.Size(117, 22);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try
				{
					if(components != null)
						components.Dispose();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}

		private void guiTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_bHandled = false;
			m_bProcessed = false;
			bool bAutoMoved = m_bAutoMoved;
			m_bAutoMoved = false;

			System.Windows.Forms.TextBox guiTextBox = (System.Windows.Forms.TextBox)sender;
			// A separator key or space jumps to the next part with its text selected, so typing
			// replaces it; right after a full part moved on by itself it stays in the part it moved to.
			// m_bHandled keeps the character out of the box.
			if(e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Oemcomma || e.KeyCode == Keys.Decimal ||  e.KeyCode == Keys.Space)
			{
				if(!bAutoMoved)
				{
					System.Windows.Forms.TextBox guiNextTextBox = (System.Windows.Forms.TextBox)guiTextBox.Tag;
					guiNextTextBox.Focus();
					guiNextTextBox.SelectAll();
				}
				m_bHandled = true;
			}
			else if(e.KeyCode == Keys.Left && guiTextBox.SelectionStart == 0)
			{
				// Three Tag hops around the four-part ring land on the previous part, e.g. from
				// textBox2 via textBox3 and textBox4 to textBox1; the caret is then put at the end
				// of that part's text.
				System.Windows.Forms.TextBox guiPrevTextBox = (System.Windows.Forms.TextBox)guiTextBox.Tag;
				guiPrevTextBox = (System.Windows.Forms.TextBox)guiPrevTextBox.Tag;
				guiPrevTextBox = (System.Windows.Forms.TextBox)guiPrevTextBox.Tag;
				guiPrevTextBox.Focus();
				guiPrevTextBox.SelectionStart = guiPrevTextBox.Text.Length;
				guiPrevTextBox.SelectionLength = 0;
			}
			else if(e.KeyCode == Keys.Right && guiTextBox.SelectionStart == guiTextBox.Text.Length)
			{
				// Right arrow at the end of the text moves to the start of the next part, wrapping
				// from the fourth part to the first.
				System.Windows.Forms.TextBox guiNextTextBox = (System.Windows.Forms.TextBox)guiTextBox.Tag;
				guiNextTextBox.Focus();
				guiNextTextBox.SelectionStart = 0;
				guiNextTextBox.SelectionLength = 0;
			}
			else if(e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
			{
				m_bProcessed = true;
			}
			else
			{
				// Any other key into a full part with no selection is blocked, so a fourth digit
				// cannot be typed; selecting text first allows it to be replaced.
				if(guiTextBox.Text.Length == 3 && guiTextBox.SelectionLength == 0)
				{
					m_bHandled = true;
				}
			}
		}

		private void guiTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(m_bHandled == false && m_bProcessed == false)
			{
				System.Windows.Forms.TextBox guiTextBox = (System.Windows.Forms.TextBox)sender;
				if(char.IsNumber(e.KeyChar) == false)
				{
					e.Handled = true;
				}
				else
				{
					// Builds the text the box would hold after this digit, either replacing the
					// selection or inserting at the caret, so it can be tested before being
					// accepted.
					string sText = guiTextBox.Text;
					if(guiTextBox.SelectionLength != 0)
					{
						System.Text.StringBuilder sbText = new System.Text.StringBuilder(sText);
						sbText.Replace(guiTextBox.SelectedText,e.KeyChar.ToString(),guiTextBox.SelectionStart,guiTextBox.SelectionLength);
						sText = sbText.ToString();
					}
					else
					{
						sText = sText.Insert(guiTextBox.SelectionStart,e.KeyChar.ToString());
					}
					int iVal = int.Parse(sText);
					// A candidate above 255 is refused, e.g. typing 6 after "25".
					if(iVal > 255)
					{
						e.Handled = true;
					}
					else if((sText.Length > 2) || (sText.Length == 2 && iVal > 25))
					{
						System.Windows.Forms.TextBox guiNextTextBox = (System.Windows.Forms.TextBox)guiTextBox.Tag;
						guiNextTextBox.Focus();
						guiNextTextBox.SelectAll();
						m_bAutoMoved = true;
					}
				}
			}
			else
			{
				// Delete and Backspace pass, since m_bHandled is false for them; a separator, or a
				// key pressed in a full part, is dropped.
				e.Handled = m_bHandled;
			}
		}

		private void guiTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Fires once for each part whose text changes, so setting IP can raise ValueChanged up
			// to four times.
			if(ValueChanged != null)
				ValueChanged(this,e);
		}
	}


    public class NetworkEditBoxDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        public NetworkEditBoxDesigner()
        {
            AutoResizeHandles = true;
        }
 
        public override System.Windows.Forms.Design.SelectionRules SelectionRules
        {
            get
            {
                // Only moving is allowed in the designer, with no resize handles, matching the
                // fixed size that OnResize enforces.
                return System.Windows.Forms.Design.SelectionRules.Moveable;
            }
        }
    }

}
