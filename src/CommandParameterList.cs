using System;
using System.Collections.Generic;

namespace SoulLinkMap
{
	/// <summary>
	/// <see cref="CommandParameter"/>のリスト
	/// </summary>
    [Serializable()]
	public class CommandParameterList : List<CommandParameter>, ICloneable
	{

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CommandParameterList() : base()
		{
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
        /// <param name="list">リストの初期値</param>
		public CommandParameterList(IEnumerable<CommandParameter> list) : base(list)
		{
		}

        #region 重い処理

        /// <summary>
        /// 値をコピーする
        /// </summary>
        /// <param name="target">値のコピー先</param>
        public void Assign(CommandParameterList target)
		{
            // Clears the target, then adds clones, so the target ends as an independent copy.
            // Passing this list as the target empties it.
            target.Clear();
            foreach (CommandParameter element in this)
			{
                target.Add((CommandParameter)element.Clone());
			}
		}
		/// <summary>
		/// オブジェクトのクローンを作成する
		/// </summary>
		public object Clone()
		{
            CommandParameterList target = new CommandParameterList();
			Assign(target);
			return target;
		}
        #endregion
	}
}
