/*
 * Holds a fixed list that pairs a display caption with each of three GraphicsExtraListType values,
 * filled by the constructor.
 */
using System;
using System.Collections.Generic;

namespace SoulLinkMap
{
	/// <summary>
	/// グラフィックス拡張一覧形式種別キーバリューペアリスト
	/// </summary>
	public class KeyValuePairOfExtraListTypeList : List<KeyValuePair<String, GraphicsExtraListType>>
	{
		/// <summary>
		/// グラフィックス拡張一覧形式種別キーバリューペアリストを初期化します.
		/// </summary>
		public KeyValuePairOfExtraListTypeList()
		{
			// The order of these Add calls is the list order, so index 0 maps to CopyGraphicsList
			// and index 2 to KeywordResultGraphicsList.
			Add(new KeyValuePair<String, GraphicsExtraListType>("コピーリスト", GraphicsExtraListType.CopyGraphicsList));

			Add(new KeyValuePair<String, GraphicsExtraListType>("ブックマーク一覧", GraphicsExtraListType.BookMarkGraphicsList));

			Add(new KeyValuePair<String, GraphicsExtraListType>("検　索　結　果", GraphicsExtraListType.KeywordResultGraphicsList));
		}
	}
}
