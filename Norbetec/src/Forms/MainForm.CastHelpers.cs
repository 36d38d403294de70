using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Norbetec.Localization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.ServiceProcess;
using System.Windows.Forms;

namespace Norbetec.Forms
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Every helper in this part takes object and casts inside. An argument of the wrong type
        /// throws InvalidCastException, and null throws NullReferenceException on member access.
        /// The exception is helpers that only assign a cast string, which pass null through.
        /// </summary>
        internal static object GetStatusImage()
        {
            return Norbetec.Properties.Resources.GetStatusImage();
        }

        internal static object GetStopText()
        {
            return Strings.MainForm_SetRunningAppearance_Stop;
        }

        /// <summary>
        /// A null text is passed through and clears the tooltip.
        /// </summary>
        internal static void SetToolTip(object control, object text)
        {
            ((BaseControl)control).ToolTip = (string)text;
        }

        /// <summary>
        /// Marks the stopped state of the service.
        /// </summary>
        internal static Color GetStoppedColor()
        {
            return Color.Red;
        }

        internal static object GetStartText()
        {
            return Strings.MainForm_SetStoppedAppearance_Start;
        }

        /// <summary>
        /// Lists only the services on the local machine, not device drivers. The result is a
        /// ServiceController array that callers must cast back before use.
        /// </summary>
        internal static object GetInstalledServices()
        {
            return ServiceController.GetServices();
        }

        internal static object GetServiceName(object service)
        {
            return ((ServiceController)service).ServiceName;
        }

        /// <summary>
        /// Comparison is ordinal and case-sensitive. A null first argument throws
        /// NullReferenceException, while a null second argument just returns false.
        /// </summary>
        internal static bool TextEquals(object first, object second)
        {
            return ((string)first).Equals((string)second);
        }

        /// <summary>
        /// Start throws InvalidOperationException when the service cannot be started, for example
        /// when no service with that name is installed.
        /// </summary>
        internal static void StartService(object service)
        {
            ((ServiceController)service).Start();
        }

        /// <summary>
        /// The value is rounded to the nearest millisecond, so 1500.4 gives 1.5 seconds. NaN throws
        /// ArgumentException, and values beyond the TimeSpan range throw OverflowException.
        /// </summary>
        internal static TimeSpan TimeSpanFromMilliseconds(double milliseconds)
        {
            return TimeSpan.FromMilliseconds(milliseconds);
        }

        /// <summary>
        /// WaitForStatus refreshes the controller's status while it waits. It throws
        /// System.ServiceProcess.TimeoutException if the status is not reached within the timeout,
        /// so callers must handle that rather than assume success.
        /// </summary>
        internal static void WaitForServiceStatus(object service, ServiceControllerStatus status, TimeSpan timeout)
        {
            ((ServiceController)service).WaitForStatus(status, timeout);
        }

        /// <summary>
        /// Stop throws InvalidOperationException when the service cannot be stopped, so callers
        /// must catch it.
        /// </summary>
        internal static void StopService(object service)
        {
            ((ServiceController)service).Stop();
        }

        internal static object GetServicePendingText()
        {
            return Strings.MainForm_btnStartStop_Click_The_service_is_pending_a_start_or_stop_operation__Please_wait_a_few_seconds_and_try_again_;
        }

        internal static object GetServiceMissingText()
        {
            return Strings.MainForm_btnStartStop_Click_Norbetec_does_not_exist_as_an_installed_service__Please_re_install_Norbetec_and_try_again_;
        }

        /// <summary>
        /// Uses the current culture's casing rules, so the result can depend on the user's locale.
        /// </summary>
        internal static object ToLowerText(object text)
        {
            return ((string)text).ToLower();
        }

        /// <summary>
        /// Comparison is ordinal and case-sensitive, so lowercase both sides with ToLowerText first
        /// when case should not matter. An empty value always matches, and a null value throws
        /// ArgumentNullException.
        /// </summary>
        internal static bool TextContains(object text, object value)
        {
            return ((string)text).Contains((string)value);
        }

        internal static object GetStartStopErrorPrefix()
        {
            return Strings.MainForm_btnStartStop_Click_;
        }

        internal static object GetStartStopErrorText()
        {
            return Strings.MainForm_btnStartStop_Click_Error_starting_stopping_service__Please_try_again_;
        }

        internal static void ShowButtonDropDown(object button)
        {
            ((DropDownButton)button).ShowDropDown();
        }

        internal static object GetSelectedRows(object view)
        {
            return ((ColumnView)view).GetSelectedRows();
        }

        /// <summary>
        /// GetColumnName throws if no column is focused, so check the result before passing it on.
        /// </summary>
        internal static object GetFocusedColumn(object view)
        {
            return ((ColumnView)view).FocusedColumn;
        }

        internal static object GetColumnName(object column)
        {
            return ((GridColumn)column).Name;
        }

        /// <summary>
        /// Unlike TextEquals, the != operator accepts null on either side, so two nulls compare
        /// equal and this returns false.
        /// </summary>
        internal static bool TextDiffers(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// Calls the protected Dispose(bool), which is reachable here only because this helper
        /// lives inside MainForm.
        /// </summary>
        internal static void DisposeForm(object form, bool disposing)
        {
            ((MainForm)form).Dispose(disposing);
        }

        /// <summary>
        /// Equivalent to typeof for the type behind the handle.
        /// </summary>
        internal static Type TypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Each BeginInit must be matched by an EndInit on the same component once setup finishes.
        /// Otherwise the component stays in its initializing state.
        /// </summary>
        internal static void BeginComponentInit(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        /// <summary>
        /// This must be matched by ResumeLayout after the controls are configured, or layout stays
        /// suspended.
        /// </summary>
        internal static void SuspendFormLayout(object form)
        {
            ((XtraForm)form).SuspendLayout();
        }

        internal static object GetExpandCollapseItem(object ribbon)
        {
            return ((RibbonControl)ribbon).ExpandCollapseItem;
        }

        internal static void SetItemId(object item, int id)
        {
            ((BarItem)item).Id = id;
        }

        internal static object GetRibbonItems(object ribbon)
        {
            return ((RibbonControl)ribbon).Items;
        }

        internal static object GetSearchEditItem(object ribbon)
        {
            return ((RibbonControl)ribbon).SearchEditItem;
        }

        /// <summary>
        /// The array cast succeeds for arrays of any BarItem subtype through array covariance.
        /// </summary>
        internal static void AddBarItems(object items, object range)
        {
            ((BarItems)items).AddRange((BarItem[])range);
        }

        internal static void SetControlLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        /// <summary>
        /// MaxItemId must stay above every Id assigned through SetItemId so that items created
        /// later get unique Ids. For example, items with Ids 0 to 3 need MaxItemId of at least 4.
        /// </summary>
        internal static void SetMaxItemId(object ribbon, int maxItemId)
        {
            ((RibbonControl)ribbon).MaxItemId = maxItemId;
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static object GetPageCategoryOptions(object ribbon)
        {
            return ((RibbonControl)ribbon).OptionsPageCategories;
        }

        internal static void SetShowCategoryCaptions(object options, bool show)
        {
            ((RibbonPageCategoryOptions)options).ShowCaptions = show;
        }

        internal static void SetRibbonStyle(object ribbon, RibbonControlStyle style)
        {
            ((RibbonControl)ribbon).RibbonStyle = style;
        }

        internal static void SetShowApplicationButton(object ribbon, DefaultBoolean show)
        {
            ((RibbonControl)ribbon).ShowApplicationButton = show;
        }

        internal static void SetShowDisplayOptionsMenuButton(object ribbon, DefaultBoolean show)
        {
            ((RibbonControl)ribbon).ShowDisplayOptionsMenuButton = show;
        }

        internal static void SetShowExpandCollapseButton(object ribbon, DefaultBoolean show)
        {
            ((RibbonControl)ribbon).ShowExpandCollapseButton = show;
        }

        internal static void SetShowPageHeadersMode(object ribbon, ShowPageHeadersMode mode)
        {
            ((RibbonControl)ribbon).ShowPageHeadersMode = mode;
        }

        internal static void SetShowQatLocationSelector(object ribbon, bool show)
        {
            ((RibbonControl)ribbon).ShowQatLocationSelector = show;
        }

        internal static void SetShowToolbarCustomizeItem(object ribbon, bool show)
        {
            ((RibbonControl)ribbon).ShowToolbarCustomizeItem = show;
        }

        internal static void SetControlSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        internal static object GetRibbonToolbar(object ribbon)
        {
            return ((RibbonControl)ribbon).Toolbar;
        }

        internal static void SetToolbarShowCustomizeItem(object toolbar, bool show)
        {
            ((RibbonQuickAccessToolbar)toolbar).ShowCustomizeItem = show;
        }

        internal static void SetToolbarLocation(object ribbon, RibbonQuickAccessToolbarLocation location)
        {
            ((RibbonControl)ribbon).ToolbarLocation = location;
        }

        internal static void SetItemCaption(object item, object caption)
        {
            ((BarItem)item).Caption = (string)caption;
        }

        internal static void SetItemName(object item, object name)
        {
            ((BarItem)item).Name = (string)name;
        }

        internal static void AddItemClickHandler(object item, object handler)
        {
            ((BarItem)item).ItemClick += (ItemClickEventHandler)handler;
        }

        internal static object GetLookAndFeel(object defaultLookAndFeel)
        {
            return ((DefaultLookAndFeel)defaultLookAndFeel).LookAndFeel;
        }

        internal static void SetSkinName(object lookAndFeel, object skinName)
        {
            ((UserLookAndFeel)lookAndFeel).SkinName = (string)skinName;
        }

        internal static object GetStyleControlAppearance(object control)
        {
            return ((BaseStyleControl)control).Appearance;
        }

        /// <summary>
        /// Each component must be between 0 and 255 or ArgumentException is thrown. Alpha is always
        /// 255, so the colour is opaque.
        /// </summary>
        internal static Color ColorFromRgb(int red, int green, int blue)
        {
            return Color.FromArgb(red, green, blue);
        }

        internal static void SetBorderColor(object appearance, Color color)
        {
            ((AppearanceObject)appearance).BorderColor = color;
        }

        internal static void SetAppearanceFont(object appearance, object font)
        {
            ((AppearanceObject)appearance).Font = (Font)font;
        }

        internal static void SetForeColor(object appearance, Color color)
        {
            ((AppearanceObject)appearance).ForeColor = color;
        }

        internal static object GetAppearanceOptions(object appearance)
        {
            return ((AppearanceObject)appearance).Options;
        }

        internal static void SetUseBorderColor(object options, bool use)
        {
            ((AppearanceOptions)options).UseBorderColor = use;
        }

        internal static void SetUseFont(object options, bool use)
        {
            ((AppearanceOptions)options).UseFont = use;
        }

        internal static void SetUseForeColor(object options, bool use)
        {
            ((AppearanceOptions)options).UseForeColor = use;
        }

        internal static void SetUseTextOptions(object options, bool use)
        {
            ((AppearanceOptions)options).UseTextOptions = use;
        }

        internal static object GetTextOptions(object appearance)
        {
            return ((AppearanceObject)appearance).TextOptions;
        }

        /// <summary>
        /// This alignment applies only when the same appearance has UseTextOptions set to true.
        /// </summary>
        internal static void SetHorizontalAlignment(object textOptions, HorzAlignment alignment)
        {
            ((DevExpress.Utils.TextOptions)textOptions).HAlignment = alignment;
        }

        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        internal static void SetControlCursor(object control, object cursor)
        {
            ((Control)control).Cursor = (Cursor)cursor;
        }

        internal static void SetImageToTextAlignment(object imageOptions, ImageAlignToText alignment)
        {
            ((SimpleButtonImageOptions)imageOptions).ImageToTextAlignment = alignment;
        }

        internal static void SetImageLocation(object imageOptions, DevExpress.XtraEditors.ImageLocation location)
        {
            ((SimpleButtonImageOptions)imageOptions).Location = location;
        }

        /// <summary>
        /// GetObject returns null when no resource has that name. SetSvgImage accepts that null and
        /// leaves the box without an image.
        /// </summary>
        internal static object GetResourceObject(object resources, object name)
        {
            return ((ResourceManager)resources).GetObject((string)name);
        }

        /// <summary>
        /// The cast is to the shared ImageOptions base, so any control's image options can be
        /// passed.
        /// </summary>
        internal static void SetSvgColorizationMode(object imageOptions, SvgImageColorizationMode mode)
        {
            ((DevExpress.Utils.ImageOptions)imageOptions).SvgImageColorizationMode = mode;
        }

        internal static void SetPaintStyle(object button, DevExpress.XtraEditors.Controls.PaintStyles style)
        {
            ((BaseButton)button).PaintStyle = style;
        }

        internal static void SetTabIndex(object control, int tabIndex)
        {
            ((Control)control).TabIndex = tabIndex;
        }

        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static void SetControlAnchor(object control, AnchorStyles anchor)
        {
            ((Control)control).Anchor = anchor;
        }

        internal static object GetLabelAppearance(object label)
        {
            return ((LabelControl)label).Appearance;
        }

        /// <summary>
        /// Label appearances expose their own options type, so GetAppearanceOptions cannot be used
        /// for labels.
        /// </summary>
        internal static object GetLabelAppearanceOptions(object appearance)
        {
            return ((LabelControlAppearanceObject)appearance).Options;
        }

        internal static void SetSvgSizeMode(object imageBox, SvgImageSizeMode mode)
        {
            ((SvgImageBox)imageBox).SizeMode = mode;
        }

        internal static void SetSvgImage(object imageBox, object image)
        {
            ((SvgImageBox)imageBox).SvgImage = (SvgImage)image;
        }

        internal static object GetEmbeddedNavigator(object grid)
        {
            return ((GridControl)grid).EmbeddedNavigator;
        }

        internal static void SetControlFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        internal static void SetMainView(object grid, object view)
        {
            ((GridControl)grid).MainView = (BaseView)view;
        }

        internal static object GetRepositoryItems(object container)
        {
            return ((EditorContainer)container).RepositoryItems;
        }

        internal static void AddRepositoryItems(object items, object range)
        {
            ((RepositoryItemCollection)items).AddRange((RepositoryItem[])range);
        }

        internal static object GetViewCollection(object grid)
        {
            return ((GridControl)grid).ViewCollection;
        }

        internal static void AddViews(object views, object range)
        {
            ((ViewRepositoryCollection)views).AddRange((BaseView[])range);
        }

        internal static object GetGridViewAppearance(object view)
        {
            return ((GridView)view).Appearance;
        }

        internal static object GetGroupRowAppearance(object appearances)
        {
            return ((GridViewAppearances)appearances).GroupRow;
        }

        internal static object GetHeaderPanelAppearance(object appearances)
        {
            return ((GridViewAppearances)appearances).HeaderPanel;
        }

        internal static object GetRowAppearance(object appearances)
        {
            return ((GridViewAppearances)appearances).Row;
        }

        internal static Color GetGainsboro()
        {
            return Color.Gainsboro;
        }

        internal static void SetBackColor(object appearance, Color color)
        {
            ((AppearanceObject)appearance).BackColor = color;
        }

        internal static void SetUseBackColor(object options, bool use)
        {
            ((AppearanceOptions)options).UseBackColor = use;
        }

        internal static object GetTopNewRowAppearance(object appearances)
        {
            return ((GridViewAppearances)appearances).TopNewRow;
        }

        internal static void AddColumns(object columns, object range)
        {
            ((GridColumnCollection)columns).AddRange((GridColumn[])range);
        }

        internal static void SetViewGridControl(object view, object grid)
        {
            ((BaseView)view).GridControl = (GridControl)grid;
        }

        internal static void SetViewName(object view, object name)
        {
            ((BaseView)view).Name = (string)name;
        }

        internal static object GetOptionsBehavior(object view)
        {
            return ((GridView)view).OptionsBehavior;
        }

        /// <summary>
        /// Keeps the notification grid read-only, so cells cannot be edited in place.
        /// </summary>
        internal static void SetReadOnly(object options, bool readOnly)
        {
            ((ColumnViewOptionsBehavior)options).ReadOnly = readOnly;
        }

        internal static object GetOptionsSelection(object view)
        {
            return ((GridView)view).OptionsSelection;
        }

        /// <summary>
        /// With this off, the focused row is highlighted as a whole and the focused cell gets no
        /// separate highlight.
        /// </summary>
        internal static void SetEnableAppearanceFocusedCell(object options, bool enable)
        {
            ((GridOptionsSelection)options).EnableAppearanceFocusedCell = enable;
        }

        internal static void SetEnableAppearanceHideSelection(object options, bool enable)
        {
            ((GridOptionsSelection)options).EnableAppearanceHideSelection = enable;
        }
    }
}
