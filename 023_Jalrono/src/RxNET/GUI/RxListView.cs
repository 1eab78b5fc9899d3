/*
 * A ListView with double-buffered painting, full-row selection and a 9pt Segoe UI font, which
 * takes the "explorer" visual theme through uxtheme's SetWindowTheme once its window handle
 * exists.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RxNET.GUI
{
	public class RxListView : ListView
	{
		[DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme", CharSet = CharSet.Unicode)]
		public static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);

		public RxListView()
		{
			bool flag = false;
			try
			{
				base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
				base.FullRowSelect = true;
				base.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
				flag = true;
			}
			finally
			{
				// The flag stays false only if a setup step threw, so the control is disposed
				// before the exception propagates.
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (!base.DesignMode && Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
			{
				// This needs a live handle, so it runs after base.OnHandleCreated, and only
				// outside the designer on NT 6 or later.
				RxListView.SetWindowTheme(base.Handle, "explorer", null);
			}
		}
	}
}
