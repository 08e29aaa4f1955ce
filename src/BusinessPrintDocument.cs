/*
 * Prints a node's child graphics as one picture on a page. OnPrintPage picks a logical rectangle
 * by PrintMethod and takes a scale rate from it: a fit to the margin bounds when AutoSize is set,
 * otherwise CanvasRate. It places the scaled picture either centred or at Location and sets a
 * scale-then-translate transform. It then fills the background, draws the children that touch the
 * rectangle, and paints white over everything outside the drawn area. With WriteToBitmapOnce,
 * drawing goes into a margin-sized bitmap that is copied onto the page afterwards; the read-only
 * result properties record the last printed page.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace SoulLinkMap
{
	public class BusinessPrintDocument : PrintDocument
	{
		#region 変数
		/// <summary>
		/// Root whose ChildItems are drawn; the parameterless constructor gives an empty rectangle
		/// at the origin.
		/// </summary>
		protected IIncludeChildGraphics _node;

		public IIncludeChildGraphics Node
		{
			get { return _node; }
			set { _node = value; }
		}

		protected PrintMethodType _printMethod;

		public PrintMethodType PrintMethod
		{
			get { return _printMethod; }
			set { _printMethod = value; }
		}

		/// <summary>
		/// Logical area that is printed only for PrintVisibleArea.
		/// </summary>
		protected RectangleF _screenRectF;

		public RectangleF ScreenRectF
		{
			get { return _screenRectF; }
			set { _screenRectF = value; }
		}
		
		protected bool _autoSize;

		public bool AutoSize
		{
			get { return _autoSize; }
			set { _autoSize = value; }
		}

		protected bool _printCenter = true;

		public bool PrintCenter
		{
			get { return _printCenter; }
			set { _printCenter = value; }
		}

		/// <summary>
		/// Offset of the picture inside the margin bounds, used only when PrintCenter is false.
		/// </summary>
		protected PointF _location;

		public PointF Location
		{
			get { return _location; }
			set { _location = value; }
		}

		/// <summary>
		/// Scale in percent when AutoSize is off; 150 gives a rate of 1.5.
		/// </summary>
		protected float _canvasRate = 100f;

		public float CanvasRate
		{
			get { return _canvasRate; }
			set { _canvasRate = value; }
		}

		protected Color _backColor = Color.White;

		public Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}

		protected bool _isLinearGradient;

		public bool IsLinearGradient
		{
			get { return _isLinearGradient; }
			set { _isLinearGradient = value; }
		}

		protected LinearGradientMode _linearGradientMode = LinearGradientMode.Vertical;

		public LinearGradientMode LinearGradientMode
		{
			get { return _linearGradientMode; }
			set { _linearGradientMode = value; }
		}

		protected bool _drawOutsideFrame = true;

		public bool DrawOutsideFrame
		{
			get { return _drawOutsideFrame; }
			set { _drawOutsideFrame = value; }
		}

		protected bool _writeToBitmapOnce = true;

		public bool WriteToBitmapOnce
		{
			get { return _writeToBitmapOnce; }
			set { _writeToBitmapOnce = value; }
		}

		protected bool _isPreview;

		public bool IsPreview
		{
			get { return _isPreview; }
			set { _isPreview = value; }
		}

		/// <summary>
		/// Set only at the end of OnPrintPage, so it reflects the most recently printed page.
		/// </summary>
		protected SizeF _logicalSizeF;

		public SizeF LogicalSizeF
		{
			get { return _logicalSizeF; }
		}

		protected PointF _drawnLocation;

		public PointF DrawnLocation
		{
			get { return _drawnLocation; }
		}
		
		protected SizeF _drawnSizeF;

		public SizeF DrawnSizeF
		{
			get { return _drawnSizeF; }
		}
		
		protected float _drawnRate = 100f;

		public float DrawnRate
		{
			get { return _drawnRate; }
		}
		
		protected SizeF _marginBounds;

		public SizeF MarginBounds
		{
			get { return _marginBounds; }
		}

		/// <summary>
		/// Cleared at the start of each page and rebuilt only when WriteToBitmapOnce is set.
		/// </summary>
		protected Bitmap _bmp;

		public Bitmap Bitmap
		{
			get { return _bmp; }
		}

		#endregion

		#region コンストラクタ
		public BusinessPrintDocument()
		{
			_node = new GraphicsRectangle(new Point(), 0, 0);
		}

		public BusinessPrintDocument(IIncludeChildGraphics node, PrintMethodType printMethod, RectangleF screenRect, bool autoSize, bool printCenter, PointF location, float canvasRate, Color backColor, bool isLinearGradient, LinearGradientMode linearGradientMode, bool drawOutsideFrame, bool writeToBitmapOnce, bool isPreview)
		{
			_node = node;
			_printMethod = printMethod;
			_screenRectF = screenRect;
			
			_autoSize = autoSize;
			// An automatically fitted picture is always centred, so the printCenter argument is
			// ignored here.
			_printCenter = _autoSize ? true : printCenter;
			_location = location;
			_canvasRate = canvasRate;
			_backColor = backColor;
			_isLinearGradient = isLinearGradient;
			_linearGradientMode = linearGradientMode;
			
			_drawOutsideFrame = drawOutsideFrame;
			_writeToBitmapOnce = writeToBitmapOnce;
			_isPreview = isPreview;
		}

		/// <summary>
		/// Releases the bitmap left by the last printed page.
		/// </summary>
		~BusinessPrintDocument()
		{
			if (_bmp != null)
			{
				_bmp.Dispose();
			}
		}
		#endregion

		#region オーバーライド
		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);

			_bmp = null;
			Graphics g = e.Graphics;

			GraphicsUtil.SetQualityModeHigh(g);

			if (_writeToBitmapOnce)
			{
				// The bitmap covers only the margin area, so drawing into it starts at its own
				// origin and needs no margin offset.
				_bmp = new Bitmap(e.MarginBounds.Width, e.MarginBounds.Height);
				// From here g targets the bitmap, and e.Graphics is used only for the final copy;
				// g is disposed in the finally block.
				g = Graphics.FromImage(_bmp);
				GraphicsUtil.SetQualityModeHigh(g);
			}

			try
			{
				RectangleF logicalRectF = new RectangleF();

				switch (_printMethod)
				{
					case PrintMethodType.PrintVisibleArea:
						logicalRectF = _screenRectF;
						e.HasMorePages = false;
						break;

					case PrintMethodType.PrintFitPage:
						// Adds 15 units of padding on every side: bounds (100,50,200,100) become
						// (85,35,230,130).
						logicalRectF = (RectangleF)_node.ChildItems.RectangleBeDrawnOn;
						logicalRectF.Offset(-15f, -15f);
						logicalRectF.Width += 30f;
						logicalRectF.Height += 30f;
						e.HasMorePages = false;

						break;

					// The rectangle stays empty and HasMorePages is left as it was.
					case PrintMethodType.PrintDevidePage:
						break;
				}

				//印刷するサイズと印刷するページのサイズとの比率
				float rate = 0f;

				if (_autoSize)
				{
					TwoDimensionCoefficient twoDimensionCoeff = GraphicsUtil.GetTwoDimensionCoefficient(logicalRectF.Size, (SizeF)e.MarginBounds.Size);
					// Taking the smaller coefficient lets the tighter axis set the scale, so the
					// picture fits both ways.
					rate = (twoDimensionCoeff.X < twoDimensionCoeff.Y) ?
						(float)twoDimensionCoeff.X : (float)twoDimensionCoeff.Y;
				}
				else
				{
					rate = _canvasRate / 100f;
				}

				//印刷する図形のサイズを算出
				float locationX = 0;
				float locationY = 0;

				float sizeW = (float)(logicalRectF.Width * rate);
				float sizeH = (float)(logicalRectF.Height * rate);

				if (_printCenter)
				{
					// For example, a margin width of 650 and a sizeW of 600 give locationX = 25.
					locationX = ((float)e.MarginBounds.Width - sizeW) / 2;
					locationY = ((float)e.MarginBounds.Height - sizeH) / 2;
				}
				else
				{
					locationX = _location.X;
					locationY = _location.Y;
				}

				g.ResetTransform();

				// Scale is appended before the translation, so a logical point maps to p*rate +
				// offset; with X=85, rate=2 and locationX=25 the left edge lands at 25.
				g.ScaleTransform(rate, rate, MatrixOrder.Append);

				if (_writeToBitmapOnce)
				{
					g.TranslateTransform((-(float)logicalRectF.X * rate) + locationX, (-(float)logicalRectF.Y * rate) + locationY, MatrixOrder.Append);
				}
				else
				{
					// Page graphics start at the page corner, so the margin origin is added here.
					g.TranslateTransform((-(float)logicalRectF.X * rate) + locationX + e.MarginBounds.X, (-(float)logicalRectF.Y * rate) + locationY + e.MarginBounds.Y, MatrixOrder.Append);
				}

				if (_isLinearGradient)
				{
					// Shades from white to BackColor across the logical rectangle only.
					using (LinearGradientBrush brush = new LinearGradientBrush(logicalRectF, Color.White, _backColor, _linearGradientMode))
					{
						brush.GammaCorrection = true;
						g.FillRectangle(brush, logicalRectF);
					}
				}
				else
				{
					using (SolidBrush brush = new SolidBrush(_backColor))
					{
						g.FillRectangle(brush, logicalRectF);
					}
				}

				// Lowest priority is drawn first so later groups paint over it; items whose bounds
				// miss the logical rectangle are skipped.
				foreach (KeyValuePair<int, GraphicsBaseList> item in _node.ChildItems.SortedByLowPriority())
				{
					foreach (IGraphicsBase doc in item.Value)
					{
						if (GraphicsUtil.IsTouchedRectangle((RectangleF)doc.BoundsBeDrawnOn, logicalRectF))
						{
							doc.BeDrawnOn(g);
						}
					}
				}

				// Cleared so that the masking fills below use unscaled bitmap or page coordinates.
				g.ResetTransform();

				if (_writeToBitmapOnce)
				{
					RectangleF printedRect = new RectangleF();
					printedRect.X = locationX;
					printedRect.Y = locationY;
					printedRect.Width = sizeW;
					printedRect.Height = sizeH;

					// Four white strips (left, bottom, right, top) hide anything drawn outside the
					// printed rectangle inside the bitmap.
					g.FillRectangle(Brushes.White, new RectangleF(new PointF(), new SizeF(printedRect.Left, e.MarginBounds.Height)));
					g.FillRectangle(Brushes.White, new RectangleF(new PointF(0f, printedRect.Bottom), new SizeF(e.MarginBounds.Width, e.MarginBounds.Bottom - printedRect.Bottom)));
					g.FillRectangle(Brushes.White, new RectangleF(new PointF(printedRect.Right, 0f), new SizeF(e.MarginBounds.Right - printedRect.Right, e.MarginBounds.Height)));
					g.FillRectangle(Brushes.White, new RectangleF(new PointF(), new SizeF(e.MarginBounds.Width, printedRect.Top)));
				}
				else
				{
					RectangleF printedRect = new RectangleF();
					printedRect.X = locationX + e.MarginBounds.Left;
					printedRect.Y = locationY + e.MarginBounds.Top;
					printedRect.Width = sizeW;
					printedRect.Height = sizeH;

					// The same masking, but measured against the whole page because there is no
					// bitmap bounding the drawing.
					g.FillRectangle(Brushes.White, new RectangleF(new PointF(), new SizeF(printedRect.Left, e.PageBounds.Height)));
					g.FillRectangle(Brushes.White, new RectangleF(new PointF(0f, printedRect.Bottom), new SizeF(e.PageBounds.Width, e.PageBounds.Bottom - printedRect.Bottom)));
					g.FillRectangle(Brushes.White, new RectangleF(new PointF(printedRect.Right, 0f), new SizeF(e.PageBounds.Right - printedRect.Right, e.PageBounds.Height)));
					g.FillRectangle(Brushes.White, new RectangleF(new PointF(), new SizeF(e.PageBounds.Width, printedRect.Top)));

					// Also whites out the four margin strips, so nothing shows outside the margin
					// bounds.
					g.FillRectangle(Brushes.White, new RectangleF(new PointF(), new SizeF(e.MarginBounds.Left, e.PageBounds.Height)));
					g.FillRectangle(Brushes.White, new RectangleF(new PointF(0f, e.MarginBounds.Bottom), new SizeF(e.PageBounds.Width, e.PageBounds.Bottom - e.MarginBounds.Bottom)));
					g.FillRectangle(Brushes.White, new RectangleF(new PointF(e.MarginBounds.Right, 0f), new SizeF(e.PageBounds.Right - e.MarginBounds.Right, e.PageBounds.Height)));
					g.FillRectangle(Brushes.White, new RectangleF(new PointF(), new SizeF(e.PageBounds.Width, e.MarginBounds.Top)));
				}

				if (_writeToBitmapOnce)
				{
					// Copies the bitmap at its own size, unscaled, to the margin origin.
					e.Graphics.DrawImage(_bmp, new Rectangle(e.MarginBounds.Location, new Size(_bmp.Width, _bmp.Height)));
				}

				if (_drawOutsideFrame)
				{
					// The margin offset is added in both modes because the frame goes on the page
					// graphics directly.
					RectangleF printedRect = new RectangleF();
					printedRect.X = locationX + e.MarginBounds.Left;
					printedRect.Y = locationY + e.MarginBounds.Top;
					printedRect.Width = sizeW;
					printedRect.Height = sizeH;

					// Coordinates are truncated to whole units, so the frame can sit up to one
					// unit inside the fractional edge.
					e.Graphics.DrawRectangle(System.Drawing.Pens.Black, Rectangle.Truncate(printedRect));
				}

				if (_isPreview)
				{
					// Preview only: outlines the margin bounds in blue.
					e.Graphics.DrawRectangle(System.Drawing.Pens.Blue, e.MarginBounds);
				}

				_logicalSizeF = logicalRectF.Size;
				_drawnLocation = new PointF(locationX, locationY);
				_drawnSizeF = new SizeF(sizeW, sizeH);
				// Stored back as a percent to match CanvasRate.
				_drawnRate = rate * 100f;
				_marginBounds = (SizeF)e.MarginBounds.Size;
			}
			finally
			{
				// Only the bitmap graphics created here is disposed; e.Graphics belongs to the
				// print event.
				if (_writeToBitmapOnce)
				{
					g.Dispose();
				}
			}
		}
		#endregion

		#region 列挙子
		public enum PrintMethodType
		{
			PrintVisibleArea,
			PrintFitPage,
			PrintDevidePage
		}
		#endregion
	}
}
