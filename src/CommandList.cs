/*
 * Holds a sequence of commands and copies it deeply. Assign empties the target and fills it with
 * clones of each command in order, and Clone applies that to a new empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoulLinkMap
{
    /// <summary>
    /// コマンドのリスト
    /// </summary>
    [Serializable()]
	public class CommandList : List<Command>, ICloneable
	{

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommandList() : base()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="list">リストの初期値</param>
        public CommandList(IEnumerable<Command> list) : base(list)
        {
        }

        #region 重い処理
        /// <summary>
        /// 値をコピーする
        /// </summary>
        /// <param name="target">値のコピー先</param>
        public void Assign(CommandList target)
        {
            // Clearing first leaves the target with exactly this list's commands, in the same
            // order, and drops anything it held before.
            target.Clear();
            foreach (Command element in this)
            {
                // Each command is cloned, so the two lists never share a Command object.
                target.Add((Command)element.Clone());
            }
        }
        /// <summary>
        /// オブジェクトのクローンを作成する
        /// </summary>
        public object Clone()
        {
            CommandList target = new CommandList();
            Assign(target);
            return target;
        }
        #endregion
    }
}
