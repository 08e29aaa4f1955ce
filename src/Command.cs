/*
 * Describes a program to launch: a name, an executable path and a list of parameters.
 * Serialization goes through ISerializable with explicit keys, so the deserializing constructor
 * must read the same three keys that GetObjectData writes. Assign copies the parameter list
 * through its Clone, so the copy's parameters can be edited without touching the original.
 */
using System;
using System.Runtime.Serialization;

namespace SoulLinkMap
{
	/// <summary>
	/// プログラムの起動条件
	/// </summary>
    [Serializable()]
	public class Command : ICloneable , ISerializable
	{
		#region 初期化
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Command()
		{
            // Parameters starts as an empty list so that Assign can clone it on a new instance.
            // Deserialization does not run this constructor; the list comes from the stream
            // instead.
            Parameters = new CommandParameterList();
        }
        #endregion

        #region 業務パラメータ
        /// <summary>
        /// 実行したいプログラム名
        /// </summary>
        public string CommandName
        {
            get;
            set;
        }
        /// <summary>
        /// 起動させるプログラム
        /// </summary>
        public string Path
        {
            get;
            set;
        }
		/// <summary>
		/// 実行時の各種設定
		/// </summary>
        public CommandParameterList Parameters
		{
			get;
			set;
		}
        #endregion

        #region シリアライズ

        /// <summary>
        /// デシリアライズ時に呼ばれるコンストラクタ
        /// </summary>
        /// <param name="info">情報</param>
        /// <param name="context">コンテキスト</param>
        protected Command(SerializationInfo info, StreamingContext context)
        {
            // These key names must match the AddValue calls below. Renaming either side stops
            // previously saved files from loading.
            CommandName = (string)info.GetValue("_commandName", typeof(string));
            Path = (string)info.GetValue("_path", typeof(string));
            Parameters = (CommandParameterList)info.GetValue("_parameters", typeof(CommandParameterList));
        }

        /// <summary>
        /// シリアル化して必要な情報を取りこぼしの無いようにGetObjectDataメソッドを実装する
        /// </summary>
        /// <param name="info">シリアライズ情報を保持しているSerializationInfo</param>
        /// <param name="context">ストリームのコンテキストを記述しているStreamingContext</param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The whole parameter list is stored under one key and rebuilt through its own
            // serialization.
            info.AddValue("_commandName", CommandName);
            info.AddValue("_path", Path);
            info.AddValue("_parameters", Parameters);
        }
        #endregion

		#region 重い処理
		/// <summary>
		/// 値をコピーする
		/// </summary>
		/// <param name="target">値のコピー先</param>
		public virtual void Assign(Command target)
		{
            target.CommandName = CommandName;
            target.Path = Path;
            // The parameter list is deep-copied, while the name and path strings are shared
            // because strings are immutable.
            target.Parameters = (CommandParameterList)Parameters.Clone();
		}
		/// <summary>
		/// オブジェクトのクローンを作成する
		/// </summary>
		public virtual object Clone()
		{
			Command target = new Command();
			Assign(target);
			return target;
		}
		#endregion
	}
}
