/*
 * Holds a named set of text and background drawing settings (font, colors, alignment, wrapping,
 * ellipsis, focus rectangle, image) that can inherit values from a parent style, and uses them to
 * draw strings and rectangles. Each property getter resolves through GetStyleByOption: a style
 * whose Options lack the matching Use flag takes the value from the nearest ancestor, found
 * through RealParent or by ParentStyleName in the owning collection. Setters write only the
 * style's own field and go through OnChanged, which drops the cached StringFormat, rebuilds held
 * brushes and pens, and raises Changed unless BeginUpdate holds a lock. Brushes and pens are held
 * only between paired CreateResources and ReleaseResources calls or while a GraphicsCache is
 * attached.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Editors;
using DevExpress.Utils.Paint;
using DevExpress.Utils.Serializing;

namespace DevExpress.Utils {
	[
	TypeConverter("DevExpress.Utils.ViewStyleTypeConverter, " + AssemblyInfo.SRAssemblyUtils)
	]
	public class ViewStyle {
		Font font;
		static Font defaultFont = null;
		/// <summary>
		/// Shared by all instances; each unnamed style increments it to build its name, so the
		/// first unnamed style becomes "Style1" and the next "Style2".
		/// </summary>
		static int counter = 0;
		Color backColor = SystemColors.Window;
		Color foreColor = SystemColors.WindowText;
		Image image = null;
		HorzAlignment hAlignment = HorzAlignment.Default;
		VertAlignment vAlignment = VertAlignment.Default;
		/// <summary>
		/// Flags that choose which properties this style supplies itself; a property whose Use flag
		/// is clear is read from an ancestor instead.
		/// </summary>
		StyleOptions options;
		GraphicsCache cache = null;
		/// <summary>
		/// When set, RealParent looks the parent up here by ParentStyleName.
		/// </summary>
		internal ViewStyleHashtable collection = null;
		string styleName;
		string styleCreator;
		string parentStyleName;
		/// <summary>
		/// An explicitly assigned parent; it takes precedence over the name lookup in collection.
		/// </summary>
		ViewStyle realParent = null;
		/// <summary>
		/// Once SetStyleAsInternal sets this, CanDelete reports false.
		/// </summary>
		internal bool internalStyle = false;
		internal bool drawEndEllipsis = true;
		internal bool wordWrap = false;
		internal bool drawFocusRect = false;

		/// <summary>
		/// Raised by OnChanged after a setting changes, but not while a BeginUpdate lock is open;
		/// EndUpdate raises it once when the last lock is released.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Consulted by DefaultHorzAlignment only when the resolved HAlignment is Default.
		/// </summary>
		public event ViewStyleGetDefaultHorzAlignment GetDefaultHorzAlignment;

		public ViewStyle() : this("", null) {}

		public ViewStyle(string name) : this(name, null) { }

		/// <summary>
		/// If creating the named font throws, the default font falls back to the Windows Forms
		/// control default, so DefaultFont still gets a value.
		/// </summary>
		static ViewStyle() {
			try {
				defaultFont = new Font("Microsoft Sans Serif", 8);
			} catch {
				defaultFont = System.Windows.Forms.Control.DefaultFont;
			}
		}

		/// <summary>
		/// Only an empty name is replaced with a generated one, and a null font falls back to
		/// DefaultFont. The string format is built last because CreateStringFormat reads the
		/// alignment, wrap and ellipsis values assigned just before it.
		/// </summary>
		public ViewStyle(string name, string creatorClass, Font font, 
									   string parentStyleName, StyleOptions options, bool drawEndEllipsis,
									   bool wordWrap, bool drawFocusRect,
									   HorzAlignment horzAlignment, VertAlignment vertAlignment, Image img,
									   Color backColor, Color foreColor) {
			if (name == "") {
				counter++;
				name = "Style" + counter.ToString();
			}
			this.styleCreator = creatorClass;
			this.backColor = backColor;
			this.foreColor = foreColor;
			this.hAlignment = horzAlignment;
			this.vAlignment = vertAlignment;
			this.drawFocusRect = drawFocusRect;
			this.drawEndEllipsis = drawEndEllipsis;
			this.wordWrap = wordWrap;
			this.image = img;
			this.font = font == null ? defaultFont : font;
			this.parentStyleName = parentStyleName;
			this.options = options;
			this.styleName = name;
			this.strFormat = CreateStringFormat();
		}

		public ViewStyle(string name, string creatorClass) : this(name, creatorClass, null, "", DefaultStyleOptions,
																   true, false, false, 
																   HorzAlignment.Default, VertAlignment.Default, null, 
																   SystemColors.Window, SystemColors.WindowText) { }

		/// <summary>
		/// Restores the own fields to the values the two-argument constructor uses, then raises one
		/// change notification; StyleName, realParent and collection are left as they are.
		/// </summary>
		public virtual void Reset() {
			font = DefaultFont;
			options = DefaultStyleOptions;
			hAlignment = HorzAlignment.Default;
			vAlignment = VertAlignment.Default;
			backColor = SystemColors.Window;
			foreColor = SystemColors.WindowText;
			image = null;
			parentStyleName = "";
			drawEndEllipsis = true;
			wordWrap = false;
			drawFocusRect = false;
			OnChanged();
		}

		/// <summary>
		/// Follows the designer ShouldSerialize convention: Font is written only when it differs
		/// from DefaultFont. It compares the resolved Font, so a font inherited from a parent also
		/// counts as a difference.
		/// </summary>
		internal bool ShouldSerializeFont() {
			return !Font.Equals(DefaultFont);
		}
		[XtraSerializableProperty()]
		public Font Font {
			// The getter returns the font of whichever style supplies UseFont, while the setter
			// stores this style's own font. After a set, the getter still returns the parent's
			// font if UseFont is clear in Options; every inheriting property below works the same
			// way.
			get { return GetStyleByOption(StyleOptions.UseFont, 0).font; }
			// There is no equality check here, so every assignment raises a change.
			set { font = value; OnChanged(); }
		}

		[DefaultValue(""), XtraSerializableProperty()]
		public string ParentStyleName { 
			get { return parentStyleName; } 
			set {
				// Null is turned into an empty string so that the "" check in RealParent treats
				// both as meaning no parent.
				if(value == null) value = "";
				if(ParentStyleName != value) {
					parentStyleName = value; OnChanged();
				}
			} 
		}

		internal bool ShouldSerializeOptions() {
			return Options != DefaultStyleOptions;
		}
		[DevExpress.Utils.Serializing.XtraSerializableProperty(), Editor(typeof(AttributesEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public StyleOptions Options { 
			get { return options; } 
			set {
				// Changing the flags changes which properties are inherited, so every resolved
				// value may change with them.
				if(Options != value) {
					options = value; 
					OnChanged();
				}
			}
		}

		[DefaultValue(true), XtraSerializableProperty()]
		public bool DrawEndEllipsis
		{
			get { return GetStyleByOption(StyleOptions.UseDrawEndEllipsis, 0).drawEndEllipsis; }
			set {
				if(drawEndEllipsis != value) {
					drawEndEllipsis = value; OnChanged();
				}
			}
		}

		[ DefaultValue(false), XtraSerializableProperty()]
		public bool WordWrap { 
			get { return GetStyleByOption(StyleOptions.UseWordWrap, 0).wordWrap; }
			set {
				if(wordWrap != value) {
					wordWrap = value; OnChanged();
				}
			}
		}
		
		[DefaultValue(false), XtraSerializableProperty()]
		public bool DrawFocusRect { 
			get { return GetStyleByOption(StyleOptions.UseDrawFocusRect, 0).drawFocusRect; }
			set {
				if(drawFocusRect != value) {
					drawFocusRect = value; OnChanged();
				}
			}
		}

		internal bool ShouldSerializeBackColor() {
			return BackColor != SystemColors.Window;
		}
		[XtraSerializableProperty()]
		public Color BackColor {
			get { return GetStyleByOption(StyleOptions.UseBackColor, 0).backColor; }
			set {
				if(backColor != value) {
					backColor = value; OnChanged();
				}
			}
		}

		internal bool ShouldSerializeForeColor() {
			return ForeColor != SystemColors.WindowText;
		}

		[XtraSerializableProperty()]
		public Color ForeColor {
			get { return GetStyleByOption(StyleOptions.UseForeColor, 0).foreColor; }
			set {
				if(foreColor != value) {
					foreColor = value; OnChanged();
				}
			}
		}


		[ DefaultValue(HorzAlignment.Default), XtraSerializableProperty()]
		public HorzAlignment HAlignment { 
			get { return GetStyleByOption(StyleOptions.UseHorzAlignment, 0).hAlignment; }
			set {
				if(hAlignment != value) {
					hAlignment = value; OnChanged();
				}
			}
		}

		[ DefaultValue(VertAlignment.Default), XtraSerializableProperty()]
		public VertAlignment VAlignment { 
			get { return GetStyleByOption(StyleOptions.UseVertAlignment, 0).vAlignment; }
			set {
				if(vAlignment != value) {
					vAlignment = value; OnChanged();
				}
			}
		}

		/// <summary>
		/// This property is not marked for Xtra serialization, and AssignTo and both equality
		/// checks ignore it.
		/// </summary>
		[ DefaultValue(null)]
		public Image Image { 
			get { return GetStyleByOption(StyleOptions.UseImage, 0).image; }
			set {
				image = value; OnChanged();
			}
		}

		/// <summary>
		/// Sets StyleEnabled and every Use flag this class reads, so a style with default options
		/// supplies all of its own values and inherits nothing.
		/// </summary>
		public static StyleOptions DefaultStyleOptions {
			get { return StyleOptions.UseFont | StyleOptions.StyleEnabled | StyleOptions.UseHorzAlignment |
					  StyleOptions.UseVertAlignment | StyleOptions.UseForeColor | StyleOptions.UseWordWrap | 
					  StyleOptions.UseDrawEndEllipsis | StyleOptions.UseDrawFocusRect | StyleOptions.UseBackColor |
					  StyleOptions.UseImage;}
		}

		[DefaultValue("")]
		public string StyleName { 
			get { return styleName; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Brush BackBrush { 
			// Returns the held brush while resources exist; otherwise each read builds a new
			// SolidBrush from the resolved BackColor. ForeBrush, BackPen and ForePen follow the
			// same pattern.
			get { 
				if(backBrush != null) return backBrush;
				return new SolidBrush(BackColor); 
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Brush ForeBrush { 
			get { 
				if(foreBrush != null) return foreBrush;
				return new SolidBrush(ForeColor);
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Pen BackPen { 
			get { 
				if(backPen != null) return backPen;
				return new Pen(BackColor); 
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Pen ForePen { 
			get { 
				if(forePen != null) return forePen;
				return new Pen(ForeColor); 
			}
		}

		/// <summary>
		/// Built on first read and cached; OnChanged and ClearStringFormat drop it so the next read
		/// reflects the current settings. DrawString and CalcTextSize change its alignment only
		/// temporarily and restore it.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StringFormat StrFormat { get {
			if(strFormat == null) 
				strFormat = CreateStringFormat(); 
			return strFormat; 
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CanDelete { get { return !internalStyle; }}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual string StyleCreator { get { return styleCreator; }}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultFont { get { return defaultFont; }}

		/// <summary>
		/// Counts outstanding CreateResources calls; brushes, pens and the format are held while it
		/// is above zero.
		/// </summary>
		int resCounter = 0;
		Brush backBrush = null;
		Brush foreBrush = null;
		Pen backPen = null;
		Pen forePen = null;
		StringFormat strFormat = null;
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ViewStyle RealParent { 
			get { 
				if(realParent != null) return realParent;
				// The name lookup needs both an owning collection and a non-empty ParentStyleName.
				if(collection != null && this.ParentStyleName != "") 
					return collection[ParentStyleName];
				return null;
			}
			// A new parent can change every inherited value, so held brushes and pens are rebuilt
			// when resources exist; otherwise only the cached format is dropped. No Changed event
			// is raised here.
			set {
				if(realParent == value) return;
				realParent = value;
				if(resCounter != 0) {
					InternalReleaseResources();
					InternalCreateResources();
				} else {
					ClearStringFormat();
				}
			}
		}

		public void CreateResources() {
			// Only the first of nested calls builds resources. For example, two CreateResources
			// calls need two ReleaseResources calls before the resources are freed.
			if(resCounter++ == 0) InternalCreateResources();
		}

		public void ReleaseResources() {
			// Calls must pair with CreateResources; the last release frees what
			// InternalCreateResources built.
			if(--resCounter == 0) InternalReleaseResources();
		}

		/// <summary>
		/// Copies resolved values, inherited ones included, through vs's setters inside one update
		/// lock, so vs raises a single Changed at EndUpdate. Image, ParentStyleName and the parent
		/// links are not copied, and the font is cloned so the two styles do not share one Font
		/// instance.
		/// </summary>
		public virtual void AssignTo(ViewStyle vs) {
			vs.BeginUpdate();
			try {
				vs.BackColor = this.BackColor;
				vs.ForeColor = this.ForeColor;
				vs.DrawEndEllipsis = this.DrawEndEllipsis;
				vs.DrawFocusRect = this.DrawFocusRect;
				vs.Options = this.Options;
				vs.HAlignment = this.HAlignment;
				vs.VAlignment = this.VAlignment;
				vs.WordWrap = this.WordWrap;
				vs.ClearStringFormat();
				vs.Font = (Font)this.Font.Clone();
			} finally {
				vs.EndUpdate();
			}
		}

		protected virtual void ClearStringFormat() {
			if(strFormat != null) strFormat.Dispose();
			strFormat = null;
		}

		/// <summary>
		/// Compares resolved values, so two styles with different own fields can be equal through
		/// inheritance; Options and Image are not compared.
		/// </summary>
		public virtual bool IsEqualTo(ViewStyle vs) {
			bool res = false;
			res = BackColor == vs.BackColor && ForeColor == vs.ForeColor &&
			DrawEndEllipsis == vs.DrawEndEllipsis && DrawFocusRect == vs.DrawFocusRect &&
			HAlignment == vs.HAlignment && VAlignment == vs.VAlignment &&
			WordWrap == vs.WordWrap && 
			Font.Equals(vs.Font);
			return res;
		}

		/// <summary>
		/// Compares without RealParent property
		/// </summary>
		public virtual bool IsFieldsEqualTo(ViewStyle vs) {
			// Compares only own fields, including options and parentStyleName but not image.
			bool res = false;
			res = backColor == vs.backColor && foreColor == vs.foreColor &&
				drawEndEllipsis == vs.drawEndEllipsis && drawFocusRect == vs.drawFocusRect &&
				hAlignment == vs.hAlignment && vAlignment == vs.vAlignment &&
				wordWrap == vs.wordWrap && 
				font.Equals(vs.font) && options == vs.options &&
				parentStyleName == vs.parentStyleName;
			return res;
		}

		public void SetStyleAsInternal() {
			internalStyle = true;
		}

		public virtual void FillRectangle(GraphicsCache cache, Rectangle rect) {
			cache.Paint.FillRectangle(cache.Graphics, BackBrush, rect);
		}

		public virtual Brush GetBackBrush(GraphicsCache cache, Rectangle rect) {
			return BackBrush;
		}

		/// <summary>
		/// The nesting depth of BeginUpdate; OnChanged suppresses the Changed event while it is
		/// above zero.
		/// </summary>
		int lockUpdate = 0;
		public void BeginUpdate() {
			lockUpdate ++;
		}

		public void EndUpdate() {
			// Only the outermost EndUpdate raises Changed, through OnChanged, once for the whole
			// batch.
			if(--lockUpdate == 0) OnChanged();
		}

		public void CancelUpdate() {
			// Releases a lock without raising Changed, even when it is the outermost lock.
			lockUpdate --;
		}

		public virtual void DrawRectangle(Graphics g, Rectangle r) {
			XPaint.Graphics.DrawRectangle(g, BackPen, r);
		}

		public virtual void FillRectangle(Graphics g, Rectangle r) {
			XPaint.Graphics.FillRectangle(g, BackBrush, r);
		}

		public virtual void DrawString(Graphics g, string s, Rectangle r, StringFormat strFormat) {
			DrawString(g, s, r, Font, ForeBrush, strFormat);
		}

		public virtual void DrawString(Graphics g, string s, Rectangle r, Font font, Brush foreBrush, StringFormat strFormat) {
			XPaint.Graphics.DrawString(g, s, font, foreBrush, r, strFormat);
		}

		/// <summary>
		/// StrFormat is shared, so its alignment is set to DefaultHorzAlignment for this call and
		/// restored in finally; a Default alignment is thus decided by GetDefaultHorzAlignment
		/// handlers.
		/// </summary>
		public virtual void DrawString(Graphics g, string s, Rectangle r, Font font, Brush foreBrush) {
			StringAlignment save = StrFormat.Alignment;
			try {
				StrFormat.Alignment = HorzAlignmentToStringAlignment(DefaultHorzAlignment);
				DrawString(g, s, r, font, foreBrush, StrFormat);
			} finally {
				StrFormat.Alignment = save;
			}
		}

		public virtual void DrawString(Graphics g, string s, Rectangle r, Brush foreBrush) {
			DrawString(g, s, r, Font, foreBrush);
		}

		public virtual void DrawString(Graphics g, string s, Rectangle r) {
			DrawString(g, s, r, ForeBrush);
		}

		/// <summary>
		/// Measures with the same alignment DrawString uses and restores the shared format
		/// afterwards; width is passed on to XPaint unchanged.
		/// </summary>
		public virtual SizeF CalcTextSize(Graphics g, string s, int width) {
			StringAlignment save = StrFormat.Alignment;
			try {
				StrFormat.Alignment = HorzAlignmentToStringAlignment(DefaultHorzAlignment);
				return CalcTextSize(g, StrFormat, s, width);
			} finally {
				StrFormat.Alignment = save;
			}
		}

		public virtual SizeF CalcTextSize(Graphics g, StringFormat sf, string s, int width) {
			return XPaint.Graphics.CalcTextSize(g, s, Font, sf, width);
		}

		/// <summary>
		/// Starts from Near, so the result is Near when no handler is subscribed; a handler's out
		/// value replaces it.
		/// </summary>
		protected virtual void RaiseGetDefaultHorzAlignment(out HorzAlignment align){
			align = HorzAlignment.Near;
			if(GetDefaultHorzAlignment != null) 
				GetDefaultHorzAlignment(this, out align);
		}

		protected virtual void OnChanged() {
			// The format is cleared, and held brushes and pens are rebuilt, even while updates are
			// locked, so a later read reflects the changed settings.
			ClearStringFormat();
			if(resCounter != 0) {
				InternalReleaseResources();
				InternalCreateResources();
			}
			// A BeginUpdate lock suppresses only the event; EndUpdate calls OnChanged again when
			// the last lock is released.
			if(lockUpdate > 0)return;
			if(Changed != null) Changed(this, new EventArgs());
		}

		protected bool IsExistsParentStyle { get { return (RealParent != null); }}

		/// <summary>
		/// Returns the nearest style in the parent chain whose Options contain option, or this
		/// style when none qualifies. Example: A lacks UseFont, its parent B lacks it, and B's
		/// parent C has it, so the walk A, B, C returns C. If B lacked it and had no parent, A
		/// would be returned instead of B. At level 6 the style reached is returned even without
		/// the flag, which also stops a cycle of parents from recursing forever.
		/// </summary>
		protected ViewStyle GetStyleByOption(StyleOptions option, int level) {
			if((this.Options & option) != 0 || level > 5) return this;
			if(!IsExistsParentStyle) return this;
			ViewStyle parent = RealParent;
			if((parent.Options & option) == 0 && parent.RealParent == null) return this;
			return parent.GetStyleByOption(option, level + 1);
		}
		[Browsable(false)]
		public virtual GraphicsCache Cache {
			get { return cache; }
			// Attaching a cache takes one CreateResources reference, built from the cache's
			// brushes and pens; detaching gives that reference back through ReleaseCacheResources.
			set {
				if(Cache == value) return;
				cache = value;
				if(Cache != null) CreateResources();
				else ReleaseCacheResources();
			}
		}

		/// <summary>
		/// The cache field is already null here, so the cache-owned references are dropped first to
		/// keep the following ReleaseResources from disposing them.
		/// </summary>
		protected virtual void ReleaseCacheResources() {
			backBrush = foreBrush = null;
			backPen = forePen = null;
			ReleaseResources();
		}

		/// <summary>
		/// With a cache attached, the brushes and pens come from the cache and stay its property;
		/// otherwise this style creates and owns them. Both use the resolved BackColor and
		/// ForeColor.
		/// </summary>
		protected virtual void InternalCreateResources() {
			ClearStringFormat();
			if(Cache != null) {
				backBrush = Cache.GetSolidBrush(BackColor);
				foreBrush = Cache.GetSolidBrush(ForeColor);
				backPen = Cache.GetPen(BackColor);
				forePen= Cache.GetPen(ForeColor);
			} else {
				backBrush = new SolidBrush(BackColor);
				foreBrush = new SolidBrush(ForeColor);
				backPen = new Pen(BackColor);
				forePen= new Pen(ForeColor);
			}
			this.strFormat = CreateStringFormat();
		}

		protected virtual void InternalReleaseResources() {
			// Brushes and pens from an attached cache belong to the cache, so they are dropped,
			// not disposed.
			if(Cache != null) {
				backBrush = foreBrush = null;
				backPen = forePen = null;
			}
			if(backBrush != null) backBrush.Dispose();
			backBrush = null;
			if(foreBrush != null) foreBrush.Dispose();
			foreBrush = null;
			if(backPen != null) backPen.Dispose();
			backPen = null;
			if(forePen != null) forePen.Dispose();
			forePen = null;
			ClearStringFormat();
		}

		/// <summary>
		/// Indexed by the integer value of HorzAlignment, so the entries must follow that enum's
		/// declaration order; vertA does the same for VertAlignment.
		/// </summary>
		static StringAlignment[] horzA = new StringAlignment[] {
																   StringAlignment.Near,StringAlignment.Near,
															   StringAlignment.Center, StringAlignment.Far};
		StringAlignment[] vertA = new StringAlignment[] {
															StringAlignment.Center, StringAlignment.Near,
														StringAlignment.Center, StringAlignment.Far};

		public StringAlignment HorzAlignmentToStringAlignment(HorzAlignment horz) {
			return horzA[(int)horz];
		}
		public StringAlignment VertAlignmentToStringAlignment(VertAlignment vert) {
			return vertA[(int)vert];
		}

		[Browsable(false)]
		public HorzAlignment DefaultHorzAlignment { get {
			HorzAlignment align = this.HAlignment;
			if(align == HorzAlignment.Default) 
				RaiseGetDefaultHorzAlignment(out align);
			return align;
			} 
		}

		/// <summary>
		/// Built from resolved values: ellipsis trimming when DrawEndEllipsis is set, no wrapping
		/// unless WordWrap is set, and hotkey prefixes turned off so an ampersand is drawn
		/// literally.
		/// </summary>
		internal StringFormat CreateStringFormat() {
			StringFormat format = new StringFormat();
			if(DrawEndEllipsis) format.Trimming = StringTrimming.EllipsisCharacter;
			if(!WordWrap) format.FormatFlags = StringFormatFlags.NoWrap;
			format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			format.Alignment = HorzAlignmentToStringAlignment(HAlignment);
			format.LineAlignment = VertAlignmentToStringAlignment(VAlignment);
			return format;
		}
	}
}
