using System;

namespace SoulLinkMap
{
	#region イベント

	/// <summary>
	/// Nodeをリンクしたときに通知するイベントハンドラ
	/// </summary>
	public delegate void DoLinkSoulEventHandler(object sender, DoLinkSoulEventArgs e);


	/// <summary>
	/// 魂の受肉先のポイントをドラッグアンドドロップしたときに通知するイベントハンドラ
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e">ドラッグアンドドロップされたポイントの情報</param>
	public delegate void PointOnGraphicsDragAndMovedEventHandler(object sender, PointOnGraphicsDragAndMovedEventArgs e);

	/// <summary>
	/// ドラッグアンドドロップされたオブジェクトをキャンバス上で移動したときに通知するイベントハンドラ
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e">ドラッグアンドドロップされた座標情報</param>
	public delegate void DragAndMovedEventHandler(object sender, DragAndMovedEventArgs e);

	/// <summary>
	/// ドラッグアンドドロップが終了した時に通知するイベントハンドラ
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="target">ドラッグアンドドロップの対象オブジェクトが所属する列番号</param>
	public delegate void DragAndDropCompleteEventHandler(object sender, DrawnAreaRectangle<int> target);

	/// <summary>
	/// 選択状態が切り替わったときに通知するイベントハンドラ
	/// </summary>
	/// <param name="sender">イベント送信者</param>
	/// <param name="e">イベント引数</param>
	public delegate void SelectedChangedEventHandler(object sender, SelectedChangedEventArgs e);

	/// <summary>
	/// 優先度変更に関する変更を通知するイベントハンドラ
	/// </summary>
	/// <param name="sender">イベント送信者</param>
	/// <param name="e">イベント引数</param>
	public delegate void PriorityChangedEventHandler(object sender, PriorityChangedEventArgs e);

	/// <summary>
	/// 優先度が変更したことを通知するイベントハンドラ
	/// </summary>
	/// <param name="sender">イベント送信者</param>
	/// <param name="e">イベント引数</param>
	public delegate void DoChangePriorityEventHandler(object sender, DoChangePriorityEventArgs e);

	/// <summary>
	/// ソウルが変更された時に通知するイベントハンドラ
	/// </summary>
	/// <param name="sender">イベント送信元</param>
	/// <param name="e">イベント引数</param>
	public delegate void SoulOfGraphicsPropertyChanged(object sender, EventArgs e);

	#endregion //イベント
}
