using System;

namespace SoulLinkMap
{
	/// <summary>
	/// 図形の再配置・展開で使う種別をまとめるクラス。値はintとして概観表示に渡される
	/// </summary>
	public static class GraphicsBase
	{
		#region 再配置
		/// <summary>
		/// 再配置
		/// </summary>
		public static class ReMapCore
		{
			/// <summary>
			/// 概観アイテムの配置位置 (PositionRefreshWithinCanvas の position: 0 中央, 1 左上, 2 左下, 3 右上, 4 右下)
			/// </summary>
			public enum ReMapStatusStyle
			{
				General,     // 中央
				LeftTop,     // 左上
				LeftBottom,  // 左下
				RightTop,    // 右上
				RightBottom, // 右下
			}
		}
		#endregion

		#region 展開ノード
		/// <summary>
		/// 展開ノードの整理
		/// </summary>
		public static class OrganizeExpandNodeCore
		{
			/// <summary>
			/// 展開ノードの描画方向 (OverlookItemPositionRefresh の expandNodeDrawDirection: 子を 0 右, 1 左, 2 下, 3 上 に配置)
			/// </summary>
			public enum DrawDirectionStyle
			{
				LeftToRight, // 左から右
				RightToLeft, // 右から左
				TopToBottom, // 上から下
				BottomToTop, // 下から上
			}
		}
		#endregion
	}
}
