using System;

namespace SoulLinkMap
{
	/// <summary>
	/// 選択状態が変更されたときに通知するイベントの通知情報
	/// </summary>
	public class SelectedChangedEventArgs : EventArgs
	{
		#region フィールド(SelectedChangedEventArgs)

		/// <summary>
		/// 選択対象
		/// </summary>
		protected bool _select;

		/// <summary>
		/// 選択変更対象
		/// </summary>
		protected IGraphicsBase _target;

		#endregion

		#region コンストラクタ(SelectedChangedEventArgs)

		/// <summary>
		/// SelectedChangedEventArgsを構築します
		/// </summary>
		/// <param name="target">選択変更対象</param>
		/// <param name="select">選択状態</param>
		public SelectedChangedEventArgs(IGraphicsBase target, bool select) 
			: base()
		{
			// Target is the node whose selection changed; Select gives its new state, not the
			// previous one.
			_target = target;
			_select = select;
		}
		#endregion

		#region SelectedChangedEventArgsプロパティ

		/// <summary>
		/// 選択対象を取得します
		/// </summary>
		public IGraphicsBase Target
		{
			get { return _target; }
		}

		/// <summary>
		/// 選択したかどうかを取得します
		/// </summary>
		public bool Select
		{
			get { return _select; }
		}

		#endregion //SelectedChangedEventArgsプロパティ
	}
}
