/*
 * Binds one or more extensions, stored as a semicolon-separated string, to a list of commands to
 * launch. Contains checks whether a single extension, with or without a leading dot, appears in
 * that string, ignoring case and blank entries. Serialization and copying follow the same pattern
 * as Command: explicit keys plus a deep clone of the command list.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SoulLinkMap
{
	/// <summary>
	/// 業務起動プログラムを定義する
	/// </summary>
    [Serializable()]
	public class Exec : ICloneable, ISerializable
	{
		#region 初期化
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Exec()
		{
            // Commands starts empty so that Assign can clone it. The deserializing constructor
            // takes the list from the stream instead.
            Commands = new CommandList();
        }
        #endregion

        #region 業務パラメータ

		/// <summary>
		/// 拡張子
		/// </summary>
        public string Extension
		{
			get;
			set;
		}
        /// <summary>
        /// 起動プログラム
        /// </summary>
        public CommandList Commands
        {
            get;
            set;
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 拡張子を含んでいるかどうか調査する
        /// </summary>
        /// <param name="extension">.付 or .なし</param>
        /// <returns>拡張子に含まれているかどうか</returns>
        public bool Contains(string extension)
        {
            // The argument is trimmed and one leading dot is removed. It must not be null, because
            // Trim is called before any check.
            string ext = extension.Trim().StartsWith(".") ? extension.Trim().Substring(1) : extension.Trim();
            // With no extensions configured, nothing matches.
            if (string.IsNullOrEmpty(Extension))
            {
                return false;
            }
            // For example, Extension "txt; .LOG;;" with argument ".log" splits into "txt", " .LOG"
            // and two empty parts. The empty parts are skipped, " .LOG" becomes "LOG", and that
            // equals "log", so the result is true.
            foreach (string val in Extension.Split(';'))
            {
                if (!string.IsNullOrEmpty(val) && !string.IsNullOrEmpty(val.Trim()))
                {
                    string work = val.Trim().StartsWith(".") ? val.Trim().Substring(1) : val.Trim();
                    // The match uses ordinal ignore-case, not the culture-based comparison used by
                    // the extension list.
                    if (work.Equals(ext, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region シリアライズ

        /// <summary>
        /// デシリアライズ時に呼ばれるコンストラクタ
        /// </summary>
        /// <param name="info">情報</param>
        /// <param name="context">コンテキスト</param>
        protected Exec(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the AddValue names below, or saved files will not load.
            Extension = (string)info.GetValue("_extension", typeof(string));
            Commands = (CommandList)info.GetValue("_commands", typeof(CommandList));
        }

        /// <summary>
        /// シリアル化して必要な情報を取りこぼしの無いようにGetObjectDataメソッドを実装する
        /// </summary>
        /// <param name="info">シリアライズ情報を保持しているSerializationInfo</param>
        /// <param name="context">ストリームのコンテキストを記述しているStreamingContext</param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("_extension", Extension);
            info.AddValue("_commands", Commands);
        }
        #endregion

		#region 重い処理
		/// <summary>
		/// 値をコピーする
		/// </summary>
		/// <param name="target">値のコピー先</param>
		public virtual void Assign(Exec target)
		{
			target.Extension = Extension;
            // The command list is deep-copied, so the copy's commands can change without affecting
            // this object.
            target.Commands = (CommandList)Commands.Clone();
		}
		/// <summary>
		/// オブジェクトのクローンを作成する
		/// </summary>
		public virtual object Clone()
		{
			Exec target = new Exec();
			Assign(target);
			return target;
		}
		#endregion
	}
}
