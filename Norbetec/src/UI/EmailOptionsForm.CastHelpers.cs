/*
 * Most helpers here cast an object-typed first argument to one WinForms or DevExpress type, then
 * read or assign one member, attach one handler or call one method, so setup code for the email
 * options form can work through untyped references. Getters return nested objects (appearances,
 * options, collections, image options, the quick access toolbar) as object, and callers chain them
 * into the setters: GetLabelAppearance feeds SetAppearanceFont, and GetLabelAppearanceOptions
 * feeds SetUseFont. No helper keeps state; every effect lands on the passed objects. Call order
 * still matters for some pairs: NumericUpDown bounds, bar item ids against MaxItemId, and
 * EndInitialization before ResumeControlLayout and PerformControlLayout.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norbetec.UI
{
    public partial class EmailOptionsForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Every helper here takes its target as object and casts it inside. A target of the wrong
        /// type throws InvalidCastException. A null target passes the cast and then throws
        /// NullReferenceException when the member is touched. A null value argument passes its cast
        /// unchanged.
        /// </summary>
        internal static object GetLabelAppearance(object a)
        {
            // The runtime type of this appearance is LabelControlAppearanceObject, which
            // GetLabelAppearanceOptions requires. It derives from AppearanceObject, so the general
            // appearance setters accept it too.
            return ((DevExpress.XtraEditors.LabelControl)a).Appearance;
        }

        /// <summary>
        /// The font is cast to Font, so a value of any other type throws InvalidCastException
        /// before anything is assigned.
        /// </summary>
        internal static void SetAppearanceFont(object a, object b)
        {
            ((DevExpress.Utils.AppearanceObject)a).Font = (System.Drawing.Font)b;
        }

        internal static object GetLabelAppearanceOptions(object a)
        {
            // The cast is to the label-specific appearance type, so an appearance from another
            // kind of control throws here. GetAppearanceOptions accepts any AppearanceObject.
            return ((DevExpress.XtraEditors.LabelControlAppearanceObject)a).Options;
        }

        /// <summary>
        /// Use flags decide which appearance values the control applies in place of its skin
        /// defaults; this flag covers the font.
        /// </summary>
        internal static void SetUseFont(object a, bool b)
        {
            ((DevExpress.Utils.AppearanceOptions)a).UseFont = b;
        }

        /// <summary>
        /// Any character other than '\0' makes the TextBox show that character for every typed one.
        /// '\0' shows the text as typed.
        /// </summary>
        internal static void SetPasswordChar(object a, char b)
        {
            ((System.Windows.Forms.TextBox)a).PasswordChar = b;
        }

        /// <summary>
        /// With AutoSize true the control sizes itself to its content, so a Size set earlier can be
        /// replaced at layout time.
        /// </summary>
        internal static void SetControlAutoSize(object a, bool b)
        {
            ((System.Windows.Forms.Control)a).AutoSize = b;
        }

        internal static void SetRadioTabStop(object a, bool b)
        {
            ((System.Windows.Forms.RadioButton)a).TabStop = b;
        }

        /// <summary>
        /// When true, a button drawn with visual styles paints its themed background rather than a
        /// custom BackColor.
        /// </summary>
        internal static void SetUseVisualStyleBackColor(object a, bool b)
        {
            ((System.Windows.Forms.ButtonBase)a).UseVisualStyleBackColor = b;
        }

        /// <summary>
        /// Lowering Maximum below the current Minimum pulls Minimum down to it, and Value is
        /// clamped into the new range, so set bounds in an order that never crosses them.
        /// </summary>
        internal static void SetNumericMaximum(object a, decimal b)
        {
            ((System.Windows.Forms.NumericUpDown)a).Maximum = b;
        }

        /// <summary>
        /// Raising Minimum above the current Maximum also raises Maximum to it. Example: with
        /// bounds 0 to 100, SetNumericMinimum(x, 200) leaves both bounds at 200.
        /// </summary>
        internal static void SetNumericMinimum(object a, decimal b)
        {
            ((System.Windows.Forms.NumericUpDown)a).Minimum = b;
        }

        /// <summary>
        /// The value is assigned uncast, so null and any object pass here. The editor's own
        /// settings, such as a mask, decide how it is shown.
        /// </summary>
        internal static void SetEditValue(object a, object b)
        {
            ((DevExpress.XtraEditors.BaseEdit)a).EditValue = b;
        }

        /// <summary>
        /// The manager is cast to IDXMenuManager, so an object that does not implement it throws. A
        /// null passes the cast and is assigned.
        /// </summary>
        internal static void SetMenuManager(object a, object b)
        {
            ((DevExpress.XtraEditors.BaseEdit)a).MenuManager = (DevExpress.Utils.Menu.IDXMenuManager)b;
        }

        internal static object GetRepositoryItemAppearance(object a)
        {
            return ((DevExpress.XtraEditors.Repository.RepositoryItem)a).Appearance;
        }

        internal static object GetAppearanceOptions(object a)
        {
            // This accepts any AppearanceObject, including those returned by GetLabelAppearance,
            // GetRepositoryItemAppearance and GetStyleControlAppearance.
            return ((DevExpress.Utils.AppearanceObject)a).Options;
        }

        internal static object GetEditorButtons(object a)
        {
            // Only button-edit repository items expose Buttons, so a plain text-edit item throws
            // InvalidCastException here.
            return ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)a).Buttons;
        }

        /// <summary>
        /// This is an array cast, so b must be an EditorButton[] and not a list. The buttons are
        /// appended after any already in the collection.
        /// </summary>
        internal static void AddEditorButtons(object a, object b)
        {
            ((DevExpress.XtraEditors.Controls.EditorButtonCollection)a).AddRange((DevExpress.XtraEditors.Controls.EditorButton[])b);
        }

        internal static object GetMaskSettings(object a)
        {
            // The returned object goes to SetMaskSetting, which requires the runtime type
            // MaskSettings<MaskType>.
            return ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)a).MaskSettings;
        }

        /// <summary>
        /// Stores f under the setting name b. b must be a string or null; f is passed on uncast, so
        /// only the mask settings check its type.
        /// </summary>
        internal static void SetMaskSetting(object a, object b, object f)
        {
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)a).Set((string)b, f);
        }

        internal static object GetExpandCollapseItem(object a)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ExpandCollapseItem;
        }

        /// <summary>
        /// Ids tell bar items apart within the ribbon. Keep SetMaxItemId above every Id assigned
        /// here so later items get distinct ids. Example: items with ids 1 to 4 need a MaxItemId
        /// above 4.
        /// </summary>
        internal static void SetBarItemId(object a, int b)
        {
            ((DevExpress.XtraBars.BarItem)a).Id = b;
        }

        internal static object GetRibbonItems(object a)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)a).Items;
        }

        internal static object GetSearchEditItem(object a)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)a).SearchEditItem;
        }

        /// <summary>
        /// As in AddEditorButtons, b must be a BarItem[]. The items are appended to the ribbon's
        /// item collection.
        /// </summary>
        internal static void AddBarItems(object a, object b)
        {
            ((DevExpress.XtraBars.BarItems)a).AddRange((DevExpress.XtraBars.BarItem[])b);
        }

        internal static void SetMaxItemId(object a, int b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).MaxItemId = b;
        }

        internal static object GetPageCategoryOptions(object a)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)a).OptionsPageCategories;
        }

        internal static void SetShowCategoryCaptions(object a, bool b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPageCategoryOptions)a).ShowCaptions = b;
        }

        internal static void SetRibbonStyle(object a, DevExpress.XtraBars.Ribbon.RibbonControlStyle b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).RibbonStyle = b;
        }

        /// <summary>
        /// DefaultBoolean has three states. Default defers to the ribbon's own default, while True
        /// and False force the button on or off; the same holds for the next two helpers.
        /// </summary>
        internal static void SetShowApplicationButton(object a, DevExpress.Utils.DefaultBoolean b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ShowApplicationButton = b;
        }

        internal static void SetShowDisplayOptionsMenuButton(object a, DevExpress.Utils.DefaultBoolean b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ShowDisplayOptionsMenuButton = b;
        }

        internal static void SetShowExpandCollapseButton(object a, DevExpress.Utils.DefaultBoolean b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ShowExpandCollapseButton = b;
        }

        internal static void SetShowPageHeadersMode(object a, DevExpress.XtraBars.Ribbon.ShowPageHeadersMode b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ShowPageHeadersMode = b;
        }

        internal static void SetShowQatLocationSelector(object a, bool b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ShowQatLocationSelector = b;
        }

        /// <summary>
        /// This sets the flag on the ribbon. SetToolbarShowCustomizeItem sets a similar flag on a
        /// separate target, the toolbar object from GetRibbonToolbar.
        /// </summary>
        internal static void SetShowToolbarCustomizeItem(object a, bool b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ShowToolbarCustomizeItem = b;
        }

        internal static object GetRibbonToolbar(object a)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)a).Toolbar;
        }

        internal static void SetToolbarShowCustomizeItem(object a, bool b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbar)a).ShowCustomizeItem = b;
        }

        /// <summary>
        /// This takes the ribbon itself, not the toolbar object, even though the setting places the
        /// quick access toolbar.
        /// </summary>
        internal static void SetToolbarLocation(object a, DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ToolbarLocation = b;
        }

        /// <summary>
        /// Each call adds one more subscription, so calling it twice with the same delegate runs
        /// the handler twice per click. b must be an EventHandler; any other delegate type throws
        /// InvalidCastException.
        /// </summary>
        internal static void AddClickHandler(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Click += (System.EventHandler)b;
        }

        internal static object GetChildControls(object a)
        {
            // The collection returned is the live one, so controls added through AddChildControl
            // appear in the parent's Controls at once.
            return ((System.Windows.Forms.Control)a).Controls;
        }

        /// <summary>
        /// Adding a control that already has another parent moves it into this collection.
        /// </summary>
        internal static void AddChildControl(object a, object b)
        {
            ((System.Windows.Forms.Control.ControlCollection)a).Add((System.Windows.Forms.Control)b);
        }

        internal static void SetSelectedTabIndex(object a, int b)
        {
            ((System.Windows.Forms.TabControl)a).SelectedIndex = b;
        }

        internal static System.Drawing.Color ColorFromRgb(int a, int b, int f)
        {
            // Alpha is fixed at 255, so the color is opaque. Each component must lie in 0 to 255,
            // or Color.FromArgb throws ArgumentException. Example: ColorFromRgb(255, 128, 0)
            // yields A=255, R=255, G=128, B=0.
            return System.Drawing.Color.FromArgb(a, b, f);
        }

        internal static void SetControlBackColor(object a, System.Drawing.Color b)
        {
            ((System.Windows.Forms.Control)a).BackColor = b;
        }

        /// <summary>
        /// The cast is to TabPage, not Control, so only tab pages are accepted even though every
        /// control has a Location.
        /// </summary>
        internal static void SetTabPageLocation(object a, System.Drawing.Point b)
        {
            ((System.Windows.Forms.TabPage)a).Location = b;
        }

        internal static void SetControlPadding(object a, System.Windows.Forms.Padding b)
        {
            ((System.Windows.Forms.Control)a).Padding = b;
        }

        internal static void SetTabPageTabIndex(object a, int b)
        {
            ((System.Windows.Forms.TabPage)a).TabIndex = b;
        }

        internal static object GetStyleControlAppearance(object a)
        {
            // BaseStyleControl is a DevExpress base class with an Appearance; SimpleButton derives
            // from it through BaseButton.
            return ((DevExpress.XtraEditors.BaseStyleControl)a).Appearance;
        }

        internal static void SetAppearanceBorderColor(object a, System.Drawing.Color b)
        {
            ((DevExpress.Utils.AppearanceObject)a).BorderColor = b;
        }

        internal static void SetAppearanceForeColor(object a, System.Drawing.Color b)
        {
            ((DevExpress.Utils.AppearanceObject)a).ForeColor = b;
        }

        internal static void SetUseBorderColor(object a, bool b)
        {
            ((DevExpress.Utils.AppearanceOptions)a).UseBorderColor = b;
        }

        internal static void SetUseForeColor(object a, bool b)
        {
            ((DevExpress.Utils.AppearanceOptions)a).UseForeColor = b;
        }

        /// <summary>
        /// Text options set through GetTextOptions and SetHorizontalAlignment take effect only
        /// while this flag is true.
        /// </summary>
        internal static void SetUseTextOptions(object a, bool b)
        {
            ((DevExpress.Utils.AppearanceOptions)a).UseTextOptions = b;
        }

        internal static object GetTextOptions(object a)
        {
            return ((DevExpress.Utils.AppearanceObject)a).TextOptions;
        }

        internal static void SetHorizontalAlignment(object a, DevExpress.Utils.HorzAlignment b)
        {
            ((DevExpress.Utils.TextOptions)a).HAlignment = b;
        }

        internal static object GetButtonImageOptions(object a)
        {
            // The returned object is SimpleButtonImageOptions. The next two helpers cast to that
            // type, while the SVG helpers accept it as the base ImageOptions.
            return ((DevExpress.XtraEditors.SimpleButton)a).ImageOptions;
        }

        internal static void SetImageToTextAlignment(object a, DevExpress.XtraEditors.ImageAlignToText b)
        {
            ((DevExpress.XtraEditors.SimpleButtonImageOptions)a).ImageToTextAlignment = b;
        }

        internal static void SetButtonImageLocation(object a, DevExpress.XtraEditors.ImageLocation b)
        {
            ((DevExpress.XtraEditors.SimpleButtonImageOptions)a).Location = b;
        }

        internal static object GetResourceObject(object a, object b)
        {
            // GetObject returns null when the name is not found. That null passes the cast in
            // SetOptionsSvgImage or SetSvgBoxImage, so no image is set. A found resource of
            // another type throws there instead.
            return ((System.Resources.ResourceManager)a).GetObject((string)b);
        }

        internal static void SetOptionsSvgImage(object a, object b)
        {
            ((DevExpress.Utils.ImageOptions)a).SvgImage = (DevExpress.Utils.Svg.SvgImage)b;
        }

        internal static void SetSvgImageColorizationMode(object a, DevExpress.Utils.SvgImageColorizationMode b)
        {
            ((DevExpress.Utils.ImageOptions)a).SvgImageColorizationMode = b;
        }

        internal static void SetSvgImageSize(object a, System.Drawing.Size b)
        {
            ((DevExpress.Utils.ImageOptions)a).SvgImageSize = b;
        }

        internal static void SetButtonPaintStyle(object a, DevExpress.XtraEditors.Controls.PaintStyles b)
        {
            ((DevExpress.XtraEditors.BaseButton)a).PaintStyle = b;
        }

        internal static System.Drawing.Color GetTransparentColor()
        {
            return System.Drawing.Color.Transparent;
        }

        internal static void SetAppearanceBackColor(object a, System.Drawing.Color b)
        {
            ((DevExpress.Utils.AppearanceObject)a).BackColor = b;
        }

        internal static void SetUseBackColor(object a, bool b)
        {
            ((DevExpress.Utils.AppearanceOptions)a).UseBackColor = b;
        }

        internal static void SetProgressContentAlignment(object a, System.Drawing.ContentAlignment b)
        {
            ((DevExpress.XtraWaitForm.ProgressPanel)a).ContentAlignment = b;
        }

        /// <summary>
        /// The text is cast to string, so a non-string value throws InvalidCastException; null
        /// passes.
        /// </summary>
        internal static void SetProgressDescription(object a, object b)
        {
            ((DevExpress.XtraWaitForm.ProgressPanel)a).Description = (string)b;
        }

        internal static void SetWaitAnimationType(object a, DevExpress.Utils.Animation.WaitingAnimatorType b)
        {
            ((DevExpress.XtraWaitForm.ProgressPanel)a).WaitAnimationType = b;
        }

        internal static object GetHandCursor()
        {
            return System.Windows.Forms.Cursors.Hand;
        }

        internal static void SetControlCursor(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Cursor = (System.Windows.Forms.Cursor)b;
        }

        internal static object GetPictureResource()
        {
            // The result of EmailOptionsImages.GetDialogImage is passed on as object.
            // SetPictureImage later casts it to Image.
            return EmailOptionsImages.GetDialogImage();
        }

        internal static void SetPictureImage(object a, object b)
        {
            ((System.Windows.Forms.PictureBox)a).Image = (System.Drawing.Image)b;
        }

        internal static void SetPictureSizeMode(object a, System.Windows.Forms.PictureBoxSizeMode b)
        {
            ((System.Windows.Forms.PictureBox)a).SizeMode = b;
        }

        internal static void SetPictureTabIndex(object a, int b)
        {
            ((System.Windows.Forms.PictureBox)a).TabIndex = b;
        }

        /// <summary>
        /// With TabStop false the picture box stays out of keyboard tab order, so the TabIndex from
        /// SetPictureTabIndex does not affect focus.
        /// </summary>
        internal static void SetPictureTabStop(object a, bool b)
        {
            ((System.Windows.Forms.PictureBox)a).TabStop = b;
        }

        /// <summary>
        /// CheckedChanged fires on a change in either direction, so in a radio group both the
        /// button losing the check and the one gaining it raise it. As with AddClickHandler,
        /// repeated calls stack subscriptions.
        /// </summary>
        internal static void AddCheckedChangedHandler(object a, object b)
        {
            ((System.Windows.Forms.RadioButton)a).CheckedChanged += (System.EventHandler)b;
        }

        internal static void SetSvgBoxSizeMode(object a, DevExpress.XtraEditors.SvgImageSizeMode b)
        {
            ((DevExpress.XtraEditors.SvgImageBox)a).SizeMode = b;
        }

        internal static void SetSvgBoxImage(object a, object b)
        {
            ((DevExpress.XtraEditors.SvgImageBox)a).SvgImage = (DevExpress.Utils.Svg.SvgImage)b;
        }

        internal static object GetHelpCursor()
        {
            return System.Windows.Forms.Cursors.Help;
        }

        internal static object GetFirstResourceImage()
        {
            // The value is returned untyped, so the cast in whichever setter receives it decides
            // what type it must be.
            return global::Norbetec.Properties.Resources.GetRestoreAllImage();
        }

        internal static object GetSecondResourceImage()
        {
            return global::Norbetec.Properties.Resources.GetDuplicateImage();
        }

        /// <summary>
        /// With AutoScaleMode Font or Dpi, WinForms rescales the container by the ratio of current
        /// to recorded dimensions. Example: recorded 6 by 13, run where the font measures 12 by 26,
        /// and sizes double.
        /// </summary>
        internal static void SetAutoScaleDimensions(object a, System.Drawing.SizeF b)
        {
            ((System.Windows.Forms.ContainerControl)a).AutoScaleDimensions = b;
        }

        internal static void SetAutoScaleMode(object a, System.Windows.Forms.AutoScaleMode b)
        {
            ((System.Windows.Forms.ContainerControl)a).AutoScaleMode = b;
        }

        internal static void SetFormClientSize(object a, System.Drawing.Size b)
        {
            ((System.Windows.Forms.Form)a).ClientSize = b;
        }

        internal static object GetFormControls(object a)
        {
            // The body matches GetChildControls. The cast is to Control, so any control is
            // accepted, not only a form.
            return ((System.Windows.Forms.Control)a).Controls;
        }

        internal static void SetFormBorderStyle(object a, System.Windows.Forms.FormBorderStyle b)
        {
            ((System.Windows.Forms.Form)a).FormBorderStyle = b;
        }

        internal static object GetFormIconOptions(object a)
        {
            return ((DevExpress.XtraEditors.XtraForm)a).IconOptions;
        }

        /// <summary>
        /// b must be an Icon, so passing an Image throws InvalidCastException.
        /// </summary>
        internal static void SetFormIcon(object a, object b)
        {
            ((DevExpress.XtraEditors.BaseFormIconOptions)a).Icon = (System.Drawing.Icon)b;
        }

        internal static object GetThirdResourceImage()
        {
            // The result of GetFormIcon is returned as object. SetFormIcon needs it to be an Icon
            // and SetOptionsImage needs an Image, so only one of them accepts a given value.
            return global::Norbetec.Properties.Resources.GetFormIcon();
        }

        internal static void SetOptionsImage(object a, object b)
        {
            ((DevExpress.Utils.ImageOptions)a).Image = (System.Drawing.Image)b;
        }

        internal static void SetFormMaximizeBox(object a, bool b)
        {
            ((System.Windows.Forms.Form)a).MaximizeBox = b;
        }

        internal static void SetControlName(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Name = (string)b;
        }

        /// <summary>
        /// b must be a RibbonControl; a null passes the cast and is assigned.
        /// </summary>
        internal static void SetFormRibbon(object a, object b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonForm)a).Ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)b;
        }

        internal static void SetFormStartPosition(object a, System.Windows.Forms.FormStartPosition b)
        {
            ((System.Windows.Forms.Form)a).StartPosition = b;
        }

        /// <summary>
        /// Repeated calls stack subscriptions, as with the other handler helpers. Load fires once,
        /// before the form is first shown.
        /// </summary>
        internal static void AddLoadHandler(object a, object b)
        {
            ((System.Windows.Forms.Form)a).Load += (System.EventHandler)b;
        }

        /// <summary>
        /// EndInit completes the batch initialization begun by a BeginInit on the same component,
        /// so pair each call with one earlier BeginInit. Run it before the layout calls so
        /// components are fully initialized when layout runs.
        /// </summary>
        internal static void EndInitialization(object a)
        {
            ((System.ComponentModel.ISupportInitialize)a).EndInit();
        }

        /// <summary>
        /// With false, layout is switched back on but pending layout is not run.
        /// PerformControlLayout then lays the control out once, after all children are in place.
        /// </summary>
        internal static void ResumeControlLayout(object a, bool b)
        {
            ((System.Windows.Forms.Control)a).ResumeLayout(b);
        }

        internal static void PerformControlLayout(object a)
        {
            ((System.Windows.Forms.Control)a).PerformLayout();
        }

        /// <summary>
        /// This matches ResumeControlLayout but casts to XtraForm, so only DevExpress forms are
        /// accepted; RibbonForm derives from XtraForm.
        /// </summary>
        internal static void ResumeFormLayout(object a, bool b)
        {
            ((DevExpress.XtraEditors.XtraForm)a).ResumeLayout(b);
        }

        /// <summary>
        /// The body matches PerformControlLayout; the cast is to Control, so any control is
        /// accepted.
        /// </summary>
        internal static void PerformFormLayout(object a)
        {
            ((System.Windows.Forms.Control)a).PerformLayout();
        }
    }
}
