/*
 * Keeps the catalogue of extensions as selectable records, and every new list starts with a
 * built-in default set. FindByExtension looks up a record while ignoring one leading dot and
 * letter case. Assign merges one list into another by that key: target records with a matching
 * extension are overwritten, and unknown ones are appended as clones. Save writes the whole list
 * with the SOAP formatter. Load reads such a file and merges it into this list, so saved
 * selections replace the defaults while defaults missing from the file remain. SelectedItems
 * builds a filtered view, and the two sort methods reorder the list in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;

namespace SoulLinkMap
{
    /// <summary>
    /// 拡張子のリスト
    /// </summary>
    [Serializable()]
    public class BusinessSelectableExtensionList : List<BusinessSelectableExtension>
    {

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BusinessSelectableExtensionList()
        {
            // Because the constructor fills the defaults, every list made with new starts with the
            // same entries, including the lists built inside SelectedItems and Clone.
            Fill();
        }

        /// <summary>
        /// 拡張子リストを初期化する
        /// </summary>
        public void Fill()
        {
            // Clearing first makes Fill a reset: calling it again discards added entries and all
            // selections.
            Clear();
            // The "???" entry is the catch-all for extensions not registered here, and its
            // description asks that it never be removed.
            Add(new BusinessSelectableExtension("???", "その他", "ここに登録されていない拡張子を対象とする(※システム固有値につき削除しないで下さい)", false));
            Add(new BusinessSelectableExtension("1st", "テキスト", "通常はテキストファイルで、最初に読んでもらいたいテキストファイルなどについている拡張子", false));
            Add(new BusinessSelectableExtension("777", "圧縮", "アーカイバソフト「777」で圧縮されたファイルにつく拡張子", false));
            Add(new BusinessSelectableExtension("7z", "圧縮", "Igor Pavlov氏が開発したフリーのアーカイバ「7-Zip」で圧縮された圧縮ファイルにつく拡張子", false));
            Add(new BusinessSelectableExtension("lzh", "圧縮", "", false));
            Add(new BusinessSelectableExtension("zip", "圧縮", "", false));
            Add(new BusinessSelectableExtension("gca", "圧縮", "", false));
            Add(new BusinessSelectableExtension("rar", "圧縮", "", false));
            Add(new BusinessSelectableExtension("cab", "圧縮", "", false));
            Add(new BusinessSelectableExtension("aiff", "音声", "Macintoshで利用される標準的な音声ファイルの形式", false));
            Add(new BusinessSelectableExtension("asf", "音声", "Microsoft社が開発したWindows Mediaの音声・動画ファイルの形式", false));
            Add(new BusinessSelectableExtension("wma", "音声", "Microsoft社が開発したWindows Mediaの音声・動画ファイルの形式", false));
            Add(new BusinessSelectableExtension("mp3", "音声", "国際標準規格であるMPEG-1の音声ファイルの形式", false));
            Add(new BusinessSelectableExtension("wav", "音声", "Windowsで利用される標準的な音声ファイルの形式", false));
            Add(new BusinessSelectableExtension("mpg", "動画", "MPEG-1またはMPEG-2の動画ファイルの形式", false));
            Add(new BusinessSelectableExtension("mpeg", "動画", "MPEG-1またはMPEG-2の動画ファイルの形式", false));
            Add(new BusinessSelectableExtension("rm", "動画", "RealNetworks社が開発した音声・動画ファイルの形式", false));
            // "asf" is registered twice, under two classifications. List.Find returns the first
            // match, so FindByExtension and the merge in Assign always reach the audio record
            // added earlier.
            Add(new BusinessSelectableExtension("asf", "動画", "Microsoft社が開発したWindows Mediaの音声・動画ファイル", false));
            Add(new BusinessSelectableExtension("avi", "動画", "Microsoft社が開発した動画ファイルの形式", false));
            Add(new BusinessSelectableExtension("mov", "動画", "Apple社が開発した動画ファイルの形式", false));
            Add(new BusinessSelectableExtension("htm", "文書", "", false));
            Add(new BusinessSelectableExtension("html", "文書", "", false));
            Add(new BusinessSelectableExtension("txt", "文書", "", false));
            Add(new BusinessSelectableExtension("pdf", "文書", "", false));
            Add(new BusinessSelectableExtension("xls", "文書", "Microsoft社の表計算ソフト「Excel」で作成したデータファイルにつく拡張子", false));
            Add(new BusinessSelectableExtension("doc", "文書", "Microsoft社のワープロソフト「Word」で保存されたファイルにつく拡張子", false));
            Add(new BusinessSelectableExtension("jpg", "画像", "", false));
            Add(new BusinessSelectableExtension("jpeg", "画像", "", false));
            Add(new BusinessSelectableExtension("gif", "画像", "", false));
            Add(new BusinessSelectableExtension("png", "画像", "", false));
            Add(new BusinessSelectableExtension("bmp", "画像", "", false));
            Add(new BusinessSelectableExtension("exe", "実行", "", false));
            Add(new BusinessSelectableExtension("sln", "プロジェクト", "VisualStudio ソリューションファイル", false));
        }

        /// <summary>
        /// 拡張子が一致するものを検索する
        /// </summary>
        public BusinessSelectableExtension FindByExtension(string extension)
        {
            // Null or empty input returns null before Substring is reached.
            if (string.IsNullOrEmpty(extension))
            {
                return null;
            }
            // Only one leading dot is stripped, so ".mp3" and "mp3" find the same record, while
            // "..mp3" becomes ".mp3" and matches nothing.
            string ext = extension.Substring(0, 1).Equals(".") ? extension.Substring(1) : extension;
            return this.Find(delegate(BusinessSelectableExtension target)
            {
                // The comparison ignores case under the current culture, so "MP3" finds "mp3".
                // Find yields the first match, or null when none matches.
                return target.Extension.Equals(ext, StringComparison.CurrentCultureIgnoreCase);
            });
        }

        /// <summary>
        /// 選択されている拡張子を返す
        /// </summary>
        public BusinessSelectableExtensionList SelectedItems
        {
            get
            {
                // The new list's constructor fills it with the defaults, so it has to be cleared
                // to hold only the selected entries.
                BusinessSelectableExtensionList list = new BusinessSelectableExtensionList();
                list.Clear();
                foreach (BusinessSelectableExtension ext in this)
                {
                    if (ext.Selected)
                    {
                        // The selected items are the same objects as in this list, not copies, so
                        // changing them through the returned list changes this list too.
                        list.Add(ext);
                    }
                }
                return list;
            }
        }


        /// <summary>
        /// 値をコピーする。なお、プロパティ情報は変更しない。
        /// </summary>
        /// <param name="target">値のコピー先</param>
        public virtual void Assign(BusinessSelectableExtensionList target)
        {
            // Assign merges rather than replaces: the target is not cleared. For example, if this
            // list has "mp3" selected and also holds "xyz", the target's "mp3" becomes selected
            // and a clone of "xyz" is appended. Entries found only in the target are kept.
            foreach (BusinessSelectableExtension ext in this)
            {
                BusinessSelectableExtension find = target.FindByExtension(ext.Extension);
                if (find == null)
                {
                    target.Add((BusinessSelectableExtension)ext.Clone());
                }
                else
                {
                    // Both variables are typed as BusinessSelectableExtension, so the overload
                    // that also copies the flag runs. The target keeps its own object but takes
                    // all four values from this entry.
                    ext.Assign(find);
                }
            }
        }

        /// <summary>
        /// オブジェクトのクローンを作成する
        /// </summary>
        public virtual object Clone()
        {
            // The target already holds the defaults, so the result is the defaults merged with
            // this list. Defaults removed from this list reappear, and this list's extra entries
            // follow after them.
            BusinessSelectableExtensionList target = new BusinessSelectableExtensionList();
            Assign(target);
            return target;
        }

        /// <summary>
        /// 拡張子リストをファイルに保存する
        /// </summary>
        /// <param name="filename">ファイル名</param>
        public void Save(string filename)
        {
            // FileMode.Create overwrites an existing file. The SOAP formatter can only write the
            // list if it and all its elements are marked serializable.
            SoapFormatter formatter = new SoapFormatter();
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                formatter.Serialize(fs, this);
            }
        }

        /// <summary>
        /// 拡張子リストをファイルからロードする
        /// </summary>
        /// <param name="filename">ファイル名</param>
        public void Load(string filename)
        {
            // If the file is missing, nothing changes, and the list keeps whatever it held,
            // normally the defaults.
            if (File.Exists(filename))
            {
                SoapFormatter formatter = new SoapFormatter();
                using (FileStream fs = new FileStream(filename, FileMode.Open))
                {
                    // Exceptions from deserializing, casting or merging are swallowed, so a bad
                    // file leaves this list unchanged or partly merged. The FileStream is opened
                    // before the try block.
                    try
                    {
                        // The loaded list is merged into this one, so file entries overwrite
                        // entries with the same extension here, and entries absent from the file
                        // remain.
                        BusinessSelectableExtensionList load = (BusinessSelectableExtensionList)formatter.Deserialize(fs);
                        load.Assign(this);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 分類順にソートする
        /// </summary>
        public void SortByClassification()
        {
            // The sort key joins classification and extension with a space and compares the
            // results with CompareTo, so entries group by classification and then order by
            // extension, for example "圧縮 7z" before "圧縮 zip". A null classification concatenates
            // as empty. List.Sort is not stable.
            this.Sort(delegate(BusinessSelectableExtension x, BusinessSelectableExtension y)
            {
                // 分類 拡張子順
                return (x.Classification + " " + x.Extension).CompareTo(y.Classification + " " + y.Extension);
            });
        }
        /// <summary>
        /// 拡張子順にソートする
        /// </summary>
        public void SortByExtension()
        {
            // Null extensions are compared as empty strings, so they sort first instead of
            // throwing.
            this.Sort(delegate(BusinessSelectableExtension x, BusinessSelectableExtension y)
            {
                // 拡張子順
                return (x.Extension ?? "").CompareTo(y.Extension ?? "");
            });
        }


        #endregion

    }
}
