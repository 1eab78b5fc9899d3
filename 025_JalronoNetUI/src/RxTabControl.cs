/*
 * TabControl that, when HideTabs is set outside design mode, answers one specific window message
 * itself with result 1 instead of passing it to the base control.
 */
using System;
using System.Windows.Forms;

namespace Jalrono.Net.UI {
public class RxTabControl : TabControl {
  private bool m_bHideTabs;

  public RxTabControl() {
    HideTabs = false;
  }

  public bool HideTabs {
    get { return m_bHideTabs; }
    set { m_bHideTabs = value; }
  }

  protected override void WndProc(ref Message m) {
    if (m.Msg == 0x1328 && !this.DesignMode) {
      if (this.HideTabs) {
        m.Result = (IntPtr)1;
        return;
      }
    }

    base.WndProc(ref m);
  }
}
}
