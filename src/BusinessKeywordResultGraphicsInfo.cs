/*
 * Shows a keyword search result as a copied map entry. Every constructor and serialization member
 * passes straight to BusinessGraphicsInfo. The only change is to the context menu, which gets a
 * separator and an item at its end that removes the result from the list through the inherited
 * OnDoDelete_Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;


namespace SoulLinkMap
{
	/// <summary>
	/// The attribute is required alongside the ISerializable members below for the formatter to
	/// accept this type.
	/// </summary>
	[Serializable()]
	public class BusinessKeywordResultGraphicsInfo : BusinessGraphicsInfo
	{
		#region コンストラクタ
		/// <summary>
		/// ルートにコピー元のマップを表示させる場合
		/// </summary>
		/// <param name="location">表示位置</param>
		/// <param name="width">幅</param>
		/// <param name="height">高さ</param>
		/// <param name="baseGraphic">コピー元</param>
		public BusinessKeywordResultGraphicsInfo( Point location , int width , int height , IGraphicsBase baseGraphic , IIncludeChildGraphics parentNode ) : 
			base( location , width , height , baseGraphic , parentNode )
		{
		}

		/// <summary>
		/// フォルダなどにコピー元のマップを表示させる場合
		/// </summary>
		/// <param name="parent">親となるフォルダ</param>
		/// <param name="location">表示位置</param>
		/// <param name="width">幅</param>
		/// <param name="height">高さ</param>
		/// <param name="baseGraphic">コピー元</param>
		public BusinessKeywordResultGraphicsInfo( IIncludeChildGraphics parent , Point location , int width , int height , IGraphicsBase baseGraphic , IIncludeChildGraphics parentNode ) : 
			base( parent , location , width , height , baseGraphic , parentNode )
		{
		}
		#endregion

		#region メソッド
		/// <summary>
		/// The base builds its items into _contextMenu first. This override then appends the
		/// separator and the removal item, so they always follow the base entries.
		/// </summary>
		protected override void CreateContextMenuStrip()
		{
			base.CreateContextMenuStrip ();

			_contextMenu.Items.Add (new ToolStripSeparator ());
			// The &D in the label sets D as the item's access key.
			_contextMenu.Items.Add (new ToolStripMenuItem("リストから除外(&D)", null, new System.EventHandler(OnDoDelete_Click)));
		}

		protected override void ControlContextMenu ()
		{
			base.ControlContextMenu ();
		}
		#endregion

		#region 複製時に使用するメソッド
		/// <summary>
		/// パラメータなし
		/// </summary>
		public BusinessKeywordResultGraphicsInfo () : base ()
		{
		}

		protected BusinessKeywordResultGraphicsInfo ( SerializationInfo info, StreamingContext context ) : base ( info, context ) { }

		/// <summary>
		/// Writes only what the base writes. If a field is added to this class, it must be stored
		/// here and read in the protected serialization constructor above.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info , context);
		}
		#endregion
	}
}
