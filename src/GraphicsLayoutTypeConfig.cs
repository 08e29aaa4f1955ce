using System;

namespace SoulLinkMap
{
	#region 線の端点
	/// <summary>
	/// 線の端点 (構成点のインデックス)
	/// </summary>
	public enum LinePoint
	{
		StartPoint, // 始点
		EndPoint,   // 終点
	}
	#endregion

	#region 子アイテムの描画深さ
	/// <summary>
	/// 子アイテムを描画する深さ (DrawDepth: 0 は子を描画しない)
	/// </summary>
	public enum DrawDepthKind
	{
		NoDraw,    // 描画しない
		DrawChild, // 子を描画する
	}
	#endregion

	#region 自動整列の方向
	/// <summary>
	/// 一定量毎に改行しながら整列する方向
	/// </summary>
	public enum AutoLinningUpDirection
	{
		Horizontal, // 右へ
		Vertical,   // 下へ
	}
	#endregion

	#region 大きさを揃える種別
	/// <summary>
	/// 基準の図形に揃える大きさ
	/// </summary>
	public enum ArrangeSameSizeKind
	{
		Width,  // 幅
		Height, // 高さ
		Both,   // 幅と高さ
	}
	#endregion

	#region 配置間隔の種別
	/// <summary>
	/// 配置間隔の変更方法 (GraphicsBaseList.LayoutGraphicsPosition の layout)
	/// </summary>
	public enum LayoutGraphicsPositionType
	{
		EqualizeHorizontalSpace, // 横の間隔を均等にする
		EqualizeVerticalSpace,   // 縦の間隔を均等にする
		CollapseHorizontalSpace, // 横の間隔を削除する
		CollapseVerticalSpace,   // 縦の間隔を削除する
		WidenHorizontalSpace,    // 横の間隔を広げる
		NarrowHorizontalSpace,   // 横の間隔を狭くする
		WidenVerticalSpace,      // 縦の間隔を広げる
		NarrowVerticalSpace,     // 縦の間隔を狭くする
	}
	#endregion
}
