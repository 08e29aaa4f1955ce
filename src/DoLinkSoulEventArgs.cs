using System;

namespace SoulLinkMap
{
	/// <summary>
	/// Soulをリンクしたときに通知するイベント引数
	/// </summary>
	public class DoLinkSoulEventArgs : EventArgs
	{
		#region フィールド(DoLinkSoulEventArgs)

		/// <summary>
		/// グラフィックス
		/// </summary>
		protected IGraphicsBase _graphics;

		/// <summary>
		/// リンク先のノードのソウル１個（単数です）
		/// </summary>
		protected SoulOfGraphics _soulOfLinkTo;

		#endregion

		#region コンストラクタ(DoLinkSoulEventArgs)

		/// <summary>
		/// DoLinkSoulEventArgsを構築します
		/// </summary>
		/// <param name="graphics">グラフィックス</param>
		/// <param name="soulOfLinkTo">ソウル</param>
		public DoLinkSoulEventArgs(IGraphicsBase graphics, SoulOfGraphics soulOfLinkTo)
			: base()
		{
			// Carries a single target soul; linking to several souls raises one event per soul.
			_graphics = graphics;
			_soulOfLinkTo = soulOfLinkTo;
		}

		#endregion

		#region DoLinkNodeEventArgsプロパティ

		/// <summary>
		/// グラフィックスを取得します
		/// </summary>
		public IGraphicsBase Graphics
		{
			get { return _graphics; }
		}

		/// <summary>
		/// リンク先のソウルを取得します
		/// </summary>
		public SoulOfGraphics SoulOfLinkTo
		{
			// This can be null if the sender passed null; the constructor does not check.
			get { return _soulOfLinkTo; }
		}

		#endregion
	}
}
