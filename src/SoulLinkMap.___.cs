/*
 * Shows a single floating thumbnail window of the current node's child graphics, scaled to fit the
 * picture box, with a blue rectangle marking the part of the content that _screenRectF says is on
 * screen. Paint builds and caches the thumbnail in _bmp and records the scale (_canvasRate) and
 * the clamping bounds (_validRectF). The mouse and key handlers later use these to convert pixels
 * into content coordinates. Clicking outside the rectangle recentres it, dragging inside it moves
 * it, and arrow keys step it; each change is clamped to _validRectF and reported through
 * DoChangeScreen. Hovering with no button held raises OnDoChangeLoupe with the mouse position in
 * content coordinates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// グラフィックの全体像表示画面の定義クラスです。
	/// </summary>
	public class GraphicsFullView : BusinessFormBase
	{
		#region メンバ

		/// <summary>
		/// Holds the open window; ShowView sets it and the FormClosed handler clears it, so
		/// ShowView never opens a second one.
		/// </summary>
		private static GraphicsFullView _form;
		private Color _canvasBackColor = Color.White;
		private IIncludeChildGraphics _currentNode;

		/// <summary>
		/// Scale of the last full paint as a percentage, so a fit factor of 0.25 is stored as 25;
		/// it stays 100 until Paint has built the thumbnail once.
		/// </summary>
		private float _canvasRate = 100f;
		/// <summary>
		/// Visible region in content coordinates, the same space that the points from
		/// GetPointOnCanvas are in.
		/// </summary>
		private RectangleF _screenRectF;
		/// <summary>
		/// Bounds that every moved rectangle is clamped to; only the full paint path sets it, so
		/// before that it is the empty rectangle.
		/// </summary>
		private RectangleF _validRectF;
		private bool _requireDoChangeScreenEventWhenDragging;

		/// <summary>
		/// Thumbnail cache: the dragging and scroll-only paint paths stretch it instead of
		/// redrawing every item.
		/// </summary>
		private Bitmap _bmp;

		private bool _mainCanvasDragged;
		private Point _mainCanvasDragStartPoint;
		/// <summary>
		/// Preview position while dragging; it replaces _screenRectF only on MouseUp.
		/// </summary>
		private RectangleF _screenRectFDragged;
		/// <summary>
		/// One-shot flag: the next Paint draws from the cached bitmap and then clears it, so the
		/// paint after that rebuilds the thumbnail.
		/// </summary>
		private bool _onlyScrollScreenRectF;

		private System.ComponentModel.IContainer components;
		private PictureBox pctScreen;

		/// <summary>
		/// 全体像画面を表示します。
		/// </summary>
		public static void ShowView(IWin32Window owner)
		{
			// A call while the window is open does nothing; it neither activates nor re-owns the
			// existing form.
			if (_form == null)
			{
				_form = new GraphicsFullView();
				_form.FormClosed += new FormClosedEventHandler(_form_FormClosed);
				_form.Show(owner);
			}
		}

		private static void _form_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Clearing the static reference lets the next ShowView create a fresh form.
			_form = null;
		}

		/// <summary>
		/// フォームを取得します。
		/// </summary>
		public static GraphicsFullView View
		{
			get { return _form; }
		}

		/// <summary>
		/// 全体像画面を終了します。
		/// </summary>
		public static void CloseView()
		{
			if (_form == null) return;
			_form.Close();
		}

		private DoChangeScreenEventHandler DoChangeScreenEvent;
		/// <summary>
		/// 画面変更通知プロパティ群に値が変更されたとき発生します。 
		/// </summary>
		public event DoChangeScreenEventHandler DoChangeScreen
		{
			add
			{
				// Retries Delegate.Combine until CompareExchange finds the field unchanged since
				// it was read, so a subscription made at the same time on another thread is not
				// lost.
				DoChangeScreenEventHandler ev = DoChangeScreenEvent;
				DoChangeScreenEventHandler ev3;
				do
				{
					ev3 = ev;
					DoChangeScreenEventHandler ev2 = (DoChangeScreenEventHandler)Delegate.Combine(ev3, value);
					ev = Interlocked.CompareExchange(ref DoChangeScreenEvent, ev2, ev3);
				} while (ev != ev3);
			}
			remove
			{
				// Same retry loop as add, using Delegate.Remove.
				DoChangeScreenEventHandler ev = DoChangeScreenEvent;
				DoChangeScreenEventHandler ev3;
				do
				{
					ev3 = ev;
					DoChangeScreenEventHandler ev2 = (DoChangeScreenEventHandler)Delegate.Remove(ev3, value);
					ev = Interlocked.CompareExchange(ref DoChangeScreenEvent, ev2, ev3);
				} while (ev != ev3);
			}
		}

		private DoChangeLoupeViewEventHandler OnDoChangeLoupeEvent;
		/// <summary>
		/// ルーペ表示通知プロパティ群に値が変更されたとき発生します。 
		/// </summary>
		public event DoChangeLoupeViewEventHandler OnDoChangeLoupe
		{
			add
			{
				// Same lock-free pattern as DoChangeScreen.
				DoChangeLoupeViewEventHandler ev = OnDoChangeLoupeEvent;
				DoChangeLoupeViewEventHandler ev3;
				do
				{
					ev3 = ev;
					DoChangeLoupeViewEventHandler ev2 = (DoChangeLoupeViewEventHandler)Delegate.Combine(ev3, value);
					ev = Interlocked.CompareExchange(ref OnDoChangeLoupeEvent, ev2, ev3);
				} while (ev != ev3);
			}
			remove
			{
				DoChangeLoupeViewEventHandler ev = OnDoChangeLoupeEvent;
				DoChangeLoupeViewEventHandler ev3;
				do
				{
					ev3 = ev;
					DoChangeLoupeViewEventHandler ev2 = (DoChangeLoupeViewEventHandler)Delegate.Remove(ev3, value);
					ev = Interlocked.CompareExchange(ref OnDoChangeLoupeEvent, ev2, ev3);
				} while (ev != ev3);
			}
		}

		#endregion メンバ

		#region メソッド

		/// <summary>
		/// 変数などを初期化します。
		/// </summary>
		public void Initialize()
		{
			_currentNode = null;
			_canvasBackColor = Color.White;
			_screenRectF = new RectangleF();
			_validRectF = new RectangleF();
			_requireDoChangeScreenEventWhenDragging = false;

			// Allocates a bitmap at the current client size; _canvasRate is not reset here, so the
			// previous scale stays in use until the next full paint.
			_bmp = new Bitmap(this.pctScreen.ClientSize.Width, this.pctScreen.ClientSize.Height);
		}

		#endregion メソッド

		#region プロパティ

		/// <summary>
		/// 子キャンバスを取得します。
		/// </summary>
		public PictureBox Canvas
		{
			get { return pctScreen; }
		}

		/// <summary>
		/// テーブルノードを取得または設定します。 
		/// </summary>
		public IIncludeChildGraphics CurrentNode
		{
			get { return _currentNode; }
			set { _currentNode = value; }
		}

		/// <summary>
		/// 子キャンバスの背景色を取得または設定します。 
		/// </summary>
		public Color CanvasBackColor
		{
			get { return _canvasBackColor; }
			set { _canvasBackColor = value; }
		}

		/// <summary>
		/// 子キャンバスの表示領域を取得または設定します。 
		/// </summary>
		public RectangleF ScreenRectF
		{
			get { return _screenRectF; }
			set { _screenRectF = value; }
		}

		/// <summary>
		/// ドラッグ中に画面変更通知を発生させるかどうか。
		/// </summary>
		public bool RequireDoChangeScreenEventWhenDragging
		{
			get { return _requireDoChangeScreenEventWhenDragging; }
			set { _requireDoChangeScreenEventWhenDragging = value; }
		}

		/// <summary>
		/// 現在キャンバスをドラッグして移動中かどうか。
		/// </summary>
		public bool NowCanvasDraggedAndMoving
		{
			get { return _mainCanvasDragged; }
		}

		/// <summary>
		/// 子キャンバスの描画倍率を取得します。 
		/// </summary>
		public float CanvasRate
		{
			get { return _canvasRate; }
		}

		/// <summary>
		/// スクロール・バー系のイベントにより表示領域を直接変更します。falseのときマーキング対象とする領域を変更します。
		/// </summary>
		public bool OnlyScrollScreenRectF
		{
			get { return _onlyScrollScreenRectF; }
			set { _onlyScrollScreenRectF = value; }
		}

		#endregion プロパティ

		/// <summary>
		/// 画面を初期化します。
		/// </summary>
		public GraphicsFullView()
		{
			// この呼び出しはデザイナで必要です。
			this.InitializeComponent();

			// Initialize で使いたい変数をここで初期化します。

			this.Size = new Size(204, 215);

			// Gives the cached paint paths a bitmap to draw even before the first full paint.
			_bmp = new Bitmap(this.pctScreen.ClientSize.Width, this.pctScreen.ClientSize.Height);
		}

		/// <summary>
		/// 終了処理をします。
		/// </summary>
		~GraphicsFullView()
		{
			if (_bmp != null) _bmp.Dispose();
		}

		private void GraphicsFullView_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		#region pctScreen_*

		private void LoupeViewRefresh()
		{
			// Skips reading the mouse position when nobody listens.
			if (OnDoChangeLoupeEvent == null) return;

			// Reads the live cursor position rather than an event's, and with the centre fallback
			// off, a point outside the picture box is passed on unchanged.
			this.OnDoChangeLoupeEvent(this, new DoChangeLoupeViewEventArgs(_currentNode, GetPointOnCanvas(this.pctScreen, false), _canvasBackColor));
		}

		private Point GetPointOnCanvas(Control canvas, bool getCenterPositionWhenOutSide)
		{
			Point ptMouseOnScreen = System.Windows.Forms.Control.MousePosition;
			Point ptMouseOnCanvas = canvas.PointToClient(ptMouseOnScreen);
			Rectangle rc = canvas.ClientRectangle;

			bool isIn = rc.Contains(ptMouseOnCanvas);
			// With the fallback on, a cursor outside the client area is replaced by the centre; a
			// 256x225 client gives (128,112) by integer division.
			if (!isIn && getCenterPositionWhenOutSide)
			{
				Size sz = canvas.ClientSize;
				ptMouseOnCanvas.X = sz.Width / 2;
				ptMouseOnCanvas.Y = sz.Height / 2;
			}

			// Scales the pixel point by the coefficient between the stored percentage and 100 so
			// that it lands in the coordinates of _screenRectF, which MouseDown compares it with;
			// the result is truncated to int.
			var tc = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(_canvasRate, _canvasRate), new Size(100, 100));
			int x = (int)(ptMouseOnCanvas.X * tc.X);
			int y = (int)(ptMouseOnCanvas.Y * tc.Y);
			return new Point(x, y);
		}

		private Point GetPointOnCanvas(Control canvas, Point pos)
		{
			int x = 0;
			int y = 0;

			// Same conversion as above, but for a point taken from mouse event arguments.
			var tc = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(_canvasRate, _canvasRate), new Size(100, 100));
			x = (int)(pos.X * tc.X);
			y = (int)(pos.Y * tc.Y);
			return new Point(x, y);
		}

		private void pctScreen_Paint(object sender, PaintEventArgs e)
		{
			// Nothing is drawn, not even the rectangle, when there is no node or it has no child
			// items.
			if (_currentNode == null) return;
			if (_currentNode.ChildItems == null) return;
			if (_currentNode.ChildItems.Count == 0) return;

			var pct = (PictureBox)sender;
			Size szCanvas = pct.ClientSize;

			// While dragging, the cached thumbnail is stretched to the client area and only the
			// preview rectangle is drawn on top, so items are not redrawn on every mouse move.
			if (_mainCanvasDragged)
			{
				GraphicsUtil.SetQualityMode(e.Graphics, BusinessCommonResource.Setting);
				e.Graphics.DrawImage(_bmp, 0, 0, pct.ClientSize.Width, pct.ClientSize.Height);

				e.Graphics.ResetTransform();
				e.Graphics.TranslateTransform(0, 0, MatrixOrder.Append);
				// Reapplies the scale of the last full paint (_canvasRate / 100) so the rectangle,
				// which is in content coordinates, lines up with the cached image.
				e.Graphics.ScaleTransform((_canvasRate / 100f), (_canvasRate / 100f), MatrixOrder.Append);
				e.Graphics.DrawRectangle(Pens.Blue, Rectangle.Truncate(_screenRectFDragged));
				// The filled marker is placed from the rectangle's top edge and its
				// GetCenterOfGravityRectangle X, with a size argument of Width / 50; a rectangle
				// 1000 wide gives 20.
				e.Graphics.FillEllipse(Brushes.Blue, GraphicsUtil.GetRectangle(new Point(GraphicsUtil.GetCenterOfGravityRectangle(Rectangle.Ceiling(_screenRectFDragged)).X, (int)_screenRectFDragged.Top), (int)(_screenRectFDragged.Width / 50f)));
				return;
			}
			else if (_onlyScrollScreenRectF)
			{
				GraphicsUtil.SetQualityMode(e.Graphics, BusinessCommonResource.Setting);
				e.Graphics.DrawImage(_bmp, 0, 0, pct.ClientSize.Width, pct.ClientSize.Height);

				e.Graphics.ResetTransform();
				e.Graphics.TranslateTransform(0, 0, MatrixOrder.Append);
				e.Graphics.ScaleTransform((_canvasRate / 100f), (_canvasRate / 100f), MatrixOrder.Append);
				e.Graphics.DrawRectangle(Pens.Blue, Rectangle.Truncate(_screenRectF));
				e.Graphics.FillEllipse(Brushes.Blue, GraphicsUtil.GetRectangle(new Point(GraphicsUtil.GetCenterOfGravityRectangle(Rectangle.Ceiling(_screenRectF)).X, (int)_screenRectF.Top), (int)(_screenRectF.Width / 50f)));
				// Clearing the flag here makes this path apply to one paint only.
				_onlyScrollScreenRectF = false;
				return;
			}

			// Full rebuild: the visible range runs from the origin to the far edges of the drawn
			// items plus CanvasMargin; items at (50,40) sized 900x700 give 950x740 before the
			// margin is added.
			RectangleF rangeOnCanvas = _currentNode.ChildItems.RectangleBeDrawnOn;
			RectangleF rangeOnCanvasVisible = new RectangleF(new PointF(), new SizeF(rangeOnCanvas.Right, rangeOnCanvas.Bottom));
			rangeOnCanvasVisible.Width += BusinessCommonResource.Setting.CanvasMargin;
			rangeOnCanvasVisible.Height += BusinessCommonResource.Setting.CanvasMargin;
			// Growing the range to at least the screen rectangle's size keeps _validRectF large
			// enough for the handlers' clamping to hold the whole rectangle inside it.
			if (rangeOnCanvasVisible.Width < _screenRectF.Width) rangeOnCanvasVisible.Width = _screenRectF.Width;
			if (rangeOnCanvasVisible.Height < _screenRectF.Height) rangeOnCanvasVisible.Height = _screenRectF.Height;

			float canvasRate = 0f;
			var tc = GraphicsUtil.GetTwoDimensionCoefficient(rangeOnCanvasVisible.Size, szCanvas);
			// The smaller coefficient is used for both axes, which gives one uniform scale.
			canvasRate = (tc.X < tc.Y) ? (float)tc.X : (float)tc.Y;

			// The bitmap is recreated at the current client size on every full paint, so a resize
			// is picked up here.
			if (_bmp != null) _bmp.Dispose();
			_bmp = new Bitmap(szCanvas.Width, szCanvas.Height);
			using (var g = Graphics.FromImage(_bmp))
			{
				GraphicsUtil.SetQualityModeLow(g);
				g.ResetTransform();
				g.TranslateTransform(0, 0, MatrixOrder.Append);
				g.ScaleTransform(canvasRate, canvasRate, MatrixOrder.Append);
				GraphicsUtil.PaintCanvasBackColorWithLinearGradient(g, rangeOnCanvasVisible, BusinessCommonResource.Setting.InsideFrameColor, BusinessCommonResource.Setting.InsideFrameColorIsLinearGradient, BusinessCommonResource.Setting.InsideFrameColorLinearGradientMode, _canvasBackColor);
				// Groups are drawn in the order SortedByLowPriority returns them, so later groups
				// paint over earlier ones.
				foreach (KeyValuePair<int, GraphicsBaseList> pair in _currentNode.ChildItems.SortedByLowPriority())
				{
					foreach (IGraphicsBase graphics in (pair.Value))
					{
						graphics.BeDrawnOn(g);
					}
				}
				g.DrawRectangle(Pens.Black, Rectangle.Truncate(rangeOnCanvasVisible));
				e.Graphics.DrawImage(_bmp, new Rectangle(new Point(), new Size(_bmp.Width, _bmp.Height)));

				e.Graphics.ResetTransform();
				e.Graphics.TranslateTransform(0, 0, MatrixOrder.Append);
				e.Graphics.ScaleTransform(canvasRate, canvasRate, MatrixOrder.Append);
				e.Graphics.DrawRectangle(Pens.Blue, Rectangle.Truncate(_screenRectF));
				e.Graphics.FillEllipse(Brushes.Blue, GraphicsUtil.GetRectangle(new Point(GraphicsUtil.GetCenterOfGravityRectangle(Rectangle.Ceiling(_screenRectF)).X, (int)_screenRectF.Top), (int)(_screenRectF.Width / 50f)));
			}
			// These are stored only after drawing; the mouse and key handlers and the cached paint
			// paths use them until the next full paint.
			_validRectF = rangeOnCanvasVisible;
			_canvasRate = canvasRate * 100;
		}

		private void pctScreen_MouseDown(object sender, MouseEventArgs e)
		{
			// Without a node there is no thumbnail, so clicks are ignored.
			if (_currentNode == null) return;

			var pct = (PictureBox)sender;

			Point pt = GetPointOnCanvas(pct, new Point(e.X, e.Y));
			// A press inside the visible rectangle starts a drag instead of moving it, and the
			// start point is kept in content coordinates.
			if (GraphicsUtil.InRectangle(pt, _screenRectF))
			{
				_mainCanvasDragged = true;
				_mainCanvasDragStartPoint = pt;
				pct.Cursor = Cursors.Hand;
				return;
			}

			// Otherwise the rectangle keeps its size, is centred on the click and is pushed back
			// inside _validRectF. With bounds (0,0,1000,800), a 400x300 rectangle and a click at
			// (100,100), it first lands at (-100,-50) and is then shifted to (0,0).
			RectangleF rc = this._screenRectF;
			rc.Location = new PointF(pt.X, pt.Y);
			rc.Offset(-rc.Width / 2f, -rc.Height / 2f);
			// Top is checked before bottom and left before right, so a rectangle larger than the
			// bounds ends up aligned to the bottom and right edges.
			if (rc.Top < _validRectF.Top) rc.Offset(0, _validRectF.Top - rc.Top);
			if (rc.Bottom > _validRectF.Bottom) rc.Offset(0, _validRectF.Bottom - rc.Bottom);
			if (rc.Left < _validRectF.Left) rc.Offset(_validRectF.Left - rc.Left, 0);
			if (rc.Right > _validRectF.Right) rc.Offset(_validRectF.Right - rc.Right, 0);

			// Listeners are notified before _screenRectF is assigned, so reading ScreenRectF
			// inside the handler still gives the old region.
			if (DoChangeScreenEvent != null)
				this.DoChangeScreenEvent(this, new DoChangeScreenEventArgs(rc));

			this._screenRectF = rc;
			this.pctScreen.Invalidate();
		}

		private void pctScreen_MouseMove(object sender, MouseEventArgs e)
		{
			var pct = (PictureBox)sender;

			Point pt = GetPointOnCanvas(pct, e.Location);

			if (_mainCanvasDragged)
			{
				// The offset is always taken from the press point and applied to the unchanged
				// _screenRectF, so successive moves do not accumulate; _screenRectF is replaced
				// only on MouseUp.
				Point ptd = GetPointOnCanvas(pct, new Point(e.X, e.Y));
				int dispCenterGapX = ptd.X - _mainCanvasDragStartPoint.X;
				int dispCenterGapY = ptd.Y - _mainCanvasDragStartPoint.Y;

				// dragged
				_screenRectFDragged = this._screenRectF;
				_screenRectFDragged.Offset(dispCenterGapX, dispCenterGapY);
				if (_screenRectFDragged.Top < _validRectF.Top) _screenRectFDragged.Offset(0, _validRectF.Top - _screenRectFDragged.Top);
				if (_screenRectFDragged.Bottom > _validRectF.Bottom) _screenRectFDragged.Offset(0, _validRectF.Bottom - _screenRectFDragged.Bottom);
				if (_screenRectFDragged.Left < _validRectF.Left) _screenRectFDragged.Offset(_validRectF.Left - _screenRectFDragged.Left, 0);
				if (_screenRectFDragged.Right > _validRectF.Right) _screenRectFDragged.Offset(_validRectF.Right - _screenRectFDragged.Right, 0);
				// With live updates requested, the listener is told on every move and the
				// thumbnail is repainted synchronously with Refresh; otherwise only a deferred
				// Invalidate is queued.
				if (DoChangeScreenEvent != null && _requireDoChangeScreenEventWhenDragging)
				{
					this.DoChangeScreenEvent(this, new DoChangeScreenEventArgs(_screenRectFDragged));
					this.pctScreen.Refresh();
				}
				else
				{
					this.pctScreen.Invalidate();
				}
			}

			// The loupe is refreshed only while hovering with no button held.
			if (e.Button == MouseButtons.None)
				this.LoupeViewRefresh();
		}

		private void pctScreen_MouseUp(object sender, MouseEventArgs e)
		{
			var pct = (PictureBox)sender;

			if (_mainCanvasDragged)
			{
				// Recomputes the final position exactly as MouseMove does, so the result does not
				// depend on whether a move event arrived at the release point.
				Point ptd = GetPointOnCanvas(pct, new Point(e.X, e.Y));
				int dispCenterGapX = ptd.X - _mainCanvasDragStartPoint.X;
				int dispCenterGapY = ptd.Y - _mainCanvasDragStartPoint.Y;

				// dragged
				_screenRectFDragged = this._screenRectF;
				_screenRectFDragged.Offset(dispCenterGapX, dispCenterGapY);
				if (_screenRectFDragged.Top < _validRectF.Top) _screenRectFDragged.Offset(0, _validRectF.Top - _screenRectFDragged.Top);
				if (_screenRectFDragged.Bottom > _validRectF.Bottom) _screenRectFDragged.Offset(0, _validRectF.Bottom - _screenRectFDragged.Bottom);
				if (_screenRectFDragged.Left < _validRectF.Left) _screenRectFDragged.Offset(_validRectF.Left - _screenRectFDragged.Left, 0);
				if (_screenRectFDragged.Right > _validRectF.Right) _screenRectFDragged.Offset(_validRectF.Right - _screenRectFDragged.Right, 0);
				// Unlike during the drag, the listener is told the final region regardless of
				// RequireDoChangeScreenEventWhenDragging.
				if (DoChangeScreenEvent != null) this.DoChangeScreenEvent(this, new DoChangeScreenEventArgs(_screenRectFDragged));

				// draw done
				this._screenRectF = _screenRectFDragged;
				// Ending the drag sends the next Paint down the full rebuild path.
				_mainCanvasDragged = false;
				_mainCanvasDragStartPoint = new Point();
				pct.Cursor = Cursors.Default;

				this.pctScreen.Invalidate();
			}
		}

		#endregion pctScreen_*

		#region form_*

		private void GraphicsFullView_ResizeEnd(object sender, EventArgs e)
		{
			// With no drag or scroll-only flag pending, this makes Paint rebuild the thumbnail at
			// the new client size.
			this.Refresh();
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// カーソルキー入力時の処理です。

			// 表示領域を移動させます。
			Keys key = (keyData & Keys.KeyCode);
			// Arrow keys move the region by half its size, or by its full size with Ctrl: a
			// 400x300 region moves 150 down on Down and 300 on Ctrl+Down.
			if (key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right)
			{
				RectangleF rcNew = this._screenRectF;
				float dx = 0f;
				float dy = 0f;

				if (key == Keys.Up)
				{
					dy = -rcNew.Height / 2;
				}
				else if (key == Keys.Down)
				{
					dy = rcNew.Height / 2;
				}
				else if (key == Keys.Left)
				{
					dx = -rcNew.Width / 2;
				}
				else if (key == Keys.Right)
				{
					dx = rcNew.Width / 2;
				}


				if ((keyData & Keys.Control) == Keys.Control)
				{
					dx = dx * 2;
					dy = dy * 2;
				}

				rcNew.Offset(dx, dy);

				// Clamped in the same order as in MouseDown.
				if (rcNew.Top < _validRectF.Top) rcNew.Offset(0, _validRectF.Top - rcNew.Top);
				if (rcNew.Bottom > _validRectF.Bottom) rcNew.Offset(0, _validRectF.Bottom - rcNew.Bottom);
				if (rcNew.Left < _validRectF.Left) rcNew.Offset(_validRectF.Left - rcNew.Left, 0);
				if (rcNew.Right > _validRectF.Right) rcNew.Offset(_validRectF.Right - rcNew.Right, 0);

				if (DoChangeScreenEvent != null)
					this.DoChangeScreenEvent(this, new DoChangeScreenEventArgs(rcNew));

				this._screenRectF = rcNew;
				this.pctScreen.Invalidate();
				// Returning true consumes the key so that it does not move focus.
				return true;
			}

			return base.ProcessDialogKey(keyData);
		}

		private void GraphicsFullView_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview is on, so Escape closes the window whichever control has focus.
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}

		#endregion form_*

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// コンポーネント デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を書き換えにはコード エディタを使用しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicsFullView));
			this.pctScreen = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pctScreen)).BeginInit();
			this.SuspendLayout();
			// 
			// pctScreen
			// 
			this.pctScreen.BackColor = System.Drawing.Color.White;
			this.pctScreen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pctScreen.Location = new System.Drawing.Point(0, 0);
			this.pctScreen.Name = "pctScreen";
			this.pctScreen.Size = new System.Drawing.Size(256, 225);
			this.pctScreen.TabIndex = 45;
			this.pctScreen.TabStop = false;
			this.pctScreen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctScreen_MouseDown);
			this.pctScreen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pctScreen_MouseMove);
			this.pctScreen.Paint += new System.Windows.Forms.PaintEventHandler(this.pctScreen_Paint);
			this.pctScreen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pctScreen_MouseUp);
			// 
			// GraphicsFullView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(256, 225);
			this.Controls.Add(this.pctScreen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GraphicsFullView";
			this.ShowInTaskbar = false;
			this.Text = "全体像";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphicsFullView_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphicsFullView_KeyDown);
			this.ResizeEnd += new System.EventHandler(this.GraphicsFullView_ResizeEnd);
			((System.ComponentModel.ISupportInitialize)(this.pctScreen)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Windows フォーム デザイナで生成されたコード
	}
}
