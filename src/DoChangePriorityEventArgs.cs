/*
 * Holds the priority change type for DoChangePriorityEventHandler handlers. The value is set once
 * in the constructor and is only read after that.
 */
using System;

namespace SoulLinkMap
{
	/// <summary>
	/// 優先度を変更したときのイベント
	/// </summary>
	public class DoChangePriorityEventArgs : EventArgs
	{
		#region フィールド(DoChangePriorityEventArgs)
		/// <summary>
		/// 優先度変更タイプ
		/// </summary>
		protected PriorityChanging _priorityChanging;

		#endregion //フィールド(DoChangePriorityEventArgs)

		#region コンストラクタ(DoChangePriorityEventArgs)

		/// <summary>
		/// DoChangePriorityEventArgsを構築します
		/// </summary>
		/// <param name="priorityChanging"></param>
		public DoChangePriorityEventArgs(PriorityChanging priorityChanging)
		{
			_priorityChanging = priorityChanging;
		}
		#endregion //コンストラクタ(DoChangePriorityEventArgs)

		#region DoChangePriorityEventArgsプロパティ

		/// <summary>
		/// 優先度変更タイプ
		/// </summary>
		public PriorityChanging ChangingType
		{
			// There is no setter, so every handler of the same event sees the same change type.
			get { return _priorityChanging; }
		}
		
		#endregion //DoChangePriorityEventArgsプロパティ

	}
}
