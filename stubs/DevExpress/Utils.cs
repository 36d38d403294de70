// Stands in for the DevExpress WinForms controls (DevExpress.Utils, LookAndFeel, masks): appearance,
// image options, tooltips and the small shared types, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Svg;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum SvgImageColorizationMode { Default, Full }

    /// <summary>
    /// A collection that tells its owner when it changes, so the owning control can redraw.
    /// </summary>
    public class OwnedCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Colours and font of a control; each value is used only while its Use flag in Options is set.
    /// </summary>
    public class AppearanceObject
    {
        Font font;
        Color foreColor, backColor, borderColor;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
        }

        public Font Font { get => font; set { font = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; OnChanged(); } }
        public Color BackColor { get => backColor; set { backColor = value; OnChanged(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; OnChanged(); } }
        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; } = new TextOptions();

        internal event EventHandler Changed;

        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Hooks the appearance to a control so every change is applied to it.
        /// </summary>
        internal void Attach(Control control)
        {
            Changed += (s, e) =>
            {
                if (Options.UseFont && font != null) control.Font = font;
                if (Options.UseForeColor && !foreColor.IsEmpty) control.ForeColor = foreColor;
                if (Options.UseBackColor && !backColor.IsEmpty) control.BackColor = backColor;
            };
        }
    }

    public class AppearanceOptions
    {
        readonly AppearanceObject owner;
        bool useFont, useForeColor, useBackColor;

        internal AppearanceOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public bool UseFont { get => useFont; set { useFont = value; owner.OnChanged(); } }
        public bool UseForeColor { get => useForeColor; set { useForeColor = value; owner.OnChanged(); } }
        public bool UseBackColor { get => useBackColor; set { useBackColor = value; owner.OnChanged(); } }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>
    /// The image of a button or item. SVG images have no renderer here and show as blank space.
    /// </summary>
    public class ImageOptions
    {
        Image image;

        public Image Image { get => image; set { image = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }

        internal event EventHandler Changed;
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItemCollection : Collection<ToolTipItem>
    {
    }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        internal string Text => string.Join(Environment.NewLine, Items.Select(i => i.Text));
    }

    /// <summary>
    /// Shows tooltips through a WinForms ToolTip; controls without a controller of their own use
    /// <see cref="Default"/>.
    /// </summary>
    public class ToolTipController : Component
    {
        internal static readonly ToolTipController Default = new ToolTipController();

        readonly ToolTip toolTip = new ToolTip();

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container) : this()
        {
            container?.Add(this);
        }

        public bool KeepWhileHovered { get; set; }

        public int AutoPopDelay { get => toolTip.AutoPopDelay; set => toolTip.AutoPopDelay = value; }

        internal void SetToolTip(Control control, string text) => toolTip.SetToolTip(control, text);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>
    /// A vector image; there is no SVG renderer in the stand-in, so it is drawn as blank space.
    /// </summary>
    public class SvgImage
    {
    }
}

namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager
    {
    }
}

namespace DevExpress.Utils.Animation
{
    public enum WaitingAnimatorType { Default }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel()
        {
        }

        public DefaultLookAndFeel(IContainer container) : this()
        {
            container?.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}

namespace DevExpress.Data.Mask.Internal
{
    public class MaskSettings<T>
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void Set(string name, object value) => values[name] = value;
    }
}
