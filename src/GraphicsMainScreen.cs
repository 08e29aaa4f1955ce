/*
 * Holds only a nested enum of view styles: normal, overlook body and overlook soul. The class
 * keeps no state.
 */
#region Using
using System.Windows.Forms;
using System.Drawing.Drawing2D;
#endregion

namespace SoulLinkMap
{
    public class GraphicsMainScreen
    {
        #region 定数
        public enum ViewStyleType { Normal, OverlookBody, OverlookSoul };
        #endregion

        public GraphicsMainScreen()
        {
        }
    }
}
