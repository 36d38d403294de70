/*
 * Gives the partial AddNoticeForm class static one-step accessors that take their targets as plain
 * object values, cast each one to the WinForms or DevExpress type it needs, and then read a
 * property, write a property, add a range of items or call one method. Getters also return object,
 * so their results are meant to be passed to a matching adder or setter, such as GetRibbonItems
 * into AddBarItems. No state is kept between calls. A target of the wrong type throws
 * InvalidCastException, and a null target throws NullReferenceException when its member is
 * reached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

// ReSharper disable LocalizableElement

namespace Norbetec.UI
{
    public partial class AddNoticeForm : RibbonForm
    {
        /// <summary>
        /// Casts to DataGridView, so this and the other grid setters accept only a standard
        /// WinForms grid or a subclass of it.
        /// </summary>
        internal static void SetGridBorderStyle(object grid, BorderStyle borderStyle)
        {
            ((DataGridView)grid).BorderStyle = borderStyle;
        }

        internal static void SetGridColumnHeadersHeightSizeMode(object grid, DataGridViewColumnHeadersHeightSizeMode sizeMode)
        {
            ((DataGridView)grid).ColumnHeadersHeightSizeMode = sizeMode;
        }

        /// <summary>
        /// Returns the shared Cursors.Hand instance typed as object, so it can go straight into
        /// SetControlCursor.
        /// </summary>
        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        /// <summary>
        /// The control is cast before the cursor, so a wrong control type fails first. A cursor
        /// argument that is neither a Cursor nor null throws InvalidCastException, and the
        /// assignment never happens.
        /// </summary>
        internal static void SetControlCursor(object control, object cursor)
        {
            ((Control)control).Cursor = (Cursor)cursor;
        }

        internal static void SetControlDock(object control, DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        internal static void SetGridReadOnly(object grid, bool readOnly)
        {
            ((DataGridView)grid).ReadOnly = readOnly;
        }

        internal static void SetGridRowHeadersVisible(object grid, bool visible)
        {
            ((DataGridView)grid).RowHeadersVisible = visible;
        }

        internal static void SetGridSelectionMode(object grid, DataGridViewSelectionMode selectionMode)
        {
            ((DataGridView)grid).SelectionMode = selectionMode;
        }

        /// <summary>
        /// With CheckOnClick true, a single click toggles an item's check box instead of only
        /// selecting the item.
        /// </summary>
        internal static void SetCheckedListCheckOnClick(object checkedList, bool checkOnClick)
        {
            ((CheckedListBox)checkedList).CheckOnClick = checkOnClick;
        }

        /// <summary>
        /// values must be an array of a reference element type. Array covariance lets a string[]
        /// pass the object[] cast, but an int[] fails it. AddRange appends after any items already
        /// present.
        /// </summary>
        internal static void AddListItems(object items, object values)
        {
            ((ListBox.ObjectCollection)items).AddRange((object[])values);
        }

        internal static object GetResourceString(object resources, object name)
        {
            // ResourceManager.GetString returns null when no entry has this name. It throws if the
            // name is null or the entry is not a string.
            return ((ResourceManager)resources).GetString((string)name);
        }

        internal static void SetEditValue(object editor, object value)
        {
            ((BaseEdit)editor).EditValue = value;
        }

        /// <summary>
        /// Hands back the editor's own button collection so that AddEditorButtons can append to it.
        /// </summary>
        internal static object GetButtonEditButtons(object repositoryItem)
        {
            return ((RepositoryItemButtonEdit)repositoryItem).Buttons;
        }

        /// <summary>
        /// The cast needs an actual EditorButton[] or an array of a subclass. An object[] that
        /// happens to hold buttons fails.
        /// </summary>
        internal static void AddEditorButtons(object buttons, object newButtons)
        {
            ((EditorButtonCollection)buttons).AddRange((EditorButton[])newButtons);
        }

        internal static void SetEditMenuManager(object editor, object menuManager)
        {
            ((BaseEdit)editor).MenuManager = (IDXMenuManager)menuManager;
        }

        internal static object GetRibbonExpandCollapseItem(object ribbon)
        {
            return ((RibbonControl)ribbon).ExpandCollapseItem;
        }

        internal static void SetBarItemId(object barItem, int id)
        {
            ((BarItem)barItem).Id = id;
        }

        internal static object GetRibbonItems(object ribbon)
        {
            return ((RibbonControl)ribbon).Items;
        }

        /// <summary>
        /// Follows the same array rule as AddEditorButtons: a BarButtonItem[] passes through
        /// covariance, but a plain object[] does not.
        /// </summary>
        internal static void AddBarItems(object items, object newItems)
        {
            ((BarItems)items).AddRange((BarItem[])newItems);
        }

        internal static void SetRibbonMaxItemId(object ribbon, int maxItemId)
        {
            ((RibbonControl)ribbon).MaxItemId = maxItemId;
        }

        internal static void SetRibbonStyle(object ribbon, RibbonControlStyle style)
        {
            ((RibbonControl)ribbon).RibbonStyle = style;
        }

        /// <summary>
        /// DefaultBoolean has a Default value besides True and False, which leaves the choice to
        /// the ribbon's own default.
        /// </summary>
        internal static void SetRibbonShowApplicationButton(object ribbon, DefaultBoolean show)
        {
            ((RibbonControl)ribbon).ShowApplicationButton = show;
        }

        internal static void SetRibbonShowCategoryInCaption(object ribbon, bool show)
        {
            ((RibbonControl)ribbon).ShowCategoryInCaption = show;
        }

        internal static void SetRibbonShowDisplayOptionsMenuButton(object ribbon, DefaultBoolean show)
        {
            ((RibbonControl)ribbon).ShowDisplayOptionsMenuButton = show;
        }

        internal static void SetRibbonShowExpandCollapseButton(object ribbon, DefaultBoolean show)
        {
            ((RibbonControl)ribbon).ShowExpandCollapseButton = show;
        }

        internal static void SetRibbonShowPageHeadersMode(object ribbon, ShowPageHeadersMode mode)
        {
            ((RibbonControl)ribbon).ShowPageHeadersMode = mode;
        }

        internal static void SetRibbonShowQatLocationSelector(object ribbon, bool show)
        {
            ((RibbonControl)ribbon).ShowQatLocationSelector = show;
        }

        internal static void SetRibbonShowToolbarCustomizeItem(object ribbon, bool show)
        {
            ((RibbonControl)ribbon).ShowToolbarCustomizeItem = show;
        }

        internal static object GetRibbonToolbar(object ribbon)
        {
            return ((RibbonControl)ribbon).Toolbar;
        }

        internal static void SetQatShowCustomizeItem(object toolbar, bool show)
        {
            ((RibbonQuickAccessToolbar)toolbar).ShowCustomizeItem = show;
        }

        internal static void SetRibbonToolbarLocation(object ribbon, RibbonQuickAccessToolbarLocation location)
        {
            ((RibbonControl)ribbon).ToolbarLocation = location;
        }

        /// <summary>
        /// handler must be an EventHandler delegate specifically. A delegate of another type with
        /// the same signature fails the cast. Each call adds another subscription, so calling it
        /// twice makes the handler run twice per change.
        /// </summary>
        internal static void AddRadioButtonCheckedChangedHandler(object radioButton, object handler)
        {
            ((RadioButton)radioButton).CheckedChanged += (EventHandler)handler;
        }

        internal static void SetRadioButtonTabStop(object radioButton, bool tabStop)
        {
            ((RadioButton)radioButton).TabStop = tabStop;
        }

        /// <summary>
        /// Together with AutoScaleMode, these dimensions decide how the container rescales its
        /// children when the runtime font or DPI differs from these values.
        /// </summary>
        internal static void SetContainerAutoScaleDimensions(object container, SizeF dimensions)
        {
            ((ContainerControl)container).AutoScaleDimensions = dimensions;
        }

        internal static void SetContainerAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static void SetFormClientSize(object form, Size size)
        {
            ((Form)form).ClientSize = size;
        }

        internal static object GetControlControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetFormBorderStyle(object form, FormBorderStyle borderStyle)
        {
            ((Form)form).FormBorderStyle = borderStyle;
        }

        /// <summary>
        /// GetObject returns null for a missing name. SetXtraFormIcon accepts that null, since
        /// casting null to Icon succeeds.
        /// </summary>
        internal static object GetResourceObject(object resources, object name)
        {
            return ((ResourceManager)resources).GetObject((string)name);
        }

        /// <summary>
        /// Casts to XtraForm rather than Form, so an ordinary Form fails here even though Icon is a
        /// Form property.
        /// </summary>
        internal static void SetXtraFormIcon(object form, object icon)
        {
            ((XtraForm)form).Icon = (Icon)icon;
        }

        internal static void SetFormMaximizeBox(object form, bool maximizeBox)
        {
            ((Form)form).MaximizeBox = maximizeBox;
        }

        internal static void SetFormMinimizeBox(object form, bool minimizeBox)
        {
            ((Form)form).MinimizeBox = minimizeBox;
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetRibbonFormRibbon(object form, object ribbon)
        {
            ((RibbonForm)form).Ribbon = (RibbonControl)ribbon;
        }

        internal static void SetFormStartPosition(object form, FormStartPosition startPosition)
        {
            ((Form)form).StartPosition = startPosition;
        }

        /// <summary>
        /// As with the radio-button helper, handler must be exactly an EventHandler, and repeated
        /// calls stack subscriptions.
        /// </summary>
        internal static void AddFormLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        /// <summary>
        /// Pairs with an earlier SuspendLayout on the same control. Passing true runs a layout pass
        /// at once for any requests held back meanwhile.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// component must implement ISupportInitialize. EndInit closes the initialization phase
        /// begun by BeginInit on the same object.
        /// </summary>
        internal static void EndInitComponent(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// Unlike PerformXtraFormLayout, this requires an XtraForm, so a plain Form throws
        /// InvalidCastException.
        /// </summary>
        internal static void ResumeXtraFormLayout(object form, bool performLayout)
        {
            ((XtraForm)form).ResumeLayout(performLayout);
        }

        /// <summary>
        /// The cast is to Control, so any control is accepted here, not only an XtraForm.
        /// </summary>
        internal static void PerformXtraFormLayout(object form)
        {
            ((Control)form).PerformLayout();
        }
    }
}
