/*
 * A rectangle shape that adds no members of its own, apart from a nested enum naming list kinds:
 * copy, bookmark, keyword result, or no title.
 */
#region Using
using System.Drawing.Drawing2D;
using System.Windows.Forms;
#endregion

namespace SoulLinkMap
{
    public class BusinessGraphicsInfoTitle : GraphicsRectangle
    {
        #region 定数
        public enum GraphicsListType { CopyGraphicsList, BookMarkGraphicsList, KeywordResultGraphicsList, NoTitle };
        #endregion

        #region フィールド
        #endregion

        #region プロパティ
        #endregion

        #region コンストラクタ
        public BusinessGraphicsInfoTitle() : base(){
        }
        #endregion
    }
}
