/*
 * Holds the saved position, size and window state of the program's windows, together with extra
 * per-view settings, in records that the .NET formatters can write and read back. SavedView keeps
 * the four common values. Each subclass first calls the base serialization constructor or the base
 * GetObjectData, then reads or writes its own values, so one SerializationInfo carries the base
 * keys and the subclass keys together. Every value is stored under a string key equal to its field
 * name, and the reading constructor must use exactly the names that GetObjectData writes.
 * SavedSoulLinkMapView treats most of its keys as optional and falls back to defaults when one is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;

namespace SoulLinkMap
{
    // CommonLib
    // 共通処理
    //

    // --------------------------------
    // --------------------------------
    // SavedView
    //
    //

    /// <summary>
    /// 表示情報（位置・サイズ…）を格納するためのクラス
    /// </summary>
    [Serializable()]
    public class SavedView : ISerializable
    {

        //
        // --- Protected field
        //
        #region Fields(Protected)
        /// <summary>
        /// 有効かどうか
        /// </summary>
        protected bool _valid;
        /// <summary>
        /// 位置
        /// </summary>
        protected Point _location;
        /// <summary>
        /// サイズ
        /// </summary>
        protected Size _size;
        /// <summary>
        /// ウインドウの状態
        /// </summary>
        protected FormWindowState _windowState;
        #endregion Fields(Protected)

        //
        // --- Constractor
        //
        #region Constractor
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedView(bool valid, Point location, Size size, FormWindowState windowState)
        {
            // Stores the four values exactly as given and checks none of them, so a location far
            // outside every screen or a size of 0 by 0 is kept unchanged.
            _valid = valid;
            _location = location;
            _size = size;
            _windowState = windowState;
        }
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedView(bool valid)
        {
            // Builds a record in which only the validity flag carries meaning: the location is
            // (0,0), the size is 0 by 0 and the window state is Normal.
            _valid = valid;
            _location = new Point();
            _size = new Size();
            _windowState = FormWindowState.Normal;
        }
        #endregion Constractor


        //
        // --- Property
        //
        #region Property
        /// <summary>
        /// 有効かどうかを表す
        /// </summary>
        public bool Valid
        {
            get
            {
                return _valid;
            }
            set
            {
                _valid = value;
            }
        }
        /// <summary>
        /// 位置
        /// </summary>
        public Point Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }
        /// <summary>
        /// サイズ
        /// </summary>
        public Size Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }
        /// <summary>
        /// ウインドウの状態
        /// </summary>
        public FormWindowState WindowState
        {
            get
            {
                return _windowState;
            }
            set
            {
                _windowState = value;
            }
        }
        #endregion Property




        #region ISerializable メンバ

        ///<summary>
        /// コンストラクタ
        ///</summary>
        public SavedView()
        {
        }

        ///<summary>
        /// コンストラクタ
        ///</summary>
        protected SavedView(SerializationInfo info, StreamingContext context)
        {
            // Serialization constructor, which the formatter calls with the values that
            // GetObjectData wrote. SerializationInfo.GetValue throws SerializationException when a
            // key is absent, so all four of these keys are required, and data without one of them
            // does not load. A renamed key in either method breaks reading data written under the
            // old name.
            _valid = (bool)info.GetValue("_valid", typeof(bool));
            // Point and Size are structs, so they come back boxed and the cast unboxes them.
            // Subclasses call this constructor before reading their own keys, so these values are
            // already set when a subclass body runs.
            _location = (Point)info.GetValue("_location", typeof(Point));
            _size = (Size)info.GetValue("_size", typeof(Size));
            _windowState = (FormWindowState)info.GetValue("_windowState", typeof(FormWindowState));
        }

        ///<summary>
        /// シリアル化
        ///</summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the base keys. Every subclass calls this before adding its own keys, so the
            // base serialization constructor always finds these four values. The attribute above
            // demands the SerializationFormatter permission from callers under code access
            // security.
            info.AddValue("_valid", _valid);
            info.AddValue("_location", _location);
            info.AddValue("_size", _size);
            info.AddValue("_windowState", _windowState);
        }

        #endregion
    }

    // --------------------------------
    // --------------------------------
    // SavedTreeView
    //
    //

    /// <summary>
    /// 表示情報（位置・サイズ…）を格納するためのクラス
    /// </summary>
    [Serializable()]
    public class SavedTreeView : SavedView, ISerializable
    {

        //
        // --- Protected field
        //
        #region Fields(Protected)
        /// <summary>
        /// 送信
        /// </summary>
        protected bool _syncSend;
        /// <summary>
        /// 受信
        /// </summary>
        protected bool _syncReceive;
        #endregion Fields(Protected)

        //
        // --- Constractor
        //
        #region Constractor
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedTreeView(bool valid, Point location, Size size, FormWindowState windowState)
            : base(valid, location, size, windowState)
        {
        }
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedTreeView(bool valid)
            : base(valid)
        {
        }
        #endregion Constractor

        //
        // --- Property
        //
        #region Property
        /// <summary>
        /// 送信
        /// </summary>
        public bool SyncSend
        {
            get
            {
                return _syncSend;
            }
            set
            {
                _syncSend = value;
            }
        }
        /// <summary>
        /// 受信
        /// </summary>
        public bool SyncReceive
        {
            get
            {
                return _syncReceive;
            }
            set
            {
                _syncReceive = value;
            }
        }
        #endregion Property




        #region ISerializable メンバ

        ///<summary>
        /// コンストラクタ
        ///</summary>
        public SavedTreeView()
        {
        }

        ///<summary>
        /// コンストラクタ
        ///</summary>
        protected SavedTreeView(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Runs after base(info, context) has restored the four common values. Both sync flags
            // are required keys, and a missing one throws.
            _syncSend = (bool)info.GetValue("_syncSend", typeof(bool));
            _syncReceive = (bool)info.GetValue("_syncReceive", typeof(bool));
        }

        ///<summary>
        /// シリアル化
        ///</summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base keys go in first, then the two flags. Readers look values up by name, so
            // the order of the AddValue calls does not affect reading.
            base.GetObjectData(info, context);
            info.AddValue("_syncSend", _syncSend);
            info.AddValue("_syncReceive", _syncReceive);
        }

        #endregion
    }


    // --------------------------------
    // --------------------------------
    // SavedSoulMateView
    //
    //

    /// <summary>
    /// 表示情報（位置・サイズ…）を格納するためのクラス
    /// </summary>
    [Serializable()]
    public class SavedSoulMateView : SavedView, ISerializable
    {

        //
        // --- Protected field
        //
        #region Fields(Protected)
        /// <summary>
        /// 鳥瞰表示の意識体表示のルートノード
        /// </summary>
        protected SoulOfGraphics _ovSoulRealRootNode;

        /// <summary>
        /// あのこキャンバス上での画面中心位置
        /// </summary>
        protected Point _centerOfScreenPoint;

        /// <summary>
        /// 鳥瞰表示で表示する要素
        /// </summary>
        protected int _overlookViewItemPosition;

        /// <summary>
        /// 鳥瞰表示の意識体表示の洞察ノードの表示方向
        /// </summary>
        protected int _overlookSoulExtendNodeDrawDirection;

        /// <summary>
        /// 画面の拡大率
        /// </summary>
        protected float _canvasRate = 100F;     // 100%
        #endregion Fields(Protected)

        //
        // --- Constractor
        //
        #region Constractor
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedSoulMateView(bool valid, Point location, Size size, FormWindowState windowState)
            : base(valid, location, size, windowState)
        {
        }
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedSoulMateView(bool valid)
            : base(valid)
        {
        }
        #endregion Constractor

        //
        // --- Property
        //
        #region Property
        /// <summary>
        /// ExtendViewの意識体の表示のノードのルートノード
        /// </summary>
        public SoulOfGraphics OvSoulRealRootNode
        {
            get
            {
                return _ovSoulRealRootNode;
            }
            set
            {
                _ovSoulRealRootNode = value;
            }
        }

        /// <summary>
        /// Zoom of the canvas as a percentage. The field starts at 100, which the field's comment
        /// gives as 100%, and every constructor keeps that value unless the saved data supplies
        /// another.
        /// </summary>
        public float CanvasRate
        {
            get
            {
                return _canvasRate;
            }
            set
            {
                _canvasRate = value;
            }
        }

        public Point CenterOfScreenPoint
        {
            get
            {
                return _centerOfScreenPoint;
            }
            set
            {
                _centerOfScreenPoint = value;
            }
        }

        /// <summary>
        /// 鳥瞰表示で表示する要素
        /// </summary>
        public int OverlookViewItemPosition
        {
            get
            {
                return _overlookViewItemPosition;
            }
            set
            {
                _overlookViewItemPosition = value;
            }
        }


        /// <summary>
        /// 鳥瞰表示の意識体表示の洞察ノードの表示方向
        /// </summary>
        public int OverlookSoulExtendNodeDrawDirection
        {
            get
            {
                return _overlookSoulExtendNodeDrawDirection;
            }
            set
            {
                _overlookSoulExtendNodeDrawDirection = value;
            }
        }
        #endregion Property




        #region ISerializable メンバ

        ///<summary>
        /// コンストラクタ
        ///</summary>
        public SavedSoulMateView()
        {
        }

        ///<summary>
        /// コンストラクタ
        ///</summary>
        protected SavedSoulMateView(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The root node is written as part of the object graph, so SoulOfGraphics and whatever
            // it references must be serializable. A null root written by GetObjectData is read
            // back as null.
            _ovSoulRealRootNode = (SoulOfGraphics)info.GetValue("_ovSoulRealRootNode", typeof(SoulOfGraphics));

            // This read, the one above it and the next two have no guard. A missing
            // _ovSoulRealRootNode, _canvasRate, _centerOfScreenPoint or _overlookViewItemPosition
            // key throws, and the object does not load.
            _canvasRate = (float)info.GetValue("_canvasRate", typeof(float));

            _centerOfScreenPoint = (Point)info.GetValue("_centerOfScreenPoint", typeof(Point));

            _overlookViewItemPosition = (int)info.GetValue("_overlookViewItemPosition", typeof(int));

            // Only the draw-direction key is optional in this class. When it is absent, GetValue
            // throws, and the catch sets 0, the same value a newly constructed object has.
            try
            {
                _overlookSoulExtendNodeDrawDirection = (int)info.GetValue("_overlookSoulExtendNodeDrawDirection", typeof(int));
            }
            catch (Exception)
            {
                _overlookSoulExtendNodeDrawDirection = 0;
            }
        }

        ///<summary>
        /// シリアル化
        ///</summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes every key that the serialization constructor reads, including the optional
            // draw direction, so data written here never reaches that catch.
            base.GetObjectData(info, context);
            info.AddValue("_ovSoulRealRootNode", _ovSoulRealRootNode);
            info.AddValue("_canvasRate", _canvasRate);
            info.AddValue("_centerOfScreenPoint", _centerOfScreenPoint);
            info.AddValue("_overlookViewItemPosition", _overlookViewItemPosition);
            info.AddValue("_overlookSoulExtendNodeDrawDirection", _overlookSoulExtendNodeDrawDirection);
        }

        #endregion
    }

    // --------------------------------
    // --------------------------------
    // SavedStyleView
    //
    //

    /// <summary>
    /// 表示情報（位置・サイズ…）を格納するためのクラス
    /// </summary>
    [Serializable()]
    public class SavedStyleView : SavedView, ISerializable
    {

        //
        // --- Protected field
        //
        #region Fields(Protected)
        protected GraphicsBaseList _graphicsBaseList;
        #endregion Fields(Protected)

        //
        // --- Constractor
        //
        #region Constractor
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedStyleView(bool valid, Point location, Size size, FormWindowState windowState)
            : base(valid, location, size, windowState)
        {
        }
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedStyleView(bool valid)
            : base(valid)
        {
        }
        #endregion Constractor

        //
        // --- Property
        //
        #region Property
        /// <summary>
        /// ノード
        /// </summary>
        public GraphicsBaseList GraphicsBaseList
        {
            get
            {
                return _graphicsBaseList;
            }
            set
            {
                _graphicsBaseList = value;
            }
        }
        #endregion Property

        #region ISerializable メンバ

        ///<summary>
        /// コンストラクタ
        ///</summary>
        public SavedStyleView()
        {
        }

        ///<summary>
        /// コンストラクタ
        ///</summary>
        protected SavedStyleView(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The whole GraphicsBaseList is stored as a single value, so its elements must be
            // serializable. A list written as null is read back as null.
            _graphicsBaseList = (GraphicsBaseList)info.GetValue("_graphicsBaseList", typeof(GraphicsBaseList));
        }

        ///<summary>
        /// シリアル化
        ///</summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base keys go first, then the list under the key _graphicsBaseList.
            base.GetObjectData(info, context);
            info.AddValue("_graphicsBaseList", _graphicsBaseList);
        }

        #endregion
    }

    // --------------------------------
    // --------------------------------
    // SavedMessageView
    //
    //

    /// <summary>
    /// 表示情報（位置・サイズ…）を格納するためのクラス
    /// </summary>
    [Serializable()]
    public class SavedMessageView : SavedView, ISerializable
    {

        //
        // --- Protected field
        //
        #region Fields(Protected)
        /// <summary>
        /// メッセージ本文のGraphics
        /// </summary>
        protected IGraphicsBase _body;
        #endregion Fields(Protected)

        //
        // --- Constractor
        //
        #region Constractor
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedMessageView(bool valid, Point location, Size size, FormWindowState windowState)
            : base(valid, location, size, windowState)
        {
        }
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedMessageView(bool valid)
            : base(valid)
        {
        }
        #endregion Constractor

        //
        // --- Property
        //
        #region Property
        /// <summary>
        /// 原子
        /// </summary>
        public IGraphicsBase Body
        {
            get
            {
                return _body;
            }
            set
            {
                _body = value;
            }
        }
        #endregion Property




        #region ISerializable メンバ

        ///<summary>
        /// コンストラクタ
        ///</summary>
        public SavedMessageView()
        {
        }

        ///<summary>
        /// コンストラクタ
        ///</summary>
        protected SavedMessageView(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key is requested as the interface IGraphicsBase, but the object that comes back
            // is the concrete instance that was written. The cast succeeds as long as that
            // instance implements the interface.
            _body = (IGraphicsBase)info.GetValue("_body", typeof(IGraphicsBase));
        }

        ///<summary>
        /// シリアル化
        ///</summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base keys go first, then the body under the key _body. A null body is stored and
            // read back as null.
            base.GetObjectData(info, context);
            info.AddValue("_body", _body);
        }

        #endregion
    }

    // --------------------------------
    // --------------------------------
    // SavedSoulLinkMapViewList
    //
    //

    /// <summary>
    /// View情報を格納するリスト
    /// </summary>
    [Serializable()]
    public class SavedSoulLinkMapViewList : List<SavedSoulLinkMapView>
    {
        //
        // --- Constractor
        //
        #region Constractor
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedSoulLinkMapViewList()
        {
        }
        #endregion Constractor
    }

    // --------------------------------
    // --------------------------------
    // SavedSoulLinkMapView
    //
    //

    /// <summary>
    /// 表示情報（位置・サイズ…）を格納するためのクラス
    /// </summary>
    [Serializable()]
    public class SavedSoulLinkMapView : SavedView, ISerializable
    {
        //
        // --- Protected field
        //
        #region Fields(Protected)
        /// <summary>
        /// 表示スタイル
        /// </summary>
        protected GraphicsNormalView.ViewStyleType _viewStyle;

        /// <summary>
        /// ノードの履歴情報
        /// </summary>
        protected NodeHistoryList _nodeHistoryList;

        /// <summary>
        /// カレントノード
        /// </summary>
        protected IIncludeChildGraphics _currentNode;

        /// <summary>
        /// 鳥瞰表示のルートノード
        /// </summary>
        protected IGraphicsBase _ovBodyRealRootNode;

        /// <summary>
        /// 鳥瞰表示のルートノード
        /// </summary>
        protected SoulOfGraphics _ovSoulRealRootNode;

        /// <summary>
        /// 送信
        /// </summary>
        protected bool _syncSend;
        /// <summary>
        /// 受信
        /// </summary>
        protected bool _syncReceive;

        /// <summary>
        /// あのこキャンバス上での画面中心位置
        /// </summary>
        protected Point _centerOfScreenPoint;

        /// <summary>
        /// 鳥瞰表示で表示する要素
        /// </summary>
        protected int _overlookViewItemPosition;

        /// <summary>
        /// 鳥瞰表示の本体表示の洞察ノードの表示方向
        /// </summary>
        protected int _overlookBodyExtendNodeDrawDirection;

        /// <summary>
        /// 鳥瞰表示の意識体表示の洞察ノードの表示方向
        /// </summary>
        protected int _overlookSoulExtendNodeDrawDirection;

        /// <summary>
        /// ツリー表示にするかどうか
        /// </summary>
        protected bool _isTreeViewMode;

        /// <summary>
        /// 洞察モードの本体の洞察の塊の上位の数
        /// </summary>
        protected int _overlookBodyExtendParentCount;

        /// <summary>
        /// 洞察モードの本体の洞察の塊の下位の数
        /// </summary>
        protected int _overlookBodyExtendChildCount;

        /// <summary>
        /// 洞察モードの意識体の洞察の塊の下位の数
        /// </summary>
        protected int _overlookSoulExtendChildCount;

        /// <summary>
        /// 本体の簡易表示にするかどうか
        /// </summary>
        protected bool _isSimpleDisplayViewBody;

        /// <summary>
        /// 意識体の簡易表示にするかどうか
        /// </summary>
        protected bool _isSimpleDisplayViewSoul;

        /// <summary>
        /// Reached both directly and through the ViewSettingsList property, which wrap the same
        /// list. Every constructor except the serialization one leaves it null.
        /// </summary>
        public ViewSettingsList _viewSettingsList;

        /// <summary>
        /// 画面の拡大率
        /// </summary>
        protected float _canvasRate = 100F;     // 100%
        #endregion Fields(Protected)

        //
        // --- Constractor
        //
        #region Constractor
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedSoulLinkMapView(bool valid, Point location, Size size, FormWindowState windowState)
            : base(valid, location, size, windowState)
        {
        }
        /// <summary>
        /// Constractor
        /// </summary>
        public SavedSoulLinkMapView(bool valid)
            : base(valid)
        {
        }
        #endregion Constractor

        //
        // --- Property
        //
        #region Property
        /// <summary>
        /// 表示スタイル
        /// </summary>
        public GraphicsNormalView.ViewStyleType ViewStyle
        {
            get
            {
                return _viewStyle;
            }
            set
            {
                _viewStyle = value;
            }
        }

        /// <summary>
        /// ノードの履歴情報
        /// </summary>
        public NodeHistoryList NodeHistoryList
        {
            get
            {
                return _nodeHistoryList;
            }
            set
            {
                _nodeHistoryList = value;
            }
        }

        /// <summary>
        /// カレントノード
        /// </summary>
        public IIncludeChildGraphics CurrentNode
        {
            get
            {
                return _currentNode;
            }
            set
            {
                _currentNode = value;
            }
        }

        /// <summary>
        /// ExtendViewの本体の表示のノードのルートノード
        /// </summary>
        public IGraphicsBase OvBodyRealRootNode
        {
            get
            {
                return _ovBodyRealRootNode;
            }
            set
            {
                _ovBodyRealRootNode = value;
            }
        }

        /// <summary>
        /// ExtendViewの意識体の表示のノードのルートノード
        /// </summary>
        public SoulOfGraphics OvSoulRealRootNode
        {
            get
            {
                return _ovSoulRealRootNode;
            }
            set
            {
                _ovSoulRealRootNode = value;
            }
        }

        /// <summary>
        /// 送信
        /// </summary>
        public bool SyncSend
        {
            get
            {
                return _syncSend;
            }
            set
            {
                _syncSend = value;
            }
        }
        /// <summary>
        /// 受信
        /// </summary>
        public bool SyncReceive
        {
            get
            {
                return _syncReceive;
            }
            set
            {
                _syncReceive = value;
            }
        }

        /// <summary>
        /// Zoom percentage, 100 unless set. The serialization constructor also falls back to 100
        /// when the saved data has no _canvasRate key.
        /// </summary>
        public float CanvasRate
        {
            get
            {
                return _canvasRate;
            }
            set
            {
                _canvasRate = value;
            }
        }

        /// <summary>
        /// Set to (0,0) in a new object, and also when the saved data lacks the
        /// _centerOfScreenPoint key.
        /// </summary>
        public Point CenterOfScreenPoint
        {
            get
            {
                return _centerOfScreenPoint;
            }
            set
            {
                _centerOfScreenPoint = value;
            }
        }

        /// <summary>
        /// 鳥瞰表示で表示する要素
        /// </summary>
        public int OverlookViewItemPosition
        {
            get
            {
                return _overlookViewItemPosition;
            }
            set
            {
                _overlookViewItemPosition = value;
            }
        }

        /// <summary>
        /// 鳥瞰表示の本体表示の洞察ノードの表示方向
        /// </summary>
        public int OverlookBodyExtendNodeDrawDirection
        {
            get
            {
                return _overlookBodyExtendNodeDrawDirection;
            }
            set
            {
                _overlookBodyExtendNodeDrawDirection = value;
            }
        }

        /// <summary>
        /// 鳥瞰表示の意識体表示の洞察ノードの表示方向
        /// </summary>
        public int OverlookSoulExtendNodeDrawDirection
        {
            get
            {
                return _overlookSoulExtendNodeDrawDirection;
            }
            set
            {
                _overlookSoulExtendNodeDrawDirection = value;
            }
        }

        /// <summary>
        /// ツリー表示にするかどうか
        /// </summary>
        public bool IsTreeViewMode
        {
            // False in a new object and also when the saved data has no _isTreeViewMode key.
            get
            {
                return _isTreeViewMode;
            }
            set
            {
                _isTreeViewMode = value;
            }
        }

        /// <summary>
        /// 鳥瞰表示モードの本体の関連付け関係の上位の数
        /// </summary>
        public int OverlookBodyExtendParentCount
        {
            // A new object starts this at 0, but loading data that lacks the key gives 5, so the
            // two ways of creating a view differ here.
            get
            {
                return _overlookBodyExtendParentCount;
            }
            set
            {
                _overlookBodyExtendParentCount = value;
            }
        }

        /// <summary>
        /// 鳥瞰表示モードの本体の関連付け関係の下位の数
        /// </summary>
        public int OverlookBodyExtendChildCount
        {
            // Like the parent count: 0 in a new object, and 5 when restored from data without the
            // key.
            get
            {
                return _overlookBodyExtendChildCount;
            }
            set
            {
                _overlookBodyExtendChildCount = value;
            }
        }

        /// <summary>
        /// 鳥瞰表示モードの意識体の関連付け関係の下位の数
        /// </summary>
        public int OverlookSoulExtendChildCount
        {
            // 0 in a new object, and 2 when restored from data without the key.
            get
            {
                return _overlookSoulExtendChildCount;
            }
            set
            {
                _overlookSoulExtendChildCount = value;
            }
        }


        /// <summary>
        /// 本体の簡易表示にするかどうか
        /// </summary>
        public bool IsSimpleDisplayViewBody
        {
            get
            {
                return _isSimpleDisplayViewBody;
            }
            set
            {
                _isSimpleDisplayViewBody = value;
            }
        }

        /// <summary>
        /// 意識体の簡易表示にするかどうか
        /// </summary>
        public bool IsSimpleDisplayViewSoul
        {
            get
            {
                return _isSimpleDisplayViewSoul;
            }
            set
            {
                _isSimpleDisplayViewSoul = value;
            }
        }
        /// <summary>
        /// The only place outside the serialization constructor that supplies a list. An object
        /// made with the other constructors returns null here until a list is assigned.
        /// </summary>
        public ViewSettingsList ViewSettingsList
        {
            get
            {
                return _viewSettingsList;
            }
            set
            {
                _viewSettingsList = value;
            }
        }
        #endregion Property




        #region ISerializable メンバ

        ///<summary>
        /// コンストラクタ
        ///</summary>
        public SavedSoulLinkMapView()
        {
        }

        ///<summary>
        /// コンストラクタ
        ///</summary>
        protected SavedSoulLinkMapView(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The first seven keys, down to _syncReceive, are read without a guard. Each one must
            // be present, and a missing one throws SerializationException, which fails the whole
            // load.
            _viewStyle = (GraphicsNormalView.ViewStyleType)info.GetValue("_viewStyle", typeof(GraphicsNormalView.ViewStyleType));
            // The history, the current node and both root nodes are restored within one graph. The
            // formatter keeps object identity inside a graph, so a node that is both the current
            // node and an entry of the history comes back as a single shared object.
            _nodeHistoryList = (NodeHistoryList)info.GetValue("_nodeHistoryList", typeof(NodeHistoryList));
            _currentNode = (IIncludeChildGraphics)info.GetValue("_currentNode", typeof(IIncludeChildGraphics));
            _ovBodyRealRootNode = (IGraphicsBase)info.GetValue("_ovBodyRealRootNode", typeof(IGraphicsBase));
            _ovSoulRealRootNode = (SoulOfGraphics)info.GetValue("_ovSoulRealRootNode", typeof(SoulOfGraphics));
            // These flags have the same names as the flags in SavedTreeView, but the two classes
            // are separate and each one reads only its own SerializationInfo.
            _syncSend = (bool)info.GetValue("_syncSend", typeof(bool));
            _syncReceive = (bool)info.GetValue("_syncReceive", typeof(bool));

            // From this key on, each value is optional. GetValue throws when the name is absent,
            // the catch supplies a default, and loading goes on with the next key. Each key has
            // its own try, so one missing value resets only that value.
            try
            {
                _canvasRate = (float)info.GetValue("_canvasRate", typeof(float));
            }
            catch (Exception)
            {
                // The same 100% that the field initializer gives a new object.
                _canvasRate = 100F;
            }
            try
            {
                _centerOfScreenPoint = (Point)info.GetValue("_centerOfScreenPoint", typeof(Point));
            }
            catch (Exception)
            {
                // (0,0), the same value as an unset Point field.
                _centerOfScreenPoint = new Point(0, 0);
            }
            try
            {
                _overlookViewItemPosition = (int)info.GetValue("_overlookViewItemPosition", typeof(int));
            }
            catch (Exception)
            {
                _overlookViewItemPosition = 0;
            }
            try
            {
                // The two draw directions each fall back to 0 on their own, so data that has only
                // the soul direction still loads the body direction as 0.
                _overlookBodyExtendNodeDrawDirection = (int)info.GetValue("_overlookBodyExtendNodeDrawDirection", typeof(int));
            }
            catch (Exception)
            {
                _overlookBodyExtendNodeDrawDirection = 0;
            }
            try
            {
                _overlookSoulExtendNodeDrawDirection = (int)info.GetValue("_overlookSoulExtendNodeDrawDirection", typeof(int));
            }
            catch (Exception)
            {
                _overlookSoulExtendNodeDrawDirection = 0;
            }
            try
            {
                // Data without this key opens in the non-tree mode.
                _isTreeViewMode = (bool)info.GetValue("_isTreeViewMode", typeof(bool));
            }
            catch (Exception)
            {
                _isTreeViewMode = false;
            }
            try
            {
                _overlookBodyExtendParentCount = (int)info.GetValue("_overlookBodyExtendParentCount", typeof(int));
            }
            catch (Exception)
            {
                // The fallback counts differ from a new object's 0: 5 parent levels and 5 child
                // levels for the body, and 2 child levels for the soul further down.
                _overlookBodyExtendParentCount = 5;
            }
            try
            {
                _overlookBodyExtendChildCount = (int)info.GetValue("_overlookBodyExtendChildCount", typeof(int));
            }
            catch (Exception)
            {
                _overlookBodyExtendChildCount = 5;
            }
            try
            {
                _overlookSoulExtendChildCount = (int)info.GetValue("_overlookSoulExtendChildCount", typeof(int));
            }
            catch (Exception)
            {
                _overlookSoulExtendChildCount = 2;
            }
            try
            {
                // Both simple-display flags fall back to false, each one independently.
                _isSimpleDisplayViewBody = (bool)info.GetValue("_isSimpleDisplayViewBody", typeof(bool));
            }
            catch (Exception)
            {
                _isSimpleDisplayViewBody = false;
            }
            try
            {
                _isSimpleDisplayViewSoul = (bool)info.GetValue("_isSimpleDisplayViewSoul", typeof(bool));
            }
            catch (Exception)
            {
                _isSimpleDisplayViewSoul = false;
            }
            try
            {
                // A list written as null is read back as null. The default list below is built
                // only when the key itself is missing.
                _viewSettingsList = (ViewSettingsList)info.GetValue("_viewSettingsList", typeof(ViewSettingsList));
            }
            catch (Exception)
            {
                // The default is two settings in this order, one for ViewType.OverlookBody and
                // then one for ViewType.OverlookSoul.
                _viewSettingsList = new ViewSettingsList();
                _viewSettingsList.Add(new ViewSettings(ViewType.OverlookBody));
                _viewSettingsList.Add(new ViewSettings(ViewType.OverlookSoul));
            }
        }

        ///<summary>
        /// シリアル化
        ///</summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the base keys and then every key that the constructor reads, so data written
            // here follows the non-catch path for every value.
            base.GetObjectData(info, context);
            info.AddValue("_viewStyle", _viewStyle);
            info.AddValue("_nodeHistoryList", _nodeHistoryList);
            info.AddValue("_currentNode", _currentNode);
            info.AddValue("_ovBodyRealRootNode", _ovBodyRealRootNode);
            info.AddValue("_ovSoulRealRootNode", _ovSoulRealRootNode);
            info.AddValue("_syncSend", _syncSend);
            info.AddValue("_syncReceive", _syncReceive);
            info.AddValue("_canvasRate", _canvasRate);
            info.AddValue("_centerOfScreenPoint", _centerOfScreenPoint);
            info.AddValue("_overlookViewItemPosition", _overlookViewItemPosition);
            info.AddValue("_overlookBodyExtendNodeDrawDirection", _overlookBodyExtendNodeDrawDirection);
            info.AddValue("_overlookSoulExtendNodeDrawDirection", _overlookSoulExtendNodeDrawDirection);
            info.AddValue("_isTreeViewMode", _isTreeViewMode);
            info.AddValue("_overlookBodyExtendParentCount", _overlookBodyExtendParentCount);
            info.AddValue("_overlookBodyExtendChildCount", _overlookBodyExtendChildCount);
            info.AddValue("_overlookSoulExtendChildCount", _overlookSoulExtendChildCount);
            info.AddValue("_isSimpleDisplayViewBody", _isSimpleDisplayViewBody);
            info.AddValue("_isSimpleDisplayViewSoul", _isSimpleDisplayViewSoul);
            info.AddValue("_viewSettingsList", _viewSettingsList);
        }

        #endregion
    }
}
