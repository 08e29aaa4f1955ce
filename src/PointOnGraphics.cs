/*
 * Holds a point on a drawing surface as integer X/Y, with a square or round figure of side Range,
 * plus selection, visibility and colour state. Setters act only when the value differs. They then
 * raise OnRefresh through Refresh, and position setters raise OnPointChanged first, so a canvas
 * can redraw itself. BeDrawnOn draws the figure and, while selected, a coordinate label.
 * CalcBeDrawnOnBounds runs the same steps on a throwaway bitmap just to record where they land,
 * and BoundsBeDrawnOn reports that area. GetObjectData and the serialization constructor share
 * keys, and Assign and Clone copy the persistent fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SoulLinkMap {
	/// <summary>
	/// PointOnGraphics の概要の説明です。
	/// </summary>
	[Serializable()]
	[DefaultProperty("ID")]
	public class PointOnGraphics : IGraphicsOnPointBase, IDisposable, ISerializable, ICloneable {
		// protected メンバ変数の宣言 --------------------------------------
		protected int _x;
		protected int _y;
		protected PointOnGraphicsType _pointOnGraphicsType;
		protected bool _fillArea;
		protected Color _outsideFrameColor;
		protected Color _outsideFrameSelectedColor;
		protected Color _insideFrameColor;
		protected Color _insideFrameColorSelected;
		/// <summary>
		/// Side length of the figure in pixels, exposed as Range. It is 12 unless a constructor or
		/// Assign sets it.
		/// </summary>
		protected int _hr = 12;
		protected string _id;
		protected int _priority;
		/// <summary>
		/// Priority held before its last change. Only the Priority setter moves a value here.
		/// </summary>
		protected int _previousPriority;
		protected bool _enabled = true;
		protected bool _visible = true;
		protected bool _selected;
		protected bool _displayPriority;
		protected bool _displayInformation = true;
		/// <summary>
		/// Reset to false on deserialization and exposed read-only through Dragged.
		/// </summary>
		protected bool _draged;
		/// <summary>
		/// Both lists start empty in every constructor. They are neither serialized nor copied, and
		/// Assign empties the target's lists.
		/// </summary>
		public List<PointOnGraphics> SynchronizeX;
		public List<PointOnGraphics> SynchronizeY;
		// protected メンバ変数の宣言 --------------------------------------
		protected Rectangle _beDrawnOnBoundsFigure;
		protected Rectangle _beDrawnOnBoundsDisplayInformation;
		// public メンバ変数の宣言 --------------------------------------
		public event GraphicsRefreshCanvasEventHandler OnRefresh;
		public event PointOnGraphicsMoveEventHandler OnPointChanged;
		// constructor／destructor：コンストラクタ／デストラクタ 
		public PointOnGraphics(Point xy, PointOnGraphicsType pointOnGraphicsType, bool fillArea) {
			this._pointOnGraphicsType = pointOnGraphicsType;
			this._fillArea = fillArea;
			// Sync
			this.SynchronizeX = new List<PointOnGraphics>();
			this.SynchronizeY = new List<PointOnGraphics>();
			this._x = xy.X;
			this._y = xy.Y;
			// Color
			this._outsideFrameColor = Color.Black;
			this._outsideFrameSelectedColor = Color.Red;
			this._insideFrameColor = Color.Blue;
			this._insideFrameColorSelected = Color.Red;
		}

		/// <summary>
		/// Same as the three-argument constructor but also sets the figure size. CenterOfGravity
		/// passes 8.
		/// </summary>
		public PointOnGraphics(Point xy, PointOnGraphicsType pointOnGraphicsType, bool fillArea, int range) {
			this._pointOnGraphicsType = pointOnGraphicsType;
			this._fillArea = fillArea;
			// Sync
			this.SynchronizeX = new List<PointOnGraphics>();
			this.SynchronizeY = new List<PointOnGraphics>();
			this._x = xy.X;
			this._y = xy.Y;
			// Color
			this._outsideFrameColor = Color.Black;
			this._outsideFrameSelectedColor = Color.Red;
			this._insideFrameColor = Color.Blue;
			this._insideFrameColorSelected = Color.Red;

			this.Range = range;
		}

		~PointOnGraphics() {
			Dispose(false);
		}
		// public method
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		// protected method 
		private bool disposed = false;
		protected virtual void Dispose(bool disposing) {
			if (!disposed) {
			}
			disposed = true;
		}

		public string ID {
			get {
				return this._id;
			}
			set {
				// The value must not be null, since Equals is called on it.
				if (!value.Equals(this._id)) {
					this._id = value;
				}
			}
		}

		public int Priority {
			get {
				return this._priority;
			}
			set {
				// Only a real change moves the old value into PreviousPriority. For example, a
				// priority of 3 set to 5 leaves PreviousPriority at 3, and setting 5 again keeps
				// it at 3.
				if (!value.Equals(this._priority)) {
					this.PreviousPriority = this._priority;
					this._priority = value;
				}
			}
		}

		public int PreviousPriority {
			get {
				return this._previousPriority;
			}
			set {
				if (!value.Equals(this._previousPriority)) {
					this._previousPriority = value;
				}
			}
		}

		public int X {
			get {
				return this._x;
			}
			set {
				// OnPointChanged is raised before OnRefresh, so a listener on the move sees the
				// new X before the redraw is requested.
				if (!value.Equals(this._x)) {
					this._x = value;
					if (OnPointChanged != null) {
						this.OnPointChanged(this, new System.EventArgs());
					}
					this.Refresh();
				}
			}
		}

		public int Y {
			get {
				return this._y;
			}
			set {
				if (!value.Equals(this._y)) {
					this._y = value;
					if (OnPointChanged != null) {
						this.OnPointChanged(this, new System.EventArgs());
					}
					this.Refresh();
				}
			}
		}

		public Point XY {
			get {
				return new Point(this.X, this.Y);
			}
			set {
				// Both fields are written directly, so one change raises a single OnPointChanged
				// and Refresh, unlike setting X and then Y.
				if ((this.X != value.X) || (this.Y != value.Y)) {
					this._x = value.X;
					this._y = value.Y;
					if (OnPointChanged != null) {
						this.OnPointChanged(this, new System.EventArgs());
					}
					this.Refresh();
				}
			}
		}

		public double AbsoluteValue {
			get {
				// Distance from the origin; for example, (3, 4) gives 5.
				return Math.Sqrt(this.X * this.X + this.Y * this.Y);
			}
		}

		public int Range {
			get {
				return this._hr;
			}
			set {
				this._hr = value;
			}
		}

		// Drawing area.
		public Rectangle Bounds {
			get {
				if (!this.Visible) {
					return new Rectangle(0, 0, 0, 0);
				}
				Point xy;
				xy = new Point();
				// Centres a Range square on the point, with integer halving. For example, X=10 and
				// Range=12 give a left edge of 4, while Range=7 gives a left edge of 7 and a width
				// of 7.
				xy.X = this.X - this.Range / 2;
				xy.Y = this.Y - this.Range / 2;
				return new Rectangle(xy.X, xy.Y, this.Range, this.Range);
			}
		}

		// もし描画されたなら含まれるであろう矩形 (描画メンバ関数を回して作るゾ)
		public virtual Rectangle BoundsBeDrawnOn {
			get {
				if (this.Visible) {
					// Recomputed by a dry drawing pass on every read, so the result follows the
					// current selection and label state.
					this.CalcBeDrawnOnBounds();
					// GraphicsUtil.GetBounds receives the figure and label rectangles. The label
					// rectangle is empty unless the point is selected with its information shown.
					return GraphicsUtil.GetBounds(this._beDrawnOnBoundsFigure, this._beDrawnOnBoundsDisplayInformation);
				}
				return new Rectangle(0, 0, 0, 0);
			}
		}

		public bool Enabled {
			get {
				return _enabled;
			}
			set {
				if (!value.Equals(_enabled)) {
					_enabled = value;
					// Disabling also clears the selection, which refreshes. Enabling leaves the
					// selection alone.
					if (!_enabled) {
						this.Selected = false;
					}
				}
			}
		}

		public bool Visible {
			get {
				return _visible;
			}
			set {
				if (!value.Equals(_visible)) {
					_visible = value;
					this.Refresh();
				}
			}
		}

		public bool Selected {
			get {
				return _selected;
			}
			set {
				if (!value.Equals(this.Selected)) {
					_selected = value;
					this.Refresh();
				}
			}
		}

		public bool Dragged {
			get {
				return this._draged;
			}
		}

		public bool DisplayPriority {
			get {
				return _displayPriority;
			}
			set {
				if (!value.Equals(this._displayPriority)) {
					this._displayPriority = value;
					this.Refresh();
				}
			}
		}

		public bool DisplayInfomation {
			get {
				return this._displayInformation;
			}
			set {
				if (!value.Equals(this._displayInformation)) {
					this._displayInformation = value;
					this.Refresh();
				}
			}
		}

		// Point move to...
		public void MoveTo(int addX, int addY) {
			// X and Y are set one at a time, so each changed axis raises its own OnPointChanged
			// and refresh. A zero offset raises nothing.
			if (addX != 0 || addY != 0){
				this.X += addX;
				this.Y += addY;
			}
		}

		// Determine whether XY coordinate in region or not.
		public bool InRange(Point xy) {
			// The rectangle test is given the top-left corner and the ellipse test the centre,
			// both with a Range-by-Range box. Any other point type never hits.
			if (this.PointType == PointOnGraphicsType.RECTANGLE) {
				return GraphicsUtil.InRectangle(xy, new Point(this.X - this.Range / 2, this.Y - this.Range / 2), this.Range, this.Range);
			}
			else if (this.PointType == PointOnGraphicsType.ELLIPSE) {
				return GraphicsUtil.InEllipse(xy, this.XY, InEllipsePointType.CENTER_OF_GRAVITY, this.Range, this.Range);
			}
			return false;
		}

		public void Refresh() {
			if (this.OnRefresh != null) {
				this.OnRefresh(this, new EventArgs());
			}
		}

		// 外枠部分 Pen とそのプロパティ
		protected virtual Pen Pen {
			get {
				Pen outsideFrame;
				// Each read returns a new Pen in the normal or selected outline colour. Callers
				// must dispose it, as DrawFigure does with using.
				if (!this.Selected) {
					outsideFrame = new Pen(_outsideFrameColor);
				}
				else {
					outsideFrame = new Pen(_outsideFrameSelectedColor);
				}
				return outsideFrame;
			}
		}

		// 内枠部分 SolidBrush とそのプロパティ
		protected virtual SolidBrush SolidBrush {
			get {
				// Each read returns a new brush, so callers dispose it.
				Color insideFrame = _insideFrameColor;
				if (this.Selected) { insideFrame = _insideFrameColorSelected ;}
				return new SolidBrush(insideFrame);
			}
		}

		// 図形の描画メンバ
		protected virtual void DrawFigure(Graphics g) {
			Rectangle rect = new Rectangle(X - Range / 2, Y - Range / 2, Range, Range);
			using (Pen outsideFrame = Pen) {
				using (SolidBrush insideFrame = SolidBrush) {
					switch(this.PointType) {
						case PointOnGraphicsType.RECTANGLE:
							// A selected figure is always filled, using the brush in the selected
							// colour. An unselected figure is filled only when FillArea is set and
							// is otherwise outlined with the pen.
							if (this.Selected) {
								g.FillRectangle(insideFrame, rect);
							}
							else if (this.FillArea) {
								g.FillRectangle(insideFrame, rect);
							}
							else {
								g.DrawRectangle(outsideFrame, rect);
							}
							break;

						case PointOnGraphicsType.ELLIPSE:
							if (this.Selected) {
								g.FillEllipse(insideFrame, rect);
							}
							else if (this.FillArea) {
								g.FillEllipse(insideFrame, rect);
							}
							else {
								g.DrawEllipse(outsideFrame, rect);
							}
							break;
					}
				}
			}
			// Recorded even for point types the switch does not draw, so the measured bounds still
			// cover the square.
			_beDrawnOnBoundsFigure = rect;
		}

		// 図形情報の描画メンバ
		protected virtual void DrawDisplayInformation(Graphics g) {
			Color c = Color.White;
			using (SolidBrush sb = new SolidBrush(c)) {
				using (Pen p = new Pen(Color.Red)) {
					using (Font f = new Font("ＭＳ ゴシック", 9)) {
						using (SolidBrush sb2 = new SolidBrush(Color.Red)) {

							string text = this.X + "," + this.Y;
							Size size = g.MeasureString(text, f).ToSize();

							// Puts the label 20 pixels left of the point, or 20 pixels right if it
							// would start left of 0. For example, X=5 with a 40-wide label gives
							// -55, so x becomes 25.
							int x = this.X - 20 - size.Width;
							int y = this.X - 20;
							if (x < 0) {
								x = this.X + 20;
								y = x;
							}

							// Likewise, the label sits 20 pixels above the point, or 20 below if
							// it would start above 0. For example, Y=10 with a 12-high label gives
							// a top of -22, so the top becomes 30.
							int height   = this.Y - 20;
							int textTop2 = height - size.Height;
							if (textTop2 < 0) {
								textTop2 = this.Y + 20;
								height = textTop2;
							}
							g.DrawLine(p, this.X, this.Y, y, height);
							// The white box is filled before the text, so the red text is drawn
							// over it.
							g.FillRectangle(sb, x, textTop2, size.Width, size.Height); // Background
							g.DrawString(text, f, sb2, x, textTop2);                   // Text

							// Records the label box for BoundsBeDrawnOn; the leader line is not
							// included.
							this._beDrawnOnBoundsDisplayInformation = new Rectangle(new Point(x, textTop2), size);
						}
					}
				}
			}
		}

		/*
		 * public virtual method
		 * */
		// 描画図形のある矩形サイズを計算
		public virtual void CalcBeDrawnOnBounds() {
			// A 1×1 bitmap gives the drawing methods a real Graphics. What they paint is
			// discarded, and only the rectangles they record are kept.
			using (Bitmap image = new Bitmap(1, 1)) {
				using (Graphics g = Graphics.FromImage(image)) {
					// Reset first, so an invisible or unselected point leaves empty rectangles
					// rather than stale ones.
					this._beDrawnOnBoundsFigure = new Rectangle();
					this._beDrawnOnBoundsDisplayInformation = new Rectangle();

					if (!this.Visible) {
						return;
					}
					this.DrawFigure(g);

					// This condition must mirror the one in BeDrawnOn, or the measured bounds
					// would differ from what is painted.
					if (_displayInformation && this.Selected) {
						this.DrawDisplayInformation(g);
					}
				}
			}
		}

		// 描画メンバ
		public virtual void BeDrawnOn(Graphics g) {
			// Reset first, so the rectangles describe only this pass.
			this._beDrawnOnBoundsFigure = new Rectangle();
			this._beDrawnOnBoundsDisplayInformation = new Rectangle();

			if (!this.Visible) {
				return;
			}
			this.DrawFigure(g);

			// The coordinate label appears only on a selected point with information display on.
			// Subclasses may draw more after calling this.
			if (_displayInformation && this.Selected) {
				this.DrawDisplayInformation(g);
			}
		}

		/* 
		 * ユーザ定義メンバ
		 */
		// PointOnGraphics--------------------------------------------
		public PointOnGraphicsType PointType {
			get {
				return this._pointOnGraphicsType;
			}
			set {
				if (this._pointOnGraphicsType != value) {
					this._pointOnGraphicsType = value;
					this.Refresh();
				}
			}
		}

		public bool FillArea {
			get {
				return this._fillArea;
			}
			set {
				if (!value.Equals(this._fillArea)) {
					this._fillArea = value;
					this.Refresh();
				}
			}
		}

		// 2. 外枠部分(Pen)の色
		// 描画に使用するペンオブジェクト (外枠部分)
		public virtual Color OutsideFrameColor {
			get {
				return this._outsideFrameColor;
			}
			set {
				if (!value.Equals(this._outsideFrameColor)) {
					this._outsideFrameColor = value;
					this.Refresh();
				}
			}
		}
		// 2. 外枠部分(Pen)の色(Selected)
		// 描画に使用するペンオブジェクト (外枠部分)
		public virtual Color OutsideFrameSelectedColor {
			get {
				return this._outsideFrameSelectedColor;
			}
			set {
				if (!value.Equals(this._outsideFrameSelectedColor)) {
					this._outsideFrameSelectedColor = value;
					this.Refresh();
				}
			}
		}

		// 3. 内枠部分(SolidBrush)の色
		// 描画に使用するブラシオブジェクト (こちらは内枠)
		public virtual Color InsideFrameColor {
			get {
				return this._insideFrameColor;
			}
			set {
				if (!value.Equals(this._insideFrameColor)) {
					this._insideFrameColor = value;
					this.Refresh();
				}
			}
		}

		// 3. 内枠部分(SolidBrush)の色(Selected)
		// 描画に使用するブラシオブジェクト (こちらは内枠)(Selected)
		public virtual Color InsideFrameColorSelected {
			get {
				return this._insideFrameColorSelected;
			}
			set {
				if (!value.Equals(this._insideFrameColorSelected)) {
					this._insideFrameColorSelected = value;
					this.Refresh();
				}
			}
		}
		
		/*
		 * constructer
		 * */
		public PointOnGraphics() {
			// Colours stay at Color.Empty and Range at 12, whereas the other constructors set
			// default colours.
			this.SynchronizeX = new List<PointOnGraphics>();
			this.SynchronizeY = new List<PointOnGraphics>();
		}

		/*
		 * シリアル化をサポートするメンバ
		 * */
		protected PointOnGraphics(SerializationInfo info, StreamingContext context)
		{
			// テンプレートのフィールド
			this._outsideFrameColor = (Color)info.GetValue("OutsideFramePen.Color", typeof(Color));
			this._outsideFrameSelectedColor = (Color)info.GetValue("OutsideFramePenSelected.Color", typeof(Color));
			this._insideFrameColor = (Color)info.GetValue("InsideFrameSolidBrush.Color", typeof(Color));
			this._insideFrameColorSelected = (Color)info.GetValue("InsideFrameSolidBrushSelected.Color", typeof(Color));

			this._x = (int)info.GetValue("_x", typeof(int));
			this._y = (int)info.GetValue("_y", typeof(int));
			this._pointOnGraphicsType = (PointOnGraphicsType)info.GetValue("_pointOnGraphicsType", typeof(PointOnGraphicsType));
			this._fillArea = (bool)info.GetValue("_fillArea", typeof(bool));
			this._hr = (int)info.GetValue("_hr", typeof(int));
			this._id = (string)info.GetValue("_id", typeof(string));
			this._priority = (int)info.GetValue("_priority", typeof(int));
			this._previousPriority = (int)info.GetValue("_previousPriority", typeof(int));
			// Selection and drag state are not stored, so a restored point starts unselected and
			// not dragged, with empty sync lists.
			this._selected = false;
			this._enabled = (bool)info.GetValue("_enabled", typeof(bool));
			this._visible = (bool)info.GetValue("_visible", typeof(bool));
			this._displayPriority = (bool)info.GetValue("_displayPriority", typeof(bool));
			this._displayInformation = (bool)info.GetValue("_displayInformation", typeof(bool));
			this._draged = false;
			this.SynchronizeX = new List<PointOnGraphics>();
			this.SynchronizeY = new List<PointOnGraphics>();
		}
		// ISerializable を用いるので、必ずこれを実装しておく
		// シリアル化時に値を取得する側
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Sync lists, selection, drag state and event subscribers are not written.
			info.AddValue("OutsideFramePen.Color", this._outsideFrameColor);
			info.AddValue("OutsideFramePenSelected.Color", this._outsideFrameSelectedColor);
			info.AddValue("InsideFrameSolidBrush.Color", this._insideFrameColor);
			info.AddValue("InsideFrameSolidBrushSelected.Color", this._insideFrameColorSelected);
			info.AddValue("_x", _x);
			info.AddValue("_y", _y);
			info.AddValue("_pointOnGraphicsType", this._pointOnGraphicsType);
			info.AddValue("_fillArea", this._fillArea);
			info.AddValue("_hr", this._hr);
			info.AddValue("_id", this._id);
			info.AddValue("_priority", this._priority);
			info.AddValue("_previousPriority", this._previousPriority);
			info.AddValue("_enabled", this._enabled);
			info.AddValue("_visible", this._visible);
			info.AddValue("_displayPriority", this._displayPriority);
			info.AddValue("_displayInformation", this._displayInformation);
		}

		/*
		 * Clone / Assign をサポートするメンバ
		 * */
		public void Assign(PointOnGraphics target) {
			// Fields are written directly on the target, so no events or refreshes fire there.
			target._outsideFrameColor = this._outsideFrameColor;
			target._outsideFrameSelectedColor = this._outsideFrameSelectedColor;
			target._insideFrameColor = this._insideFrameColor;
			target._insideFrameColorSelected = this._insideFrameColorSelected; 
			target._x = this._x;
			target._y = this._y;
			target._pointOnGraphicsType = this._pointOnGraphicsType;
			target._fillArea = this._fillArea;
			target._hr = this._hr;
			target._id = this._id;
			// Priority, PreviousPriority, Enabled, Visible and Selected are not copied.
			target._displayPriority = this._displayPriority;
			target._displayInformation = this._displayInformation;
			// The target's sync lists are emptied rather than shared with this point.
			target.SynchronizeX.Clear();
			target.SynchronizeY.Clear();
		}

		public virtual Object Clone() {
			// Assign then overwrites the Range and colours that the constructor set to defaults.
			PointOnGraphics p = new PointOnGraphics(this.XY, this._pointOnGraphicsType, this._fillArea);
			this.Assign(p);
			return p;
		}
	}

}
