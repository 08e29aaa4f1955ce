/*
 * Supplies the link model for the map, plus two small UI helpers: a modal window switcher over the
 * owner window's MDI children, and a shell icon lookup for a path. A LinkTo holds a link type,
 * target path, display name and mark state. It recomputes its valid and dead-link flags on
 * construction, when its path or type is set, on Assign and after deserialization. LinkToList
 * holds LinkTo items and adds them without duplicates, matching on type plus path. It filters by
 * type and validity into new lists that share the same instances, and sorts by type, then display
 * name. Its static Find and GetLinkTo search the link lists of graphics items, so an existing
 * LinkTo for the same type and path is reused instead of duplicated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

namespace SoulLinkMap
{
    #region BusinessUtil

    /// <summary>
    /// Shows a modal switcher listing the MDI children of BusinessCommonResource.OwnerWindow, then
    /// brings the chosen child forward. next defaults to true, and false makes the switcher start
    /// on the previous window.
    /// </summary>
    public static class BusinessUtil
    {
        /// <summary>
        /// ウィンドウ切替表示
        /// </summary>
        /// <param name="baseForm">ベースフォーム</param>
        /// <param name="doCloseWhenCtrlKeyUp">Ctrlキーを離したときウィンドウ切替画面を閉じるかどうか</param>
        /// <param name="next">false selects the previous window first</param>
        public static void DoSwitchWindow(Form baseForm, bool doCloseWhenCtrlKeyUp, bool next = true)
        {
            using (GraphicsSwitchWindow switchWindow = new GraphicsSwitchWindow(BusinessCommonResource.OwnerWindow.MdiChildren, baseForm, doCloseWhenCtrlKeyUp, next))
            {
                // ShowDialog blocks until the switcher closes, so SelectedForm is read only after
                // the user has chosen or cancelled. The read happens inside the using block,
                // before the switcher is disposed.
                switchWindow.ShowDialog(baseForm);
                Form targetForm = switchWindow.SelectedForm;

                // A null selection means nothing is activated and the method simply returns.
                if (targetForm != null)
                {
                    // A minimized form is restored to Normal before Activate, so the chosen window
                    // actually becomes visible rather than staying an icon.
                    if (targetForm.WindowState == FormWindowState.Minimized)
                    {
                        targetForm.WindowState = FormWindowState.Normal;
                    }
                    targetForm.Activate();
                }
            }
        }
    }

    #endregion

    #region IconUtil

    // シェルからファイルのアイコンを取得する
    public static class IconUtil
    {
        // SHGetFileInfo関数で使用するフラグ
        private const uint SHGFI_ICON = 0x000000100;    // アイコン・リソースの取得
        private const uint SHGFI_LARGEICON = 0x000000000;    // 大きいアイコン
        private const uint SHGFI_SMALLICON = 0x000000001;    // 小さいアイコン

        // DestroyIcon関数
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        // SHGetFileInfo関数
        [System.Runtime.InteropServices.DllImport("shell32.dll")]
        private static extern IntPtr SHGetFileInfo(
            string pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi,
            uint cbSizeFileInfo,
            uint uFlags
        );

        /// <summary>
        /// アイコン取得
        /// </summary>
        /// <param name="path">ファイル名</param>
        /// <returns>アイコン</returns>
        public static Icon? GetIcon(string path)
        {
            Icon? icon = null;
            SHFILEINFO shinfo = new SHFILEINFO();

            // Only SHGFI_ICON is passed. The large-icon flag is zero, so leaving out
            // SHGFI_SMALLICON yields the large icon. The struct size is sent as Marshal.SizeOf so
            // the shell can fill shinfo.
            IntPtr hSuccess = SHGetFileInfo(path, 0, ref shinfo, (uint)System.Runtime.InteropServices.Marshal.SizeOf(shinfo), SHGFI_ICON);
            // A zero return means the shell could not resolve the path. The method then returns
            // null, as it also does when no icon handle comes back.
            if (hSuccess != IntPtr.Zero)
            {
                if (shinfo.hIcon != IntPtr.Zero)
                {
                    using (Icon shellIcon = System.Drawing.Icon.FromHandle(shinfo.hIcon))
                    {
                        // The returned icon is a clone made from the shell's handle. The caller
                        // owns it and should dispose it.
                        icon = (Icon)shellIcon.Clone();
                    }
                    // The icon handle from SHGetFileInfo belongs to the caller, so it is destroyed
                    // here once the clone exists.
                    DestroyIcon(shinfo.hIcon);
                }
            }
            return icon;
        }

        // SHGetFileInfoで使用する構造体
        private struct SHFILEINFO
        {
            /// <summary>
            /// Field order and the fixed-length string fields must match the native layout, because
            /// Marshal.SizeOf(shinfo) is passed to the shell as the buffer size.
            /// </summary>
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }
    }

    #endregion

    #region KeyValuePairOfLinkTypeList

    // リンク情報タイプに対するテキスト
    public class KeyValuePairOfLinkTypeList : List<KeyValuePair<string, LinkType>>
    {
        /// <summary>
        /// Each instance starts with exactly three label-to-type pairs, in the order file, folder,
        /// URL.
        /// </summary>
        public KeyValuePairOfLinkTypeList()
        {
            Add(new KeyValuePair<string, LinkType>("ファイル", LinkType.LinkToFile));
            Add(new KeyValuePair<string, LinkType>("フォルダ", LinkType.LinkToDirectory));
            Add(new KeyValuePair<string, LinkType>("URL", LinkType.LinkToUrl));
        }
    }

    #endregion

    #region LinkTo

    // リンク情報
    [Serializable]
    public class LinkTo : ICloneable, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// The type decides how FileName is derived and which existence check DoCheckStatus runs.
        /// </summary>
        protected LinkType _linkType;          // リンクタイプ
        protected string _targetPath;        // ファイルパス
        protected string _displayName;       // 表示名
        protected bool _marked;             // マーク付加済みであるか
        protected Color _markColor;          // マークの色

        /// <summary>
        /// Set by DoCheckStatus: false only when the target path is null or empty.
        /// </summary>
        protected bool _valid;              // 有効　{パスが空でない場合 true }
        /// <summary>
        /// This is a snapshot from the last DoCheckStatus. A file deleted afterwards still reads as
        /// alive until the status is checked again.
        /// </summary>
        protected bool _isDeadLink;         // 無効（不在）

        #region コンストラクタ

        // 全ての値を初期化する
        public LinkTo()
        {
            // Every constructor leaves the link unmarked with a Pink mark colour and ends with
            // DoCheckStatus. A link with an empty path therefore starts out invalid and dead.
            _linkType = LinkType.LinkToFile; _targetPath = ""; _displayName = ""; _marked = false; _markColor = Color.Pink; DoCheckStatus();
        }

        // リンクタイプのみ初期化する
        public LinkTo(LinkType linkType)
        {
            _linkType = linkType; _targetPath = ""; _displayName = ""; _marked = false; _markColor = Color.Pink; DoCheckStatus();
        }

        // リンクタイプと対象パスを初期化する
        public LinkTo(LinkType linkType, string targetPath)
        {
            _linkType = linkType; _targetPath = targetPath; _displayName = ""; _marked = false; _markColor = Color.Pink; DoCheckStatus();
        }

        // リンクタイプと対象パスと表示文字列を初期化する
        public LinkTo(LinkType linkType, string targetPath, string displayName)
        {
            _linkType = linkType; _targetPath = targetPath; _displayName = displayName; _marked = false; _markColor = Color.Pink; DoCheckStatus();
        }

        #endregion

        #region 外部プロパティ

        // リンクタイプ
        public LinkType LinkType
        {
            get { return _linkType; }
            // Changing the type re-runs the existence check, because a path can exist as a
            // directory but not as a file.
            set { _linkType = value; DoCheckStatus(); }
        }

        // 有効判定
        public bool Valid
        {
            get { return _valid; }
        }

        // 死んでいるリンクかどうか
        public bool IsDeadLink
        {
            get { return _isDeadLink; }
        }

        // 有効なリンクかどうか
        public bool IsAliveLink
        {
            get { return !_isDeadLink; }
        }

        // ファイル名　リンクタイプがLinkToFileなら、ファイルパスからfilenameを抜き出し、
        //             リンクタイプがLinkToDirectoryなら、ディレクトリパスからsubdirnameを抜き出し、
        //             リンクタイプがLinkToUrlならURL名（httpやhttpsで始まる文字列）を返す
        public string? FileName
        {
            get
            {
                // An empty path gives null for every type.
                if (string.IsNullOrEmpty(_targetPath)) { return null; }

                string? filename;
                if (_linkType == LinkType.LinkToFile)
                {
                    try
                    {
                        // For a file, only the last segment is kept, e.g. C:\docs\report.txt gives
                        // report.txt. If the path cannot be parsed, the whole path is returned
                        // instead.
                        filename = Path.GetFileName(_targetPath);
                    }
                    catch (Exception)
                    {
                        filename = _targetPath;
                    }

                }
                else if (_linkType == LinkType.LinkToDirectory)
                {
                    try
                    {
                        // For a directory, DirectoryInfo.Name gives the last folder, e.g.
                        // C:\docs\work gives work. Any exception falls back to the full path.
                        DirectoryInfo di = new DirectoryInfo(_targetPath);
                        filename = di.Name;
                    }
                    catch (Exception)
                    {
                        filename = _targetPath;
                    }

                }
                else if (_linkType == LinkType.LinkToUrl)
                {
                    // A URL is shown in full. Any other link type yields null.
                    return _targetPath;

                }
                else { return null; }

                return filename;
            }
        }

        // リンクパス
        public string TargetPath
        {
            get { return _targetPath; }
            // Setting the path immediately re-checks validity and existence on disk.
            set { _targetPath = value; DoCheckStatus(); }
        }

        // 表示される文字列
        public string? DisplayName
        {
            get
            {
                // An explicit display name wins. When it is null or empty, the derived FileName is
                // shown instead.
                if (!string.IsNullOrEmpty(_displayName)) { return _displayName; }
                else { return FileName; }
            }
            // A null value can be stored here; the getter treats it like an empty name and falls
            // back to FileName.
            set { _displayName = value!; }
        }

        // マーク付加済みであるか
        public bool Marked
        {
            get { return _marked; }
            set { if (!value.Equals(_marked)) { _marked = value; } }
        }

        // マークの色
        public Color MarkColor
        {
            get { return _markColor; }
            set { if (!value.Equals(_markColor)) { _markColor = value; } }
        }

        #endregion

        #region 外部メソッド

        // ファイルがありますか ディレクトリがありますかというチェックをして、
        // _valid _isDeadLinkの情報をアップデートする
        public void DoCheckStatus()
        {
            // Valid starts true and is cleared only by the empty-path branch below. For a type
            // other than the three handled, IsDeadLink keeps its previous value.
            _valid = true;

            // An empty path is both invalid and dead, whatever the link type.
            if (string.IsNullOrEmpty(_targetPath))
            {
                _valid = false;
                _isDeadLink = true;
                return;
            }

            if (_linkType == LinkType.LinkToFile)
            {
                // Existence is read from the file system at call time, so this and the directory
                // check cost a disk lookup for each link checked.
                _isDeadLink = !File.Exists(_targetPath);
            }
            else if (_linkType == LinkType.LinkToDirectory)
            {
                _isDeadLink = !Directory.Exists(_targetPath);
            }
            else if (_linkType == LinkType.LinkToUrl)
            {
                // URLs are never probed, so a URL with a non-empty path always counts as alive.
                _isDeadLink = false;    // URLの場合、一応 生きていることにしておく
            }
        }

        // 自身の情報をtargetに代入する
        public void Assign(LinkTo target)
        {
            target._linkType = _linkType;
            target._targetPath = _targetPath;
            // The copied valid and dead flags are provisional. DoCheckStatus at the end recomputes
            // them from the copied type and path.
            target._valid = _valid;
            target._marked = _marked;
            target._markColor = _markColor;
            target._displayName = _displayName;

            target._isDeadLink = _isDeadLink;

            target.DoCheckStatus();
        }

        // 自身のクローンを返す
        public object Clone()
        {
            // The new LinkTo first gets default values, with an empty path checked as dead. Assign
            // then overwrites every field and re-checks it.
            LinkTo linkTo = new LinkTo();
            Assign(linkTo);

            return linkTo;
        }

        #endregion

        #region ISerializable メンバー

        // デシリアライズ時に使用するコンストラクター
        protected LinkTo(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The keys read here must match the names written in GetObjectData, or deserialization
            // of saved data fails.
            _linkType = (LinkType)info.GetValue("_linkType", typeof(LinkType))!;
            _targetPath = (string)info.GetValue("_targetPath", typeof(string))!;
            _valid = (bool)info.GetValue("_valid", typeof(bool))!;
            _marked = (bool)info.GetValue("_marked", typeof(bool))!;
            _markColor = (Color)info.GetValue("_markColor", typeof(Color))!;
            _displayName = (string)info.GetValue("_displayName", typeof(string))!;

            // Failure to read the dead-link value is swallowed, which leaves the field at its
            // default. DoCheckStatus below recomputes it from the type and path anyway.
            try
            {
                _isDeadLink = (bool)info.GetValue("_isDeadLink", typeof(MarkType))!;
            }
            catch (Exception) { }

            DoCheckStatus();
        }

        // シリアライズ時にオブジェクトデーターを保存する方法を ISerializable に指示する
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Writes the same key set the deserializing constructor reads. Adding a field needs
            // both places changed together.
            info.AddValue("_linkType", _linkType);
            info.AddValue("_targetPath", _targetPath);
            info.AddValue("_valid", _valid);
            info.AddValue("_marked", _marked);
            info.AddValue("_markColor", _markColor);
            info.AddValue("_displayName", _displayName);

            info.AddValue("_isDeadLink", _isDeadLink);
        }

        #endregion
    }

    #endregion

    #region LinkToList

    /// <summary>
    /// A list of LinkTo with type-plus-path matching. Its filtered views return new LinkToList
    /// objects holding the same LinkTo instances, so edits made through a view change the
    /// originals.
    /// </summary>
    [Serializable]
    public class LinkToList : List<LinkTo>
    {
        #region new

        #region 静的メソッド

        // リンク先を取得する
        public static LinkTo GetLinkTo(GraphicsBaseList list, LinkType linkType, string targetPath, string? displayName)
        {

            // targetPathやlinkTypeで比較する
            LinkTo? target = LinkToList.Find(list, linkType, targetPath);

            // 見つかった場合は表示名を更新して返す
            if (target != null)
            {
                // A reused link has its display name replaced only by a non-empty value, so
                // passing null keeps the existing name.
                if (!string.IsNullOrEmpty(displayName)) { target.DisplayName = displayName; }
                return target;
            }

            // A new LinkTo is only returned, not added to any list. A null displayName makes
            // DisplayName fall back to the file or folder name.
            return new LinkTo(linkType, targetPath, displayName!);
        }
        public static LinkTo GetLinkTo(GraphicsBaseList list, LinkType linkType, string targetPath)
        {
            return LinkToList.GetLinkTo(list, linkType, targetPath, null);
        }

        public static LinkTo GetLinkTo(IIncludeChildGraphics rootNode, LinkType linkType, string targetPath, string? displayName)
        {
            // Items are gathered from rootNode by GraphicsBaseList.Items and then searched like an
            // explicit list.
            return LinkToList.GetLinkTo(GraphicsBaseList.Items(rootNode), linkType, targetPath, displayName);
        }
        public static LinkTo GetLinkTo(IIncludeChildGraphics rootNode, LinkType linkType, string targetPath)
        {
            return LinkToList.GetLinkTo(GraphicsBaseList.Items(rootNode), linkType, targetPath, null);
        }

        // 引数を条件にリンク先を取得する
        public static LinkTo? Find(GraphicsBaseList list, LinkType linkType, string targetPath)
        {
            LinkTo? target = null;

            IIncludeLinkToList? nd;

            foreach (IGraphicsBase gb in list)
            {
                // Items that do not implement IIncludeLinkToList carry no links and are skipped.
                nd = gb as IIncludeLinkToList;

                if (nd != null)
                {
                    LinkTo? linkTo = nd.LinkedItems.Find(linkType, targetPath);
                    if (linkTo != null)
                    {
                        target = linkTo;
                        // The first match in list order wins, so when several items link the same
                        // target, the earliest item's LinkTo instance is returned.
                        break;
                    }
                }
            }

            return target;
        }
        public static LinkTo? Find(IIncludeChildGraphics rootNode, LinkType linkType, string targetPath)
        {
            return LinkToList.Find(GraphicsBaseList.Items(rootNode), linkType, targetPath);
        }

        #endregion

        #region インスタンスメソッド

        // リストのアイテムに対して個別にDoCheckStatusメソッドを実行する
        public void DoCheckStatus()
        {
            // Refreshes validity and dead-link state for every item, e.g. after files have been
            // moved or deleted.
            this.ForEach(delegate (LinkTo target) { target.DoCheckStatus(); });
        }

        // 引数のLinkToを追加する　ただし重複するものは追加しない
        public void AddWithInDuplicateCheck(LinkTo item)
        {
            bool exists = Exists(delegate (LinkTo target)
            {
                // Paths are compared with string.Equals, which is ordinal and case-sensitive, so
                // C:\A.txt and c:\a.txt count as different links. Same-type items with empty paths
                // match only each other.
                if (!string.IsNullOrEmpty(target.TargetPath)) { return ((target.LinkType == item.LinkType) && (target.TargetPath.Equals(item.TargetPath))); }
                else
                {
                    return ((target.LinkType == item.LinkType) && (string.IsNullOrEmpty(item.TargetPath)));
                }
            });

            // On a duplicate, the item already in the list is kept and the argument is dropped.
            if (!exists) { Add(item); }
        }

        // 引数のLinkToListを追加する　ただし重複するものは追加しない
        public void AddWithInDuplicateCheck(LinkToList addList)
        {
            // Each item is checked against the list as it grows, so duplicates within addList
            // itself are also added only once.
            foreach (LinkTo add in addList)
            {
                AddWithInDuplicateCheck(add);
            }
        }

        // 引数を条件にリンク先の有無を確認する
        public bool Exists(LinkType linkType, string targetPath)
        {
            return Exists(delegate (LinkTo target)
            {
                // Same matching rule as AddWithInDuplicateCheck: same type and ordinal-equal path,
                // or both paths empty.
                if (!string.IsNullOrEmpty(target.TargetPath)) { return ((target.LinkType == linkType) && (target.TargetPath.Equals(targetPath))); }
                else
                {
                    return ((target.LinkType == linkType) && (string.IsNullOrEmpty(targetPath)));
                }
            });
        }

        // 引数を条件にリンク先を取得する
        public LinkTo? Find(LinkType linkType, string targetPath)
        {
            return base.Find(delegate (LinkTo target)
            {
                // Returns the first matching item in list order, or null when none matches.
                if (!string.IsNullOrEmpty(target.TargetPath)) { return ((target.LinkType == linkType) && (target.TargetPath.Equals(targetPath))); }
                else
                {
                    return ((target.LinkType == linkType) && (string.IsNullOrEmpty(targetPath)));
                }
            });
        }

        #region ページリスト関連

        // 有効なページリストをLinkToList形式で返す
        public LinkToList ValidList()
        {
            // Valid only means the path is non-empty. Dead links with a non-empty path are still
            // included.
            List<LinkTo> list = FindAll(delegate (LinkTo target)
            {
                return (target.Valid);
            });

            LinkToList linkToList = new LinkToList();
            linkToList.AddRange(list);

            return linkToList;
        }

        // リンクタイプがLinkToFileのものをLinkToList形式で返す
        public LinkToList FileList()
        {
            List<LinkTo> list = FindAll(delegate (LinkTo target)
            {
                return (target.LinkType == LinkType.LinkToFile);
            });

            LinkToList linkToList = new LinkToList();
            linkToList.AddRange(list);

            return linkToList;
        }

        // 有効で、かつリンクタイプがLinkToFileのものをLinkToList形式で返す
        public LinkToList ValidFileList()
        {
            List<LinkTo> list = FindAll(delegate (LinkTo target)
            {
                return (target.LinkType == LinkType.LinkToFile && target.Valid);
            });

            LinkToList linkToList = new LinkToList();
            linkToList.AddRange(list);

            return linkToList;
        }

        // リンクタイプがLinkToDirectoryのものをLinkToList形式で返す
        public LinkToList DirectoryList()
        {
            List<LinkTo> list = FindAll(delegate (LinkTo target)
            {
                return (target.LinkType == LinkType.LinkToDirectory);
            });

            LinkToList linkToList = new LinkToList();
            linkToList.AddRange(list);

            return linkToList;
        }

        // 有効で、かつリンクタイプがLinkToDirectoryのものをLinkToList形式で返す
        public LinkToList ValidDirectoryList()
        {
            List<LinkTo> list = FindAll(delegate (LinkTo target)
            {
                return (target.LinkType == LinkType.LinkToDirectory && target.Valid);
            });

            LinkToList linkToList = new LinkToList();
            linkToList.AddRange(list);

            return linkToList;
        }

        // リンクタイプがLinkToUrlのものをLinkToList形式で返す
        public LinkToList UrlList()
        {
            List<LinkTo> list = FindAll(delegate (LinkTo target)
            {
                return (target.LinkType == LinkType.LinkToUrl);
            });

            LinkToList linkToList = new LinkToList();
            linkToList.AddRange(list);

            return linkToList;
        }

        // 有効で、かつリンクタイプがLinkToUrlのものをLinkToList形式で返す
        public LinkToList ValidUrlList()
        {
            List<LinkTo> list = FindAll(delegate (LinkTo target)
            {
                return (target.LinkType == LinkType.LinkToUrl && target.Valid);
            });

            LinkToList linkToList = new LinkToList();
            linkToList.AddRange(list);

            return linkToList;
        }

        // リンクタイプがLinkToFileのものの件数を返す
        public int FileCount
        {
            // Each count property builds a fresh filtered list on every read, so it costs a full
            // pass over the list.
            get { return FileList().Count; }
        }

        // 有効で、かつリンクタイプがLinkToFileのものの件数を返す
        public int ValidFileCount
        {
            get { return ValidFileList().Count; }
        }

        // リンクタイプがLinkToDirectoryのものの件数を返す
        public int DirectoryCount
        {
            get { return DirectoryList().Count; }
        }

        // 有効で、かつリンクタイプがLinkToDirectoryのものの件数を返す
        public int ValidDirectoryCount
        {
            get { return ValidDirectoryList().Count; }
        }

        // リンクタイプがLinkToUrlのものの件数を返す
        public int UrlCount
        {
            get { return UrlList().Count; }
        }

        // 有効で、かつリンクタイプがLinkToUrlのものの件数を返す
        public int ValidUrlCount
        {
            get { return ValidUrlList().Count; }
        }

        #endregion

        #region CompareTo関連

        protected int ConvertLinkTypeToNumberForSort(LinkType linkType)
        {
            // Files sort as 0, directories as 1 and URLs as 2. Any other type also falls to 0.
            int retVal = 0;
            switch (linkType)
            {
                case LinkType.LinkToFile: retVal = 0; break;
                case LinkType.LinkToDirectory: retVal = 1; break;
                case LinkType.LinkToUrl: retVal = 2; break;
            }
            return retVal;
        }

        // LinkTypeをソートキーにしているが、表示上はDisplayNameが優先される
        public void SortByLinkType()
        {
            this.Sort(delegate (LinkTo x, LinkTo y)
            {
                // The key is the type number, a space, then the display name. For example, file
                // b.txt gives "0 b.txt" and folder a gives "1 a", so all files come before
                // folders. Within one type, items order by display name with culture-aware string
                // comparison.
                return ((ConvertLinkTypeToNumberForSort(x.LinkType) + " " + x.DisplayName).CompareTo(ConvertLinkTypeToNumberForSort(y.LinkType) + " " + y.DisplayName));
            });
        }
        #endregion

        #endregion

        #endregion
    }
    #endregion
}
