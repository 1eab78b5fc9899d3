/*
 * Shows an exception in a modal dialog as grid rows, one per stack frame or per RxException,
 * walking the whole inner-exception chain. ShowException builds the dialog on the thread of the
 * first open form when one exists, otherwise shows it without an owner. _CreateContent fills a
 * binding list that the grid is bound to, and the Copy button formats that same list into padded
 * text columns on the clipboard. The constructors and ShowException report their own failures in a
 * message box instead of throwing.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Grid;

namespace Jalrono.Net.UI
{
	using Math = System.Math;
	public partial class FormException : RxXtraFrom
	{
		protected FormException()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception e)
			{
				// The error is shown rather than rethrown, so the constructor still returns a
				// form, possibly only partly built.
				XtraMessageBox.Show("Exception:\n\n" + e.ToString());
			}
		}
		protected FormException(Exception xException)
		{
			try
			{
				InitializeComponent();
				// An empty file, an empty function and -1 mean "no catch location", so
				// _CreateContent adds no catch-location row.
				_CreateContent(xException, "", "", -1);
			}
			catch (Exception e)
			{
				XtraMessageBox.Show("Exception:\n\n" + e.ToString());
			}
		}
		protected FormException(Exception xException, string sFile, string sFunc, int iLine)
		{
			try
			{
				InitializeComponent();

				_CreateContent(xException, sFile, sFunc, iLine);
			}
			catch (Exception e)
			{
				XtraMessageBox.Show("Exception:\n\n" + e.ToString());
			}
		}

		/// <summary>
		/// The file, function and line describe where the caller caught the exception; they become
		/// the first grid row.
		/// </summary>
		public static void ShowException(Exception xException, string sFile, string sFunc, int iLine)
		{
			FormException fexcp;
			try
			{
				// Invoke runs the delegate on the thread that owns the first open form and waits
				// for it, so the dialog is created on that thread with that form as its owner.
				if (Application.OpenForms.Count > 0)
					Application.OpenForms[0].Invoke(
						(Action)delegate()
						{
							FormException frm = new FormException(xException, sFile, sFunc, iLine);
							frm.ShowDialog(Application.OpenForms[0]);
						});
				else
				{
					fexcp = new FormException(xException, sFile, sFunc, iLine);
					fexcp.ShowDialog();
				}
			}
			catch (Exception e)
			{
				XtraMessageBox.Show("Exception:\n\n" + e.ToString());
			}
		}

		private void _CreateContent(Exception xException, string sFile, string sFunc, int iLine)
		{
			// A new list is made on each call and the grid is bound to it before rows are added,
			// so rows appear through the list's change notifications.
			m_lxEntries = new BindingList<FormExceptionEntry>();

			guiGridExceptions.DataSource = m_lxEntries;

			if (sFunc != "" && sFile != "" && iLine != -1)
			{
				m_lxEntries.Add(new FormExceptionEntry("Catch Location", sFile, sFunc, iLine.ToString()));
			}

			if (xException != null)
			{
				Exception excp = xException;
				while (excp != null)
				{
					// An RxException carries its own location, so it yields exactly one row; a
					// line of 0 or less is shown blank.
					RxException rxexcp = excp as RxException;
					if (rxexcp != null)
					{
						string sLine = rxexcp.Line > 0 ? rxexcp.Line.ToString() : "";
						m_lxEntries.Add(new FormExceptionEntry(rxexcp.Message, rxexcp.File, rxexcp.Function, sLine));
					}
					else
					{
						try
						{
							// An exception that was never thrown has a null StackTrace, so Split
							// throws and the catch below adds a row holding that error instead.
							string[] lCallstack = excp.StackTrace.Split('\n');
							if (lCallstack.Length > 0)
							{
								// Frames are read from last to first, so rows run from the
								// outermost caller down to the method that threw.
								for (int i = lCallstack.Length - 1; i >= 0; i--)
								{
									string cEntry = lCallstack[i];
									cEntry = cEntry.Replace("\r", "");

									System.Text.RegularExpressions.Match cMatch = System.Text.RegularExpressions.Regex.Match(cEntry, @"^   at (?<func>.+?) in (?<file>.+?):line (?<line>\d+)");

									if (cMatch.Success)
									{
										string sFunc0 = cMatch.Groups["func"].Value;
										string sFile0 = cMatch.Groups["file"].Value;
										string cLine0 = cMatch.Groups["line"].Value;

										m_lxEntries.Add(new FormExceptionEntry(excp.Message, sFile0, sFunc0, cLine0.ToString()));
									}
									else
									{
										// This matches frames that have no file and line part, so
										// the function text alone is kept.
										cMatch = System.Text.RegularExpressions.Regex.Match(cEntry, @"^   at (?<func>.+)");
										if (cMatch.Success)
										{
											string sFunc0 = cMatch.Groups["func"].Value;
											m_lxEntries.Add(new FormExceptionEntry(excp.Message, "", sFunc0, ""));
										}
										else
										{
											// Any line not starting with "   at " still adds a row
											// with only the message.
											m_lxEntries.Add(new FormExceptionEntry(excp.Message, "", "", ""));
										}
									}
								}
							}
							else
							{
								m_lxEntries.Add(new FormExceptionEntry(excp.Message, "", excp.StackTrace, ""));
							}
						}
						catch (Exception e)
						{
							m_lxEntries.Add(new FormExceptionEntry(e.Message, "", e.StackTrace, ""));
						}
					}

					excp = excp.InnerException;
				}
			}
			else
			{
				m_lxEntries.Add(new FormExceptionEntry("Exception is null", "", "", ""));
			}

			guiButtonCopy.Enabled = m_lxEntries.Count > 0;

			guiGridExceptionsView.BestFitColumns();
		}

		private void guiGridExceptions_MouseDoubleClick(object sender, MouseEventArgs e)
		{
		}

        private BindingList<FormExceptionEntry> m_lxEntries;

		/// <summary>
		/// Function, File and Line cells are drawn one size smaller in grey, so the Message column
		/// stands out.
		/// </summary>
		private void guiGridExceptionsView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			if (e.Column.FieldName == "Function")
			{
				e.Appearance.FontSizeDelta = -1;
				e.Appearance.ForeColor = System.Drawing.SystemColors.ControlDark;
			}
			else if (e.Column.FieldName == "File" ||
				e.Column.FieldName == "Line")
			{
				e.Appearance.FontSizeDelta = -1;
				e.Appearance.ForeColor = System.Drawing.SystemColors.ControlDark;
			}
		}

		private void guiCheckAlwaysOnTop_CheckedChanged(object sender, EventArgs e)
		{
			TopMost = guiCheckAlwaysOnTop.Checked;
		}

		private void FormException_Activated(object sender, EventArgs e)
		{
		}

		private void FormException_Deactivate(object sender, EventArgs e)
		{
		}

		private void guiButtonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void guiButtonCopy_Click(object sender, EventArgs e)
		{
			if (m_lxEntries == null || m_lxEntries.Count == 0) return;

			// Each column's width is its longest value plus 5, which leaves at least five spaces
			// between columns; messages of 3 and 10 characters give a width of 15.
			int iLenMessage = 0;
			int iLenFunction = 0;
			int iLenFile = 0;
			int iLenLine = 0;

			foreach (FormExceptionEntry cEntry in m_lxEntries)
			{
				iLenMessage = Math.Max(5 + cEntry.Message.Length, iLenMessage);
				iLenFunction = Math.Max(5 + cEntry.Function.Length, iLenFunction);
				iLenFile = Math.Max(5 + cEntry.File.Length, iLenFile);
				iLenLine = Math.Max(5 + cEntry.Line.Length, iLenLine);
			}


			string sText = "";
			foreach (FormExceptionEntry cEntry in m_lxEntries)
			{
				// A negative alignment left-justifies each value and pads it with spaces to the
				// column width; "{0,-15}" turns "Boom" into "Boom" followed by 11 spaces.
				sText += string.Format(
					"{0,-" + iLenMessage + "}" +
					"{1,-" + iLenFunction + "}" +
					"{2,-" + iLenFile + "}" +
					"{3,-" + iLenLine + "}", cEntry.Message, cEntry.Function, cEntry.File, cEntry.Line) + "\r\n";
			}

			// Clipboard.SetText rejects an empty string, but sText always has at least one line
			// here because of the early return above.
			Clipboard.SetText(sText);

			XtraMessageBox.Show("Successfully copied to clipboard. Please send an e-mail to support@vendor.example.");
		}
	}
}
