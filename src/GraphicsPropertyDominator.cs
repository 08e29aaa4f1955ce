/*
 * Exposes a graphics element's state as labelled read-only accessors, each a method that takes the
 * owning element and returns one of its values. Every accessor carries DisplayName, Description
 * and Category attributes built from the label constants at the top, so changing a constant
 * changes both the shown label and its group. Nothing is cached: each call reads the owner again,
 * and a null owner throws NullReferenceException. The two nested classes only hold the instance
 * passed to their constructors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SoulLinkMap
{
	#region GraphicsのPropertyを拡張したクラス
	/// <summary>
	/// Graphicsのプロパティを制御するクラス
	/// </summary>
	public class GraphicsPropertyDominator
	{
		#region 定数
		// コードのプロパティ
		private const string _CONTENTS_ID               = "ID";
		private const string _CONTENTS_TAG              = "Tag";
		/// <summary>
		/// These are display text, not keys, and each one also names a category, so two equal
		/// constants would merge their accessors into one group.
		/// </summary>
		private const string _CONTENTS_CREATE_DATE_TIME = "生成日";
		private const string _CONTENTS_SIDE_X           = "幅";
		private const string _CONTENTS_SIDE_Y           = "高さ";
		private const string _CONTENTS_POSITION_X       = "位置X";
		private const string _CONTENTS_POSITION_Y       = "位置Y";
		private const string _CONTENTS_COLOR            = "表示色";

		// 表示のプロパティ
		private const string _DISPLAY_ID		  = "IDの表示";
		private const string _DISPLAY_MARK        = "マークの表示";
		private const string _DISPLAY_PRIORITY    = "優先度表示";
		private const string _DISPLAY_INFOMATION  = "情報表示";
		private const string _DISPLAY_POINT       = "OnGraphical表示";
		/// <summary>
		/// Backs DisplayMovingRange, which reads the DisplayBoundsCanMove flag of the owner.
		/// </summary>
		private const string _DISPLAY_MOVING_RANGE = "移動範囲表示";
		private const string _DISPLAY_ATTRIBUTES   = "アトリビュート表示";

		// 要素のプロパティ
		private const string _ELEMENT_PRIORITY    = "優先度";
		private const string _ELEMENT_ENABLED     = "機能";
		private const string _ELEMENT_VISIBLE     = "表示";
		private const string _ELEMENT_ON_LOCK     = "ロック";
		private const string _ELEMENT_SELECTED    = "選択状態";
		private const string _ELEMENT_SELECTED_TOP = "常に前に表示する";
		/// <summary>
		/// Used by the MovingStyle accessor, which returns FREE, VERTICAL, HORIZONTAL or
		/// CAN_NOT_MOVE.
		/// </summary>
		private const string _ELEMENT_MOVING_SPEED = "移動速度";

		// マークのプロパティ
		private const string _MARK_TYPE     = "マーク種別";
		private const string _MARK_COLOR    = "マーク色";
		private const string _MARK_RANGE    = "マークサイズ";

		// ImageSizeMode
		private const string _IMAGESIZEMODE		= "ImageSizeMode";
		/// <summary>
		/// Used only as a display name; DisplayImage is filed under the _IMAGESIZEMODE category, so
		/// both image settings appear in one group.
		/// </summary>
		private const string _DISPLAYIMAGE		= "画像表示";

		// IDの文字フォント
		private const string _ID_FONT = "文字フォント";
		private const string _ID_COLOR = "文字色";
		#endregion

		#region プロパティ関連
		/// <summary>
		/// Circleクラスのプロパティ
		/// </summary>
		public class CircleProperty
		{
			/// <summary>
			/// Typed Object although the constructor accepts only a Circle, so reading it back as a
			/// Circle needs a cast.
			/// </summary>
			Object parentCircle;
			/// <summary>
			/// Circleのプロパティをコントロールする際に必要な引数。
			/// この引数にはoriginalのインスタンスが入る
			/// </summary>
			/// <param name="parentCircle">Circleクラスのインスタンス</param>
			public CircleProperty(Circle parentCircle)
			{
				this.parentCircle = parentCircle;
			}
		}

		/// <summary>
		/// PointListクラスのプロパティ
		/// </summary>
		public class PointListProperty
		{
			/// <summary>
			/// Follows the same pattern as CircleProperty: an Object field filled from a
			/// PointOnGraphicsList argument.
			/// </summary>
			Object parentPointList;
			/// <summary>
			/// PointListのプロパティをコントロールする際に必要な引数。
			/// この引数にはoriginalのインスタンスが入る
			/// </summary>
			/// <param name="parentPointList">PointOnGraphicsListクラスのインスタンス</param>
			public PointListProperty(PointOnGraphicsList parentPointList)
			{
				this.parentPointList = parentPointList;
			}
		}

		#endregion

		#region PropertyのContent部分に表示されるDisplayName-Attribute
		#region コード系のプロパティ

		#region ID
		/// <summary>
		/// DisplayName and Category use the same constant, so each accessor forms its own one-entry
		/// category; this pairing repeats below, except for DisplayImage.
		/// </summary>
		[DisplayName( _CONTENTS_ID ),Description("グラフィックスのID"),Category(_CONTENTS_ID)]
		public string ID( IGraphicsBase owner) { return owner.ID; }
		#endregion
		#region Tag
		[DisplayName( _CONTENTS_TAG ),Description("グラフィックスのTag"),Category(_CONTENTS_TAG)]
		public string Tag( IGraphicsBase owner) { return owner.Tag; }
		#endregion
		#region CreateDateTime
		[DisplayName(_CONTENTS_CREATE_DATE_TIME), Description("グラフィックスが生成された時間"), Category(_CONTENTS_CREATE_DATE_TIME)]
		public string CreateDateTime(IGraphicsBase owner) { return owner.CreateDateTime; }
		#endregion

		#region Width
		/// <summary>
		/// Width and Height come from Bounds, not BoundsBeDrawnOn, so any extra drawn area is not
		/// counted.
		/// </summary>
		[DisplayName( _CONTENTS_SIDE_X ),Description("外枠X"),Category(_CONTENTS_SIDE_X)]
		public int Width( IGraphicsBase owner) { return owner.Bounds.Width; }
		#endregion
		#region Height
		[DisplayName( _CONTENTS_SIDE_Y ),Description("外枠Y"),Category(_CONTENTS_SIDE_Y)]
		public int Height( IGraphicsBase owner) { return owner.Bounds.Height; }
		#endregion

		#region PositionX
		/// <summary>
		/// Position is the top-left corner of Bounds, not the centre of gravity: for Bounds (10,
		/// 20, 100, 50), PositionX gives 10, PositionY 20, Width 100 and Height 50.
		/// </summary>
		[DisplayName( _CONTENTS_POSITION_X ),Description("現在値X"),Category(_CONTENTS_POSITION_X)]
		public int PositionX( IGraphicsBase owner) { return owner.Bounds.X; }
		#endregion
		#region PositionY
		[DisplayName( _CONTENTS_POSITION_Y ),Description("現在値Y"),Category(_CONTENTS_POSITION_Y)]
		public int PositionY( IGraphicsBase owner) { return owner.Bounds.Y; }
		#endregion
		#endregion

		#region 表示系のプロパティは、Getterのみ
		#region DisplayID
		[DisplayName( _DISPLAY_ID ), Description("タグの表示"),Category(_DISPLAY_ID)]
		public bool DisplayID(IGraphicsBase owner) { return owner.DisplayID; }
		#endregion
		#region DisplayMark
		[DisplayName( _DISPLAY_MARK ),Description("マークの表示"),Category(_DISPLAY_MARK)]
		public bool DisplayMark(IGraphicsBase owner) { return owner.DisplayMark; }
		#endregion
		#region DisplayPriority
		[DisplayName( _DISPLAY_PRIORITY ),Description("優先順位の表示"),Category(_DISPLAY_PRIORITY)]
		public bool DisplayPriority(IGraphicsBase owner) { return owner.DisplayPriority; }
		#endregion
		#region DisplayInfomation
		[DisplayName( _DISPLAY_INFOMATION ),Description("タグに記述されたID、ファイル、URLなどの参照先の認識結果を表示"),Category(_DISPLAY_INFOMATION)]
		public bool DisplayInfomation(IGraphicsBase owner) { return owner.DisplayInfomation; }
		#endregion

		#region DisplayPoint
		/// <summary>
		/// Reads DisplayPointOnGraphics; the accessor has a shorter name than the interface
		/// property it reads.
		/// </summary>
		[DisplayName( _DISPLAY_POINT ),Description("構成ポイント情報の表示"),Category(_DISPLAY_POINT)]
		public bool DisplayPoint(IGraphicsBase owner) { return owner.DisplayPointOnGraphics; }
		#endregion

        #region DisplayAttributes
		[DisplayName( _DISPLAY_ATTRIBUTES ),Description("アトリビュートの表示"),Category(_DISPLAY_ATTRIBUTES)]
		public bool DisplayAttributes( IGraphicsBase owner) { return owner.DisplayAttributes; }
		#endregion

		#region DisplayMovingRange
		[DisplayName(_DISPLAY_MOVING_RANGE), Description("移動可能範囲の表示"), Category(_DISPLAY_MOVING_RANGE)]
		public bool DisplayMovingRange(IGraphicsBase owner) { return owner.DisplayBoundsCanMove; }
		#endregion
		#endregion

		#region 要素系のプロパティ

		#region Priority
		/// <summary>
		/// Returns only the current Priority; PreviousPriority, which undo uses, has no accessor
		/// here.
		/// </summary>
		[DisplayName( _ELEMENT_PRIORITY ),Description("高いほど手前に表示"),Category(_ELEMENT_PRIORITY)]
		public int Priority(IGraphicsBase owner) { return owner.Priority; }
		#endregion
		#region Enabled
		[DisplayName( _ELEMENT_ENABLED ),Description("値がTrueの時、Graphicが動く。無効にした時、最初の状態に戻す"),Category(_ELEMENT_ENABLED)]
		public bool Enabled( IGraphicsBase owner) { return owner.Enabled; }
		#endregion
		#region Visible
		[DisplayName( _ELEMENT_VISIBLE ),Description("(一時的に)表示しないようにする時に使用。"),Category(_ELEMENT_VISIBLE)]
		public bool Visible(IGraphicsBase owner) { return owner.Visible; }
		#endregion
		#region OnLocked
		/// <summary>
		/// Named OnLocked but reads Locked, the flag that stops the element from reacting to the
		/// mouse.
		/// </summary>
		[DisplayName( _ELEMENT_ON_LOCK ),Description("選択しないようにする時に使用。"),Category(_ELEMENT_ON_LOCK)]
		public bool OnLocked(IGraphicsBase owner) { return owner.Locked; }
		#endregion

		#region Selected
		[DisplayName( _ELEMENT_SELECTED ),Description("選択された時にTrue。選択状態を監視する時に使用。"),Category(_ELEMENT_SELECTED)]
		public bool Selected(IGraphicsBase owner) { return owner.Selected; }
		#endregion

        #region SelectedTop
		[DisplayName( _ELEMENT_SELECTED_TOP ), Description("選択された時に表示を変更する場合Trueとしておく。"),Category(_ELEMENT_SELECTED_TOP)]
		public bool SelectedTop( IGraphicsBase owner) { return owner.SelectedTop;}
		#endregion

		#region MovingSpeed
		[DisplayName( _ELEMENT_MOVING_SPEED ),Description("動きの速さの設定"),Category(_ELEMENT_MOVING_SPEED)]
		public MovingStyle MovingStyle( IGraphicsBase owner) { return owner.MovingStyle; }
		#endregion
		#endregion

		#region マーク系のプロパティ

		#region MarkType
		/// <summary>
		/// The three mark accessors read MarkType, MarkColor and MarkRange; whether a mark is shown
		/// is read separately through DisplayMark.
		/// </summary>
		[DisplayName( _MARK_TYPE ),Description("マークの種別セット"),Category(_MARK_TYPE)]
		public MarkType MarkType(IGraphicsBase owner) { return owner.MarkType; }
		#endregion
		#region MarkColor
		[DisplayName( _MARK_COLOR ),Description("マークの色"),Category(_MARK_COLOR)]
		public Color MarkColor(IGraphicsBase owner) { return owner.MarkColor; }
		#endregion
		#region MarkRange
		[DisplayName( _MARK_RANGE ),Description("マークの範囲"),Category(_MARK_RANGE)]
		public int MarkRange(IGraphicsBase owner) { return owner.MarkRange; }
		#endregion
		#endregion

		#region ImageSizeMode
		#region ImageSizeMode
		/// <summary>
		/// The two image accessors take IDrawBackGroundImage rather than IGraphicsBase, so only
		/// elements that implement that interface can be passed.
		/// </summary>
		[DisplayName( _IMAGESIZEMODE ),Description("画像の大きさ設定"),Category(_IMAGESIZEMODE)]
		public ImageSizeModeList ImageSizeMode(IDrawBackGroundImage owner) { return owner.ImageSizeMode; }
		#endregion
		#region DisplayImage
		[DisplayName( _DISPLAYIMAGE ),Description("画像の表示設定"),Category(_IMAGESIZEMODE)]
		public bool DisplayImage(IDrawBackGroundImage owner) { return owner.DisplayImage; }
		#endregion
		#endregion

		#region IDの文字フォント
		/// <summary>
		/// Font and colour here are the settings of the ID text, separate from MarkColor, which
		/// belongs to the mark.
		/// </summary>
		[DisplayName( _ID_FONT ),Description("IDのもじフォント"),Category(_ID_FONT)]
		public Font IDFont(IGraphicsBase owner) { return owner.IDFont; }
		#endregion

		#region IDの文字色
		[DisplayName( _ID_COLOR ),Description("IDの文字色"),Category(_ID_COLOR)]
		public Color IDColor(IGraphicsBase owner) { return owner.IDColor; }
		#endregion
		#endregion
	}
	#endregion
}
