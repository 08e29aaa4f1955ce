/*
 * Declares nested types for the view: a delegate over one IGraphicsBase target and two
 * three-member enums.
 */
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
namespace SoulLinkMap
{
	public partial class GraphicsNormalView:BusinessFormBase, ISoulLinkMapView
	{
		private delegate void HookGraphicsBaseEventsHandler(IGraphicsBase target);
		private enum MessageType{Normal,Warning,Error}
		/// <summary>
		/// Public, unlike the other two nested types, so code outside this class can name these
		/// styles.
		/// </summary>
		public enum ViewStyleType{Normal,OverlookBody,OverlookSoul}
	}
}
