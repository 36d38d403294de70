// Stands in for the DevExpress WinForms controls (DevExpress.XtraBars and its Ribbon part): bar
// items, pop-up menus and the ribbon, written from the project's callers on WinForms tool strips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Designer helper of ribbon forms; it has no work of its own here.
    /// </summary>
    public class FormAssistant : Component
    {
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions : ImageOptions
    {
    }

    /// <summary>
    /// A command shown as a tool-strip item in every ribbon group or menu that links it; clicking
    /// any of them raises ItemClick.
    /// </summary>
    public class BarItem : Component
    {
        readonly List<ToolStripItem> shown = new List<ToolStripItem>();
        string caption;
        bool enabled = true;

        public BarItem()
        {
            ImageOptions.Changed += (s, e) => Update();
        }

        public string Caption { get => caption; set { caption = value; Update(); } }
        public bool Enabled { get => enabled; set { enabled = value; Update(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public RibbonItemStyles RibbonStyle { get; set; }

        public event ItemClickEventHandler ItemClick;

        internal ToolStripItem CreateToolStripItem(bool menu)
        {
            ToolStripItem item = menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            item.Click += (s, e) => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
            shown.Add(item);
            Apply(item);
            return item;
        }

        void Update()
        {
            shown.RemoveAll(i => i.IsDisposed);
            shown.ForEach(Apply);
        }

        void Apply(ToolStripItem item)
        {
            item.Text = caption;
            item.Enabled = enabled;
            item.Image = ImageOptions.Image;
            item.DisplayStyle = ImageOptions.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            item.TextImageRelation = (RibbonStyle & RibbonItemStyles.Large) != 0 ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarButtonGroup : BarItem
    {
    }

    public class BarItems : OwnedCollection<BarItem>
    {
    }

    public class BarItemLinkCollection : OwnedCollection<BarItem>
    {
    }

    /// <summary>
    /// A context menu of the linked items, built each time it opens.
    /// </summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu()
        {
        }

        public PopupMenu(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
        public string Name { get; set; }

        public event EventHandler BeforePopup;

        internal void ShowPopup(Control control, Point location)
        {
            BeforePopup?.Invoke(this, EventArgs.Empty);
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.AddRange(ItemLinks.Select(i => i.CreateToolStripItem(true)).ToArray());
            menu.Closed += (s, e) => control.BeginInvoke(new Action(menu.Dispose));
            menu.Show(control, location);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2013 }

    public enum ShowPageHeadersMode { Default, Show, Hide }

    public enum RibbonQuickAccessToolbarLocation { Default, Hidden }

    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1 }

    /// <summary>
    /// A form with a ribbon docked at its top.
    /// </summary>
    public class RibbonForm : XtraForm
    {
        RibbonControl ribbon;

        public RibbonControl Ribbon
        {
            get => ribbon;
            set
            {
                ribbon = value;
                if (value != null && value.Parent != this) Controls.Add(value);
            }
        }
    }

    public class RibbonExpandCollapseItem : BarButtonItem
    {
    }

    public class RibbonBarItems : BarItems
    {
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonPageCategoryOptions
    {
        public bool ShowCaptions { get; set; }
    }

    public class RibbonPageGroupItemLinkCollection : BarItemLinkCollection
    {
    }

    public class RibbonPageGroup : Component
    {
        internal RibbonPage Page;

        public RibbonPageGroup()
        {
            ItemLinks.Changed += (s, e) => Page?.Ribbon?.Rebuild();
        }

        public string Text { get; set; }
        public string Name { get; set; }
        public RibbonPageGroupItemLinkCollection ItemLinks { get; } = new RibbonPageGroupItemLinkCollection();
    }

    public class RibbonPageGroupCollection : OwnedCollection<RibbonPageGroup>
    {
    }

    public class RibbonPage : Component
    {
        internal RibbonControl Ribbon;
        string text;

        public RibbonPage()
        {
            Groups.Changed += (s, e) => Ribbon?.Rebuild();
        }

        public string Text { get => text; set { text = value; Ribbon?.Rebuild(); } }
        public string Name { get; set; }
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
    }

    public class RibbonPageCollection : OwnedCollection<RibbonPage>
    {
    }

    public class RibbonPageCategory : Component
    {
    }

    /// <summary>
    /// The ribbon: a row of page headers (unless hidden) over a tool strip with the items of the
    /// selected page, its groups parted by separators. It keeps the height the designer gives it.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize, IDXMenuManager
    {
        readonly ToolStrip headers = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        readonly ToolStrip bar = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
        RibbonPage selectedPage;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Controls.Add(bar);
            Controls.Add(headers);
            Pages.Changed += (s, e) => Rebuild();
        }

        public RibbonBarItems Items { get; } = new RibbonBarItems();
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public RibbonExpandCollapseItem ExpandCollapseItem { get; } = new RibbonExpandCollapseItem();
        public BarItem SearchEditItem { get; } = new BarItem();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonPageCategoryOptions OptionsPageCategories { get; } = new RibbonPageCategoryOptions();
        public int MaxItemId { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowQatLocationSelector { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public bool ShowCategoryInCaption { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        internal void Rebuild()
        {
            headers.Items.Clear();
            bar.Items.Clear();
            if (!Pages.Contains(selectedPage)) selectedPage = Pages.FirstOrDefault();
            headers.Visible = Pages.Count > 0 && ShowPageHeadersMode != ShowPageHeadersMode.Hide;
            foreach (RibbonPage page in Pages)
            {
                page.Ribbon = this;
                ToolStripButton header = new ToolStripButton(page.Text) { Checked = page == selectedPage };
                header.Click += (s, e) => { selectedPage = page; Rebuild(); };
                headers.Items.Add(header);
                foreach (RibbonPageGroup group in page.Groups)
                {
                    group.Page = page;
                    if (page != selectedPage) continue;
                    if (bar.Items.Count > 0) bar.Items.Add(new ToolStripSeparator());
                    bar.Items.AddRange(group.ItemLinks.Select(i => i.CreateToolStripItem(false)).ToArray());
                }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Rebuild();
        }

        public void BeginInit() { }
        public void EndInit() => Rebuild();
    }
}
