/*
 * Four borderless text boxes, separated by dot labels and drawn inside a white bordered box, edit
 * one IPv4 address as four parts of 0 to 255. The boxes' Tag fields form a ring (1→2→3→4→1) that
 * the key handlers follow to move focus forward, or three steps forward to go back. For each key,
 * KeyDown runs first and records in m_bHandled and m_bProcessed whether KeyPress must swallow the
 * key or let it pass unchecked. Any text change in a box raises ValueChanged, and the control
 * keeps a fixed 117×22 size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Jalrono.Net.GUI
{
	[ Designer(typeof(NetworkEditBoxDesigner)), DefaultEvent("ValueChanged"), ToolboxItem(false), DefaultProperty("IP") ]
	public class NetworkEditBox : UserControl
	{
		public NetworkEditBox()
		{
			// If a setup step throws, the finally block disposes the half-built control, and the
			// exception still reaches the caller.
			bool initialized = false;
			try
			{
				
				InitializeComponent();
				SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer,true);
				SetStyle(ControlStyles.FixedHeight | ControlStyles.FixedWidth,true);
				
				// Walking Tag three times from any box reaches the previous box, which is how Left
				// moves backwards.
				textBox1.Tag = textBox2;
				textBox2.Tag = textBox3;
				textBox3.Tag = textBox4;
				textBox4.Tag = textBox1;
				initialized = true;
			}
			finally
			{
				if(!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		public string IP
		{
			get
			{
				// Box texts are joined unchecked, so an empty box gives an empty part, such as
				// "10..0.1".
				return textBox1.Text + "." + textBox2.Text + "." + textBox3.Text + "." + textBox4.Text;
			}
			set
			{
				// Only the part count and the upper bound are checked here; a part that is not a
				// number makes Int32.Parse throw FormatException.
				string[] tokens = value.Split('.');
				if(tokens.Length != 4)
				{
					throw new ArgumentException("Given string isn't a well formed IP address of form XXX.XXX.XXX.XXX");
				}
				if((System.Int32.Parse(tokens[0]) > 255)||(System.Int32.Parse(tokens[1]) > 255)||(System.Int32.Parse(tokens[2]) > 255)||(System.Int32.Parse(tokens[3]) > 255))
				{
					throw new ArgumentException("Given string isn't a well formed IP address of form XXX.XXX.XXX.XXX");
				}
				int byte1 = System.Int32.Parse(tokens[0]);
				textBox1.Text = byte1.ToString();
				int byte2 = System.Int32.Parse(tokens[1]);
				textBox2.Text = byte2.ToString();
				int byte3 = System.Int32.Parse(tokens[2]);
				textBox3.Text = byte3.ToString();
				int byte4 = System.Int32.Parse(tokens[3]);
				textBox4.Text = byte4.ToString();
			}
		}

        public event EventHandler ValueChanged;

		protected override void OnPaint(PaintEventArgs e)
		{
			// Subtracting one keeps the right and bottom lines on the last visible column and row.
			int width  = Width - 1;;
			int height = Height - 1;
			Color c;
			
			Rectangle region = ClientRectangle;
			e.Graphics.FillRectangle(Brushes.White, region);
			
			
			c = Color.FromArgb(227, 233, 239);;
			e.Graphics.DrawLine(new Pen(c), 0, height, width, height);
			c = Color.FromArgb(171, 173, 179);;
			e.Graphics.DrawLine(new Pen(c), 0, 0, width, 0);
			c = Color.FromArgb(226, 227, 234);;
			e.Graphics.DrawLine(new Pen(c), 0, 0, 0, height);
			c = Color.FromArgb(219, 223, 230);;
			e.Graphics.DrawLine(new Pen(c), width, 0, width, height);
		}
		
		protected override void OnResize(EventArgs e)
		{
			// Any resize is undone, so the fixed positions set in InitializeComponent always fit.
			Size resizeExpectedSize = new Size(117,22);;
			Size = resizeExpectedSize;
			base.OnResize(e);
		}
		
		private void guiTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Both flags are reset for each key so that KeyPress, which follows KeyDown for the
			// same key, sees only this key's decision.
			m_bHandled = false;
			m_bProcessed = false;
			TextBox current;
			TextBox s = (TextBox)sender;
			// Separator keys jump to the next part and select it; m_bHandled makes KeyPress
			// swallow the typed character.
			if((e.KeyCode == Keys.OemPeriod)||(e.KeyCode == Keys.Oemcomma)||(e.KeyCode == Keys.Decimal)||(e.KeyCode == Keys.Space))
			{
				current = (TextBox)s.Tag;
				current.Focus();
				current.SelectAll();
				m_bHandled = true;
			}
			else
			{
				if((e.KeyCode == Keys.Left)&&( s.SelectionStart == 0 ))
				{
					current = (TextBox)s.Tag;
					current = (TextBox)current.Tag;
					current = (TextBox)current.Tag;
					current.Focus();
					current.SelectionStart = current.Text.Length;
					current.SelectionLength = 0;
				}
				if((e.KeyCode == Keys.Right)&&( s.SelectionStart == s.Text.Length ))
				{
					current = (TextBox)s.Tag;
					current.Focus();
					current.SelectionStart = 0;
					current.SelectionLength = 0;
				}
				// A fourth character is refused when the part holds three and nothing is selected;
				// Delete and Backspace set m_bProcessed so KeyPress lets them through.
				if(!((e.KeyCode == Keys.Delete)||(e.KeyCode == Keys.Back)))
				{
					if(( s.Text.Length == 3 )&&(s.SelectionLength == 0))
					{
						
						m_bHandled = true;
					}
				}
				else
				{
					
					m_bProcessed = true;
				}
			}
		}

		private void guiTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if(!m_bHandled && !m_bProcessed)
			{
				String resultValue;
				TextBox next;
				TextBox s = (TextBox)sender;
				// The text the box would hold after this key is built first, so the 255 limit is
				// checked before the digit is inserted.
				if(!(Char.IsNumber(e.KeyChar)))
				{
					e.Handled = true;
					
					return;
				}
				resultValue = s.Text;
				if(s.SelectionLength != 0)
				{
					StringBuilder val = new StringBuilder(resultValue);
					char keypressChar = e.KeyChar;
					// The selection is replaced by the digit: with "123" and "2" selected, typing
					// 9 gives "193".
					val.Replace(s.SelectedText, keypressChar.ToString(), s.SelectionStart, s.SelectionLength);
					resultValue = val.ToString();
				}
				else
				{
					char keypressChar = e.KeyChar;
					resultValue = resultValue.Insert(s.SelectionStart, keypressChar.ToString());
				}
				int resultint = Int32.Parse(resultValue);
				// Above 255 the key is swallowed. Otherwise focus moves on once no digit can
				// follow: at three digits, or at two above 25, since "26" plus any digit exceeds
				// 255 while "25" can still become "255". The key is not swallowed, so the digit
				// still lands in this box.
				if(resultint > 255)
				{
					e.Handled = true;
				}
				else if((resultValue.Length > 2)||((resultValue.Length  == 2 && resultint > 25)))
				{
					next = (TextBox)s.Tag;
					next.Focus();
					next.SelectAll();
				}
			}
			else
			{
				
				// Here e.Handled follows KeyDown: true for separators and full parts, false for
				// Delete and Backspace.
				e.Handled = m_bHandled;
			}
		}
		
		
		private void guiTextBox_TextChanged(object sender, EventArgs e)
		{
			EventHandler handler = ValueChanged;
			if(handler != null)
			{
				handler(this, e);
			}
		}
		
		private bool m_bHandled;
		
		private bool m_bProcessed;
		
		private TextBox textBox1;
		private TextBox textBox2;
		private TextBox textBox3;
		private TextBox textBox4;
		private Label label1;
		private Label label2;
		private Label label3;
		
		private System.ComponentModel.Container components = null;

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
			this.textBox1.BackColor = System.Drawing.Color.White;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(6, 4);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(19, 13);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "255";
			this.textBox1.TextAlign = HorizontalAlignment.Center;
			this.textBox1.TextChanged += new System.EventHandler(this.guiTextBox_TextChanged);
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.guiTextBox_KeyDown);
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTextBox_KeyPress);
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(24, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = ".";
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(51, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(10, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = ".";
			this.textBox2.BackColor = System.Drawing.Color.White;
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox2.Location = new System.Drawing.Point(33, 4);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(19, 13);
			this.textBox2.TabIndex = 5;
			this.textBox2.Text = "255";
			this.textBox2.TextAlign = HorizontalAlignment.Center;
			this.textBox2.TextChanged += new System.EventHandler(this.guiTextBox_TextChanged);
			this.textBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.guiTextBox_KeyDown);
			this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTextBox_KeyPress);
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(80, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(10, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = ".";
			this.textBox3.BackColor = System.Drawing.Color.White;
			this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox3.Location = new System.Drawing.Point(62, 4);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(19, 13);
			this.textBox3.TabIndex = 7;
			this.textBox3.Text = "255";
			this.textBox3.TextAlign = HorizontalAlignment.Center;
			this.textBox3.TextChanged += new System.EventHandler(this.guiTextBox_TextChanged);
			this.textBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.guiTextBox_KeyDown);
			this.textBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTextBox_KeyPress);
			this.textBox4.BackColor = System.Drawing.Color.White;
			this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox4.Location = new System.Drawing.Point(90, 4);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(19, 13);
			this.textBox4.TabIndex = 9;
			this.textBox4.Text = "255";
			this.textBox4.TextAlign = HorizontalAlignment.Center;
			this.textBox4.TextChanged += new System.EventHandler(this.guiTextBox_TextChanged);
			this.textBox4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.guiTextBox_KeyDown);
			this.textBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTextBox_KeyPress);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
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
	
		private void DisposeComponents()
		{
			System.ComponentModel.Container slot = components;
			if(slot != null)
			{
				((System.IDisposable)slot).Dispose();
			}
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// The base Dispose runs in the finally block even if disposing the components
			// container throws.
			if(disposing)
			{
				try
				{
					DisposeComponents();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}
	};

	/// <summary>
	/// The designer offers only move handles, which matches the fixed size OnResize enforces.
	/// </summary>
	public class NetworkEditBoxDesigner : ControlDesigner
	{
		public NetworkEditBoxDesigner()
		{
			bool initialized = false;
			try
			{
				AutoResizeHandles = true;
				initialized = true;
			}
			finally
			{
				if(!initialized)
				{
					base.Dispose(true);
				}
			}
		}
	
		public override SelectionRules SelectionRules
		{
			get
			{
				return SelectionRules.Moveable;
			}
		}
	};
}
