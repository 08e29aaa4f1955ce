using System;
using System.Drawing;

namespace SoulLinkMap
{
	/// <summary>
	/// 描画されている任意のグッズの領域
	/// </summary>
	public class DrawnAreaRectangle<T>
	{
		#region フィールド(DrawnAreaRectangle)

		/// <summary>
		/// 配置情報(グッズリストのキーとする情報、描画情報)
		/// </summary>
		protected T _key;

		/// <summary>
		/// 描画された範囲
		/// </summary>
		protected Rectangle _beDrawnOnBounds;

		/// <summary>
		/// 選択されているかどうか
		/// </summary>
		protected bool _selected;

		/// <summary>
		/// マウスオーバーしているかどうか
		/// </summary>
		protected bool _mouseOver;

		/// <summary>
		/// 任意のオブジェクト
		/// </summary>
		protected object _object;

		#endregion //フィールド(DrawnAreaRectangle)

		#region コンストラクタ(DrawnAreaRectangle)

		/// <summary>
		/// グッズ配置情報を構築します
		/// </summary>
		/// <param name="key">グッズ配置情報(描画情報を兼ねる)</param>
		/// <param name="beDrawnOnBounds">描画された範囲</param>
		public DrawnAreaRectangle(T key, Rectangle beDrawnOnBounds)
		{
			// Selected, MouseOver and Object start false or null until they are set.
			_key = key;
			_beDrawnOnBounds = beDrawnOnBounds;
		}
		#endregion //コンストラクタ(DrawnAreaRectangle)

		#region DrawnAreaRectangleプロパティ

		/// <summary>
		/// 配置情報(グッズリストのキーとする情報、描画情報)を取得します。
		/// </summary>
		public T Key
		{
			get { return _key; }
		}

		/// <summary>
		/// 配置域を取得または設定します。
		/// </summary>
		public Rectangle BeDrawnOnBounds
		{
			get { return _beDrawnOnBounds; }
			set { _beDrawnOnBounds = value; }
		}

		/// <summary>
		/// 描画しているDrawingItemが選択されているかどうかを取得または設定します
		/// </summary>
		public bool Selected
		{
			get { return _selected; }
			set
			{
				// Selection and mouse-over are plain flags; changing them raises no event.
				if (!value.Equals(_selected))
				{
					_selected = value;
				}
			}
		}

		/// <summary>
		/// 描画しているDrawingItemがマウスオーバーされているかどうかを取得または設定します
		/// </summary>
		public bool MouseOver
		{
			get { return _mouseOver; }
			set
			{
				if (!value.Equals(_mouseOver))
				{
					_mouseOver = value;
				}
			}
		}

		/// <summary>
		/// ユーザーオブジェクトを取得または設定します
		/// </summary>
		public object Object
		{
			get { return _object; }
			set
			{
				// Compares with object.Equals, so null values are handled and an equal value does
				// not replace the current reference.
				if (!object.Equals(value, _object))
				{
					_object = value;
				}
			}
		}

		#endregion //DrawnAreaRectangleプロパティ

		#region DrawnAreaRectangleメソッド

		/// <summary>
		/// 領域に引数で指定した座標が含まれているかどうかを取得します
		/// </summary>
		/// <param name="pt">描画域</param>
		/// <returns>座標が含まれていれば真</returns>
		public bool InGraphic(Point pt)
		{
			// An empty rectangle, meaning bounds that were never set, never counts as a hit.
			return (!_beDrawnOnBounds.Equals(default(Rectangle))) && GraphicsUtil.InRectangle(pt, _beDrawnOnBounds);
		}

		#endregion //DrawnAreaRectangleメソッド

	}
}
