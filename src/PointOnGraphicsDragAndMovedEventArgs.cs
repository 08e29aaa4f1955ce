using System;

namespace SoulLinkMap
{
	/// <summary>
	/// アイテムが所有する肉体のPointOnGraphicsがドラッグアンドムーブされた時に通知されるイベントの引数
	/// </summary>
	public class PointOnGraphicsDragAndMovedEventArgs : EventArgs
	{
		#region フィールド(PointOnGraphicsDragAndMovedEventArgs)

		/// <summary>
		/// グラフィックス
		/// </summary>
		protected IGraphicsBase _graphics;
		/// <summary>
		/// 移動したポイント
		/// </summary>
		protected PointOnGraphics _pointOnGraphics;

		/// <summary>
		/// -1 means no specific point was moved (see IndexOfPointOnGraphics).
		/// </summary>
		protected int _indexOfPointOnGraphics;

		/// <summary>
		/// These fields are never assigned. X and Y read from the point object instead.
		/// </summary>
		protected int _x;
		protected int _y;

		#endregion

		#region コンストラクタ(PointOnGraphicsDragAndMovedEventArgs)

		/// <summary>
		/// PointOnGraphicsDragAndMovedEventArgsを構築します
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="pointOnGraphics"></param>
		/// <param name="indexOfPointOnGraphics"></param>
		public PointOnGraphicsDragAndMovedEventArgs(IGraphicsBase graphics, PointOnGraphics pointOnGraphics, int indexOfPointOnGraphics)
			: base()
		{
			_graphics = graphics;
			_pointOnGraphics = pointOnGraphics;
			_indexOfPointOnGraphics = indexOfPointOnGraphics;
		}

		#endregion

		#region PointOnGraphicsDragAndMovedEventArgsプロパティ

		/// <summary>
		/// グラフィックスを取得します
		/// </summary>
		public IGraphicsBase Graphics
		{
			get { return _graphics; }
		}

		/// <summary>
		/// 移動後のポイントを取得します
		/// </summary>
		public PointOnGraphics PointOnGraphics
		{
			get { return _pointOnGraphics; }
		}

		/// <summary>
		/// 移動後の保持しているポイントのX座標を取得します
		/// </summary>
		public int X
		{
			// Reads the point's current position, so the value can differ from the moment the
			// event was raised if the point moves later. Throws if no point was given.
			get { return _pointOnGraphics.X; }
		}

		/// <summary>
		/// 移動後の保持しているポイントのY座標を取得します
		/// </summary>
		public int Y
		{
			get { return _pointOnGraphics.Y; }
		}


		/// <summary>
		/// 下記に最後に移動したポイントのインデックスを取得します。
		/// （-1は指定なし、または受肉先が接続線の場合で中間ポイント以外を移動した場合。　または接続線のターミナル（クランプ）を移動した場合です）
		/// </summary>
		public int IndexOfPointOnGraphics
		{
			get { return _indexOfPointOnGraphics; }
		}

		#endregion
	}
}
