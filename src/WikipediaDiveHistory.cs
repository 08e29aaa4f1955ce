/*
 * Keeps back/forward page history with a 1-based cursor, where 0 means empty and CurrentPageInfo
 * reads entry cursor minus 1.
 */
using System;
using System.Collections.Generic;

namespace SoulLinkMap
{
    /// <summary>
    /// Wikipediaの移動する過去の履歴の情報を保持するクラス
    /// </summary>
    public class WikipediaDiveHistory : List<WikipediaPageInfo>
    {

        // 現在位置
        private int _currentHistoryPosition;

        /// <summary>
        /// WikipediaDiveHistoryクラスのインスタンスを示す。
        /// </summary>
        public WikipediaDiveHistory()
        { }

        /// <summary>
        /// 一つ戻れる場合はtrue
        /// </summary>
        public bool CanBack
        {
            get
            {
                // The oldest entry is position 1, so going back needs 2 or more.
                return (_currentHistoryPosition > 1);
            }
        }

        /// <summary>
        /// 一つ戻る
        /// </summary>
        public void GoBack()
        {
            if (CanBack)
            {
                _currentHistoryPosition--;
            }
        }

        /// <summary>
        /// 一つ先に行ける場合はture
        /// </summary>
        public bool CanForward
        {
            get
            {
                // Forward exists only after GoBack, since AddPageInfo leaves the cursor at Count.
                return (_currentHistoryPosition < this.Count);
            }
        }

        /// <summary>
        /// 一つ先に進む
        /// </summary>
        public void GoForward()
        {
            if (CanForward)
            {
                _currentHistoryPosition++;
            }
        }

        /// <summary>
        /// 現在位置の履歴情報
        /// </summary>
        public WikipediaPageInfo CurrentPageInfo
        {
            get
            {
                // Throws on an empty history, where the cursor is 0.
                return this[_currentHistoryPosition - 1];
            }
        }

        /// <summary>
        /// 直前の位置にある情報を削除して、新規に情報を追加する。
        /// </summary>
        /// <param name="pi"></param>
        public void AddPageInfo(WikipediaPageInfo pi)
        {
            // 直前位置に戻って進んだ新規のものは、進めるものをクリアする
            if (_currentHistoryPosition < this.Count)
            {
                // Adding after going back discards the forward entries: with 3 pages at cursor 2,
                // the third is removed before appending.
                this.RemoveRange(_currentHistoryPosition, this.Count - _currentHistoryPosition);
            }
            this.Add(pi);
            _currentHistoryPosition = this.Count; // 最新位置
        }
    }
}
