/*
 * Extends the extension record with a selection flag; the list's SelectedItems filters on this
 * flag. Copying follows the base pattern. Clone creates an instance of this type, and Assign
 * copies the base strings through base.Assign and then the flag.
 */
using System;

namespace SoulLinkMap
{
    /// <summary>
    /// 拡張子情報をあらわすクラス
    /// </summary>
    [Serializable()]
    public class BusinessSelectableExtension : BusinessExtension
    {
        #region 初期化

        /// <summary>
        /// 選択されているかどうかフラグ
        /// </summary>
        protected bool _selected;
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BusinessSelectableExtension()
        {
            // The base parameterless constructor runs first, so the strings start null and the
            // flag starts false.
            _selected = false;
        }
        /// <summary>
        /// 引数を伴ったコンストラクタ
        /// </summary>
        /// <param name="extension">拡張子</param>
        /// <param name="classification">拡張子の分類</param>
        /// <param name="description">拡張子の説明</param>
        /// <param name="selected">拡張子が選択されているかどうか</param>
        public BusinessSelectableExtension(string extension, string classification, string description, bool selected)
            : base(extension, classification, description)
        {
            _selected = selected;
        }

        #endregion

        #region 拡張子情報
        
        /// <summary>
        /// 拡張子が選択されているかどうか
        /// </summary>
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
            }
        }
        
        #endregion

        #region 重い処理

        /// <summary>
        /// 値をコピーする。なお、プロパティ情報は変更しない。
        /// </summary>
        /// <param name="target">値のコピー先</param>
        public void Assign(BusinessSelectableExtension target)
        {
            // This Assign takes the derived type, so it is an overload and not an override of the
            // virtual base Assign. A call whose target is typed as BusinessExtension reaches only
            // the base version, which does not copy the flag.
            base.Assign(target);
            target._selected = _selected;
        }

        /// <summary>
        /// オブジェクトのクローンを作成する
        /// </summary>
        public override object Clone()
        {
            // Clone is overridden, so cloning through a base reference or ICloneable still yields
            // this type with its flag. The list's Assign depends on this when it casts the clone
            // back.
            BusinessSelectableExtension target = new BusinessSelectableExtension();
            Assign(target);
            return target;
        }
        
        #endregion
    }
}
