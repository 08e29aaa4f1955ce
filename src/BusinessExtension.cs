/*
 * Holds one file-extension record as three strings: the extension, its classification and a
 * description. It copies itself field by field. Clone creates an empty instance and passes it to
 * the virtual Assign, so a subclass that replaces both can add its own fields to the copy. The
 * Serializable marker lets the SOAP formatter used by the extension list write and read these
 * records.
 */
using System;

namespace SoulLinkMap
{
    /// <summary>
    /// 拡張子情報をあらわすクラス
    /// </summary>
    [Serializable()]
    public class BusinessExtension : ICloneable
    {
        #region 初期化

        /// <summary>
        /// 拡張子
        /// </summary>
        protected string _extension;
        /// <summary>
        /// 拡張子の分類
        /// </summary>
        protected string _classification;
        /// <summary>
        /// 拡張子の説明
        /// </summary>
        protected string _description;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BusinessExtension()
        {
            // The parameterless constructor leaves all three values null, so Extension reads as
            // null until it is set.
            _extension = null;
            _classification = null;
            _description = null;
        }
        /// <summary>
        /// 引数を伴ったコンストラクタ
        /// </summary>
        /// <param name="extension">拡張子</param>
        /// <param name="classification">拡張子の分類</param>
        /// <param name="description">拡張子の説明</param>
        public BusinessExtension(string extension, string classification, string description)
        {
            _extension = extension;
            _classification = classification;
            _description = description;
        }

        #endregion

        #region 拡張子情報

        /// <summary>
        /// 拡張子
        /// </summary>
        public string Extension
        {
            get
            {
                return _extension;
            }
            set
            {
                _extension = value;
            }
        }
        /// <summary>
        /// 拡張子の分類
        /// </summary>
        public string Classification
        {
            get
            {
                return _classification;
            }
            set
            {
                _classification = value;
            }
        }
        /// <summary>
        /// 拡張子の説明
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        #endregion

        #region 重い処理

        /// <summary>
        /// 値をコピーする。なお、プロパティ情報は変更しない。
        /// </summary>
        /// <param name="target">値のコピー先</param>
        public virtual void Assign(BusinessExtension target)
        {
            // Assign writes straight into the target's protected fields and bypasses the property
            // setters. Strings are immutable, so sharing the references gives a copy that the two
            // objects cannot change for each other.
            target._extension = _extension;
            target._classification = _classification;
            target._description = _description;
        }

        /// <summary>
        /// オブジェクトのクローンを作成する
        /// </summary>
        public virtual object Clone()
        {
            // Clone always creates a plain BusinessExtension, so a subclass must replace Clone to
            // get copies of its own type.
            BusinessExtension target = new BusinessExtension();
            Assign(target);
            return target;
        }
        
        #endregion
    }
}
