// Stands in for the DevExpress WinForms controls (DevExpress.XtraEditors and its Controls,
// Repository, Container and Mask parts, and the wait panel), written from the project's callers
// on plain WinForms controls.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageAlignToText { None, LeftCenter }

    public enum ImageLocation { Default, TopCenter }

    public enum SvgImageSizeMode { Zoom }

    [Flags]
    public enum ShowNullValuePromptOptions { Default = 0, EmptyValue = 1, EditorFocused = 2, EditorReadOnly = 4 }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
        }

        public FormIconOptions IconOptions { get; }
    }

    public class BaseFormIconOptions
    {
        readonly Form owner;
        Icon icon;

        internal BaseFormIconOptions(Form owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// A null icon (a resource that is not there) leaves the form's own icon.
        /// </summary>
        public Icon Icon
        {
            get => icon;
            set
            {
                icon = value;
                if (value != null) owner.Icon = value;
            }
        }
    }

    public class FormIconOptions : BaseFormIconOptions
    {
        internal FormIconOptions(Form owner) : base(owner)
        {
        }

        public Image Image { get; set; }
    }

    public class XtraUserControl : UserControl
    {
    }

    public class BaseControl : Control
    {
        public string ToolTip { get; set; }
    }

    public class BaseStyleControl : BaseControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class LabelControlAppearanceObject : AppearanceObject
    {
    }

    /// <summary>
    /// A label that sizes itself to its text.
    /// </summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Attach(this);
        }

        public LabelControlAppearanceObject Appearance { get; } = new LabelControlAppearanceObject();
    }

    public class BaseButton : Button
    {
        public BaseButton()
        {
            Appearance.Attach(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public PaintStyles PaintStyle { get; set; }
    }

    public class SimpleButtonImageOptions : ImageOptions
    {
        ImageAlignToText imageToTextAlignment;
        ImageLocation location;

        public ImageAlignToText ImageToTextAlignment { get => imageToTextAlignment; set { imageToTextAlignment = value; Image = Image; } }
        public ImageLocation Location { get => location; set { location = value; Image = Image; } }
    }

    public class SimpleButton : BaseButton
    {
        public SimpleButton()
        {
            ImageOptions.Changed += (s, e) =>
            {
                Image = ImageOptions.Image;
                ImageAlign = ImageOptions.Location == ImageLocation.TopCenter ? ContentAlignment.TopCenter : ContentAlignment.MiddleLeft;
                TextImageRelation = ImageOptions.ImageToTextAlignment == ImageAlignToText.LeftCenter ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay;
            };
        }

        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
    }

    /// <summary>
    /// A button that opens its drop-down menu below itself after raising Click.
    /// </summary>
    public class DropDownButton : SimpleButton
    {
        public PopupMenu DropDownControl { get; set; }

        public void ShowDropDown()
        {
            DropDownControl?.ShowPopup(this, new Point(0, Height));
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowDropDown();
        }
    }

    /// <summary>
    /// A picture box for a vector image; its SuperTip shows through its tooltip controller.
    /// </summary>
    public class SvgImageBox : PictureBox
    {
        SuperToolTip superTip;
        ToolTipController toolTipController, shownBy;

        public new SvgImageSizeMode SizeMode { get; set; }
        public SvgImage SvgImage { get; set; }

        public SuperToolTip SuperTip { get => superTip; set { superTip = value; ApplyToolTip(); } }

        public ToolTipController ToolTipController { get => toolTipController; set { toolTipController = value; ApplyToolTip(); } }

        void ApplyToolTip()
        {
            shownBy?.SetToolTip(this, null);
            shownBy = toolTipController ?? ToolTipController.Default;
            shownBy.SetToolTip(this, superTip?.Text);
        }
    }

    /// <summary>
    /// Base of the text editors: EditValue is the text.
    /// </summary>
    public class BaseEdit : TextBox
    {
        public virtual object EditValue { get => Text; set => Text = value?.ToString() ?? ""; }
        public IDXMenuManager MenuManager { get; set; }
    }

    public class TextEdit : BaseEdit
    {
        readonly RepositoryItemTextEdit properties;

        public TextEdit()
        {
            properties = CreateProperties();
            properties.Changed += (s, e) => ApplyProperties();
        }

        public RepositoryItemTextEdit Properties => properties;

        protected virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit();

        protected virtual void ApplyProperties()
        {
            ReadOnly = properties.ReadOnly;
            UseSystemPasswordChar = properties.UseSystemPasswordChar;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemMemoEdit();

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ScrollBars = Properties.ScrollBars;
            WordWrap = Properties.WordWrap;
            // Without the read-only look the text keeps the normal editor background.
            if (ReadOnly && !Properties.UseReadOnlyAppearance) BackColor = SystemColors.Window;
        }
    }

    /// <summary>
    /// A combo box whose items live in Properties.Items. With a text-editor style other than
    /// Standard the text can only be picked from the list.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties.Items.Mirror = base.Items;
            Properties.Changed += (s, e) =>
            {
                DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                Enabled = !Properties.ReadOnly;
            };
        }

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
        public IDXMenuManager MenuManager { get; set; }

        /// <summary>
        /// The selected item, or the typed text when no item is selected. Setting it selects the
        /// item equal to the value (or with the same text); another value clears the selection and,
        /// where typing is allowed, is shown as text.
        /// </summary>
        public object EditValue
        {
            get => SelectedIndex >= 0 ? SelectedItem : (Text.Length == 0 ? null : Text);
            set => Select(value == null ? -1 : IndexOf(i => Equals(i, value) || GetItemText(i) == value.ToString()), value?.ToString());
        }

        public new string Text
        {
            get => base.Text;
            set => Select(value == null ? -1 : IndexOf(i => GetItemText(i) == value), value);
        }

        int IndexOf(Func<object, bool> match)
        {
            for (int i = 0; i < base.Items.Count; i++)
            {
                if (match(base.Items[i])) return i;
            }
            return -1;
        }

        void Select(int index, string text)
        {
            SelectedIndex = index;
            if (index < 0 && DropDownStyle != ComboBoxStyle.DropDownList) base.Text = text ?? "";
        }
    }

    /// <summary>
    /// A combo box whose drop-down is a checked list of Properties.Items. The text is the checked
    /// values joined by SeparatorChar; typing (Standard style only) or setting the text checks the
    /// matching items.
    /// </summary>
    public class CheckedComboBoxEdit : ComboBox
    {
        bool writing;

        public CheckedComboBoxEdit()
        {
            Properties.Changed += (s, e) => Enabled = !Properties.ReadOnly;
        }

        public RepositoryItemCheckedComboBoxEdit Properties { get; } = new RepositoryItemCheckedComboBoxEdit();
        public IDXMenuManager MenuManager { get; set; }
        public object EditValue { get => Text; set => Text = value?.ToString() ?? ""; }

        public event EventHandler Popup;

        /// <summary>The checked list of the popup last opened; null before the first.</summary>
        public CheckedListBoxControl InternalListBox { get; private set; }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!writing)
            {
                string[] values = Text.Split(Properties.SeparatorChar).Select(v => v.Trim()).ToArray();
                foreach (CheckedListBoxItem item in Properties.Items)
                {
                    item.CheckState = values.Contains(item.Value?.ToString()) ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            base.OnTextChanged(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Outside the Standard style the values are picked from the list only.
            if (Properties.TextEditStyle != TextEditStyles.Standard) e.Handled = true;
            base.OnKeyPress(e);
        }

        /// <summary>
        /// The combo box's own list is empty; the checked list opens in its place.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            BeginInvoke(new Action(() =>
            {
                DroppedDown = false;
                ShowPopup();
            }));
        }

        void ShowPopup()
        {
            CheckedListBoxControl list = new CheckedListBoxControl { BorderStyle = BorderStyle.None, IntegralHeight = false, Width = Width };
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                list.Items.Add(new CheckedListBoxItem { Value = item.Value, Description = item.Description, CheckState = item.CheckState });
            }
            list.Height = Math.Max(1, Math.Min(list.Items.Count, Properties.DropDownRows)) * (list.ItemHeight + 4) + 4;
            list.ItemCheck += (s, e) =>
            {
                Properties.Items[e.Index].CheckState = e.State;
                writing = true;
                Text = string.Join(Properties.SeparatorChar.ToString(), Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value?.ToString()));
                writing = false;
            };
            ToolStripDropDown dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(new ToolStripControlHost(list) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = list.Size });
            dropDown.Closed += (s, e) => BeginInvoke(new Action(dropDown.Dispose));
            dropDown.Show(this, new Point(0, Height));
            InternalListBox = list;
            Popup?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A checked list of CheckedListBoxItem; checking by mouse or by code raises the editor's own
    /// ItemCheck with the new state.
    /// </summary>
    public class CheckedListBoxControl : CheckedListBox
    {
        bool rebuilding;

        public CheckedListBoxControl()
        {
            CheckOnClick = true;
            Items = new CheckedListBoxItemCollection { Owner = this };
        }

        public new CheckedListBoxItemCollection Items { get; }

        public new event Controls.ItemCheckEventHandler ItemCheck;

        internal void Rebuild()
        {
            rebuilding = true;
            base.Items.Clear();
            foreach (CheckedListBoxItem item in Items)
            {
                SetItemCheckState(base.Items.Add(item), item.CheckState);
            }
            rebuilding = false;
        }

        internal void ShowState(CheckedListBoxItem item)
        {
            int index = Items.IndexOf(item);
            if (index >= 0 && GetItemCheckState(index) != item.CheckState) SetItemCheckState(index, item.CheckState);
        }

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs e)
        {
            base.OnItemCheck(e);
            if (rebuilding) return;
            Items[e.Index].SetState(e.NewValue);
            ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(e.Index, e.NewValue));
        }
    }

    /// <summary>
    /// A time picker; Time and EditValue are its value. Dates before the picker's range keep their
    /// time of day.
    /// </summary>
    public class TimeEdit : DateTimePicker
    {
        public TimeEdit()
        {
            Format = DateTimePickerFormat.Time;
            ShowUpDown = true;
        }

        public DateTime Time
        {
            get => Value;
            set => Value = value < MinimumDateTime ? MinimumDateTime.Date + value.TimeOfDay : value;
        }

        public object EditValue { get => Value; set => Time = Convert.ToDateTime(value); }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Message boxes: each call hands on to MessageBox.Show and returns the user's choice.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);

        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Combo }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum PaintStyles { Default }

    public class EditorButtonImageOptions : ImageOptions
    {
    }

    /// <summary>
    /// A button of a button editor; in a grid cell its Click is raised with the clicked row focused.
    /// </summary>
    public class EditorButton
    {
        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public int Width { get; set; } = -1;
        public object Tag { get; set; }
        public EditorButtonImageOptions ImageOptions { get; } = new EditorButtonImageOptions();

        public event EventHandler Click;

        internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class EditorButtonCollection : OwnedCollection<EditorButton>
    {
    }

    /// <summary>
    /// Combo items; changes are copied to the list of the combo box that shows them.
    /// </summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        internal IList Mirror;

        public void AddRange(IEnumerable items)
        {
            foreach (object item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Mirror?.Insert(index, item); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Mirror?.RemoveAt(index); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); if (Mirror != null) Mirror[index] = item; }
        protected override void ClearItems() { base.ClearItems(); Mirror?.Clear(); }
    }

    public class CheckedListBoxItem
    {
        CheckState checkState;

        internal CheckedListBoxItemCollection Collection;

        public object Value { get; set; }
        public string Description { get; set; }

        public CheckState CheckState
        {
            get => checkState;
            set
            {
                checkState = value;
                Collection?.Owner?.ShowState(this);
            }
        }

        internal void SetState(CheckState value) => checkState = value;

        public override string ToString() => Description ?? Value?.ToString() ?? "";
    }

    /// <summary>
    /// Checked items; plain values added to it are wrapped in a CheckedListBoxItem.
    /// </summary>
    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
        internal CheckedListBoxControl Owner;

        public void Add(object value) => base.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem { Value = value });

        public void AddRange(object[] values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        protected override void InsertItem(int index, CheckedListBoxItem item) { base.InsertItem(index, item); item.Collection = this; Owner?.Rebuild(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Owner?.Rebuild(); }
        protected override void SetItem(int index, CheckedListBoxItem item) { base.SetItem(index, item); item.Collection = this; Owner?.Rebuild(); }
        protected override void ClearItems() { base.ClearItems(); Owner?.Rebuild(); }
    }

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state)
        {
            Index = index;
            State = state;
        }

        public int Index { get; }
        public CheckState State { get; }
    }

    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of an editor (or of a grid column's editor); the owning editor applies them
    /// whenever one changes.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }

        internal event EventHandler Changed;

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        bool useSystemPasswordChar;

        public bool UseSystemPasswordChar { get => useSystemPasswordChar; set { useSystemPasswordChar = value; OnChanged(); } }
        public ShowNullValuePromptOptions ShowNullValuePrompt { get; set; }
        public DevExpress.Data.Mask.Internal.MaskSettings<Mask.MaskType> MaskSettings { get; } = new DevExpress.Data.Mask.Internal.MaskSettings<Mask.MaskType>();
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnChanged(); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        ScrollBars scrollBars;
        bool wordWrap = true, useReadOnlyAppearance = true;

        public ScrollBars ScrollBars { get => scrollBars; set { scrollBars = value; OnChanged(); } }
        public bool WordWrap { get => wordWrap; set { wordWrap = value; OnChanged(); } }
        public bool UseReadOnlyAppearance { get => useReadOnlyAppearance; set { useReadOnlyAppearance = value; OnChanged(); } }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';
        public bool SelectAllItemVisible { get; set; }
        public int DropDownRows { get; set; } = 7;
    }

    public class RepositoryItemCollection : OwnedCollection<RepositoryItem>
    {
    }
}

namespace DevExpress.XtraEditors.Container
{
    public class EditorContainer : UserControl
    {
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>
    /// A wait panel: caption and description beside a running marquee bar.
    /// </summary>
    public class ProgressPanel : Panel
    {
        readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        string caption = "", description = "";

        public ProgressPanel()
        {
            Controls.Add(label);
            Controls.Add(new ProgressBar { Dock = DockStyle.Bottom, Height = 8, Style = ProgressBarStyle.Marquee });
        }

        public string Caption { get => caption; set { caption = value; ShowText(); } }
        public string Description { get => description; set { description = value; ShowText(); } }
        public ContentAlignment ContentAlignment { get => label.TextAlign; set => label.TextAlign = value; }
        public WaitingAnimatorType WaitAnimationType { get; set; }

        void ShowText() => label.Text = caption + Environment.NewLine + description;
    }
}

namespace DevExpress.XtraWizard
{
    // The project imports this namespace without using a type from it.
    internal static class NamespaceMarker
    {
    }
}
