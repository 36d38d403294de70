/*
 * Static helpers let MainForm code make Windows Forms and DevExpress calls on arguments typed as
 * object, casting each one to the needed type at the call. Two nested classes build on them.
 * DelegateCache keeps one shared instance whose parameterless methods open the loader form modally
 * and later close and dispose it. AlertScheduler takes a MainForm and a day count, builds a
 * DevExpress alert popup, stores it on the form, wires its click to the form's SendNotice and
 * shows it in the bottom-right corner of the screen. The casting helpers throw
 * InvalidCastException when given an object of another type.
 */
using System;
using System.Windows.Forms;
using Automation.Notice.Processor;
using Norbetec.CTM;
using Norbetec.Lic;
using Norbetec.Config;
using Norbetec.Mail;
using System.Threading;
using System.Drawing;
using System.Reflection;

namespace Norbetec.UI
{
  public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
  {
    internal static void AddShownHandler(object form, object handler) {
        ((System.Windows.Forms.Form)form).Shown += (System.EventHandler)handler;
    }
    
    internal static void ResumeControlLayout(object control, bool performLayout) {
        ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
    }
    
    internal static void PerformControlLayout(object control) {
        ((System.Windows.Forms.Control)control).PerformLayout();
    }
    
    internal static void EndComponentInit(object component) {
        ((System.ComponentModel.ISupportInitialize)component).EndInit();
    }
    
    /// <summary>
    /// Unlike ResumeControlLayout, this casts to XtraForm, so a control that is not an XtraForm
    /// fails the cast.
    /// </summary>
    internal static void ResumeFormLayout(object form, bool performLayout) {
        ((DevExpress.XtraEditors.XtraForm)form).ResumeLayout(performLayout);
    }
    
    internal static void RefreshControlLayout(object control) {
        ((System.Windows.Forms.Control)control).PerformLayout();
    }

    [Serializable]
    private sealed class DelegateCache {
        /// <summary>
        /// The static constructor creates this once. The instance methods have the void() shape of
        /// MethodInvoker and ThreadStart, so they can be bound to the two delegate fields.
        /// </summary>
        public static readonly MainForm.DelegateCache Instance;
        
        public static MethodInvoker CloseLoaderInvoker;
        
        public static ThreadStart ShowLoaderStart;
        
        static DelegateCache() {
            Instance = new DelegateCache();
        }
        
        /// <summary>
        /// Closes and then disposes whatever form LoaderForm currently holds, normally the one
        /// ShowLoader created.
        /// </summary>
        internal void CloseLoader() {
            CloseForm(LoaderForm);
            DisposeComponent(LoaderForm);
        }
        
        /// <summary>
        /// Each call replaces LoaderForm with a new frmLoader. ShowDialog blocks the calling thread
        /// until that form is closed, for example by CloseLoader.
        /// </summary>
        internal void ShowLoader() {
            LoaderForm = new frmLoader();
            ShowFormDialog(LoaderForm);
        }
        
        internal static void CloseForm(object form) {
            ((System.Windows.Forms.Form)form).Close();
        }
        
        internal static void DisposeComponent(object component) {
            ((System.ComponentModel.Component)component).Dispose();
        }
        
        internal static DialogResult ShowFormDialog(object form) {
            return ((System.Windows.Forms.Form)form).ShowDialog();
        }
    }
    
    private sealed class AlertScheduler {
        
        public MainForm mainForm;
        
        public int iDays;
        
        internal void ShowAlert() {
            // Caption and body come from resource keys. The body is a format string filled with
            // iDays through string.Format.
            DevExpress.XtraBars.Alerter.AlertInfo alertInfo = new DevExpress.XtraBars.Alerter.AlertInfo((string)GetString(49238), (string)FormatText(GetString(49306), iDays));
            SetAutoCloseOnClick(alertInfo, true);
            // The popup is stored in mainForm.AlertPopup before it is wired and shown, replacing
            // any earlier reference.
            mainForm.AlertPopup = new DevExpress.XtraBars.Alerter.AlertForm(GetFormLocation(mainForm), null, alertInfo);
            Rectangle workingArea = GetWorkingArea(mainForm);
            AddClickHandler(mainForm.AlertPopup, new EventHandler(mainForm.SendNotice));
            // Places the popup flush with the bottom-right of the working area of the screen
            // holding mainForm. With a 1920x1040 area at 0,0 and a 250x100 popup, it lands at
            // (1670, 940).
            ShowAlertForm(mainForm.AlertPopup, mainForm, new Point(workingArea.Right - GetWidth(mainForm.AlertPopup), workingArea.Bottom - GetHeight(mainForm.AlertPopup)));
            // Set after ShowForm. It gives the popup 60000 as the delay before it closes on its
            // own.
            SetAutoFormDelay(mainForm.AlertPopup, 60000);
        }
        
        /// <summary>
        /// Returns the resolved value as object. Callers cast it to string or pass it to
        /// FormatText.
        /// </summary>
        internal static object GetString(int key) {
            return ResourceKeys.Lookup.Resolve(key);
        }
        
        internal static object FormatText(object format, object value) {
            return string.Format((string)format, value);
        }
        
        internal static void SetAutoCloseOnClick(object alertInfo, bool value) {
            ((DevExpress.XtraBars.Alerter.AlertInfo)alertInfo).AutoCloseFormOnClick = value;
        }
        
        internal static Point GetFormLocation(object form) {
            return ((System.Windows.Forms.Form)form).Location;
        }
        
        internal static Rectangle GetWorkingArea(object control) {
            return Screen.GetWorkingArea((System.Windows.Forms.Control)control);
        }
        
        internal static void AddClickHandler(object control, object handler) {
            ((System.Windows.Forms.Control)control).Click += (System.EventHandler)handler;
        }
        
        internal static int GetWidth(object control) {
            return ((System.Windows.Forms.Control)control).Width;
        }
        
        internal static int GetHeight(object control) {
            return ((System.Windows.Forms.Control)control).Height;
        }
        
        internal static void ShowAlertForm(object alertForm, object owner, Point location) {
            ((DevExpress.XtraBars.Alerter.AlertFormCore)alertForm).ShowForm((System.Windows.Forms.Form)owner, location);
        }
        
        internal static void SetAutoFormDelay(object alertForm, int delay) {
            ((DevExpress.XtraBars.Alerter.AlertFormCore)alertForm).AutoFormDelay = delay;
        }
    }
  }
}
