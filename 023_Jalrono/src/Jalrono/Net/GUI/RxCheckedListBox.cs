/*
 * A checked list box drawn with double buffering that, at run time on Windows NT version 6 or
 * later, applies the explorer visual theme to its window through uxtheme's SetWindowTheme.
 */
#pragma warning disable 1591

using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Jalrono.Net.GUI
{
    public class RxCheckedListBox : CheckedListBox
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        public static extern int SetWindowTheme(System.IntPtr hWnd,
            string pszSubAppName, string pszSubIdList);

        public RxCheckedListBox()
            : base()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            // The theme is applied on every handle creation because it belongs to the window
            // handle, which can be recreated.
            base.OnHandleCreated(e);
            if (!DesignMode && System.Environment.OSVersion.Platform == System.PlatformID.Win32NT && System.Environment.OSVersion.Version.Major >= 6)
            {
                SetWindowTheme(Handle, "explorer", null);
            }
        }
    }
}
