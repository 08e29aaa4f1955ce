using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Soap;

namespace SoulLinkMap
{
	#region エッジ・頂点の種類
	/// <summary>
	/// グラフィックスの構成要素となるPointの種類
	/// </summary>
	public enum PointOnGraphicsType
	{
		/// <summary>
		/// Mirrors the first two members of GraphicsType; the shared order is not enforced, so
		/// reordering one enum does not update the other.
		/// </summary>
		RECTANGLE,	// 矩形
		ELLIPSE,	// 楕円
	}
	#endregion

	#region PointOnGraphics用EventHandler
	/// <summary>
	/// The sender is the concrete PointOnGraphics type, not the interface, so handlers get the full
	/// class.
	/// </summary>
	public delegate void PointOnGraphicsMoveEventHandler(PointOnGraphics sender, EventArgs e);
	#endregion

	#region GraphicsIDInterface
	/// <summary>
	/// 構成ポイントが実装するIF
	/// </summary>
	public interface IGraphicsOnPointBase
	{
		/// <summary>
		/// EdgeのID
		/// </summary>
		string ID { get; set;}
		/// <summary>
		/// Edgeの表示順位。
		/// </summary>
		int Priority { get; set;}
		/// <summary>
		/// Edgeの前回表示順位。取り消し処理で使用
		/// </summary>
		int PreviousPriority { get; set;}

		/// <summary>
		/// x位置
		/// </summary>
		int X { get; set;}
		/// <summary>
		/// y位置
		/// </summary>
		int Y { get; set;}
		/// <summary>
		/// xy値
		/// </summary>
		Point XY { get; set;}
		/// <summary>
		/// 画像上のポジション
		/// </summary>
		double AbsoluteValue { get; }

		/// <summary>
		/// 表示範囲
		/// </summary>
		int Range { get; set;}

		/// <summary>
		/// 描画している矩形エリア
		/// </summary>
		Rectangle Bounds { get; }

		/// <summary>
		/// Trueなら機能する.
		/// </summary>
		bool Enabled { get; set; }
		/// <summary>
		/// Trueなら表示する.
		/// </summary>
		bool Visible { get; set; }
		/// <summary>
		/// 選択状態の時にTrue
		/// </summary>
		bool Selected { get; set; }
		/// <summary>
		/// マウスで構成ポイントを動かしているときにTrue
		/// </summary>
		bool Dragged { get;  }

		/// <summary>
		/// 優先度を表示するか
		/// </summary>
		bool DisplayPriority { get; set; }
		/// <summary>
		/// リンク先の情報を表示するか
		/// </summary>
		bool DisplayInfomation { get; set; }

		/// <summary>
		/// 移動させる
		/// </summary>
		/// <param name="addX">X移動量</param>
		/// <param name="addY">Y移動量</param>
		void MoveTo(int addX, int addY);
		/// <summary>
		/// 範囲内かどうか
		/// </summary>
		/// <param name="xy">マウスの位置</param>
		/// <returns>範囲内？</returns>
		bool InRange(Point xy);
		/// <summary>
		/// 再描画
		/// </summary>
		void Refresh();
		/// <summary>
		/// 描画する
		/// </summary>
		/// <param name="g"></param>
		void BeDrawnOn(Graphics g);

		/// <summary>
		/// Refreshイベント
		/// </summary>
		event GraphicsRefreshCanvasEventHandler OnRefresh;
		/// <summary>
		/// PointOnGraphicsが移動したら発生
		/// </summary>
		event PointOnGraphicsMoveEventHandler OnPointChanged;
	}
	#endregion
}
