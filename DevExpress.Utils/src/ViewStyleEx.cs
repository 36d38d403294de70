/*
 * Extends ViewStyle with a second background color and a linear gradient direction, so a
 * background can be painted as a gradient from BackColor to BackColor2. Both new values follow the
 * same UseBackColor inheritance as BackColor. The gradient is used only when this style's Options
 * include UseBackColor and the resolved BackColor2 is not Color.Empty. Every constructor chains to
 * the fifteen-argument one, which passes the base settings to ViewStyle and then stores the
 * gradient fields.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Paint;

namespace DevExpress.Utils {
	[
	TypeConverter("DevExpress.Utils.ViewStyleTypeConverterEx, " + AssemblyInfo.SRAssemblyUtils)
	]
	public class ViewStyleEx : ViewStyle {
		/// <summary>
		/// Color.Empty means no gradient; see IsGradientBack.
		/// </summary>
		Color backColor2 = Color.Empty;
		LinearGradientMode gradientMode = LinearGradientMode.Horizontal;
		public ViewStyleEx():this("", null) {}
		public ViewStyleEx(string name):this(name, null) {}
		public ViewStyleEx(string name, string creatorClass):this(name, creatorClass, null, "", ViewStyle.DefaultStyleOptions,
																   true, false, false, 
																   HorzAlignment.Default, VertAlignment.Default, null, 
					SystemColors.Window, SystemColors.WindowText) {}
		/// <summary>
		/// Keeps the base constructor's signature and sets no gradient.
		/// </summary>
		public ViewStyleEx(string name, string creatorClass, Font font, 
									   string parentStyleName, StyleOptions options, bool drawEndEllipsis,
			bool wordWrap, bool drawFocusRect,
			HorzAlignment horzAlignment, VertAlignment vertAlignment, Image img,
			Color backColor, Color foreColor)
			: this(name, creatorClass, font, parentStyleName, options, drawEndEllipsis, wordWrap, drawFocusRect, horzAlignment, vertAlignment, img, backColor, foreColor, Color.Empty, LinearGradientMode.Horizontal) {}

		public ViewStyleEx(string name, string creatorClass, Font font, 
									   string parentStyleName, StyleOptions options, bool drawEndEllipsis,
									   bool wordWrap, bool drawFocusRect,
									   HorzAlignment horzAlignment, VertAlignment vertAlignment, Image img,
						 Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: base(name, creatorClass, font, parentStyleName, options, drawEndEllipsis, wordWrap, drawFocusRect, horzAlignment,
							vertAlignment, img,
					backColor, foreColor) {
			this.backColor2 = backColor2;
			this.gradientMode = gradientMode;
		}

		/// <summary>
		/// The overloads without a font use DefaultFont, and those without options use
		/// DefaultStyleOptions.
		/// </summary>
		public ViewStyleEx(string name, string creatorClass, string parentStyleName, StyleOptions options, bool drawEndEllipsis,
									   bool wordWrap, bool drawFocusRect,
			HorzAlignment horzAlignment, VertAlignment vertAlignment, Image img,
						 Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: this(name, creatorClass, ViewStyle.DefaultFont, parentStyleName, options, drawEndEllipsis, wordWrap, drawFocusRect, horzAlignment,
							vertAlignment, img,
					backColor, foreColor, backColor2, gradientMode) {}

		public ViewStyleEx(string name, string creatorClass, string parentStyleName, 
			bool drawEndEllipsis, bool wordWrap, bool drawFocusRect,
			HorzAlignment horzAlignment, VertAlignment vertAlignment, Image img,
			Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: this(name, creatorClass, ViewStyle.DefaultFont, parentStyleName, ViewStyle.DefaultStyleOptions, drawEndEllipsis, wordWrap, drawFocusRect, horzAlignment,
			vertAlignment, img,
			backColor, foreColor, backColor2, gradientMode) {}

		public ViewStyleEx(string name, string creatorClass, Font font, string parentStyleName,
			bool drawEndEllipsis, bool wordWrap, bool drawFocusRect,
			HorzAlignment horzAlignment, VertAlignment vertAlignment, Image img,
			Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: this(name, creatorClass, font, parentStyleName, ViewStyle.DefaultStyleOptions, drawEndEllipsis, wordWrap, drawFocusRect, horzAlignment,
			vertAlignment, img,
			backColor, foreColor, backColor2, gradientMode) {}

		/// <summary>
		/// The gradient fields are copied only when vs is a ViewStyleEx. The outer lock wraps the
		/// one base.AssignTo takes, so vs still raises a single Changed.
		/// </summary>
		public override void AssignTo(ViewStyle vs) {
			vs.BeginUpdate();
			try {
				ViewStyleEx res = vs as ViewStyleEx;
				if(res != null) {
					res.BackColor2 = this.BackColor2;
					res.GradientMode = this.GradientMode;
				}
				base.AssignTo(vs);
			} finally {
				vs.EndUpdate();
			}
		}

		/// <summary>
		/// When vs is a plain ViewStyle, only the base values are compared, so it can equal a
		/// gradient style.
		/// </summary>
		public override bool IsEqualTo(ViewStyle vs) {
			bool res = base.IsEqualTo(vs);
			ViewStyleEx ex = vs as ViewStyleEx;
			if(res && ex != null) {
				res = BackColor2 == ex.BackColor2 && GradientMode == ex.GradientMode;
			}
			return res;
		}

		public override bool IsFieldsEqualTo(ViewStyle vs) {
			bool res = base.IsFieldsEqualTo(vs);
			ViewStyleEx ex = vs as ViewStyleEx;
			if(res && ex != null) {
				res = backColor2 == ex.backColor2 && gradientMode == ex.gradientMode;
			}
			return res;
		}

		/// <summary>
		/// Goes through the setter, so the change is raised.
		/// </summary>
		internal void ResetBackColor2() { BackColor2 = Color.Empty; }

		public Color BackColor2 {
			// Read from the same style that supplies BackColor; when that style is a plain
			// ViewStyle, this style's own field is used instead. GradientMode resolves the same
			// way.
			get { return GetStyleByOption(StyleOptions.UseBackColor, 0) is ViewStyleEx  ?
						((ViewStyleEx)GetStyleByOption(StyleOptions.UseBackColor, 0)).backColor2 : backColor2;}
			set {
				if(backColor2 == value) return;
				backColor2 = value;
				OnChanged();
			}
		}

		[DefaultValue(LinearGradientMode.Horizontal)]
		public LinearGradientMode GradientMode {
			get { return GetStyleByOption(StyleOptions.UseBackColor, 0) is ViewStyleEx  ?
						((ViewStyleEx)GetStyleByOption(StyleOptions.UseBackColor, 0)).gradientMode : gradientMode;}
			set {
				if(gradientMode == value) return;
				gradientMode = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Without a gradient, this returns the base result: the held brush or a new solid one.
		/// With a gradient and no cache, the brush is new and the caller owns it; with a cache, the
		/// brush comes from the cache.
		/// </summary>
		public override Brush GetBackBrush(GraphicsCache cache, Rectangle rect) {
			if(!IsGradientBack) return base.GetBackBrush(cache, rect);
			if(cache == null)
				return new LinearGradientBrush(rect, BackColor, BackColor2, GradientMode);
			else return cache.GetGradientBrush(rect, BackColor, BackColor2, GradientMode);
		}

		public virtual Brush GetBackBrush(Rectangle rect) {
			return GetBackBrush(null, rect);
		}

		[Browsable(false)]
		public bool IsGradientBack { get { return (Options & StyleOptions.UseBackColor) != 0 && BackColor2 != Color.Empty;}}

		public override void FillRectangle(Graphics g, Rectangle r) {
			Brush brush = GetBackBrush(null, r);
			XPaint.Graphics.FillRectangle(g, brush, r);
			// Only a gradient brush is created for this call, so only that brush is disposed; the
			// solid brush comes from BackBrush.
			if(IsGradientBack) brush.Dispose();
		}
		public override void FillRectangle(GraphicsCache cache, Rectangle rect) {
			cache.Paint.FillRectangle(cache.Graphics, GetBackBrush(cache, rect), rect);
		}

		/// <summary>
		/// The gradient fields are cleared first, so the single change raised by base.Reset already
		/// reflects them.
		/// </summary>
		public override void Reset() {
			backColor2 = Color.Empty;
			gradientMode = LinearGradientMode.Horizontal;
			base.Reset();
		}
	}
}
