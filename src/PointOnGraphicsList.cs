/*
 * A serializable list of a shape's points. It turns them into coordinate arrays and filters the
 * selected ones. It draws them in list order and hit-tests by returning the first point whose
 * range contains a location.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SoulLinkMap
{
	/// <summary>
	/// 図形を構成する点(PointOnGraphics)のリスト
	/// </summary>
	[Serializable]
	public class PointOnGraphicsList : List<PointOnGraphics>
	{
		#region PointOnGraphicsListプロパティ
		/// <summary>
		/// 構成点の座標を並び順のまま配列で取得します
		/// </summary>
		public Point[] Points
		{
			// ConvertAll keeps list order, so Points[i] is the coordinate of this[i].
			get { return this.ConvertAll(p => p.XY).ToArray(); }
		}

		/// <summary>
		/// 選択されている構成点だけを返します
		/// </summary>
		public PointOnGraphicsList SelectedPoints
		{
			get
			{
				PointOnGraphicsList list = new PointOnGraphicsList();
				// Returns a new list, so adding to or removing from it leaves this list unchanged.
				list.AddRange(this.FindAll(p => p.Selected));
				return list;
			}
		}

		/// <summary>
		/// すべての構成点を描画したときに包含するRectangleのゲッター
		/// </summary>
		public Rectangle RectangleBeDrawnOn
		{
			// GraphicsUtil.GetBounds skips Rectangle.Empty and returns Rectangle.Empty when given
			// nothing, as the tests show. An empty list therefore has Rectangle.Empty bounds.
			get { return GraphicsUtil.GetBounds(this.ConvertAll(p => p.BoundsBeDrawnOn).ToArray()); }
		}
		#endregion

		#region 描画/検索
		/// <summary>
		/// すべての構成点を描画します
		/// </summary>
		public void BeDrawnOn(Graphics g)
		{
			foreach (PointOnGraphics p in this)
			{
				p.BeDrawnOn(g);
			}
		}

		/// <summary>
		/// 指定座標を範囲に含む最初の構成点を返します(なければnull)
		/// </summary>
		public PointOnGraphics FindPointInRange(Point xy)
		{
			// When ranges overlap, the earlier point in the list wins. Returns null when no point
			// is in range.
			return this.Find(p => p.InRange(xy));
		}
		#endregion
	}
}
