/*
 * Draws a fixed, dashed-frame label for one relationship between two souls. It stacks up to three
 * text blocks downward from Location: "A -> B" built from the two IDs, the relationship type and
 * power coloured by type, and an optional message. Each block method works in two modes. With
 * width 0 it only measures against _maxWidth and records its rectangle, and with a non-zero width
 * it also paints at the shape's Width. CalcBeDrawnOnBounds runs the measuring pass on a 1×1 bitmap
 * and then resizes the shape to enclose the recorded rectangles. BeDrawnOn resets the rectangles
 * and runs the painting pass. Each block takes its top from the rectangles recorded by the blocks
 * before it, so they must run in the order ID, attribute, message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// 業務魂リレーションシップを表すクラス
	/// </summary>
	public class BusinessSoulMateInfo : GraphicsRectangle
	{

        /// <summary>
        /// 業務魂リレーションシップ
        /// </summary>
        protected SoulMate _soulMate;

        /// <summary>
        /// 図形が属性を表示する範囲
        /// </summary>
        protected Rectangle _beDrawnOnBoundsSoulMateAttribute;
        /// <summary>
        /// 図形がメッセージを表示する範囲
        /// </summary>
        protected Rectangle _beDrawnOnBoundsSoulMateMessage;

        /// <summary>
        /// 関係属性を表示するかどうか
        /// </summary>
        protected bool _displaySoulMateAttribute = true;
        /// <summary>
        /// メモを表示するかどうか
        /// </summary>
        protected bool _displaySoulMateMessage = true;

        /// <summary>
        /// 幅の最大値
        /// </summary>
        protected int _maxWidth = 200;
        /// <summary>
        /// 高さの最大値
        /// </summary>
        protected int _maxHeight = 300;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="location">図形の左角</param>
        /// <param name="width">図形の幅(ピクセル)</param>
        /// <param name="height">図形の高さ(ピクセル)</param>
        /// <param name="soul">業務魂</param>
		/// <param name="soulMate">業務魂リレーションシップ</param>
        public BusinessSoulMateInfo(Point location, int width, int height, SoulOfGraphics soul, SoulMate soulMate)
            : base(location, width, height)
        {
            // _soul is a base-class field. The shape keeps references to both the soul and the
            // relationship, and each block method returns early if either one is null.
            _soul = soul;
            _soulMate = soulMate;
            // Initialize runs after the base constructor has finished, so the settings below
            // replace whatever the base set.
            Initialize();
        }
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="parent">親図形</param>
		/// <param name="location">図形の左角</param>
        /// <param name="width">図形の幅(ピクセル)</param>
        /// <param name="height">図形の高さ(ピクセル)</param>
        /// <param name="soul">業務魂</param>
        /// <param name="soulMate">業務魂リレーションシップ</param>
        public BusinessSoulMateInfo(IIncludeChildGraphics parent, Point location, int width, int height, SoulOfGraphics soul, SoulMate soulMate)
            : base(parent, location, width, height)
		{
            // Same setup as the other constructor, with the parent shape passed to the base
            // constructor.
            _soul = soul;
            _soulMate = soulMate;
            Initialize();
		}
	
        /// <summary>
        /// 初期化処理を行う
        /// </summary>
        private void Initialize()
        {
            // The label shows no mark, has square corners and a dashed frame, cannot be dragged by
            // its sides, and cannot be moved.
            this.DisplayMark = false;
            this.CornerRadius = 0;
            this.OutsideFrameDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.CanDragFourSide = false;
            this.MovingStyle = MovingStyle.CAN_NOT_MOVE;

            // 業務魂リレーションシップ情報を設定します
            this.DisplaySoulMateCount = false;
            // The ID and attribute blocks both use IDFont at size 11, and the message block uses
            // MessageFont at size 9.
            this.DisplayPointOnGraphics = false;
            this.IDFont = GraphicsUtil.MakeFont("MS UI Gothic", 11, false, false, false, false);
            this.MessageFont = GraphicsUtil.MakeFont("MS UI Gothic", 9, false, false, false, false);
        }

#region 親クラスの操作

        /// <summary>
        /// コンテキストメニューを作成する
        /// </summary>
        protected override void CreateContextMenuStrip()
        {
        }

        /// <summary>
        /// 自分のコンテキストメニューの各アイテムの使用可能、不可能を制御する
        /// </summary>
        protected override void ControlContextMenu()
        {
        }

#endregion

#region 業務魂リレーションシップ情報

        /// <summary>
        /// 業務魂リレーションシップ
        /// </summary>
        public SoulMate SoulMate
        {
            // The relationship is read-only after construction.
            get { return _soulMate; }
        }

        /// <summary>
        /// 図形を描写する範囲を返す
        /// </summary>
        public override Rectangle BoundsBeDrawnOn
        {
            get
            {
                // When visible, each read reruns the layout through CalcBeDrawnOnBounds, which
                // also rewrites Width and Height. Reading this property therefore changes the
                // shape's size.
                if (Visible)
                {
                    CalcBeDrawnOnBounds();
                    // The result is the union of the base bounds with the two relationship
                    // rectangles that the layout pass just recorded.
                    return GraphicsUtil.GetBounds(new Rectangle[] { base.BoundsBeDrawnOn, this._beDrawnOnBoundsSoulMateAttribute, this._beDrawnOnBoundsSoulMateMessage });
                }
                else
                {
                    // A hidden shape reports an empty rectangle.
                    return new Rectangle(0, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// 文字列を描写する
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="width">実値で描写する場合は０、折り返したい場合はその幅</param>
        protected void DrawID(Graphics g, int width)
        {
            // 対象が無い場合は処理しない
            if (_soul == null)
            {
                return;
            }
            if (_soulMate == null)
            {
                return;
            }
            // 文字列を作成する
            string str = string.IsNullOrEmpty(_soul.ID) ? "N/A" : _soul.ID;
            // The text is the soul's ID, " -> ", then the related soul's ID, with "N/A" for an
            // empty ID, for example "S01 -> N/A".
            str += " -> " + (string.IsNullOrEmpty(_soulMate.Soul.ID) ? "N/A" : _soulMate.Soul.ID);

            // 下に追加する
            Rectangle GoDown = GraphicsUtil.GetBounds(new Rectangle[] { });
            Point drawPoint = Location;
            // The block moves below earlier blocks only when they produced a non-empty rectangle;
            // otherwise it starts at Location. The ID block passes an empty array, so nothing sits
            // above it.
            if (GoDown.Equals(default(Rectangle)) == false)
            {
                drawPoint.Y = GoDown.Bottom;
            }

            // 文字列を描写する
            int drawWidth = 0;
            // In measure mode the text may wrap at _maxWidth - 6 = 194 pixels. In paint mode it
            // wraps at the shape's Width - 6. The 6 pixels are added back to the rectangle below.
            if (width == 0)
            {
                drawWidth = _maxWidth - 6;
            }
            else
            {
                drawWidth = Width - 6;
            }
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Near;
            strFormat.LineAlignment = StringAlignment.Near;
            // LineLimit shows only complete lines and the trimming adds an ellipsis, so text
            // taller than _maxHeight (300) is cut off.
            strFormat.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
            strFormat.Trimming = StringTrimming.EllipsisCharacter;
            int chars = 0;
            int chars_line = 0;
            SizeF max = new SizeF(drawWidth, _maxHeight);
            // MeasureString returns the size of the wrapped text within the limits of max.
            SizeF calc = g.MeasureString(str, IDFont, max, strFormat, out chars, out chars_line);
            RectangleF draw;
            if (width == 0)
            {
                // Measure mode records the text's own width plus 6 and draws nothing. For example,
                // text measured at 120×15 gives a 126×21 rectangle.
                draw = new RectangleF(drawPoint, new SizeF(calc.Width + 6, calc.Height + 6));
            }
            else
            {
                // Paint mode uses the full drawing width, so all blocks line up. It paints black
                // text on white inside a dotted frame.
                draw = new RectangleF(drawPoint, new SizeF(drawWidth + 6, calc.Height + 6));
                GraphicsUtil.DrawString(g, draw, 3, DrawOutsideFrameType.RECTANGLE, 0, System.Drawing.Drawing2D.DashStyle.Dot, 1,
                                        str, IDFont, Color.White, Color.Black, strFormat);
            }

            // 描写範囲を保存する
            _beDrawnOnBoundsID = Rectangle.Ceiling(draw);
        }

        /// <summary>
        /// 属性を描写する
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="width">実値で描写する場合は０、折り返したい場合はその幅</param>
        private void DrawSoulMateAttribute(Graphics g, int width)
        {
            // 対象が無い場合は処理しない
            if (_soul == null)
            {
                return;
            }
            if (_soulMate == null)
            {
                return;
            }

            // 文字列を作成する
            KeyValuePairOfSoulMateTypeList selectionList = new KeyValuePairOfSoulMateTypeList();
            // The list turns the relationship type into its display text, and the power is
            // appended after a space.
            string str = selectionList.GetKeyString(_soulMate.SoulMateType) + " " + _soulMate.Power;
            Color color = Color.Black;
            // The text colour is blue for cooperation, red for opposition, and black otherwise,
            // including for any other type value.
            switch (_soulMate.SoulMateType)
            {
                case SoulMateTypes.COOPERATION:
                    color = Color.Blue;
                    break;
                case SoulMateTypes.OPPOSITION:
                    color = Color.Red;
                    break;
                case SoulMateTypes.OTHERS:
                    color = Color.Black;
                    break;
            }

            // 下に追加する
            Rectangle GoDown = GraphicsUtil.GetBounds(new Rectangle[] { this._beDrawnOnBoundsID });
            Point drawPoint = Location;
            if (GoDown.Equals(default(Rectangle)) == false)
            {
                drawPoint.Y = GoDown.Bottom;
            }

            // 文字列を描写する
            int drawWidth = 0;
            if (width == 0)
            {
                drawWidth = _maxWidth - 6;
            }
            else
            {
                drawWidth = Width - 6;
            }
            StringFormat strFormat = new StringFormat();
            // Unlike the other two blocks, this text is centred horizontally.
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Near;
            strFormat.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
            strFormat.Trimming = StringTrimming.EllipsisCharacter;
            int chars = 0;
            int chars_line = 0;
            SizeF max = new SizeF(drawWidth, _maxHeight);
            // The attribute text is measured with IDFont, the same font it is painted with.
            SizeF calc = g.MeasureString(str, IDFont, max, strFormat, out chars, out chars_line);
            RectangleF draw;
            if (width == 0)
            {
                draw = new RectangleF(drawPoint, new SizeF(calc.Width + 6, calc.Height + 6));
            }
            else
            {
                draw = new RectangleF(drawPoint, new SizeF(drawWidth + 6, calc.Height + 6));
                // Paint mode uses an OldLace background and the type colour for the text.
                GraphicsUtil.DrawString(g, draw, 3, DrawOutsideFrameType.RECTANGLE, 0, System.Drawing.Drawing2D.DashStyle.Dot, 1,
                                        str, IDFont, Color.OldLace, color, strFormat);
            }

            // 描写範囲を保存する
            _beDrawnOnBoundsSoulMateAttribute = Rectangle.Ceiling(draw);
        }

        /// <summary>
        /// メッセージを描写する
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="width">実値で描写する場合は０、折り返したい場合はその幅</param>
        private void DrawSoulMateMessage(Graphics g, int width)
        {
            // 対象が無い場合は処理しない
            if (_soul == null)
            {
                return;
            }
            if (_soulMate == null)
            {
                return;
            }
            // An empty message records no rectangle, so the shape's size then covers only the ID
            // and attribute blocks.
            if (string.IsNullOrEmpty(_soulMate.Message))
            {
                return;
            }

            // 文字列を作成する
            string str = _soulMate.Message;

            // 下に追加する
            Rectangle GoDown = GraphicsUtil.GetBounds(new Rectangle[] { this._beDrawnOnBoundsID, this._beDrawnOnBoundsSoulMateAttribute });
            Point drawPoint = Location;
            if (GoDown.Equals(default(Rectangle)) == false)
            {
                drawPoint.Y = GoDown.Bottom;
            }

            // 文字列を描写する
            int drawWidth = 0;
            if (width == 0)
            {
                drawWidth = _maxWidth - 6;
            }
            else
            {
                drawWidth = Width - 6;
            }
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Near;
            strFormat.LineAlignment = StringAlignment.Near;
            strFormat.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
            strFormat.Trimming = StringTrimming.EllipsisCharacter;
            int chars = 0;
            int chars_line = 0;
            SizeF max = new SizeF(drawWidth, _maxHeight);
            // The message is measured and painted with the smaller MessageFont.
            SizeF calc = g.MeasureString(str, MessageFont, max, strFormat, out chars, out chars_line);
            RectangleF draw;
            if (width == 0)
            {
                draw = new RectangleF(drawPoint, new SizeF(calc.Width + 6, calc.Height + 6));
            }
            else
            {
                draw = new RectangleF(drawPoint, new SizeF(drawWidth + 6, calc.Height + 6));
                GraphicsUtil.DrawString(g, draw, 3, DrawOutsideFrameType.RECTANGLE, 0, System.Drawing.Drawing2D.DashStyle.Dot, 1,
                                        str, MessageFont, Color.OldLace, Color.Black, strFormat);
            }

            // 描写範囲を保存する
            _beDrawnOnBoundsSoulMateMessage = Rectangle.Ceiling(draw);
        }

        /// <summary>
        /// 図形を描写する範囲を算出する
        /// </summary>
        public override void CalcBeDrawnOnBounds()
        {
            // The 1×1 bitmap only supplies a Graphics for measuring; anything drawn into it is
            // discarded with it.
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Every recorded rectangle is cleared first, so blocks that are switched off or
                // skip early leave no stale area behind.
                _beDrawnOnBoundsFillFigure = new Rectangle();
                _beDrawnOnBoundsChildGraphicsFigure = new Rectangle();
                _beDrawnOnBoundsFigure = new Rectangle();
                _beDrawnOnBoundsMessage = new Rectangle();
                _beDrawnOnBoundsDisplayBoundsCanMove = new Rectangle();
                _beDrawnOnBoundsDisplayInformation = new Rectangle();
                _beDrawnOnBoundsParentCount = new Rectangle();
                _beDrawnOnBoundsChildCount = new Rectangle();
                _beDrawnOnBoundsSoulCount = new Rectangle();
                _beDrawnOnBoundsSoulMateCount = new Rectangle();
                _beDrawnOnBoundsSoulMateLink = new Rectangle();
                _beDrawnOnBoundsMark = new Rectangle();
                _beDrawnOnBoundsID = new Rectangle();
                _beDrawnOnBoundsPriority = new Rectangle();
                _beDrawnOnBoundsCompositionPoints = new Rectangle();
                _beDrawnOnBoundsAttributes = new Rectangle();
                _beDrawnOnBoundsCustom = new Rectangle();
                _beDrawnOnBoundsSoulMateAttribute = new Rectangle();
                _beDrawnOnBoundsSoulMateMessage = new Rectangle();

                // 表示しない設定になっていたら処理しません
                if (Visible == false)
                {
                    // A hidden shape returns with all rectangles empty and its Width and Height
                    // unchanged.
                    return;
                }

                // 図形を決定する
                if (this._displayID)
                {
                    // Passing 0 selects measure mode, so each block records its natural width,
                    // capped by _maxWidth.
                    DrawID(g, 0);
                }
                if (this._displaySoulMateAttribute)
                {
                    DrawSoulMateAttribute(g, 0);
                }
                if (this._displaySoulMateMessage)
                {
                    DrawSoulMateMessage(g, 0);
                }

                // 一回り大きく見えるようにする
                Rectangle boundsAll = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsID, _beDrawnOnBoundsSoulMateAttribute, _beDrawnOnBoundsSoulMateMessage });
                // The size reaches from Location to the union's far edges. For example, with
                // Location (100, 50), right edge 230 and bottom 110, the shape becomes 130 by 60.
                // The widest block sets the width.
                Width = boundsAll.Right - Location.X;
                Height = boundsAll.Bottom - Location.Y;

                // 図形を決定する
                DrawFigure(g);

                // オプションがTrueだったら移動可能な範囲を表示する
                if (Selected && _displayBoundsCanMove)
                {
                    // The movable-range display is drawn only while the shape is selected and the
                    // option is on.
                    DrawDisplayBoundsCanMove(g);
                }

                if (_displayInformation)
                {
                    DrawDisplayInformation(g);
                }

                DrawCustom(g);

                if (_displayPointOnGraphics)
                {
                    DrawCompositionPoints(g);
                }
            }
        }

        /// <summary>
        /// 図形情報を描写する
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="depth">親図形の深さ、オブジェクトを重ねた時に深い方が上に行く。一番深い所は0。これを利用して座標を調整してください</param>
        public override void BeDrawnOn(Graphics g, ref int depth)
        {
            // The rectangles are cleared again because each block reads the rectangles above it.
            // Without this reset, a block switched off since the last pass would still push the
            // later blocks down.
            _beDrawnOnBoundsFillFigure = new Rectangle();
            _beDrawnOnBoundsChildGraphicsFigure = new Rectangle();
            _beDrawnOnBoundsFigure = new Rectangle();
            _beDrawnOnBoundsMessage = new Rectangle();
            _beDrawnOnBoundsDisplayBoundsCanMove = new Rectangle();
            _beDrawnOnBoundsDisplayInformation = new Rectangle();
            _beDrawnOnBoundsParentCount = new Rectangle();
            _beDrawnOnBoundsChildCount = new Rectangle();
            _beDrawnOnBoundsSoulCount = new Rectangle();
            _beDrawnOnBoundsSoulMateCount = new Rectangle();
            _beDrawnOnBoundsSoulMateLink = new Rectangle();
            _beDrawnOnBoundsMark = new Rectangle();
            _beDrawnOnBoundsID = new Rectangle();
            _beDrawnOnBoundsPriority = new Rectangle();
            _beDrawnOnBoundsCompositionPoints = new Rectangle();
            _beDrawnOnBoundsAttributes = new Rectangle();
            _beDrawnOnBoundsCustom = new Rectangle();
            _beDrawnOnBoundsSoulMateAttribute = new Rectangle();
            _beDrawnOnBoundsSoulMateMessage = new Rectangle();

            // 表示しない設定になっていたら処理しません
            if (Visible == false)
            {
                // A hidden shape paints nothing and leaves all rectangles empty.
                return;
            }

            // 内部を塗りつぶす
            FillFigure(g);
            if (this._displayID)
            {
                // Passing Width selects paint mode using the size from the last layout pass. If
                // Width is 0, the blocks only measure and nothing is painted.
                DrawID(g, Width);
            }
            if (this._displaySoulMateAttribute)
            {
                DrawSoulMateAttribute(g, Width);
            }
            if (this._displaySoulMateMessage)
            {
                DrawSoulMateMessage(g, Width);
            }

            // 図形を決定する
            DrawFigure(g);

            // オプションがTrueだったら移動可能な範囲を表示する
            if (Selected && _displayBoundsCanMove)
            {
                DrawDisplayBoundsCanMove(g);
            }

            // 情報を表示する
            if (_displayInformation)
            {
                DrawDisplayInformation(g);
            }

            // 部品の名称を表す
            DrawCustom(g);

            // 構成点を表す
            if (_displayPointOnGraphics)
            {
                DrawCompositionPoints(g);
            }
        }

#endregion

	}
}
