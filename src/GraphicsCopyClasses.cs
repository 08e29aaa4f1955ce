/*
 * Records graphics objects together with the parent node they were taken from, and collects those
 * records in a list that reports their combined bounds, whether a given graphics object is
 * present, and the distinct graphics it holds. CopyGraphics keeps a parent only while the graphics
 * object lists that parent in its ParentItems. This is checked when the parent is set and again
 * each time it is read, so a parent link that is no longer listed reads as null. The graphics
 * object must be assigned before the parent, because setting a parent while Graphics is null
 * stores null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;

namespace SoulLinkMap
{
    #region CopyGraphics Classes
    // **********************************
    // **   CopyGraphics Classes
    // **********************************
    //
    // IGraphicsBase 構造クラスのヒストリのためのクラス
    //
    /// <summary>
    /// IGraphicsBase 構造クラスのヒストリを保持するためのクラス
    /// </summary>
    [Serializable()]
    public class CopyGraphics
    {

        // 
        // --- Protected fields
        //
        #region Fields(Protected)
        /// <summary>
        /// Graphicsオブジェクト
        /// </summary>
        protected IGraphicsBase _graphics;
        /// <summary>
        /// 親Graphicsオブジェクト
        /// </summary>
        protected IIncludeChildGraphics _parentNode;
        #endregion Fields(Protected)

        #region Constractor
        /// <summary>
        /// Constractor
        /// </summary>
        public CopyGraphics()
        {

        }
        /// <summary>
        /// Constractor
        /// </summary>
        /// <param name="graphics">Graphicsオブジェクト</param>
        /// <param name="parentNode">親Graphicsオブジェクト</param>
        public CopyGraphics(IGraphicsBase graphics, IIncludeChildGraphics parentNode)
        {
            _graphics = graphics;
            // Graphics is assigned first because the ParentNode setter checks the parent against
            // it. With the order reversed, the parent would always be dropped.
            ParentNode = parentNode;
        }
        #endregion Constractor

        #region Property
        public IGraphicsBase Graphics
        {
            get
            {
                return _graphics;
            }
            set
            {
                _graphics = value;
            }
        }
        public IIncludeChildGraphics ParentNode
        {
            get
            {
                // Checks again on every read. If the graphics object no longer lists this parent
                // in ParentItems, the stored link is set to null for good, not only hidden for
                // this one read.
                if (_graphics != null && _parentNode != null)
                {
                    // The test passes only when _graphics also implements IIncludeChildGraphics. A
                    // graphics object that does not implement it keeps whatever parent was stored,
                    // with no check.
                    if ((_graphics as IIncludeChildGraphics) is IIncludeChildGraphics)
                    {
                        IIncludeChildGraphics _targetNode = (IIncludeChildGraphics)_graphics;

                        if (!_targetNode.ParentItems.Contains(_parentNode as IGraphicsBase))
                        {
                            _parentNode = null;
                        }
                    }
                }
                return _parentNode;
            }
            set
            {
                // Null always clears the parent, whatever _graphics is.
                if (value == null)
                {
                    _parentNode = value;
                    return;
                }
                if (_graphics == null)
                {
                    _parentNode = null;
                    return;
                }
                // If _graphics is not an IIncludeChildGraphics, or does not list the value among
                // its ParentItems, the setter does nothing and the previous parent stays.
                if ((_graphics as IIncludeChildGraphics) is IIncludeChildGraphics)
                {
                    IIncludeChildGraphics _targetNode = (IIncludeChildGraphics)_graphics;

                    if (_targetNode.ParentItems.Contains(value as IGraphicsBase))
                    {
                        _parentNode = value;
                    }
                }
            }
        }
        #endregion Property
    }

    //
    // IGraphicsBase 構造クラスのヒストリのためのリスト
    //
    /// <summary>
    /// IGraphicsBase 構造クラスのヒストリを管理するためのクラス
    /// </summary>
    [Serializable()]
    public class CopyGraphicsList : List<CopyGraphics>
    {
        #region Constractor
        /// <summary>
        /// Constractor
        /// </summary>
        public CopyGraphicsList()
        {

        }
        #endregion Constractor

        #region Public Method
        /// <summary>
        /// 領域
        /// </summary>
        public Rectangle Rectangle
        {
            get
            {
                Rectangle _rectTemp = new Rectangle();

                if (this.Count > 0)
                {
                    // Starts from the first record's Bounds and folds each later record's Bounds
                    // into the running result with GraphicsUtil.GetBounds, one pair at a time.
                    // Every record must have a non-null Graphics. An empty list returns an empty
                    // Rectangle at (0,0).
                    _rectTemp = this[0].Graphics.Bounds;

                    for (int _index = 1; _index < this.Count; _index++)
                    {
                        _rectTemp = GraphicsUtil.GetBounds(new Rectangle[] { _rectTemp, this[_index].Graphics.Bounds });
                    }
                }
                return _rectTemp;
            }
        }
        // ----
        // IGraphicsBase 構造クラスのヒストリのためのリスト
        //
        #region 検索系
        /// <summary>
        /// 指定した値があるかどうかを調べる
        /// </summary>
        /// <param name="target">検索対象の値</param>
        public bool Exists(IGraphicsBase target)
        {
            // An overload beside List.Exists(Predicate) that matches on the graphics object
            // through Equals. Records with a null Graphics never match.
            return base.Exists(delegate(CopyGraphics item)
            {
                return (item.Graphics != null) && item.Graphics.Equals(target);
            }
            );
        }
        #endregion 検索系

        // ----
        // GraphicsBaseのリスト
        //
        #region GraphicsBaseのリスト
        /// <summary>
        /// 所有しているGraphicsのリストを返す
        /// </summary>
        public GraphicsBaseList GraphicsList
        {
            get
            {
                GraphicsBaseList _list = new GraphicsBaseList();

                // Returns each non-null graphics object once, in list order. The Contains check
                // drops later records that point at an object already added, so the result is a
                // new list built on every read.
                foreach (CopyGraphics copyGraphics in this)
                {
                    if (copyGraphics.Graphics != null)
                    {
                        if (!_list.Contains(copyGraphics.Graphics))
                        {
                            _list.Add(copyGraphics.Graphics);
                        }
                    }
                }
                return _list;
            }
        }
        #endregion GraphicsBaseのリスト
        #endregion Public Method

    }
    #endregion CopyGraphics Classes
}
