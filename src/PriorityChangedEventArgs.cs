using System;

namespace SoulLinkMap
{
	/// <summary>
	/// 優先順位が変更されたときに通知するイベントの通知情報
	/// </summary>
	public class PriorityChangedEventArgs : EventArgs
	{
		#region フィールド(PriorityChangedEventArgs)

		/// <summary>
		/// 旧優先順位
		/// </summary>
		protected int _oldPriority;

		/// <summary>
		/// 新優先順位
		/// </summary>
		protected int _newPriority;

		#endregion

		#region コンストラクタ(PriorityChangedEventArgs)

		/// <summary>
		/// 旧新優先順位をもつPriorityChangedEventArgs構築します
		/// </summary>
		/// <param name="oldPriority">旧優先順位</param>
		/// <param name="newPriority">新優先順位</param>
		public PriorityChangedEventArgs(int oldPriority, int newPriority)
			: base()
		{
			_oldPriority = oldPriority;
			_newPriority = newPriority;
		}

		#endregion

		#region PriorityChangedEventArgsプロパティ

		/// <summary>
		/// 旧優先順序を取得または設定します
		/// </summary>
		public int OldPriority
		{
			// Settable, so a handler can change the values seen by later handlers and by the
			// sender after the event is raised.
			get { return _oldPriority; }
			set { _oldPriority = value; }
		}

		/// <summary>
		/// 現優先順序を取得または設定します
		/// </summary>
		public int NewPriority
		{
			get { return _newPriority; }
			set { _newPriority = value; }
		}
		#endregion
	}
}
