/*
 * Caches GDI+ brushes and pens for a paint pass and tracks how many times a Graphics has been
 * acquired. GraphicsCache creates each solid brush, pen or linear gradient brush once per distinct
 * key, hands the same instance to later callers and disposes all of them in Dispose.
 * GraphicsInfoArgs pairs a cache, or a Graphics set directly, with bounds and an offset for
 * drawing. GraphicsInfo counts nested AddGraphics/ReleaseGraphics calls and creates its own screen
 * Graphics when none is supplied.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;
using DevExpress.Utils.Paint;

namespace DevExpress.Utils.Drawing {
	#region GraphicsCache
	public class GraphicsCache : IDisposable {
		XPaint paint;
		Hashtable solidBrushes, pens, gradientBrushes;
		PaintEventArgs paintArgs;
		Clipping clip;
		/// <summary>
		/// The Graphics is wrapped with an empty clip rectangle, so Clip.MaxClipBounds is
		/// Rectangle.Empty here.
		/// </summary>
		public GraphicsCache(Graphics g) : this(new PaintEventArgs(g, Rectangle.Empty)) {}
		public GraphicsCache(PaintEventArgs e, XPaint paint) {
			this.paint = paint;
			this.paintArgs = e;
			this.clip = new Clipping();
			this.clip.MaxClipBounds = e.ClipRectangle;
			this.solidBrushes = new Hashtable();
			this.pens = new Hashtable();
			this.gradientBrushes = new Hashtable();
		}
		public GraphicsCache(PaintEventArgs e) : this(e, XPaint.Graphics) {}

		/// <summary>
		/// Disposes every cached brush and pen, so objects returned by the Get methods must not be
		/// used after the cache is disposed.
		/// </summary>
		public virtual void Dispose() {
			ClearHashtable(SolidBrushes);
			ClearHashtable(Pens);
			ClearHashtable(GradientBrushes);
		}
		public virtual Clipping Clip { get { return clip; } }
		public XPaint Paint { 
			get {return paint;} 
			set {
				// Assigning null falls back to XPaint.Graphics, so Paint is not set to null
				// through this setter.
				if(value == null) value = XPaint.Graphics;
				paint = value;
			}
		}
		public PaintEventArgs PaintArgs { get { return paintArgs; } }
		public Graphics Graphics { get { return PaintArgs.Graphics; } }
		/// <summary>
		/// Brushes are keyed by Color and owned by the cache, so callers should not dispose them.
		/// </summary>
		public virtual Brush GetSolidBrush(Color color) {
			Brush br = SolidBrushes[color] as Brush;
			if(br != null) return br;
			br = new SolidBrush(color);
			SolidBrushes[color] = br;
			return br;
		}
		public virtual Pen GetPen(Color color) { return GetPen(color, 1); }
		public virtual Pen GetPen(Color color, int width) {
			// The key is the text of the color and width; for example, Color.Red with width 2
			// gives "Color [Red], 2".
			object id = GetPenHash(color, width);
			Pen pen = Pens[id] as Pen;
			if(pen != null) return pen;
			pen = new Pen(color, width);
			Pens[id] = pen;
			return pen;
		}
		public virtual Brush GetGradientBrush(Rectangle rect, Color startColor, Color endColor, LinearGradientMode mode) {
			// Inflating grows the brush rectangle by one pixel on each side before keying and
			// creation; for example, (10,10,50,20) becomes (9,9,52,22). Rectangle is a struct, so
			// the caller's value is unchanged.
			rect.Inflate(1, 1);
			object id = GetGradientHash(rect, startColor, endColor, mode);
			Brush br = GradientBrushes[id] as Brush;
			if(br != null) return br;
			br = new LinearGradientBrush(rect, startColor, endColor, mode);
			GradientBrushes[id] = br;
			return br;
		}
		protected object GetPenHash(Color color, int width) {
			return color.ToString() + ", " + width.ToString();
		}

		protected object GetGradientHash(Rectangle rect, Color startColor, Color endColor, LinearGradientMode mode) {
			return string.Format("{0}, {1}, {2}, {3}", rect.ToString(), startColor.ToString(), endColor.ToString(), mode.ToString());
		}


		protected Hashtable SolidBrushes { get { return solidBrushes; } }
		protected Hashtable Pens { get { return pens; } }
		protected Hashtable GradientBrushes { get { return gradientBrushes; } }

		/// <summary>
		/// Every value is cast to IDisposable by the foreach, so only disposable objects may be
		/// stored in these tables.
		/// </summary>
		protected void ClearHashtable(Hashtable hash) {
			foreach(IDisposable disposeObject in hash.Values)
				disposeObject.Dispose();
			hash.Clear();

		}
	}
	#endregion

	#region GraphicsInfo
	public partial class GraphicsInfoArgs {
		GraphicsCache cache;
		System.Drawing.Rectangle bounds;
		Graphics graphics;
		Matrix matrix;
		Point offset;

		public GraphicsInfoArgs(GraphicsCache cache, Rectangle bounds) {
			this.graphics = null;
			this.cache = cache;
			this.bounds = bounds;
			UpdateMatrix();
		}

		public virtual Matrix TransformMatrix { get { return matrix; } }

		public virtual Point Offset { get { return offset; } }
		/// <summary>
		/// Returns a shifted copy; for example, r (5,5,10,10) with Offset (3,4) gives (8,9,10,10).
		/// </summary>
		public virtual Rectangle CalcRectangle(Rectangle r) { 
			r.Offset(Offset); 
			return r;
		}

		public GraphicsCache Cache {
			get {return cache;}
			set {
				cache = value;
				UpdateMatrix();
			}
		}
		public PaintEventArgs PaintArgs {
			get {return Cache == null ? null: Cache.PaintArgs;}
		}
		public Graphics Graphics {
			// When Cache is set, its Graphics takes priority over one assigned directly.
			get { return Cache == null ? graphics : Cache.Graphics; }
			set { 
				this.graphics = value; 
				UpdateMatrix();
			}
		}
		public Rectangle Bounds {
			get {return bounds;}
			set {bounds = value;}
		}
	}

	public class GraphicsInfo {
		Graphics graphics;
		/// <summary>
		/// Counts nested AddGraphics calls that have not yet been matched by ReleaseGraphics.
		/// </summary>
		int lockGraphics;
		bool isInternalGraphics;

		public GraphicsInfo() {
			this.graphics = null;
			this.lockGraphics = 0;
			this.isInternalGraphics = false;
		}
		protected virtual int LockGraphics {
			get { return lockGraphics; }
			set { lockGraphics = value; }
		}
		public virtual Graphics Graphics { get { return graphics; } }
		public virtual Graphics AddGraphics(Graphics g) {
			// Only the outermost call chooses the Graphics; nested calls ignore g and return the
			// current one.
			if(LockGraphics ++ != 0) return this.Graphics;
			this.isInternalGraphics = g == null;
			// With no Graphics supplied, one is created for the screen and owned by this object.
			if(this.isInternalGraphics) this.graphics = Graphics.FromHwnd(IntPtr.Zero);
			else this.graphics = g;
			return this.Graphics;
		}
		public virtual void ReleaseGraphics() {
			// Each AddGraphics needs a matching ReleaseGraphics. At zero the Graphics is cleared,
			// and it is disposed only if it was created internally.
			if(--LockGraphics == 0) {
				Graphics tempGraph = this.Graphics;
				this.graphics = null;
				if(tempGraph != null && this.isInternalGraphics) tempGraph.Dispose();
			}
		}
	}
	#endregion
}
