/*
 * Represents a closed polygon shape on the drawing surface. It reuses the line shape's point list
 * and can fill the inside. Each edit handler builds a text box bound to a property, places it near
 * the first point and passes it to that event's subscribers. Drawing is split into fill, outline,
 * ID label and message. Each part records the rectangle it drew into a `_beDrawnOnBounds...`
 * field, and hit testing clips the polygon path to `Bounds`. Serialization stores the fill flag
 * next to the base data.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace SoulLinkMap
{
	/// <summary>
	/// GraphicsPolygon の概要の説明です。
	/// </summary>
	[Serializable]
	public class GraphicsPolygon : GraphicsLine
	{
		#region COLIBRI GENERATED CODE
		/// <summary>
		/// Subscribers receive the configured text box as the event argument. With no subscriber,
		/// the box is still created and bound but is never handed on.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
		public override event GraphicsEditIDEventHandler OnEditId;
		[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
		public override event GraphicsEditTagEventHandler OnEditTag;
		[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
		public override event GraphicsEditMessageEventHandler OnEditMessage;
		#endregion COLIBRI GENERATED CODE

		/// <summary>
		/// グラフィックスオブジェクトの塗りつぶし。メッセージを上下左右逆方向にも表示する場合は使用できない
		/// </summary>
		protected bool _fillArea = true;

		/// <summary>
		/// 新しいインスタンスを生成する
		/// </summary>
		/// <param name="points">描画座標の配列</param>
		public GraphicsPolygon(Point[] points) : base(points)
		{
			// Only the two point-taking constructors set these flags; the parameterless
			// constructor keeps whatever the base constructor sets.
			_isConnectable = false;
			_messageOverArea = false;
		}

		/// <summary>
		/// 親のグラフィックスオブジェクトの座標を指定して新しいインスタンスを生成する
		/// </summary>
		/// <param name="parent">親のグラフィックスオブジェクト</param>
		/// <param name="points">描画座標の配列</param>
		public GraphicsPolygon(IIncludeChildGraphics parent,
			Point[] points) : base(parent, points)
		{
			_isConnectable = false;
			_messageOverArea = false;
		}

		/// <summary>
		/// 新しいインスタンスを生成する
		/// </summary>
		public GraphicsPolygon()
		{
		}

		/// <summary>
		/// シリアル化されたデータから新しいインスタンスを生成する
		/// </summary>
		/// <param name="info">シリアル化情報</param>
		/// <param name="context">ストリーミングコンテキスト</param>
		protected GraphicsPolygon(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Saved data without the fill flag keeps the field default.
			try
			{
				_fillArea = (bool)info.GetValue("_fillArea", typeof(bool));
			}
			catch (SerializationException)
			{
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data is written first, and the key added next must match the one the streaming
			// constructor reads.
			base.GetObjectData(info, context);
			info.AddValue("_fillArea", _fillArea);
		}

		/// <summary>
		/// OnEditIdイベントを発生させます
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnEditId_Click(Object sender, EventArgs e)
		{
			// ビューの設定に依存するのでビュー側で実装する
			EndDragging();

			/////////////////////////////////
			//  テキストボックスの動的作成 //
			/////////////////////////////////
			CustomEditTextBox editData = new CustomEditTextBox(ID);

			// Binding
			editData.DataBindings.Add("Text", this, "ID", true, DataSourceUpdateMode.OnPropertyChanged);

			editData.Name = "idTextBox";
			editData.TabIndex = 0;
			editData.Size = new Size(165, 19);
			// The box sits just above the first point, with its bottom edge 2 pixels above it. For
			// example, a first point at (50, 30) and a box height of 19 give a top of 9. A first
			// point at y = 10 would give -11, which is clamped to 0.
			Point point = _compositionPoints[0].XY;
			point.Offset(0, -editData.Height);
			point.Y -= 2;
			if (point.Y < 0)
			{
				point.Y = 0;
			}
			editData.Location = point;
			editData.Multiline = false;
			editData.AcceptsReturn = false;
			editData.ScrollBars = ScrollBars.Both;
			editData.ImeMode = ImeMode.NoControl;
			// Enter, Escape, focus loss and drag-and-drop all go through handlers shared by the
			// ID, tag and message boxes.
			editData.OnKeyDownEnter += textBox_OnKeyDownEnter;
			editData.OnKeyDownEscape += textBox_OnKeyDownEscape;
			editData.Leave += textBox_Leave;

			editData.AllowDrop = true;
			editData.DragEnter += textBox_DragEnter;
			editData.DragDrop += textBox_DragDrop;

			OnEditId?.Invoke(this, editData);

			return;
		}

		/// <summary>
		/// OnEditTagイベントを発生させます
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnEditTag_Click(Object sender, EventArgs e)
		{
			// ビューの設定に依存するのでビュー側で実装する
			EndDragging();

			/////////////////////////////////
			//  テキストボックスの動的作成 //
			/////////////////////////////////
			CustomEditTextBox editData = new CustomEditTextBox(Tag);

			// Binding
			editData.DataBindings.Add("Text", this, "Tag", true, DataSourceUpdateMode.OnPropertyChanged);

			editData.Name = "tagTextBox";
			editData.TabIndex = 0;
			// Same placement rule as the ID box, but 300 pixels wide and bound to `Tag`.
			editData.Size = new Size(300, 19);
			Point point = _compositionPoints[0].XY;
			point.Offset(0, -editData.Height);
			point.Y -= 2;
			if (point.Y < 0)
			{
				point.Y = 0;
			}
			editData.Location = point;
			editData.Multiline = false;
			editData.AcceptsReturn = false;
			editData.ScrollBars = ScrollBars.Both;
			editData.ImeMode = ImeMode.NoControl;
			editData.OnKeyDownEnter += textBox_OnKeyDownEnter;
			editData.OnKeyDownEscape += textBox_OnKeyDownEscape;
			editData.Leave += textBox_Leave;

			editData.AllowDrop = true;
			editData.DragEnter += textBox_DragEnter;
			editData.DragDrop += textBox_DragDrop;

			OnEditTag?.Invoke(this, editData);

			return;
		}

		/// <summary>
		/// OnEditMessageイベントを発生させます
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnEditMessage_Click(Object sender, EventArgs e)
		{
			// ビューの設定に依存するのでビュー側で実装する
			EndDragging();

			/////////////////////////////////
			//  テキストボックスの動的作成 //
			/////////////////////////////////
			CustomEditTextBox editData = new CustomEditTextBox(Message);

			// Binding
			editData.DataBindings.Add("Text", this, "Message", true, DataSourceUpdateMode.OnPropertyChanged);

			editData.Name = "messageTextBox";
			editData.TabIndex = 0;
			editData.Size = new Size(300, 200);
			Point point = _compositionPoints[0].XY;
			// The message box is offset 20 right and 20 down from the first point. So the clamp
			// below only takes effect when that point's Y is below -20.
			point.Offset(20, 20);
			if (point.Y < 0)
			{
				point.Y = 0;
			}
			editData.Location = point;
			// Multiline with `AcceptsReturn`, unlike the single-line ID and tag boxes. The 300×200
			// size leaves room for several lines.
			editData.Multiline = true;
			editData.AcceptsReturn = true;
			editData.ScrollBars = ScrollBars.Both;
			editData.ImeMode = ImeMode.NoControl;
			editData.OnKeyDownEnter += textBox_OnKeyDownEnter;
			editData.OnKeyDownEscape += textBox_OnKeyDownEscape;
			editData.Leave += textBox_Leave;

			editData.AllowDrop = true;
			editData.DragEnter += textBox_DragEnter;
			editData.DragDrop += textBox_DragDrop;

			OnEditMessage?.Invoke(this, editData);

			return;
		}

		/// <summary>
		/// PointDecイベントを発生させます
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnPointDec_Click(Object sender, EventArgs e)
		{
			// Points are removed only while more than three remain, so the polygon never drops
			// below a triangle. `Refresh` runs either way.
			if (_compositionPoints.Count > 3)
			{
				RemoveLastPoint();
			}
			Refresh();
			return;
		}

		/// <summary>
		/// 閉曲線で囲まれている範囲を塗りつぶすかどうか
		/// </summary>
		[Category("表示")]
		[Browsable(true)]
		[Description("内部を塗りつぶすかどうか")]
		[DefaultValue(true)]
		[ReadOnly(false)]
		public bool FillArea
		{
			get { return _fillArea; }
			set
			{
				// Repaints only on an actual change, so setting the same value is a no-op.
				if (_fillArea != value)
				{
					_fillArea = value;
					Refresh();
				}
			}
			
		}

		/// <summary>
		/// グラフィックスパスを取得します
		/// </summary>
		public override GraphicsPath GraphicsPath
		{
			get
			{
				// A new path is built on every read, and the caller owns and must dispose it.
				// `InGraphic`, `FillFigure` and `DrawFigure` each wrap it in `using`.
				GraphicsPath path = new GraphicsPath();
				// With winding fill, overlapping loops of a self-intersecting outline count as
				// inside. Alternate mode would instead leave them as holes.
				path.FillMode = FillMode.Winding;
				path.AddPolygon(_compositionPoints.Points);
				return path;
			}
		}

		/// <summary>
		///	点がオブジェクト上にあるかどうかを取得します
		/// </summary>
		/// <param name="iX">描画平面上の位置</param>
		/// <param name="iY">描画平面上の位置</param>
		/// <returns>存在するときはtrue、しないときはfalse</returns>
		public override Boolean InGraphic(Int32 iX, Int32 iY)
		{
			if (!Visible)
			{
				return false;
			}
			// A point is inside when it lies in the polygon path clipped to `Bounds`, so parts of
			// the path outside `Bounds` are not hit.
			using (GraphicsPath path = GraphicsPath)
			{
				Region _region = new Region(Bounds);
				_region.Intersect(path);
				if (_region.IsVisible(new Point(iX, iY)))
				{
					return true;
				}
			}
			// When selected with handles shown, a click near any vertex also counts as a hit, even
			// outside the filled area.
			if (Selected && _displayPointOnGraphics)
			{
				foreach (PointOnGraphics point in _compositionPoints)
				{
					if (point.InRange(new Point(iX, iY)))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 内部を塗りつぶします
		/// </summary>
		/// <param name="g">グラフィックスオブジェクト</param>
		protected override void FillFigure(Graphics g)
		{
			// With filling off, the method returns before `_beDrawnOnBoundsFillFigure` is updated,
			// so that field keeps its previous value.
			if (!_fillArea)
			{
				return;
			}
			using (GraphicsPath path = GraphicsPath)
			{
				using (Brush brush = Brush)
				{
					// The fill is clipped to `Bounds` in the same way as the hit test, so what is
					// painted matches what is clickable.
					Region _region = new Region(Bounds);
					_region.Intersect(path);
					g.FillRegion(brush, _region);
					/////////////////////////////////////////////////////////
					// 再描画範囲を決めるときは従来通りBoundsを使うこと
					/////////////////////////////////////////////////////////
					_beDrawnOnBoundsFillFigure = Rectangle.Truncate(path.GetBounds());
				}
			}
		}

		/// <summary>
		/// 図形のIDを描画する
		/// </summary>
		/// <param name="g">グラフィックスオブジェクト</param>
		protected override void DrawID(Graphics g)
		{
			// An empty or null ID draws nothing and leaves `_beDrawnOnBoundsID` unchanged.
			if (String.IsNullOrEmpty(ID))
			{
				return;
			}

			// 文字列格納領域を確保する。折り返し指定と、下端で切る指定。
			StringFormat _format = new StringFormat();
			_format.Alignment = StringAlignment.Center;
			_format.LineAlignment = StringAlignment.Center;
			_format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
			_format.Trimming = StringTrimming.EllipsisCharacter;

			// 表示文字列のサイズを測定し、それをもとに表示矩形の領域を計算する。
			SizeF _displaySize = g.MeasureString(ID, _idFont, new PointF(), _format);

			// 図形の上に名前の付箋を表示
			Point p1 = Bounds.Location;
			// The anchor is the top-left of `Bounds`, pulled out by half the outer frame width.
			p1.Offset(-OutsideFrameWidth / 2, -OutsideFrameWidth / 2);
			// The label normally starts 10 pixels left of the anchor. If that would be negative it
			// moves 5 pixels right instead: an anchor X of 4 gives -6, so it becomes 9.
			Int32 iX1 = p1.X - 10;
			if (iX1 < 0)
			{
				iX1 = p1.X + 5;
			}
			// The label's bottom is 10 pixels above the anchor and its top is one text height
			// higher. If the top would be negative, the label goes 10 pixels below the anchor. For
			// example, anchor Y 20 and text height 15 give a top of -5, so the label moves to 30.
			Int32 iY = p1.Y - 10;
			Int32 iY1 = iY - (int)_displaySize.Height;
			if (iY1 < 0)
			{
				iY1 = p1.Y + 10;
				iY = iY1;
			}
			Point p2 = new Point(iX1, iY1);
			// The measured size is truncated, then padded by 3 pixels in each direction to leave
			// room for the rounded frame.
			RectangleF _displayRectangle =
				new RectangleF(p2, new SizeF((int)_displaySize.Width + 3, (int)_displaySize.Height + 3));

			// 図形の上に名前の付箋を表示
			GraphicsUtil.DrawString(
				g, _displayRectangle,
				1.5F, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0,
				ID,
				_idFont,
				_insideFrameColor,
				_idColor,
				_format);
			// Rounded outward so the recorded area fully covers the fractional label rectangle.
			_beDrawnOnBoundsID = Rectangle.Ceiling(_displayRectangle);
		}

		/// <summary>
		/// 図形のメッセージを描画する
		/// </summary>
		/// <param name="g">グラフィックスオブジェクト</param>
		protected override void DrawMessage(Graphics g)
		{
			if (String.IsNullOrEmpty(Message))
			{
				return;
			}

			// 左下からではなく左上から描画する
			Rectangle rect = Bounds;
			// `Bounds` is widened by the outer frame width and centred on the original. For
			// example, `Bounds` (10, 10, 100, 50) with a frame of 4 becomes (8, 8, 104, 54). The
			// message then starts at x = 8, at y = 62 plus `_messageMargin`.
			rect.Width += OutsideFrameWidth;
			rect.Height += OutsideFrameWidth;
			rect.X -= OutsideFrameWidth / 2;
			rect.Y -= OutsideFrameWidth / 2;
			Point destination = new Point(rect.Left, rect.Bottom + _messageMargin);

			StringFormat format = new StringFormat();
			// Measured without a width limit, so the message breaks only at its own line breaks.
			SizeF displaySize = g.MeasureString(Message, MessageFont);
			RectangleF displayRectangle = new RectangleF(destination, displaySize);
			using (SolidBrush br = new SolidBrush(_messageColor))
			{
				g.DrawString(Message, MessageFont, br, displayRectangle, format);
			}
			_beDrawnOnBoundsMessage = Rectangle.Ceiling(displayRectangle);
		}

		/// <summary>
		/// 図形を描画する
		/// </summary>
		/// <param name="g">グラフィックス</param>
		protected override void DrawFigure(Graphics g)
		{
			// 外枠部分
			using (GraphicsPath path = GraphicsPath)
			{
				using (Pen pen = Pen)
				{
					// A zero-width pen skips the outline, but the path bounds are still recorded
					// for repainting.
					if (pen.Width > 0.0f)
					{
						g.DrawPath(pen, path);
					}
					_beDrawnOnBoundsFigure = Rectangle.Truncate(path.GetBounds());
				}
			}
		}

		/// <summary>
		///	別のグラフィックオブジェクトの値を格納する
		/// </summary>
		/// <param name="target">格納先のグラフィックオブジェクト</param>
		/// <remarks>派生クラスで用いる。継承したClone()を用いて複製するよりも、
		/// コンストラクタで何らかのオブジェクトを生成してから、あとで値を格納する
		/// ような場合に使用する。</remarks>
		public new void Assign(GraphicsPolygon target)
		{
			// Declared with `new`, not as an override, so this copy of the fill flag runs only
			// when the call is made through a `GraphicsPolygon` reference.
			base.Assign(target);
			target._fillArea = _fillArea;
		}

		/// <summary>
		///	自身と同じ、新しいインスタンスを作成する
		/// </summary>
		/// <returns>自身の別コピーとなるインスタンス</returns>
		public override object Clone()
		{
			// The copy is created with three points at the origin, and this object's values are
			// then transferred through `Assign`, including the fill flag.
			GraphicsPolygon newPolygon = new GraphicsPolygon(new Point[] { new Point(0, 0), new Point(0, 0), new Point(0, 0) });
			this.Assign(newPolygon);
			return newPolygon;
		}
	}
}
