using System;

namespace SoulLinkMap
{
	/// <summary>
	/// アイテムがドラッグアンドムーブされた時に通知されるイベントの引数
	/// </summary>
	public class DragAndMovedEventArgs : EventArgs
	{
		#region フィールド(DragAndMovedEventArgs)

		/// <summary>
		/// マウスX座標値
		/// </summary>
		protected int _xAxis;
		

		/// <summary>
		/// マウスY座標値
		/// </summary>
		protected int _yAxis;
		
		#endregion

		#region コンストラクタ(DragAndMovedEventArgs)

		/// <summary>
		/// DragAndMovedEventArgsを構築します
		/// </summary>
		/// <param name="xAxis"></param>
		/// <param name="yAxis"></param>
		public DragAndMovedEventArgs(int xAxis, int yAxis) : base()
		{
			// Mouse position at the moment of the drag. The coordinate space is whatever the
			// sender uses.
			_xAxis = xAxis;
			_yAxis = yAxis;
		}

		#endregion

		#region DragAndMovedEventArgsプロパティ

		/// <summary>
		/// ドラッグアンドムーブされた時点の座標X位置を取得します
		/// </summary>
		public int XAxis
		{
			get {return _xAxis;}
		}

		/// <summary>
		/// ドラッグアンドムーブされた時点の座標Y位置を取得します
		/// </summary>
		public int YAxis
		{
			get { return _yAxis; }
		}


		#endregion
	}
}
