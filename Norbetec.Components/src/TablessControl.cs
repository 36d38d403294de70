/*
 * A tab control that answers window message 4904 with result 1 and skips base handling, except in
 * design mode; every other message goes to TabControl.
 */
using System;
using System.Windows.Forms;

namespace Norbetec.Components
{
  public class TablessControl : TabControl
  {
    protected override void WndProc(ref Message m)
    {
      if (m.Msg == 4904 && !DesignMode)
      {
        m.Result = new IntPtr(1);
        return;
      }
      base.WndProc(ref m);
    }

    public TablessControl()
    {
    }
  }
}
