/*
 * Holds a named parameter whose value is a template for a program's argument string. Argument
 * replaces the % codes in the value with parts of a given path. Serialization uses explicit keys
 * that match the two field names, and Assign and Clone copy both strings.
 */
using System;
using System.Runtime.Serialization;

namespace SoulLinkMap
{
	/// <summary>
	/// プログラム起動時に指定できるコマンドパラメータ
	/// </summary>
    [Serializable()]
	public class CommandParameter : ICloneable, ISerializable
	{
		#region 初期化
		
		/// <summary>
		/// 設定項目名
		/// </summary>
        protected string _parameterName;
        /// <summary>
        /// 値
        /// </summary>
        protected string _parameterValue;		

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CommandParameter()
		{
            _parameterName = null;
            _parameterValue = null;
        }
		/// <summary>
		/// 引数を伴ったコンストラクタ
		/// </summary>
		/// <param name="parameterName">設定項目名</param>
		/// <param name="parameterValue">値</param>
		public CommandParameter(string parameterName, string parameterValue)
		{
            _parameterName = parameterName;
            _parameterValue = parameterValue;
		}	
		#endregion

        #region 業務パラメータ
		/// <summary>
		/// 設定項目名
		/// </summary>
        public string ParameterName
		{
			get 
			{
                return _parameterName;
            }
			set 
			{
                _parameterName = value; 
			}
		}
		/// <summary>
		/// 値
		/// </summary>
        public string ParameterValue
		{
			get 
			{
                return _parameterValue;
            }
			set
			{
                _parameterValue = value;
			}
		}
        #endregion

        #region メソッド

        /// <summary>
        /// プログラム起動時に指定する引数を生成する
        /// </summary>
        /// <remarks>
        /// 文字列の指定は%の後に制御コードを記述する
        /// %F ファイル名＋拡張子
        /// %P フルパス
        /// %D ディレクトリ
        /// %N ファイル名
        /// %E 拡張子
        /// %A ファイル名-拡張子
        /// %B ディレクトリ＋ファイル名-拡張子
        /// ※小文字の場合はそのままの結果を返す
        /// </remarks>
        /// <param name="targetPath">変換対象のパス</param>
        public string Argument(string targetPath)
        {
            string work;
            // A null value is treated as an empty template, so the result is then an empty string.
            work = (this.ParameterValue ?? "");
            // The replacements run one after another on the growing result. Text inserted from the
            // path, such as a folder named "%N", can therefore be replaced by a later step. Each
            // code is replaced the same way in upper and lower case.
            work = work.Replace("%P", targetPath);
            work = work.Replace("%p", targetPath);
            // A trailing backslash is added so that %D and %B join directly to a file name. For
            // example, "C:\work\a.txt" gives "C:\work\", and a bare "a.txt" gives "\".
            string directory = System.IO.Path.GetDirectoryName(targetPath);
            if (!directory.EndsWith(@"\"))
            {
                directory += @"\";
            }
            work = work.Replace("%D", directory);
            work = work.Replace("%d", directory);
            work = work.Replace("%F", System.IO.Path.GetFileName(targetPath));
            work = work.Replace("%f", System.IO.Path.GetFileName(targetPath));
            work = work.Replace("%N", System.IO.Path.GetFileNameWithoutExtension(targetPath));
            work = work.Replace("%n", System.IO.Path.GetFileNameWithoutExtension(targetPath));
            // GetExtension includes the dot, so "C:\work\a.txt" yields ".txt".
            work = work.Replace("%E", System.IO.Path.GetExtension(targetPath));
            work = work.Replace("%e", System.IO.Path.GetExtension(targetPath));
            // %A gives the same text as %N, the file name without its extension.
            work = work.Replace("%A", System.IO.Path.GetFileNameWithoutExtension(targetPath));
            work = work.Replace("%a", System.IO.Path.GetFileNameWithoutExtension(targetPath));
            // With "C:\work\a.txt", %B becomes "C:\work\a". A template such as "/out %B.bak" then
            // yields "/out C:\work\a.bak".
            work = work.Replace("%B", directory + System.IO.Path.GetFileNameWithoutExtension(targetPath));
            work = work.Replace("%b", directory + System.IO.Path.GetFileNameWithoutExtension(targetPath));
            // "%-D" is untouched by the %D step because of the hyphen. It gives the directory
            // without the added backslash, for example "C:\work".
            work = work.Replace("%-D", System.IO.Path.GetDirectoryName(targetPath));
            work = work.Replace("%-d", System.IO.Path.GetDirectoryName(targetPath));
            return work;
        }

        #endregion

        #region シリアライズ

        /// <summary>
        /// デシリアライズ時に呼ばれるコンストラクタ
        /// </summary>
        /// <param name="info">情報</param>
        /// <param name="context">コンテキスト</param>
        protected CommandParameter(SerializationInfo info, StreamingContext context)
        {
            // The key strings match the field names that GetObjectData writes.
            _parameterName = (string)info.GetValue("_parameterName", typeof(string));
            _parameterValue = (string)info.GetValue("_parameterValue", typeof(string));
        }

        /// <summary>
        /// シリアル化して必要な情報を取りこぼしの無いようにGetObjectDataメソッドを実装する
        /// </summary>
        /// <param name="info">シリアライズ情報を保持しているSerializationInfo</param>
        /// <param name="context">ストリームのコンテキストを記述しているStreamingContext</param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("_parameterName", _parameterName);
            info.AddValue("_parameterValue", _parameterValue);
        }

        #endregion

        /// <summary>
        /// 値をコピーする。なお、プロパティ情報は変更しない。
        /// </summary>
        /// <param name="target">値のコピー先</param>
        public virtual void Assign(CommandParameter target)
		{
			// Assign writes the target's fields directly, so the setters are bypassed.
			target._parameterName = _parameterName;
            target._parameterValue = _parameterValue;
		}
		/// <summary>
		/// オブジェクトのクローンを作成する
		/// </summary>
		public virtual object Clone()
		{
			CommandParameter target = new CommandParameter();
			Assign(target);
			return target;
		}
	}
}
