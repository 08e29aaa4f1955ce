/*
 * Carries a canvas copy request as event data. The output form, image file format and target range
 * are set once by the constructor and then exposed only through read-only properties.
 */
using System;

namespace SoulLinkMap
{
    #region クラス CopyCanvasEventArgsクラス
    /// <summary>
    /// Supplementary information when executing instructions on copying canvasses
    /// </summary>
    public class CopyCanvasEventArgs : EventArgs
    {
        #region メンバ変数
        protected CopyCanvasOutputType _copyCanvasOutputType;
        /// <summary>
        /// The initializer runs before the constructor body, which then assigns the passed format,
        /// so a constructed instance holds the caller's value.
        /// </summary>
        protected ImageFormatType _imageFormatType = ImageFormatType.EMF;
        /// <summary>
        /// Same order as above: the caller's range replaces this initial value when the constructor
        /// runs.
        /// </summary>
        protected CopyCanvasRangeType _copyCanvasRangeType = CopyCanvasRangeType.SelectedItems;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="copyCanvasOutputType">Copied canvaの出力形態</param>
        /// <param name="imageFormatType">コピー作成時の画像ファイル形式</param>
        /// <param name="copyCanvasRangeType">Copied canvaの対象範囲</param>
        public CopyCanvasEventArgs(CopyCanvasOutputType copyCanvasOutputType, ImageFormatType imageFormatType, CopyCanvasRangeType copyCanvasRangeType)
        {
            _copyCanvasOutputType = copyCanvasOutputType;
            _imageFormatType = imageFormatType;
            _copyCanvasRangeType = copyCanvasRangeType;
        }
        #region プロパティ(読み取りのみ)From ここから
        /// <summary>Copied canvaの出力形態</summary>
        public CopyCanvasOutputType OutputType
        {
            // Returns the stored value unchanged; with no setter, it stays as constructed.
            get { return _copyCanvasOutputType; }
        }
        /// <summary>コピー作成時の画像ファイル形式</summary>
        public ImageFormatType ImageFormatType
        {
            get { return _imageFormatType; }
        }
        /// <summary>Copied canvaの対象範囲</summary>
        public CopyCanvasRangeType RangeType
        {
            get { return _copyCanvasRangeType; }
        }
        #endregion
    }
    #endregion
}
