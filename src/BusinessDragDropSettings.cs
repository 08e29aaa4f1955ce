/*
 * Keeps the drag-and-drop options: whether to walk nested folders and to what depth,
 * directory-name patterns to exclude, whether files may sit in the target folder, and file-name
 * patterns plus a selectable extension list. Clone creates a default instance and passes it to
 * Assign, which overwrites every field from this one, so Assign alone decides what a copy shares
 * with its source. The class is marked Serializable, so any field added later needs a serializable
 * type.
 */
using System;

namespace SoulLinkMap
{
    [Serializable]
    public class BusinessDragDropSettings : ICloneable
    {
        #region 独自変数宣言

        protected bool _doNestedLoop;                     //ネスト型ループを行うか？
        protected SearchPatternList _exclusionDirectoryList;  //除外ディレクトリ名リスト
        protected bool _doContainFile;                    //対象フォルダにファイル存在を許す?
        protected bool _allocateGraphicsPerFile;          //ファイル種別に図形優先度を割り当てる

        protected SearchPatternList _searchFilePatternList;    //拡張子別の優先度リスト
        /// <summary>
        /// Stored as given with no range check; the constructor starts it at 999.
        /// </summary>
        protected int _maxNestCount;                      //最大ネスト回数
        protected BusinessSelectableExtensionList _extensionList;          //使用できる図形のリスト
        #endregion

        /// <summary>
        /// Defaults turn on nested walking, files in targets and per-file allocation, and start
        /// both pattern lists empty, so a fresh instance has no null list until a setter assigns
        /// one.
        /// </summary>
        public BusinessDragDropSettings()
        {
            this._doNestedLoop = true;

            this._exclusionDirectoryList = new SearchPatternList();

            this._doContainFile = true;
            this._allocateGraphicsPerFile = true;

            this._searchFilePatternList = new SearchPatternList();

            this._maxNestCount = 999;

            this._extensionList = new BusinessSelectableExtensionList();

        }

        #region 取得設定プロパティ

        public bool DoNestedLoop
        {
            get { return this._doNestedLoop; }
            set
            {
                if (!value.Equals(this._doNestedLoop))
                {
                    this._doNestedLoop = value;
                }
            }
        }
        /// <summary>
        /// The setter keeps the given list reference, so the caller and these settings then share
        /// one list; null is accepted here, and Assign then throws when it copies from or clears
        /// that list.
        /// </summary>
        public SearchPatternList ExclusionDirectoryList
        {
            get { return this._exclusionDirectoryList; }
            set { this._exclusionDirectoryList = value; }
        }
        public bool DoContainFile
        {
            get { return this._doContainFile; }
            set
            {
                if (!value.Equals(this._doContainFile))
                {
                    this._doContainFile = value;
                }
            }
        }
        public bool AllocateGraphicsPerFile
        {
            get { return this._allocateGraphicsPerFile; }
            set
            {
                if (!value.Equals(this._allocateGraphicsPerFile))
                {
                    this._allocateGraphicsPerFile = value;
                }
            }
        }
        public SearchPatternList SearchFilePatternList
        {
            get
            {
                return this._searchFilePatternList;
            }
            set { this._searchFilePatternList = value; }
        }
        public int MaxNestCount
        {
            get { return this._maxNestCount; }
            set
            {
                if (!value.Equals(this._maxNestCount))
                {
                    this._maxNestCount = value;
                }
            }
        }

        /// <summary>
        /// Read-only: the list can be edited in place, but only Assign replaces the object.
        /// </summary>
        public BusinessSelectableExtensionList ExtensionList
        {
            get
            {
                return this._extensionList;
            }
        }
        #endregion

        #region 設定登録

        /// <summary>
        /// Copies this instance's settings into target, which must not be null. The pattern lists
        /// are rebuilt as new list objects, so later adds or removes on one side do not reach the
        /// other, though the SearchPattern items inside are the same objects in both.
        /// </summary>
        public virtual void Assign(BusinessDragDropSettings target)
        {
            target._doNestedLoop = this._doNestedLoop;

            // Empties target's previous list object before swapping in the copy, so anything still
            // holding that old reference sees it empty.
            target._exclusionDirectoryList.Clear();
            target._exclusionDirectoryList = new SearchPatternList(this._exclusionDirectoryList);

            target._doContainFile = this._doContainFile;
            target._allocateGraphicsPerFile = this._allocateGraphicsPerFile;

            target._searchFilePatternList.Clear();
            target._searchFilePatternList = new SearchPatternList(this._searchFilePatternList);

            target._maxNestCount = this._maxNestCount;

            // Copied through the extension list's own Clone, so how deep this copy goes depends on
            // that class.
            target._extensionList = (BusinessSelectableExtensionList)this._extensionList.Clone();
        }
        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// Always creates a BusinessDragDropSettings, not the runtime type, so a derived class must
        /// override Clone to copy as itself.
        /// </summary>
        public virtual object Clone()
        {
            BusinessDragDropSettings target = new BusinessDragDropSettings();
            Assign(target);
            return target;
        }

        #endregion

    }
}
