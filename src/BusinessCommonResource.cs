/*
 * Holds application-wide shared state in static fields: settings, the MDI owner window, the
 * graphics root, the copy list, keyword search results, print page settings and graphics styles.
 * It also provides helpers over that state. CopyGraphics and KeywordResult merge an incoming list
 * into the shared list, optionally clearing it first and skipping duplicates, then reload the
 * extra viewer when one is open. The window, lock, grid and Z-order members all read through
 * OwnerWindow, so it must be assigned before any of them is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace SoulLinkMap
{
    /// <summary>
    /// 共通リソースオブジェクト
    /// </summary>
    public static class BusinessCommonResource
    {
        #region 静的変数
        /// <summary>プロジェクト設定</summary>
        public static BusinessSettings Setting;
        /// <summary>ショートカットキー設定</summary>
        public static BusinessShortcutKeySettings ShortcutKeySettings;
        /// <summary>選択可能拡張子リスト</summary>
        public static BusinessSelectableExtensionList ExtensionSettings;
        /// <summary>実行リスト</summary>
        public static ExecList ExecSettings;
        /// <summary>オーナーウィンドウになるMDIForm</summary>
        public static GraphicsOwnerWindow OwnerWindow;
        /// <summary>グラフィックルート</summary>
        public static IIncludeChildGraphics RootNode;
        /// <summary>グラフィックコピーリスト</summary>
        public static CopyGraphicsList CopyGraphicsList;
        /// <summary>キーワード検索結果リスト</summary>
        public static GraphicsBaseList KeywordResultList;
        /// <summary>印刷のページ設定</summary>
        public static PageSettings PageSettings;
        /// <summary>グラフィック変更スタイル（共通）</summary>
        public static IHaveGraphicsStyle DefaultGraphicsStyle;
        /// <summary>グラフィック変更スタイル（キャンパス上動的変更用）</summary>
        public static IHaveGraphicsStyle TemporaryGraphicsStyle;
        #endregion

        /// <summary>
        /// コピーリストに追加
        /// </summary>
        /// <param name="copyList">コピーリスト</param>
        /// <param name="copyMethod">追加方法</param>
        public static void CopyGraphics(CopyGraphicsList copyList, ListAddMethod copyMethod)
        {
            //作業用コピーリスト生成
            CopyGraphicsList tmpList = new CopyGraphicsList();
            // The entries are gathered into a separate list before any clearing, so even if the
            // shared list itself is passed with ReplaceAll, its entries are re-added instead of
            // being lost.
            tmpList.AddRange(copyList);     //コピーリスト追加

            //追加方法による事前処理
            if (copyMethod == ListAddMethod.ReplaceAll)
                CopyGraphicsList.Clear();   //上書きの場合はクリアー

            //走査ループ
            foreach (CopyGraphics copy in tmpList)
            {
                //重複チェック
                if (!CopyGraphicsList.Exists(copy.Graphics)) CopyGraphicsList.Add(copy);
            }

            #region コピーシートビューアーに反映
            // The extra viewer may not be open; it is reloaded only when an instance exists.
            if (GraphicsExtraView.View != null)
            {
                GraphicsExtraView.View.RefreshCopyNode();   //コピーシートビューアー再ロード
            }
            #endregion
        }

        /// <summary>
        /// キーワード検索結果リストに追加
        /// </summary>
        /// <param name="keywordList">キーワード検索結果リスト</param>
        /// <param name="copyMethod">追加方法</param>
        public static void KeywordResult(GraphicsBaseList keywordList, ListAddMethod copyMethod)
        {
            //作業用キーワード検索結果リスト生成
            GraphicsBaseList tmpList = new GraphicsBaseList();
            // The same snapshot step as in CopyGraphics, so passing KeywordResultList itself with
            // ReplaceAll does not end with an empty list.
            tmpList.AddRange(keywordList);     //キーワード検索結果リスト追加

            //追加方法による事前処理
            if (copyMethod == ListAddMethod.ReplaceAll)
                KeywordResultList.Clear();   //上書きの場合はクリアー

            //走査ループ
            foreach (IGraphicsBase item in tmpList)
            {
                //重複チェック
                if (!KeywordResultList.Contains(item)) KeywordResultList.Add(item);
            }

            #region キーワード検索結果シートビューアーに反映
            if (GraphicsExtraView.View != null)
            {
                GraphicsExtraView.View.RefreshKeywordResultNode();   //キーワード検索結果シートビューアー再ロード
            }
            #endregion
        }

        /// <summary>アクティブウィンドウ判定</summary>
        /// <param name="target">調べたいウィンドウ</param>
        /// <returns>Trueでアクティブ状態</returns>
        public static bool IsActiveWindow(Form target)
        {
            // With no active MDI child the result is false, even when target is null.
            if (OwnerWindow.ActiveMdiChild == null) return false;

            return OwnerWindow.ActiveMdiChild.Equals(target);
        }

        /// <summary>アクティブウィンドウ取得</summary>
        public static Form ActiveWindow
        {
            // This is null when no MDI child is active.
            get { return OwnerWindow.ActiveMdiChild; }
        }

        /// <summary>グラフィック全体のロック状態取得/設定</summary>
        public static bool IsLocked
        {
            // Lock state is not stored here; the setter writes straight through to the owner
            // window.
            get { return OwnerWindow.IsLocked; }
            set { OwnerWindow.IsLocked = value; }
        }

        /// <summary>グラフィック全体のグリッド表示状態取得</summary>
        public static bool IsDisplayGrid
        {
            // Read-only here; the grid state can only be changed on the owner window.
            get { return OwnerWindow.IsDisplayGrid; }
        }

        /// <summary>グラフィック全体のZオーダー表示状態取得</summary>
        public static bool IsDisplayZOrder
        {
            get { return OwnerWindow.isDisplayZOrder; }
        }

        /// <summary>
        /// コピーリスト等を上書き保存するか追加保存する
        /// </summary>
        public enum ListAddMethod
        {
            /// <summary>
            /// Keeps the existing entries and appends only the incoming ones not already present.
            /// </summary>
            Add,
            /// <summary>
            /// Clears the shared list before merging, so the incoming entries end up as the new
            /// contents.
            /// </summary>
            ReplaceAll
        }
    }
}
