/*
 * Holds the choices offered when a drop lands on an existing item in the extra list: make twin,
 * make soul mate, paste the writing style, move or paste, each enabled by default, plus the action
 * chosen, which starts at None. Assign and Clone copy only the five enable flags, so the chosen
 * action is never carried over to a copy.
 */
using System;

namespace SoulLinkMap
{
    [Serializable]
    public class BusinessExtraListTargetExistDragDropSettings : ICloneable
    {
        /// <summary>
        /// None marks that no action has been picked yet and is the value WhatDo starts with.
        /// </summary>
        public enum SelectedType
        {
            /// <summary>
            /// 双子に
            /// </summary>
            TwinSoul,
            /// <summary>
            /// ソウルメイトに
            /// </summary>
            SoulMate,
            /// <summary>
            /// 書き込みスタイルを貼り付け
            /// </summary>
            PasteStyle,
            /// <summary>
            /// 移動
            /// </summary>
            Move,
            /// <summary>
            /// 貼り付け
            /// </summary>
            Paste,
            /// <summary>
            /// 選択しない
            /// </summary>
            None
        };

        #region 独自変数宣言

        protected bool _enableTwinSoul = true;     //双子を選択可とするか？
        protected bool _enableSoulMate = true;     //ソウルメイトを選択可とするか？
        protected bool _enablePasteStyle = true;      //書き込みスタイルの貼り付けを選択可とするか？
        protected bool _enableMove = true;            //移動を選択可とするか？
        protected bool _enablePaste = true;            //貼り付けを選択可とするか？
        /// <summary>
        /// Left out of Assign, so a copy keeps its own value, which for a fresh instance is None.
        /// </summary>
        protected SelectedType _selectedType = SelectedType.None;         //選択項目

        #endregion

        public BusinessExtraListTargetExistDragDropSettings()
        {
        }

        #region 取得設定プロパティ

        public bool EnableTwinSoul
        {
            get { return this._enableTwinSoul; }
            set { this._enableTwinSoul = value; }
        }
        public bool EnableSoulMate
        {
            get { return this._enableSoulMate; }
            set { this._enableSoulMate = value; }
        }
        public bool EnablePasteStyle
        {
            get { return this._enablePasteStyle; }
            set { this._enablePasteStyle = value; }
        }
        public bool EnableMove
        {
            get { return this._enableMove; }
            set { this._enableMove = value; }
        }
        public bool EnablePaste
        {
            get { return this._enablePaste; }
            set { this._enablePaste = value; }
        }
        public SelectedType WhatDo
        {
            get { return this._selectedType; }
            set { this._selectedType = value; }
        }
        #endregion

        #region 設定登録

        /// <summary>
        /// Copies the five enable flags into target, which must not be null; target's WhatDo is
        /// left untouched.
        /// </summary>
        public virtual void Assign(BusinessExtraListTargetExistDragDropSettings target)
        {
            target._enableTwinSoul = this._enableTwinSoul;
            target._enableSoulMate = this._enableSoulMate;
            target._enablePasteStyle = this._enablePasteStyle;
            target._enableMove = this._enableMove;
            target._enablePaste = this._enablePaste;
        }
        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// Returns a default instance with this instance's enable flags applied through Assign; its
        /// WhatDo is None.
        /// </summary>
        public virtual object Clone()
        {
            BusinessExtraListTargetExistDragDropSettings target = new BusinessExtraListTargetExistDragDropSettings();
            Assign(target);
            return target;
        }

        #endregion

    }
}
