using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace SoulLinkMap
{
 [Serializable]
 public class GraphicsEllipse : GraphicsRectangle
 {
  /// <summary>
  /// å‘¤Æ½¬‚ðì¬‚µA‚Ü‚½‚Í‘€ìˆ—‚·‚é‚½‚ß‚É Graphics ƒIƒuƒWƒFƒNƒg‚ð‰Šú‰»‚µ‚Ü‚·B
  /// </summary>
  public GraphicsEllipse(Point location, int width, int height)
   : base(location, width, height)
  {
  }

  /// <summary>
  /// å‘¤Æ½¬‚ðì¬‚µA‚Ü‚½‚Í‘€ìˆ—‚·‚é‚½‚ß‚É Graphics ƒIƒuƒWƒFƒNƒg‚ð‰Šú‰»‚µ‚Ü‚·B
  /// </summary>
  public GraphicsEllipse(IIncludeChildGraphics parent, Point location, int width, int height)
   : base(parent, location, width, height)
  {
  }

  public GraphicsEllipse()
  {
  }

  /// <summary>
  /// Deserialization calls this constructor.
  /// </summary>
  protected GraphicsEllipse(SerializationInfo info, StreamingContext context)
   : base(info, context)
  {
  }

  /// <summary>
  /// Gets an <see cref="System.Drawing.Drawing2D.GraphicsPath"/> object representing an Ellipse.
  /// </summary>
  public override System.Drawing.Drawing2D.GraphicsPath GraphicsPath
  {
   get
   {
    // Each read builds a new path, which the caller must dispose.
    System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
    var local = this.Location;
    graphicsPath.AddEllipse(local.X, local.Y, this.Width, this.Height);
    return graphicsPath;
   }
  }

  /// <summary>
  /// Draws the annotation associated with the graphics.
  /// </summary>
  protected override void DrawMessage(Graphics g)
  {
   if (string.IsNullOrEmpty(this.Message))
   {
    return;
   }
   
   // ‚à¤‚«‚â‚­‚Ä‚«‚Æ[‚¤‚É‘‚­[
   Point loc;
   // The bounds are widened by the outer frame so the caption starts below the frame, not the
   // ellipse. With Y=10, Height=40 and frame 6, Y becomes 7 and Bottom becomes 53. An odd frame
   // width shifts by one pixel less than half, because of integer division.
   var bounds = this.Bounds;
   bounds.Width += this.OutsideFrameWidth;
   bounds.Height += this.OutsideFrameWidth;
   bounds.X -= this.OutsideFrameWidth / 2;
   bounds.Y -= this.OutsideFrameWidth / 2;
   loc = new System.Drawing.Point(bounds.Left, bounds.Bottom + _messageMargin);

   // Create string formatting options.
   StringFormat sf = new StringFormat();

   // Measure string.
   var size = g.MeasureString(this.Message, this.MessageFont);

   // Draw the text onto the image.
   using (var brush = new SolidBrush(_messageColor))
   {
    Rectangle rec = Rectangle.Ceiling(new RectangleF(loc, size));
    g.DrawString(this.Message, this.MessageFont, brush, new RectangleF(loc, size), sf);

    // Keeps the caption's drawn area, rounded up to whole pixels. An empty message returns early
    // and leaves the previous value.
    _beDrawnOnBoundsMessage = rec;
   }
  }



  /// <summary>
  /// <seealso cref="GraphicsEllipse"/> ‚ÌŠeƒvƒƒpƒeƒB‚ÉŠÖ‚·‚éî•ñ‚ð‘¼‚Ìƒnƒ“ƒhƒ‹‚ÌŒ»İ‚Ìİ’è‚ÉƒRƒs[‚µ‚Ü‚·B
  /// </summary>
  /// <param name="target"><see cref="GraphicsEllipse"/> ‚ÌŠeƒvƒƒpƒeƒB‚ÉŠÖ‚·‚éî•ñ‚ðƒRƒs[æ‚Ìƒnƒ“ƒhƒ‹‚Ì<see cref="GraphicsEllipse"/></param>
  public void Assign(GraphicsEllipse target)
  {
   base.Assign(target);
  }

  override public Object Clone()
  {
   // A zero-sized ellipse is created, then Assign fills it from this instance.
   GraphicsEllipse item = new GraphicsEllipse(new Point(0, 0), 0, 0);
   Assign(item);
   return item;
  }


 }
}
