using System.Drawing;
using System.Windows.Forms;

namespace Norbetec.Common
{
    /// <summary>
    /// A small "please wait" window shown while a form works. The forms reach the one window as
    /// Instance.Show/Close, Show/Close and ShowWaitForm/CloseWaitForm. Closing when no window is
    /// shown does nothing.
    /// </summary>
    public static class WaitFormHelper
    {
        private static readonly WaitWindow instance = new WaitWindow();

        public static WaitWindow Instance
        {
            get { return instance; }
        }

        public static void Show(Form owner) { instance.Show(owner); }

        public static void Close() { instance.Close(); }

        public static void ShowWaitForm(Form owner) { instance.Show(owner); }

        public static void CloseWaitForm() { instance.Close(); }

        public class WaitWindow
        {
            private Form window;

            public void Show(Form owner)
            {
                Close();
                window = new Form
                {
                    Text = ProgramHelper.ProgramName,
                    FormBorderStyle = FormBorderStyle.FixedToolWindow,
                    ControlBox = false,
                    ShowInTaskbar = false,
                    StartPosition = FormStartPosition.CenterScreen,
                    ClientSize = new Size(220, 60)
                };
                window.Controls.Add(new Label { Text = "Please wait...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                window.Show(owner);
                // The caller keeps the UI thread busy, so the window is painted once now.
                window.Refresh();
            }

            public void Close()
            {
                if (window == null)
                {
                    return;
                }
                window.Close();
                window.Dispose();
                window = null;
            }
        }
    }
}
