using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace SoulLinkMap
{
	#region 選択された辺の種別
	/// <summary>
	/// 選択された辺
	/// </summary>
	public enum SelectedSideType
	{
		/// <summary>
		/// NOT_SELECTSIDE comes last; code that treats the side values as an ordered range must
		/// keep it there.
		/// </summary>
		TOPSIDE,        // 上辺
		BOTTOMSIDE,     // 下辺
		RIGHTSIDE,      // 右辺
		LEFTSIDE,       // 左辺
		NOT_SELECTSIDE, // 選択なし
	}
	#endregion

	#region Graphicsの種類を表すenum
	/// <summary>
	/// どの図形を表示するか決めるタイプ
	/// </summary>
	public enum GraphicsType
	{
		/// <summary>
		/// Matches PointOnGraphicsType member for member; keep the two in the same order if either
		/// changes.
		/// </summary>
		RECTANGLE,		// 矩形
		ELLIPSE,		// 楕円
	}
	#endregion

	#region Graphicsのリストの種別
	/// <summary>
	/// 別に保持するGraphicsのリストの種別
	/// </summary>
	public enum GraphicsExtraListType
	{
		CopyGraphicsList,          // コピー
		BookMarkGraphicsList,      // ブックマーク
		KeywordResultGraphicsList, // キーワード検索結果
	}
	#endregion

	#region Graphicsのプロパティの種別
	/// <summary>
	/// プロパティの種別
	/// </summary>
	public enum GraphicsPropertyType
	{
		Style, // スタイル
		State, // 状態
	}
	#endregion

	#region 描画単位の種別
	/// <summary>
	/// 描画単位を纏めるクラス
	/// </summary>
	public enum SizeUnitType
	{
		/// <summary>
		/// PIXEL and DOT are separate members.
		/// </summary>
		PIXEL,      // Pixel単位
		DOT,        // Dot単位
		INCH,       // インチ単位
		CM,         // cm単位
		MM,         // mm単位
	}
	#endregion

	#region Markの種別
	/// <summary>
	/// マークの種別を紐づけるクラス
	/// </summary>
	public enum MarkType
	{
		CIRCLE,    // 丸
		RECTANGLE, // 四角
		STAR,      // 星
	}
	#endregion

	#region 動き方の種別
	/// <summary>
	/// マウスで動かした時の動き方
	/// </summary>
	public enum MovingStyle
	{
		/// <summary>
		/// CAN_NOT_MOVE is a MovingStyle value, separate from the Locked flag that stops the mouse
		/// reacting at all.
		/// </summary>
		FREE,         // 自由
		VERTICAL,     // 縦のみ
		HORIZONTAL,   // 横のみ
		CAN_NOT_MOVE, // 動かせない
	}
	#endregion

	#region 優先度の変更
	/// <summary>
	/// 優先度をどう変更するか
	/// </summary>
	public enum PriorityChanging
	{
		/// <summary>
		/// TOP and BOTTOM move to an end of the order; UP and DOWN shift by one step.
		/// </summary>
		TOP_PRIORITY,    // 最前面
		BOTTOM_PRIORITY, // 最背面
		UP_PRIORITY,     // 一つ前
		DOWN_PRIORITY,   // 一つ後ろ
	}
	#endregion

	#region 親か子か
	/// <summary>
	/// 親要素と子要素のどちらを取得するか
	/// </summary>
	public enum ParentOrChildItems
	{
		GetParentItems, // 親要素
		GetChildItems,  // 子要素
	}
	#endregion

	#region 画像の表示方法
	/// <summary>
	/// 画像の大きさの設定
	/// </summary>
	public enum ImageSizeModeList
	{
		/// <summary>
		/// Member names match the PictureBoxSizeMode values, but this is a separate enum.
		/// </summary>
		AutoSize,
		CenterImage,
		Normal,
		StretchImage,
		Zoom,
	}

	/// <summary>
	/// 画像の形式
	/// </summary>
	public enum ImageFormatType
	{
		BMP,
		JPEG,
		GIF,
		TIFF,
		PNG,
		EMF,
	}
	#endregion

	#region 線の装飾
	/// <summary>
	/// 線の装飾のタイプを列挙するクラス
	/// </summary>
	public enum LineCapStyle
	{
		FLAT,       // flat
		ARROW_ANCHOR, // arrow
	}
	#endregion

	#region 楕円内のポイントの種類
	/// <summary>
	/// 楕円内のポイントの種別
	/// </summary>
	public enum InEllipsePointType
	{
		/// <summary>
		/// Decides whether ellipse points are drawn starting from the top-left or from the centre
		/// of gravity.
		/// </summary>
		LEFT_TOP,             // 左上から描かれる
		CENTER_OF_GRAVITY,    // 重心から描画される
	}
	#endregion

	#region リンクタイプの紐づけ
	/// <summary>
	/// リンクタイプを特定するクラス
	/// </summary>
	public enum LinkType
	{
		LinkToFile,      // ファイルにリンク
		LinkToDirectory, // フォルダにリンク
		LinkToUrl,       // Urlにリンク
	}
	#endregion

	#region この図形より近いのか遠いか
	/// <summary>
	/// 遠近を判断する列挙型
	/// </summary>
	public enum NearlyOrFar
	{
		NEARLY, // 近い
		FAR,	// 遠い
	}
	#endregion

	#region SoulMateの種別
	/// <summary>
	/// SoulMateの関係
	/// </summary>
	[Serializable]
	public enum SoulMateTypes
	{
		/// <summary>
		/// Marked Serializable, unlike the other enums here, so the member names and order are
		/// stored with saved data; renaming or reordering can break loading.
		/// </summary>
		COOPERATION, // 協力
		OPPOSITION,  // 対立
		OTHERS,      // その他
	}
	#endregion

	#region 表示の種別
	/// <summary>
	/// 何を俯瞰するか
	/// </summary>
	public enum ViewType
	{
		/// <summary>
		/// Chooses whether the overview shows bodies or souls.
		/// </summary>
		OverlookBody, // Bodyを俯瞰
		OverlookSoul, // Soulを俯瞰
	}
	#endregion

	#region Wikipedia関連
	/// <summary>
	/// Wikipediaのフィルタの種別
	/// </summary>
	public enum WikipediaFilterOptionType
	{
		Match,   // 一致
		UnMatch, // 不一致
		Clear,   // クリア
	}

	/// <summary>
	/// Wikipediaのページ情報
	/// </summary>
	public struct WikipediaPageInfo
	{
		/// <summary>
		/// A struct, so assigning it copies Url, Title and PageType.
		/// </summary>
		public string Url;
		public string Title;
		public WikipediaPage.WikiPageType PageType;
	}
	#endregion
}
