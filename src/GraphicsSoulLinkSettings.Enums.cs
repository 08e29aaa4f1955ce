using SoulLinkMap;
using System.Windows.Forms;

namespace SoulLinkMap
{
    #region 列挙型
    public partial class GraphicsSoulLinkSettings : BusinessFormBase
    {
        /// <summary>
        /// ステータスバーに表示するメッセージの種類決定フラグ
        /// </summary>
        private enum MessageType
        {
            /// <summary>
            /// 通常
            /// </summary>
            Normal,
            /// <summary>
            /// 警告
            /// </summary>
            Warning,
            /// <summary>
            /// エラー
            /// </summary>
            Error,
        }
        /// <summary>
        /// The underlying values are int, so the order here fixes each mode's number; inserting or
        /// reordering members changes the value of every member after it.
        /// </summary>
        public enum ScreenModeType : int
        {
            /// <summary>
            /// As the first member, TwinSoul is 0 and is also the default value of an unassigned
            /// field of this type.
            /// </summary>
            TwinSoul,
            SoulMate,
        }
        /// <summary>
        /// 画面表示状態の一覧
        /// </summary>
        protected enum ViewStyleType : int
        {
            /// <summary>
            /// 通常表示(復帰味ラインの組み合わせを表示)
            /// </summary>
            OverlookBody,
            /// <summary>
            /// 通常表示(ライン表示)
            /// </summary>
            OverlookSoul,
        }
    }
    #endregion
}
