using System.Drawing;

namespace MapIO
{
	/// <summary>
	/// html の style 属性に並べる CSS 文字列を作る
	/// </summary>
	public static class MapIOUtil
	{
		/// <summary>
		/// 文字の大きさ（pt）
		/// </summary>
		public static string CreateFontSizeAttr(float size)
		{
			return "font-size: " + size + "pt; ";
		}

		/// <summary>
		/// 文字色
		/// </summary>
		public static string CreateFontColorAttrFromColor(Color color)
		{
			return "color: " + ColorTranslator.ToHtml(color) + "; ";
		}

		/// <summary>
		/// フォント名
		/// </summary>
		public static string CreateFontFamilyAttrFromFont(Font font)
		{
			return "font-family: '" + font.Name + "'; ";
		}

		/// <summary>
		/// フォント名・大きさ・太字・斜体・下線・取り消し線
		/// </summary>
		public static string CreateStyleTextFromFont(Font font)
		{
			string decoration = (font.Underline ? " underline" : "") + (font.Strikeout ? " line-through" : "");
			return CreateFontFamilyAttrFromFont(font) + CreateFontSizeAttr(font.SizeInPoints) +
				(font.Bold ? "font-weight: bold; " : "") +
				(font.Italic ? "font-style: italic; " : "") +
				(decoration.Length > 0 ? "text-decoration:" + decoration + "; " : "");
		}

		/// <summary>
		/// フォントの CSS に文字色を加える
		/// </summary>
		public static string CreateStyleTextFromFont(Font font, Color color)
		{
			return CreateStyleTextFromFont(font) + CreateFontColorAttrFromColor(color);
		}
	}
}
