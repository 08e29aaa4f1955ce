/*
 * Draws a closed, smoothed shape through a list of points, building on GraphicsLine for point
 * handling, dragging and selection. The GraphicsPath property builds a new winding-mode closed
 * cardinal spline from _compositionPoints and the tension on each call. Bounds, InGraphic,
 * FillFigure and DrawFigure each take their own path and dispose it. The fill flag and tension are
 * added to serialization and copied by Assign, which Clone applies to a placeholder three-point
 * shape. The three edit handlers build a data-bound text box near the first point and pass it out
 * through the matching event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace SoulLinkMap {
  [Serializable]
  public class GraphicsClosedCurve : GraphicsLine {
    public override event GraphicsEditIDEventHandler OnEditId;
    public override event GraphicsEditTagEventHandler OnEditTag;
    public override event GraphicsEditMessageEventHandler OnEditMessage;

    protected bool _fillArea = true;
    protected float _tension = (float)1.0;

    public GraphicsClosedCurve(Point[] points)
      : base(points) {
      // Points-based constructors mark the shape as not connectable and its message as not over
      // the area; the parameterless constructor leaves both fields as the base sets them.
      _isConnectable = false;
      _messageOverArea = false;
    }

    public GraphicsClosedCurve(IIncludeChildGraphics parent, Point[] points)
      : base(parent, points) {
      _isConnectable = false;
      _messageOverArea = false;
    }

    public GraphicsClosedCurve() {
    }

    /// <summary>
    /// Saved data without the fill flag and tension keeps the field defaults.
    /// </summary>
    protected GraphicsClosedCurve(SerializationInfo info, StreamingContext context)
      : base(info, context) {
      // Both reads share one try block: if "_fillArea" is missing, "_tension" is never read, but
      // if only "_tension" is missing the fill flag read before it is kept.
      try {
        _fillArea = (bool)info.GetValue("_fillArea", typeof(bool));
        _tension = (float)info.GetValue("_tension", typeof(float));
      }
      catch (SerializationException) {
      }
    }

    /// <summary>
    /// The key names here must match the ones the serialization constructor reads.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
      info.AddValue("_fillArea", _fillArea);
      info.AddValue("_tension", _tension);
    }

    public override void OnEditId_Click(Object sender, EventArgs e) {
      // Any drag in progress is ended before the editor box is created.
      EndDragging();
      CustomEditTextBox editTextBox = new CustomEditTextBox(ID);
      // OnPropertyChanged writes the text back to ID on every change of the box's Text, not only
      // when the box is validated.
      editTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this, "ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged)); // Add new binding

      editTextBox.Name = "idTextBox";
      editTextBox.TabIndex = 0;
      editTextBox.Size = new Size(165, 19);
      // The box goes just above the first point: for a point at (50, 30) and a box 19 high, Y
      // becomes 30 - 19 - 2 = 9; a point at Y 10 would give -11, which is clamped to 0.
      Point location = _compositionPoints[0].XY;
      location.Offset(0, -editTextBox.Height);
      location.Y -= 2;
      if (location.Y < 0) location.Y = 0;
      editTextBox.Location = location;
      editTextBox.Multiline = false;
      editTextBox.AcceptsReturn = false;
      editTextBox.ScrollBars = ScrollBars.Both;
      editTextBox.ImeMode = ImeMode.NoControl; // ime無効
      editTextBox.OnKeyDownEnter += new System.EventHandler(textBox_OnKeyDownEnter);
      editTextBox.OnKeyDownEscape += new System.EventHandler(textBox_OnKeyDownEscape);
      editTextBox.Leave += new System.EventHandler(textBox_Leave);
      editTextBox.AllowDrop = true;
      editTextBox.DragEnter += new DragEventHandler(textBox_DragEnter);
      editTextBox.DragDrop += new DragEventHandler(textBox_DragDrop);

      // With no subscriber the box is built and then dropped.
      if (OnEditId != null) OnEditId(this, editTextBox);
    }

    public override void OnEditTag_Click(Object sender, EventArgs e) {
      EndDragging();
      // Same steps as the ID editor, but bound to Tag and with a 300-wide box.
      CustomEditTextBox editTextBox = new CustomEditTextBox(Tag);
      editTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this, "Tag", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged)); // Add new binding

      editTextBox.Name = "tagTextBox";
      editTextBox.TabIndex = 0;
      editTextBox.Size = new Size(300, 19);
      Point location = _compositionPoints[0].XY;
      location.Offset(0, -editTextBox.Height);
      location.Y -= 2;
      if (location.Y < 0) location.Y = 0;
      editTextBox.Location = location;
      editTextBox.Multiline = false;
      editTextBox.AcceptsReturn = false;
      editTextBox.ScrollBars = ScrollBars.Both;
      editTextBox.ImeMode = ImeMode.NoControl; // ime無効
      editTextBox.OnKeyDownEnter += new System.EventHandler(textBox_OnKeyDownEnter);
      editTextBox.OnKeyDownEscape += new System.EventHandler(textBox_OnKeyDownEscape);
      editTextBox.Leave += new System.EventHandler(textBox_Leave);
      editTextBox.AllowDrop = true;
      editTextBox.DragEnter += new DragEventHandler(textBox_DragEnter);
      editTextBox.DragDrop += new DragEventHandler(textBox_DragDrop);

      if (OnEditTag != null) OnEditTag(this, editTextBox);
    }

    public override void OnEditMessage_Click(Object sender, EventArgs e) {
      EndDragging();
      // The message editor is a 300 by 200 multiline box that takes Enter as a new line. It is
      // placed 20 right and 20 below the first point, so the Y clamp only acts when that point
      // lies above -20.
      CustomEditTextBox editTextBox = new CustomEditTextBox(Message);
      editTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this, "Message", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged)); // Add new binding

      editTextBox.Name = "messageTextBox";
      editTextBox.TabIndex = 0;
      editTextBox.Size = new Size(300, 200);
      Point location = _compositionPoints[0].XY;
      location.Offset(20, 20);
      if (location.Y < 0) location.Y = 0;
      editTextBox.Location = location;
      editTextBox.Multiline = true;
      editTextBox.AcceptsReturn = true;
      editTextBox.ScrollBars = ScrollBars.Both;
      editTextBox.ImeMode = ImeMode.NoControl; // ime無効
      editTextBox.OnKeyDownEnter += new System.EventHandler(textBox_OnKeyDownEnter);
      editTextBox.OnKeyDownEscape += new System.EventHandler(textBox_OnKeyDownEscape);
      editTextBox.Leave += new System.EventHandler(textBox_Leave);
      editTextBox.AllowDrop = true;
      editTextBox.DragEnter += new DragEventHandler(textBox_DragEnter);
      editTextBox.DragDrop += new DragEventHandler(textBox_DragDrop);

      if (OnEditMessage != null) OnEditMessage(this, editTextBox);
    }

    protected override void OnPointDec_Click(Object sender, EventArgs e) {
      // The shape never drops below three points; with exactly three the click only redraws.
      if (3 < _compositionPoints.Count)
        RemoveLastPoint();
      this.Refresh();
    }

    [ReadOnly(false)]
    [Browsable(true)]
    [Description("曲線のテンションを指定します")]
    [DefaultValue((float)1.0)]
    [Category("情報")]
    public float Tension {
      get { return _tension; }
      set {
        // Negative values are ignored without error, and setting the current value skips the
        // redraw; in GDI+ a tension of 0 draws straight segments between points.
        if (0.0 <= value) {
          if (_tension != value) {
            _tension = value;
            Refresh();
          }
        }
      }
    }

    [Browsable(true)]
    [DefaultValue(true)]
    [Description("内部を塗りつぶすかどうか")]
    [Category("表示")]
    [ReadOnly(false)]
    public bool FillArea {
      get { return _fillArea; }
      set {
        if (_fillArea != value) {
          _fillArea = value;
          Refresh();
        }
      }
    }

    [ReadOnly(true)]
    [Category("情報")]
    [Description("描画領域です")]
    [Browsable(true)]
    public override Rectangle Bounds {
      get {
        // A hidden shape reports an empty rectangle. Otherwise the bounds are those of the curve
        // itself without pen width, with fractions cut off by Truncate.
        if (Visible == false) return new Rectangle(0, 0, 0, 0);

        using (GraphicsPath graphicsPath = this.GraphicsPath) {
          return Rectangle.Truncate(graphicsPath.GetBounds());
        }
      }
    }

    public override GraphicsPath GraphicsPath {
      get {
        GraphicsPath graphicsPath = new GraphicsPath();
        // Winding mode fills every part of a self-crossing loop, where alternate mode would leave
        // holes.
        graphicsPath.FillMode = FillMode.Winding;
        // Each call returns a new path that the caller has to dispose.
        graphicsPath.AddClosedCurve(_compositionPoints.Points, this.Tension);
        return graphicsPath;
      }
    }

    public override bool InGraphic(int iX, int iY) {
      if (Visible == false) return false;
      using (GraphicsPath graphicsPath = this.GraphicsPath) {
        // The hit area is the inside of the curve even when FillArea is false, so an unfilled
        // shape is still hit anywhere inside its outline.
        Region graphicsPathRegion = new Region(this.Bounds);
        graphicsPathRegion.Intersect(graphicsPath);
        if (graphicsPathRegion.IsVisible(new Point(iX, iY)))
          return true;
      }
      // When the shape is selected and its point handles are shown, a click on a handle counts as
      // a hit even outside the curve.
      if (this.Selected && _displayPointOnGraphics) {
        foreach (PointOnGraphics point in _compositionPoints) {
          if (point.InRange(new Point(iX, iY)) == true)
            return true;
        }
      }
      return false;
    }

    protected override void FillFigure(Graphics g) {
      // When filling is off, _beDrawnOnBoundsFillFigure is not updated and keeps its earlier
      // value.
      if (!_fillArea) return;  // 内部繋ぎを無効にする設定の場合は中抜き

      using (GraphicsPath graphicsPath = this.GraphicsPath) {
        using (System.Drawing.Brush brush = this.Brush) {
          g.FillPath(brush, graphicsPath);
          _beDrawnOnBoundsFillFigure = Rectangle.Truncate(graphicsPath.GetBounds());
        }
      }
    }

    protected override void DrawID(Graphics g) {
      if (null == ID || ID == "") return;  // IDを表示しない設定の場合はなにもしない

      StringFormat sf = new StringFormat();
      sf.Alignment = StringAlignment.Center;
      sf.LineAlignment = StringAlignment.Center;
      sf.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
      sf.Trimming = StringTrimming.EllipsisCharacter;

      // The label goes up and to the left of the frame. For a frame top-left of (3, 39) and text
      // 12 high, X is 3 - 10 = -7, which falls back to 3 + 5 = 8. Y is 39 - 10 - 12 = 17.
      SizeF sizef = g.MeasureString(ID, _idFont, new PointF(), sf);
      Point topLeft = Bounds.Location;
      topLeft.Offset(-(OutsideFrameWidth / 2), -(OutsideFrameWidth / 2));
      int wLeft, wTop;
      wLeft = topLeft.X - 10;
      if (wLeft < 0)
        wLeft = topLeft.X + 5;
      wTop = topLeft.Y - 10 - (int)sizef.Height;
      if (wTop < 0)
        wTop = topLeft.Y + 10;

      // The label rectangle is 3 larger than the measured text each way; its rounded-up size is
      // kept as the area the ID was drawn on.
      RectangleF rect = new RectangleF(new Point(wLeft, wTop), new SizeF((int)sizef.Width + 3f, (int)sizef.Height + 3f));
      GraphicsUtil.DrawString(g, rect, 1.5f, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, ID, _idFont, _insideFrameColor, _idColor, sf);

      _beDrawnOnBoundsID = Rectangle.Ceiling(rect);
    }

    protected override void DrawMessage(Graphics g) {
      if (null == Message || Message == "") return;  // Messageを表示しない設定の場合はなにもしない

      Point messagePosition;
      Rectangle bounds = Bounds;
      // The bounds are widened by the frame width around their centre: (10, 10, 100, 50) with
      // width 4 becomes (8, 8, 104, 54). The message then starts at (8, 62 + _messageMargin).
      bounds.Width += OutsideFrameWidth;
      bounds.Height += OutsideFrameWidth;
      bounds.X -= OutsideFrameWidth / 2;
      bounds.Y -= OutsideFrameWidth / 2;

      messagePosition = new Point(bounds.Left, bounds.Bottom + _messageMargin);

      StringFormat sf = new StringFormat();

      SizeF sizef = g.MeasureString(Message, MessageFont);
      RectangleF rect = new RectangleF(messagePosition, sizef);
      using (SolidBrush messageBrush = new SolidBrush(_messageColor)) {
        g.DrawString(Message, MessageFont, messageBrush, rect, sf);
      }

      _beDrawnOnBoundsMessage = Rectangle.Ceiling(rect);
    }

    protected override void DrawFigure(Graphics g) {
      using (GraphicsPath graphicsPath = this.GraphicsPath) {
        // 描画
        using (Pen pen = this.Pen) {
          // With a pen width of 0 no outline is drawn, but the fill and the selection polygon
          // still are.
          if (0 < pen.Width)  // 線幅が0の時は枠線不表示
            g.DrawPath(pen, graphicsPath);

          // 選択状態なら四角を書く
          if (this.Selected) {
            // When selected, a dashed polygon joins the raw control points the curve is fitted
            // through.
            using (Pen pen2 = new Pen(Color.Black)) {
              pen2.DashStyle = DashStyle.Dash;
              pen2.Width = (float)1.0;
              g.DrawPolygon(pen2, _compositionPoints.Points);
            }
          }
          // The recorded bounds come from Bounds, so they leave out the pen width.
          _beDrawnOnBoundsFigure = Bounds;
        }
      }
    }

    // 代入
    public void Assign(GraphicsClosedCurve target) {
      // Copies this shape's state into target, adding the fill flag and tension to what the base
      // copies.
      base.Assign(target);
      target._fillArea = this._fillArea;
      target._tension = this._tension;
    }

    // 複製したものを返す
    public override Object Clone() {
      // The three placeholder points only satisfy the constructor; Assign then writes this shape's
      // state into the new object.
      GraphicsClosedCurve drawObject = new GraphicsClosedCurve(new Point[3] { new Point(0, 0), new Point(0, 0), new Point(0, 0) });
      this.Assign(drawObject);
      return drawObject;
    }
  }
}
