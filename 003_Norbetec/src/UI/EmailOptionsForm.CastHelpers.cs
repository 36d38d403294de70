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
        /// unchanged. NoInlining keeps each helper as its own call frame, so the JIT never folds it
        /// into the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLabelAppearance(object a)
        {
            return ((DevExpress.XtraEditors.LabelControl)a).Appearance;
        }

        /// <summary>
        /// The stored font is drawn only while UseFont in the matching options is true; that flag
        /// is set through SetUseFont.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAppearanceFont(object a, object b)
        {
            ((DevExpress.Utils.AppearanceObject)a).Font = (System.Drawing.Font)b;
        }

        /// <summary>
        /// Only a LabelControlAppearanceObject passes this cast. Other appearances go through
        /// GetAppearanceOptions, which accepts any AppearanceObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLabelAppearanceOptions(object a)
        {
            return ((DevExpress.XtraEditors.LabelControlAppearanceObject)a).Options;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseFont(object a, bool b)
        {
            ((DevExpress.Utils.AppearanceOptions)a).UseFont = b;
        }

        /// <summary>
        /// '\0' turns masking off and shows the typed text. Any other character is drawn in place
        /// of each typed character, while Text still holds the real value. UseSystemPasswordChar
        /// set to true overrides this character.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPasswordChar(object a, char b)
        {
            ((System.Windows.Forms.TextBox)a).PasswordChar = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlAutoSize(object a, bool b)
        {
            ((System.Windows.Forms.Control)a).AutoSize = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRadioTabStop(object a, bool b)
        {
            ((System.Windows.Forms.RadioButton)a).TabStop = b;
        }

        /// <summary>
        /// With true and visual styles on, the button paints its themed background and ignores
        /// BackColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object a, bool b)
        {
            ((System.Windows.Forms.ButtonBase)a).UseVisualStyleBackColor = b;
        }

        /// <summary>
        /// NumericUpDown keeps Minimum ≤ Value ≤ Maximum each time a bound is set. If the new
        /// Maximum is below the current Minimum, Minimum is pulled down to it. A Value above the
        /// new Maximum is cut to it: with range 0..100 and Value 50, setting Maximum to 20 leaves
        /// Value at 20.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNumericMaximum(object a, decimal b)
        {
            ((System.Windows.Forms.NumericUpDown)a).Maximum = b;
        }

        /// <summary>
        /// If the new Minimum is above the current Maximum, Maximum is pulled up to match, and
        /// Value is raised into range. With range 0..100 and Value 50, setting Minimum to 200 gives
        /// 200..200 with Value 200 until Maximum is set again. Either order of the two setters ends
        /// at the same range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNumericMinimum(object a, decimal b)
        {
            ((System.Windows.Forms.NumericUpDown)a).Minimum = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEditValue(object a, object b)
        {
            ((DevExpress.XtraEditors.BaseEdit)a).EditValue = b;
        }

        /// <summary>
        /// A null manager passes the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMenuManager(object a, object b)
        {
            ((DevExpress.XtraEditors.BaseEdit)a).MenuManager = (DevExpress.Utils.Menu.IDXMenuManager)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRepositoryItemAppearance(object a)
        {
            return ((DevExpress.XtraEditors.Repository.RepositoryItem)a).Appearance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAppearanceOptions(object a)
        {
            return ((DevExpress.Utils.AppearanceObject)a).Options;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEditorButtons(object a)
        {
            return ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)a).Buttons;
        }

        /// <summary>
        /// The value must be an EditorButton[] or an array of a subclass. An object[] holding
        /// buttons fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddEditorButtons(object a, object b)
        {
            ((DevExpress.XtraEditors.Controls.EditorButtonCollection)a).AddRange((DevExpress.XtraEditors.Controls.EditorButton[])b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMaskSettings(object a)
        {
            return ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)a).MaskSettings;
        }

        /// <summary>
        /// b is the setting's name and f its value. b must be a string, and the target must be the
        /// MaskSettings returned by GetMaskSettings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMaskSetting(object a, object b, object f)
        {
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)a).Set((string)b, f);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExpandCollapseItem(object a)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ExpandCollapseItem;
        }

        /// <summary>
        /// Keep ids set here below the value given to SetMaxItemId, which the ribbon uses when it
        /// numbers items itself; otherwise two items can end up sharing an id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBarItemId(object a, int b)
        {
            ((DevExpress.XtraBars.BarItem)a).Id = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRibbonItems(object a)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)a).Items;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSearchEditItem(object a)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)a).SearchEditItem;
        }

        /// <summary>
        /// Same array rule as AddEditorButtons: a BarItem[] or an array of a BarItem subclass,
        /// never object[].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddBarItems(object a, object b)
        {
            ((DevExpress.XtraBars.BarItems)a).AddRange((DevExpress.XtraBars.BarItem[])b);
        }

        /// <summary>
        /// Items with ids 0 through 4, for example, call for a MaxItemId of at least 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMaxItemId(object a, int b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).MaxItemId = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPageCategoryOptions(object a)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)a).OptionsPageCategories;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowCategoryCaptions(object a, bool b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPageCategoryOptions)a).ShowCaptions = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRibbonStyle(object a, DevExpress.XtraBars.Ribbon.RibbonControlStyle b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).RibbonStyle = b;
        }

        /// <summary>
        /// DefaultBoolean.Default leaves the choice to the ribbon's own style, while True and False
        /// force it. The same holds for the two setters below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowApplicationButton(object a, DevExpress.Utils.DefaultBoolean b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ShowApplicationButton = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowDisplayOptionsMenuButton(object a, DevExpress.Utils.DefaultBoolean b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ShowDisplayOptionsMenuButton = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowExpandCollapseButton(object a, DevExpress.Utils.DefaultBoolean b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ShowExpandCollapseButton = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowPageHeadersMode(object a, DevExpress.XtraBars.Ribbon.ShowPageHeadersMode b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ShowPageHeadersMode = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowQatLocationSelector(object a, bool b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ShowQatLocationSelector = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowToolbarCustomizeItem(object a, bool b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ShowToolbarCustomizeItem = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRibbonToolbar(object a)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)a).Toolbar;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolbarShowCustomizeItem(object a, bool b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbar)a).ShowCustomizeItem = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolbarLocation(object a, DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)a).ToolbarLocation = b;
        }

        /// <summary>
        /// += appends, so registering the same handler twice runs it twice per click. A null
        /// handler leaves the event unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Click += (System.EventHandler)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object a)
        {
            return ((System.Windows.Forms.Control)a).Controls;
        }

        /// <summary>
        /// A control that already has a parent is moved, not copied: Add takes it out of its old
        /// collection first. Each Add puts the control at the end of the collection, which is the
        /// back of the z-order. Docking is resolved from the back forward, so the order of Add
        /// calls changes how docked controls share space.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddChildControl(object a, object b)
        {
            ((System.Windows.Forms.Control.ControlCollection)a).Add((System.Windows.Forms.Control)b);
        }

        /// <summary>
        /// -1 clears the selection; values below -1 throw ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectedTabIndex(object a, int b)
        {
            ((System.Windows.Forms.TabControl)a).SelectedIndex = b;
        }

        /// <summary>
        /// Each component must be 0 to 255, or Color.FromArgb throws ArgumentException. Alpha is
        /// always 255, so (0, 120, 215) gives an opaque color, and transparency cannot be passed
        /// through this helper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color ColorFromRgb(int a, int b, int f)
        {
            return System.Drawing.Color.FromArgb(a, b, f);
        }

        /// <summary>
        /// A control whose style lacks SupportsTransparentBackColor throws ArgumentException when
        /// given a color with alpha below 255, such as the one from GetTransparentColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlBackColor(object a, System.Drawing.Color b)
        {
            ((System.Windows.Forms.Control)a).BackColor = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabPageLocation(object a, System.Drawing.Point b)
        {
            ((System.Windows.Forms.TabPage)a).Location = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlPadding(object a, System.Windows.Forms.Padding b)
        {
            ((System.Windows.Forms.Control)a).Padding = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabPageTabIndex(object a, int b)
        {
            ((System.Windows.Forms.TabPage)a).TabIndex = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStyleControlAppearance(object a)
        {
            return ((DevExpress.XtraEditors.BaseStyleControl)a).Appearance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAppearanceBorderColor(object a, System.Drawing.Color b)
        {
            ((DevExpress.Utils.AppearanceObject)a).BorderColor = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAppearanceForeColor(object a, System.Drawing.Color b)
        {
            ((DevExpress.Utils.AppearanceObject)a).ForeColor = b;
        }

        /// <summary>
        /// Each DevExpress appearance value is used only while its matching Use flag is true. With
        /// the flag false, the value stays stored but the skin's default is drawn instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseBorderColor(object a, bool b)
        {
            ((DevExpress.Utils.AppearanceOptions)a).UseBorderColor = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseForeColor(object a, bool b)
        {
            ((DevExpress.Utils.AppearanceOptions)a).UseForeColor = b;
        }

        /// <summary>
        /// UseTextOptions gates the alignment set through SetHorizontalAlignment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseTextOptions(object a, bool b)
        {
            ((DevExpress.Utils.AppearanceOptions)a).UseTextOptions = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTextOptions(object a)
        {
            return ((DevExpress.Utils.AppearanceObject)a).TextOptions;
        }

        /// <summary>
        /// HorzAlignment.Default leaves the choice to the control's own default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHorizontalAlignment(object a, DevExpress.Utils.HorzAlignment b)
        {
            ((DevExpress.Utils.TextOptions)a).HAlignment = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetButtonImageOptions(object a)
        {
            return ((DevExpress.XtraEditors.SimpleButton)a).ImageOptions;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetImageToTextAlignment(object a, DevExpress.XtraEditors.ImageAlignToText b)
        {
            ((DevExpress.XtraEditors.SimpleButtonImageOptions)a).ImageToTextAlignment = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonImageLocation(object a, DevExpress.XtraEditors.ImageLocation b)
        {
            ((DevExpress.XtraEditors.SimpleButtonImageOptions)a).Location = b;
        }

        /// <summary>
        /// GetObject returns null when no resource has that name and throws ArgumentNullException
        /// for a null name. A missing name therefore reaches the image setters as null, which
        /// clears the image rather than failing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object a, object b)
        {
            return ((System.Resources.ResourceManager)a).GetObject((string)b);
        }

        /// <summary>
        /// A resource of any type other than SvgImage throws InvalidCastException here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetOptionsSvgImage(object a, object b)
        {
            ((DevExpress.Utils.ImageOptions)a).SvgImage = (DevExpress.Utils.Svg.SvgImage)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSvgImageColorizationMode(object a, DevExpress.Utils.SvgImageColorizationMode b)
        {
            ((DevExpress.Utils.ImageOptions)a).SvgImageColorizationMode = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSvgImageSize(object a, System.Drawing.Size b)
        {
            ((DevExpress.Utils.ImageOptions)a).SvgImageSize = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonPaintStyle(object a, DevExpress.XtraEditors.Controls.PaintStyles b)
        {
            ((DevExpress.XtraEditors.BaseButton)a).PaintStyle = b;
        }

        /// <summary>
        /// Alpha is 0, which no color built by ColorFromRgb can have.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetTransparentColor()
        {
            return System.Drawing.Color.Transparent;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAppearanceBackColor(object a, System.Drawing.Color b)
        {
            ((DevExpress.Utils.AppearanceObject)a).BackColor = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseBackColor(object a, bool b)
        {
            ((DevExpress.Utils.AppearanceOptions)a).UseBackColor = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProgressContentAlignment(object a, System.Drawing.ContentAlignment b)
        {
            ((DevExpress.XtraWaitForm.ProgressPanel)a).ContentAlignment = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProgressDescription(object a, object b)
        {
            ((DevExpress.XtraWaitForm.ProgressPanel)a).Description = (string)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWaitAnimationType(object a, DevExpress.Utils.Animation.WaitingAnimatorType b)
        {
            ((DevExpress.XtraWaitForm.ProgressPanel)a).WaitAnimationType = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHandCursor()
        {
            return System.Windows.Forms.Cursors.Hand;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlCursor(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Cursor = (System.Windows.Forms.Cursor)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPictureResource()
        {
            return EmailOptionsImages.GetDialogImage();
        }

        /// <summary>
        /// Accepts only an Image or null; null clears the picture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureImage(object a, object b)
        {
            ((System.Windows.Forms.PictureBox)a).Image = (System.Drawing.Image)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureSizeMode(object a, System.Windows.Forms.PictureBoxSizeMode b)
        {
            ((System.Windows.Forms.PictureBox)a).SizeMode = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureTabIndex(object a, int b)
        {
            ((System.Windows.Forms.PictureBox)a).TabIndex = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureTabStop(object a, bool b)
        {
            ((System.Windows.Forms.PictureBox)a).TabStop = b;
        }

        /// <summary>
        /// Switching the checked button in a radio group raises CheckedChanged on both buttons,
        /// once for the one turned off and once for the one turned on. A handler shared by the
        /// group therefore runs twice per click and has to read Checked. Adding the same handler
        /// twice doubles that again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCheckedChangedHandler(object a, object b)
        {
            ((System.Windows.Forms.RadioButton)a).CheckedChanged += (System.EventHandler)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSvgBoxSizeMode(object a, DevExpress.XtraEditors.SvgImageSizeMode b)
        {
            ((DevExpress.XtraEditors.SvgImageBox)a).SizeMode = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSvgBoxImage(object a, object b)
        {
            ((DevExpress.XtraEditors.SvgImageBox)a).SvgImage = (DevExpress.Utils.Svg.SvgImage)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelpCursor()
        {
            return System.Windows.Forms.Cursors.Help;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFirstResourceImage()
        {
            return global::Norbetec.Properties.Resources.RPdkA7MpZ();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSecondResourceImage()
        {
            return global::Norbetec.Properties.Resources.akm5r0lIc();
        }

        /// <summary>
        /// This is the baseline the layout was measured against. Under AutoScaleMode.Font, a
        /// baseline of 6 by 13 on a system font measuring 7 by 15 scales widths by 7/6 (about 1.17)
        /// and heights by 15/13 (about 1.15). Under AutoScaleMode.Dpi, a 96 by 96 baseline at 144
        /// dpi scales by 1.5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object a, System.Drawing.SizeF b)
        {
            ((System.Windows.Forms.ContainerControl)a).AutoScaleDimensions = b;
        }

        /// <summary>
        /// The mode picks which measure is compared with AutoScaleDimensions. None turns scaling
        /// off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object a, System.Windows.Forms.AutoScaleMode b)
        {
            ((System.Windows.Forms.ContainerControl)a).AutoScaleMode = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormClientSize(object a, System.Drawing.Size b)
        {
            ((System.Windows.Forms.Form)a).ClientSize = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFormControls(object a)
        {
            return ((System.Windows.Forms.Control)a).Controls;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object a, System.Windows.Forms.FormBorderStyle b)
        {
            ((System.Windows.Forms.Form)a).FormBorderStyle = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFormIconOptions(object a)
        {
            return ((DevExpress.XtraEditors.XtraForm)a).IconOptions;
        }

        /// <summary>
        /// Requires a System.Drawing.Icon; an Image fails the cast and goes through SetOptionsImage
        /// instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object a, object b)
        {
            ((DevExpress.XtraEditors.BaseFormIconOptions)a).Icon = (System.Drawing.Icon)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetThirdResourceImage()
        {
            return global::Norbetec.Properties.Resources.rfSYIt2yW();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetOptionsImage(object a, object b)
        {
            ((DevExpress.Utils.ImageOptions)a).Image = (System.Drawing.Image)b;
        }

        /// <summary>
        /// Removes only the maximize button; a sizable border still lets the user resize by
        /// dragging.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormMaximizeBox(object a, bool b)
        {
            ((System.Windows.Forms.Form)a).MaximizeBox = b;
        }

        /// <summary>
        /// Controls.Find and the string indexer of a ControlCollection match on this name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Name = (string)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormRibbon(object a, object b)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonForm)a).Ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)b;
        }

        /// <summary>
        /// Read only when the form is first shown, so setting it later does not move the form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormStartPosition(object a, System.Windows.Forms.FormStartPosition b)
        {
            ((System.Windows.Forms.Form)a).StartPosition = b;
        }

        /// <summary>
        /// Load is raised once, before the form is first shown, so handlers added after that never
        /// run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object a, object b)
        {
            ((System.Windows.Forms.Form)a).Load += (System.EventHandler)b;
        }

        /// <summary>
        /// A control that does not implement ISupportInitialize throws InvalidCastException here.
        /// Each call pairs with an earlier BeginInit on the same control. In the usual designer
        /// order, EndInit runs before ResumeLayout, so controls apply their batched settings before
        /// layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInitialization(object a)
        {
            ((System.ComponentModel.ISupportInitialize)a).EndInit();
        }

        /// <summary>
        /// SuspendLayout calls nest, and layout resumes only once each has a matching ResumeLayout.
        /// Passing false runs none of the pending layout; PerformControlLayout forces it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool b)
        {
            ((System.Windows.Forms.Control)a).ResumeLayout(b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object a)
        {
            ((System.Windows.Forms.Control)a).PerformLayout();
        }

        /// <summary>
        /// The target must be an XtraForm, not just any Control, or the cast throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object a, bool b)
        {
            ((DevExpress.XtraEditors.XtraForm)a).ResumeLayout(b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object a)
        {
            ((System.Windows.Forms.Control)a).PerformLayout();
        }
    }
}
