/*
 * Holds which actions are offered when a drop lands on an empty spot of the extra list, with paste
 * and move-here both enabled by default, plus the action chosen, which starts at None.
 */
using System;

namespace SoulLinkMap
{
    [Serializable]
    public class BusinessExtraListTargetEmptyDragDropSettings : ICloneable
    {
        public enum SelectedType
        {
            /// <summary>
            /// 貼り付け
            /// </summary>
            Paste,
            /// <summary>
            /// 移動
            /// </summary>
            MoveHere,
            /// <summary>
            /// 選択しない
            /// </summary>
            None
        };

        #region 独自変数宣言

        protected bool _enablePaste = true;     //貼り付けを選択可とするか？
        protected bool _enableMoveHere = true;        //移動を選択可とするか？
        /// <summary>
        /// Not copied by Assign, so a clone starts at None whatever this instance has chosen.
        /// </summary>
        protected SelectedType _selectedType = SelectedType.None;         //選択項目

        #endregion

        public BusinessExtraListTargetEmptyDragDropSettings()
        {
        }

        #region 取得設定プロパティ


        public bool EnablePaste
        {
            get { return this._enablePaste; }
            set { this._enablePaste = value; }
        }
        public bool EnableMoveHere
        {
            get { return this._enableMoveHere; }
            set { this._enableMoveHere = value; }
        }
        public SelectedType WhatDo
        {
            get { return this._selectedType; }
            set { this._selectedType = value; }
        }
        #endregion

        #region 設定登録

        /// <summary>
        /// Copies only the two enable flags into target, which must not be null; target keeps
        /// whatever action it already had chosen.
        /// </summary>
        public virtual void Assign(BusinessExtraListTargetEmptyDragDropSettings target)
        {
            target._enablePaste = this._enablePaste;
            target._enableMoveHere = this._enableMoveHere;
        }
        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// Builds a default instance and fills it through Assign, so the result carries this
        /// instance's flags and WhatDo None.
        /// </summary>
        public virtual object Clone()
        {
            BusinessExtraListTargetEmptyDragDropSettings target = new BusinessExtraListTargetEmptyDragDropSettings();
            Assign(target);
            return target;
        }

        #endregion

    }
}
