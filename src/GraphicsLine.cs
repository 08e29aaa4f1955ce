/*
 * Models a polyline whose shape is a list of composition points. Its ID, tag, message and mark
 * live in a SoulOfGraphics that other bodies can share, and its ends can be tied to other graphics
 * through a connect list. Repaints, edit boxes and most menu commands go to subscribers as events;
 * the line shows no UI itself. Drawing runs a fixed sequence in which later overlays anchor on
 * rectangles recorded by earlier ones, and CalcBeDrawnOnBounds replays it off-screen. Mouse
 * handling expects down, move and up in order, and fields are persisted under explicit
 * serialization keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.IO;

namespace  SoulLinkMap
{
    /// <summary>折れ線を表現するクラスです</summary>
    [Serializable]
    [DefaultProperty("ID")]
    public class GraphicsLine
        : IGraphicsBase
        , ICloneable
        , IGraphicsDragable
        , IConnectableGraphics
        , IDisposable
        , IHaveGraphicsStyle
        , IIncludeChildGraphics
        , IHaveContextMenuStrip
        , ISerializable
    {

        /// <summary>退避用デリゲートの定義です(コンテキストメニュー作成)</summary>
        protected delegate void CreateContextMenuStripAsyncDelegate();

        #region フィールド
        //----------------------------------------------------------------------

        /// <summary>魂です</summary>
        protected SoulOfGraphics _soul;

        /// <summary>ユニークな識別IDです</summary>
        protected string _uniqueId;

        /// <summary>作成された時刻です</summary>
        protected string _createDateTime;

        /// <summary>名前のフォントです</summary>
        protected System.Drawing.Font _idFont;

        /// <summary>名前の色です</summary>
        protected System.Drawing.Color _idColor;

        /// <summary>メッセージのフォントです</summary>
        protected System.Drawing.Font _messageFont;

        /// <summary>メッセージの色です</summary>
        protected System.Drawing.Color _messageColor;

        /// <summary>水平方向のメッセージの位置合わせです</summary>
        protected System.Drawing.StringAlignment _messageAlignment;

        /// <summary>垂直方向のメッセージの位置合わせです</summary>
        protected System.Drawing.StringAlignment _messageLineAlignment;

        /// <summary>メッセージのクリッピングと折り返しの方法です</summary>
        protected System.Drawing.StringFormatFlags _messageFormatFlags;

        /// <summary>レイアウト形状に収まらない文字のトリムの方法です</summary>
        protected System.Drawing.StringTrimming _messageTrimming;

        /// <summary>メッセージを図形領域外に描画するかどうか</summary>
        protected bool _messageOverArea;

        /// <summary>メッセージ描画位置のオフセット</summary>
        protected System.Drawing.Point _messageOffsetPoint;

        /// <summary>メッセージの余白</summary>
        protected int _messageMargin = 4;

        /// <summary>マーキングの種別です</summary>
        protected MarkType _markType;

        /// <summary>マーキングの色です</summary>
        protected System.Drawing.Color _markColor;

        /// <summary>マーキングの大きさです</summary>
        protected int _markRange;

        /// <summary>優先順位です</summary>
        protected int _priority;

        /// <summary>直前の優先順位</summary>
        protected int _previousPriority;

        /// <summary>利用可能かどうかです</summary>
        protected bool _enabled = true;

        /// <summary>表示/非表示かどうかです</summary>
        protected bool _visible = true;

        /// <summary>ロックされているかどうか</summary>
        protected bool _locked;

        /// <summary>移動可能な方向です</summary>
        protected MovingStyle _movingStyle;

        /// <summary>選択されているかどうか</summary>
        protected bool _selected;

        /// <summary>代表選択かどうかです</summary>
        protected bool _selectedTop = true;

        /// <summary>明滅しているかどうか</summary>
        protected bool _isBlink;

        /// <summary>オブジェクトがドラッグされているかいなか</summary>
        protected bool _dragged;

        /// <summary>属性です</summary>
        protected GraphicsAttributeList _attributes;

        /// <summary>移動可能な領域です</summary>
        protected System.Drawing.Rectangle _boundsCanMove;

        /// <summary>包含する子グラフィックを描画する深さです</summary>
        protected int _drawDepth;

        /// <summary>優先順位を表示するかどうか</summary>
        protected bool _displayPriority;

        /// <summary>選択時に領域を表示するかどうか</summary>
        protected bool _displayID = true;

        /// <summary>マークを表示するかどうか</summary>
        protected bool _displayMark = true;

        /// <summary>付加情報を表示するかどうかです</summary>
        protected bool _displayInformation;

        /// <summary>移動可能な領域に制約がある場合にその領域を表示するかどうか</summary>
        protected bool _displayBoundsCanMove = true;

        /// <summary>包含件数(親)を表示するかどうか</summary>
        protected bool _displayParentCount = true;

        /// <summary>包含件数(子)を表示するかどうか</summary>
        protected bool _displayChildCount = true;

        /// <summary>魂数を表示するかどうか</summary>
        protected bool _displaySoulCount = true;

        /// <summary>SoulMate数を表示するかどうか</summary>
        protected bool _displaySoulMateCount = true;

        /// <summary>SoulMateリンクを表示するかどうか</summary>
        protected bool _displaySoulMateLink = true;

        /// <summary>メッセージを表示するかどうか</summary>
        protected bool _displayMessage = true;

        /// <summary>属性を表示するかどうか</summary>
        protected bool _displayAttributes = true;

        /// <summary>図形構成点を表示するかどうか</summary>
        protected bool _displayPointOnGraphics = true;

        /// <summary>図形内部に包含する子グラフィックを描画するかどうかです</summary>
        protected bool _doDrawChildGraphicsFigure = true;

        /// <summary>図形を構成する要素です</summary>
        protected PointOnGraphicsList _compositionPoints;

        /// <summary>重心</summary>
        protected CenterOfGravity _centerOfGravity;

        /// <summary>ドラッグされた図形構成点</summary>
        protected PointOnGraphics _selectedCompositionPoint;

        /// <summary>外枠の色です</summary>
        protected System.Drawing.Color _outsideFrameColor;

        /// <summary>外枠の太さです</summary>
        protected int _outsideFrameWidth;

        /// <summary>外枠の破線のスタイルです</summary>
        protected System.Drawing.Drawing2D.DashStyle _outsideFrameDashStyle;

        /// <summary>選択時の外枠の色です</summary>
        protected System.Drawing.Color _outsideFrameSelectedColor;

        /// <summary>選択時の外枠の太さです</summary>
        protected int _outsideFrameSelectedWidth;

        /// <summary>選択時の外枠の破線のスタイルです</summary>
        protected System.Drawing.Drawing2D.DashStyle _outsideFrameSelectedDashStyle;

        /// <summary>外枠の始点のキャップスタイルです</summary>
        protected LineCapStyle _outsideFrameStartCap;

        /// <summary>外枠の終点のキャップスタイルです</summary>
        protected LineCapStyle _outsideFrameEndCap;

        /// <summary>外枠の始点のキャップサイズです</summary>
        protected int _outsideFrameStartCapSize = 5;

        /// <summary>外枠の終点のキャップサイズです</summary>
        protected int _outsideFrameEndCapSize = 5;

        /// <summary>内枠の色です</summary>
        protected System.Drawing.Color _insideFrameColor;

        /// <summary>グラデーションを利用するかどうかです</summary>
        protected bool _insideFrameColorIsLinearGradient = true;

        /// <summary>グラデーション方向です</summary>
        protected System.Drawing.Drawing2D.LinearGradientMode _insideFrameColorLinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;

        /// <summary>カーソル形状です</summary>
        protected System.Windows.Forms.Cursor _cursor = System.Windows.Forms.Cursors.Default;

        /// <summary>親グラフィックのリストです</summary>
        protected GraphicsBaseList _parentItems;

        /// <summary>子グラフィックのリストです</summary>
        protected GraphicsBaseList _childItems;

        /// <summary>接続可能な図形かどうか</summary>
        protected bool _isConnectable = true;

        /// <summary>接続先図形リスト</summary>
        protected GraphicsConnectList _connectList;

        /// <summary>描画領域上でクリックしたかどうかの判定領域を少し広くするサイズ</summary>
        protected int _inGraphicsMargin = 5;

        /// <summary>コンテキストメニューです</summary>
        protected System.Windows.Forms.ContextMenuStrip _contextMenu;

        /// <summary>ドラッグ開始時にクリックした座標</summary>
        protected System.Drawing.Point _dragStartClickPoint;

        /// <summary>ドラッグ開始時の構成点の座標</summary>
        protected System.Drawing.Point[] _savePoints;

        /// <summary>移動可能な領域</summary>
        protected int _canMoveMinX;

        /// <summary>移動可能な領域</summary>
        protected int _canMoveMaxX;

        /// <summary>移動可能な領域</summary>
        protected int _canMoveMinY;

        /// <summary>移動可能な領域</summary>
        protected int _canMoveMaxY;

        /// <summary>塗りつぶされた図形の領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsFillFigure;

        /// <summary>包含子グラフィックの図形の領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsChildGraphicsFigure;

        /// <summary>指定の図形の領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsFigure;

        /// <summary>指定のメッセージの描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsMessage;

        /// <summary>授受可能な領域情報</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsDisplayBoundsCanMove;

        /// <summary>付加情報の描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsDisplayInformation;

        /// <summary>親グラフィック件数の描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsParentCount;

        /// <summary>子グラフィック件数の描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsChildCount;

        /// <summary>魂数の描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsSoulCount;

        /// <summary>SoulMate数の描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsSoulMateCount;

        /// <summary>SoulMateリンクの描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsSoulMateLink;

        /// <summary>マークの描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsMark;

        /// <summary>ID文字列の描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsID;

        /// <summary>指定の優先順位の描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsPriority;

        /// <summary>図形構成点の描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsCompositionPoints;

        /// <summary>属性の描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsAttributes;

        /// <summary>カスタムの描画領域です</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsCustom;

        /// <summary>点滅状態</summary>
        protected bool _blinkToggle;

        /// <summary>SoulMate領域</summary>
        protected DrawnSoulLinkToList _drawnSoulLinkToList = new DrawnSoulLinkToList();

        /// <summary>属性の最大幅</summary>
        protected int _maxAttributeWidth = 100;

        /// <summary>透過率</summary>
        protected int _alpha = 150;

        /// <summary>タイマー</summary>
        protected System.Windows.Forms.Timer _tmr;

        #endregion フィールド

        #region イベント定義
        //----------------------------------------------------------------------

        /// <summary>画図形領域描画に対する要求通知のイベントです</summary>
        public virtual event GraphicsRefreshCanvasEventHandler OnRefresh;

        /// <summary>マウスカーソル形状変更要求通知のイベントです</summary>
        public virtual event GraphicsChangeMouseCursorEventHandler OnChangeMouseCursor;

        /// <summary>指定の図形に対するクリックイベントのハンドラです</summary>
        public virtual event GraphicsClickedEventHandler OnClicked;

        /// <summary>指定の図形に対するダブルクリックイベントのハンドラです</summary>
        public virtual event GraphicsDoubleClickedEventHandler OnDoubleClicked;

        /// <summary>指定の図形に対する選択フラグが変更されたときのイベントのハンドラです</summary>
        public virtual event GraphicsSelectedChangedEventHandler OnSelectedChanged;

        /// <summary>指定の図形に対するすでになされた図形に対する選択イベントのハンドラです</summary>
        public virtual event GraphicsSelectedEventHandler OnSelected;

        /// <summary>優先順位を変更しますイベントのハンドラです</summary>
        public virtual event GraphicsDoChangePriorityEventHandler OnDoChangePriority;

        /// <summary>優先順位が変更れたイベントのハンドラです</summary>
        public virtual event GraphicsPriorityChangedEventHandler OnPriorityChanged;

        /// <summary>コピーしますイベントのハンドラです</summary>
        public virtual event GraphicsDoCopyEventHandler OnCopy;

        /// <summary>コピーしますイベントのハンドラ(追加)です</summary>
        public virtual event GraphicsDoCopyAddEventHandler OnCopyAdd;

        /// <summary>マウスドラッグによって移動するイベントのハンドラです</summary>
        public virtual event GraphicsMoveEventHandler OnMove;

        /// <summary>指定の図形に対するドラッグ&移動イベントのハンドラです</summary>
        public virtual event GraphicsDragAndMovedEventHandler OnDragAndMoved;

        /// <summary>指定の図形に対する図形構成点ドラッグ＆移動イベントのハンドラ</summary>
        public event GraphcisPointOnGraphicsDragAndMovedEventHandler OnPointOnGraphicsDragAndMoved;

        /// <summary>ID編集イベントのハンドラです</summary>
        public virtual event GraphicsEditIDEventHandler OnEditId;

        /// <summary>ID変更イベントのハンドラです</summary>
        public virtual event GraphicsEditIDModifiedEventHandler OnEditIdModified;

        /// <summary>編集タグイベントのハンドラです</summary>
        public virtual event GraphicsEditTagEventHandler OnEditTag;

        /// <summary>メッセージ編集イベントのハンドラです</summary>
        public virtual event GraphicsEditMessageEventHandler OnEditMessage;

        /// <summary>属性編集イベントのハンドラです</summary>
        public virtual event GraphicsEditAttributeEventHandler OnEditAttribute;

        /// <summary>詳細プロパティ編集イベントのハンドラです</summary>
        public virtual event GraphicsEditPropertyEventHandler OnEditProperty;

        /// <summary>削除しますイベントのハンドラです</summary>
        public virtual event GraphicsDoDeleteEventHandler OnDoDelete;

        /// <summary>魂を入れ替えるイベントのハンドラです</summary>
        public virtual event GraphicsDoTwinSoulEventHandler OnDoTwinSoul;

        /// <summary>SoulMate追加しますイベントのハンドラです</summary>
        public virtual event GraphicsDoAddSoulMateEventHandler OnDoAddSoulMate;

        /// <summary>SoulMate編集しますイベントのハンドラです</summary>
        public virtual event GraphicsDoEditSoulMateEventHandler OnDoEditSoulMate;

        /// <summary>Soulリンクイベントのハンドラです</summary>
        public virtual event GraphicsDoLinkSoulEventHandler OnDoLinkSoulMate;

        /// <summary>Body一覧画面表示のハンドラです</summary>
        public virtual event GraphicsBodyListEventHandler OnBodyList;

        /// <summary>新ウィンドウでダイブ開始するハンドラです</summary>
        public virtual event GraphicsDiveInNewWindowEventHandler OnDiveInNewWindow;

        /// <summary>Soulにくっついているアイテムの一括リンク先ウィンドウ同時。開くハンドラです</summary>
        public virtual event GraphicsBodyListOpenInNewWindowEventHandler OnBodyListOpenInNewWindow;

        /// <summary>インポートのハンドラです</summary>
        public virtual event GraphicsImportEventHandler OnImport;

        /// <summary>エクスポートのハンドラです</summary>
        public virtual event GraphicsExportEventHandler OnExport;

        /// <summary>コンテキストメニュー作成完了のハンドラです</summary>
        public event ContextMenuStripCreateCompletedEventHandler OnContextMenuStripCreateCompleted;

        #endregion イベント定義

        #region コンストラクタ
        //----------------------------------------------------------------------

        /// <summary>コンストラクタです</summary>
		public GraphicsLine(System.Drawing.Point[] points)
		{
            // Each entry of points becomes one composition point. Members such as GraphicsPath,
            // DrawFigure and the centre-of-gravity calculation read the first and last entries.
            // The context menu never lets the count drop below two. So a line is expected to start
            // with at least two points.
            InitializeGraphicsLine(points);
		}

        /// <summary>コンストラクタです</summary>
		public GraphicsLine(IIncludeChildGraphics parent, System.Drawing.Point[] points)
		{
            // Initialization must run first, because it creates _parentItems and the point list
            // that the parent link below depends on.
            InitializeGraphicsLine(points); 
            
            // A null parent gives a free-standing line with no containment link on either side.
            if (parent == null)
            {
                return;
            }

            // Containment is recorded on both sides. This line lists the parent, and the parent
            // lists this line. The Contains check keeps the parent's child list free of a second
            // entry for the same line. Release undoes both sides.
            _parentItems.Add((IGraphicsBase)parent);

            if (!parent.ChildItems.Contains(this))
            {
                parent.ChildItems.Add(this);
            }


		}

        /// <summary>インスタンス作成時の共通処理です</summary>
        protected void InitializeGraphicsLine(System.Drawing.Point[] points)
        {
            #region フィールドの初期化
            //----------------------------------------------------------------------

            _soul = new SoulOfGraphics(this);

            // The new soul holds the text state that the ID, Tag, Message and Marked properties
            // read and write. They start as empty strings rather than null. The ID and Tag setters
            // call value.Equals and the draw steps test IsNullOrEmpty on these values.
            _soul.ID = "";
            _soul.Tag = "";
            _soul.Message = "";
            _soul.Enabled = true;
            _soul.Visible = true;
            _soul.Marked = false;

            // The unique ID has the form "<timestamp to the second>_<process id>_<Stopwatch tick
            // count>". The one-millisecond sleep sits before the stopwatch is read. Because of it,
            // lines constructed back to back on one thread get different tick values even when the
            // second-level text and process id match.
            DateTime dt = DateTime.Now;
            
            String s = dt.ToString("yyyy/MM/dd HH:mm:ss");
            Process p = Process.GetCurrentProcess();
            String s2 = dt.ToString("fff");
            Thread.Sleep(1);
            _uniqueId = s + "_" + p.Id.ToString() + "_" + Stopwatch.GetTimestamp().ToString();
            // The creation time reuses the same second-level text and appends the milliseconds,
            // which were read before the sleep. So it records the construction moment to the
            // millisecond, separately from the unique ID.
            _createDateTime = s + "_" + s2;

            // The line owns these font instances. Dispose releases them, and the IDFont and
            // MessageFont setters dispose the old font when a different one is assigned.
            _idFont = new Font("ＭＳ ゴシック", 12);
            _idColor = Color.Black;

            _attributes = new GraphicsAttributeList();

            // These defaults are the same values the ShouldSerialize* methods compare against:
            // black frame, royal blue selected frame, white inside colour. Only values that differ
            // from them are reported as needing serialization.
            _outsideFrameColor = Color.Black;
            _outsideFrameWidth = 1;
            _outsideFrameDashStyle = DashStyle.Solid;
            _outsideFrameSelectedColor = Color.RoyalBlue;
            _outsideFrameSelectedWidth = 2;
            _outsideFrameSelectedDashStyle = DashStyle.Solid;

            // Both caps start flat, with an arrow size of 5. The Pen property turns these enum
            // values into GDI+ caps each time a pen is built.
            _outsideFrameStartCap = LineCapStyle.FLAT;
            _outsideFrameEndCap = LineCapStyle.FLAT; 
            _outsideFrameStartCapSize = 5;
            _outsideFrameEndCapSize = 5; 
            
            _insideFrameColor = Color.White ;

            // The message defaults are near/near alignment, FitBlackBox and ellipsis trimming.
            // Drawing outside the line's bounds is allowed. The mark defaults are a red star of
            // size 18.
            _messageFont = new Font("ＭＳ ゴシック", 9);
            _messageColor = Color.Black;
            _messageAlignment = System.Drawing.StringAlignment.Near;
            _messageLineAlignment = System.Drawing.StringAlignment.Near;
            _messageFormatFlags = StringFormatFlags.FitBlackBox;
            _messageTrimming = StringTrimming.EllipsisCharacter;
            _messageOverArea = true;
            _messageOffsetPoint = new Point(0, 0);
            _markType = MarkType.STAR;
            _markColor = Color.Red;
            _markRange = 18;

            // Each line gets its own empty parent, child and connection lists.
            // GetCenterOfGravityPoint, called a few lines below, goes through GraphicsPath, which
            // looks up _connectList. So these must exist before the centre is computed.
            _parentItems = new GraphicsBaseList();
            _childItems = new GraphicsBaseList();
            _connectList = new GraphicsConnectList();

            // Every input point becomes an ellipse handle. The third argument is the fill flag, as
            // Assign shows by passing FillArea in that position, and it starts unfilled here.
            _compositionPoints = new PointOnGraphicsList();

            for (int i = 0; i < points.Length; i++)
            {
                _compositionPoints.Add(new PointOnGraphics(points[i], PointOnGraphicsType.ELLIPSE, false));
            }

            // The centre of gravity is computed only after all points exist, because it is derived
            // from the path through them. It is drawn as a separate handle while the line is
            // selected.
            _centerOfGravity = new CenterOfGravity(this.GetCenterOfGravityPoint(), PointOnGraphicsType.ELLIPSE, true);
            _centerOfGravity.InsideFrameColorSelected = Color.Blue;

            // Point events are forwarded to this line. A point's refresh request becomes this
            // line's Refresh, and a point's move recomputes the centre of gravity. Every place
            // that puts a new PointOnGraphics into the list repeats this wiring: OnPointInc,
            // DoConnect, DisConnect, Assign and the deserialization constructor.
            foreach (PointOnGraphics p2 in _compositionPoints)
            {
                p2.OnRefresh += new GraphicsRefreshCanvasEventHandler(this.CompositionOnRefresh);
                p2.OnPointChanged += new PointOnGraphicsMoveEventHandler(CompositionPointChanged);
            }

            //----------------------------------------------------------------------
            #endregion フィールドの初期化

        }

        //----------------------------------------------------------------------
        #endregion コンストラクタ

        #region デストラクタ
        //----------------------------------------------------------------------

        /// <summary>デストラクタです</summary>
        ~GraphicsLine()
        {
            // The finalizer calls Dispose(false). That path skips the managed point objects and
            // releases only the two fonts.
            Dispose(false);
        }

        /// <summary>このインスタンスが破棄されたときに。保持しているすべてのリソースを。破棄します</summary>
        public void Dispose()
        {
            // After an explicit dispose the finalizer is suppressed, so the fonts are not released
            // a second time by the garbage collector.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(bool) checks this flag, so calling Dispose more than once does nothing after the
        /// first call.
        /// </summary>
        private bool disposed = false;//	重複する呼び出しを検出する

        /// <summary>破棄します</summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose (disposing == true) disposes the composition points and the
            // centre of gravity. The fonts are released on both the explicit and the finalizer
            // path.
            if (!(this.disposed))
            {
                if (disposing)
                {
                    // マネージ状態を破棄します
                    foreach (PointOnGraphics point in _compositionPoints)
                    {
                        point.Dispose();
                    }

                    _centerOfGravity.Dispose();
                }

                // アンマネージ リソースを解放します
                if (_idFont != null)
                {
                    _idFont.Dispose();
                }

                if (_messageFont != null)
                {
                    _messageFont.Dispose();
                }
            }

            this.disposed = true;

        }
        //----------------------------------------------------------------------
        #endregion デストラクタ

        #region 破棄処理
        //----------------------------------------------------------------------

        /// <summary>包含している親アイテムを解除します</summary>
        public void Release(IIncludeChildGraphics parent)
        {
            // Both sides of the containment are removed by predicate, so every entry equal to this
            // line or to the parent is dropped, not just the first one. A null parent skips this
            // step but still runs the orphan checks below.
            if (parent != null)
            {
                parent.ChildItems.RemoveAll(delegate(IGraphicsBase target) { return target.Equals(this); });
                _parentItems.RemoveAll(delegate(IGraphicsBase target) { return target.Equals(parent); });
            }

            // The soul is left only when no parent remains. The line removes itself from the
            // soul's body list and then drops its reference. While at least one parent is still
            // listed, the soul stays shared.
            if (_soul != null)
            {
                int parentCount = _parentItems.Count;
                if (parentCount.Equals(0))
                {
                    // 独立させる
                    _soul.RemoveBody(this, false);
                    _soul = null;
                    
                }
            }

            // Once orphaned, the line cascades the release to its own children that list it as a
            // parent. Children that do not list this line are left untouched.
            if (_parentItems.Count.Equals(0))
            {
                // 包含アイテムを除去する
                 GraphicsBaseList list = new GraphicsBaseList();

                 // Matching children are first copied into a separate list. Each child's Release
                 // removes it from this line's ChildItems, and changing a collection while a
                 // foreach runs over it throws.
                 foreach (IGraphicsBase item in this.ChildItems)
                 {
                     IIncludeChildGraphics item3 = item as IIncludeChildGraphics;
                     if (item3 != null && item3.ParentItems.Contains(this))
                     {
                         list.Add(item);
                     }
                 }

                 foreach (IGraphicsBase item2 in list)
                 {
                     // The Release method is looked up by reflection: a public instance method
                     // taking IIncludeChildGraphics on the child's runtime type. Children without
                     // such a method are skipped. Children that have one may cascade further down
                     // in the same way.
                     Type[] argTypes = new Type[] { typeof(IIncludeChildGraphics) };

                     MethodInfo method = item2.GetType().GetMethod("Release"
                         , BindingFlags.Instance | BindingFlags.Public, null, argTypes, null);

                     if (method != null)
                     {
                         object[] parameters = new object[] { this };
                         method.Invoke(item2, parameters);
                     }
                 }
            }


        }


        //----------------------------------------------------------------------
        #endregion 破棄処理

        #region コンテキストメニュー
        //----------------------------------------------------------------------

        /// <summary>コンテキストメニューを作成します</summary>
        protected virtual void CreateContextMenuStrip()
        {
            // Each item's last constructor argument is its Name. ControlContextMenu later finds
            // items by that key. Group entries such as the priority submenu get a null handler, so
            // only their leaf items raise events.
            _contextMenu = new System.Windows.Forms.ContextMenuStrip();

            // 順序
            ToolStripMenuItem parentMenu = new ToolStripMenuItem("順序(&R)", (Image)null, (EventHandler)null, "OnChangePriority");
            // The four priority commands do not change Priority themselves. Each raises
            // OnDoChangePriority with a direction, and the subscriber decides the new order.
            _contextMenu.Items.Add(parentMenu);
            parentMenu.DropDown.Items.Add(new ToolStripMenuItem("最前面へ移動(&T)", (Image)null, new EventHandler(OnChangePriorityTop_Click), "OnChangePriorityTop"));
            parentMenu.DropDown.Items.Add(new ToolStripMenuItem("最背面へ移動(&K)", (Image)null, new EventHandler(OnChangePriorityBottom_Click), "OnChangePriorityBottom"));
            parentMenu.DropDown.Items.Add(new ToolStripMenuItem("前面へ移動(&F)", (Image)null, new EventHandler(OnChangePriorityUp_Click), "OnChangePriorityUp"));
            parentMenu.DropDown.Items.Add(new ToolStripMenuItem("背面へ移動(&B)", (Image)null, new EventHandler(OnChangePriorityDown_Click), "OnChangePriorityDown"));

            // The separators are named so they can be found by key like the commands. The one
            // added after the format command is the only separator without a name.
            ToolStripSeparator separator = new ToolStripSeparator();
            separator.Name = "Separator1";
            _contextMenu.Items.Add(separator);

            // ダイブ
            _contextMenu.Items.Add(new ToolStripMenuItem("新ウィンドウでダイブ(&J)", (Image)null, new EventHandler(OnDiveInNewWindow_Click), "OnDiveInNewWindow"));

            separator = new ToolStripSeparator();
            separator.Name = "Separator2";
            _contextMenu.Items.Add(separator);

            // コピー
            _contextMenu.Items.Add(new ToolStripMenuItem("コピー(&C)", (Image)null, new EventHandler(OnCopy_Click), "OnCopy"));
            _contextMenu.Items.Add(new ToolStripMenuItem("コピー(追加)(&N)", (Image)null, new EventHandler(OnCopyAdd_Click), "OnCopyAdd"));

            separator = new ToolStripSeparator();
            separator.Name = "Separator3";
            _contextMenu.Items.Add(separator);

            // 削除
            _contextMenu.Items.Add(new ToolStripMenuItem("削除(&D)", (Image)null, new EventHandler(OnDoDelete_Click), "OnDoDelete"));

            separator = new ToolStripSeparator();
            separator.Name = "Separator0";
            _contextMenu.Items.Add(separator);

            // コンボ
            parentMenu = new ToolStripMenuItem("SoulLinkMapコンボ(&P)", (Image)null, (EventHandler)null, "OnSoulLinkMapCombo");
            _contextMenu.Items.Add(parentMenu);
            // This is the only entry of the combo submenu. Its Enabled state is recalculated by
            // ControlContextMenu each time the menu is shown.
            parentMenu.DropDown.Items.Add(new ToolStripMenuItem("Soul共有のBody一括オープン(&B)", (Image)null, new EventHandler(OnBodyListOpenInNewWindow_Click), "OnBodyListOpenInNewWindow"));

            separator = new ToolStripSeparator();
            separator.Name = "Separator4";
            _contextMenu.Items.Add(separator);

            // Soul
            _contextMenu.Items.Add(new ToolStripMenuItem("Soulを入れ替える(&U)", (Image)null, new EventHandler(OnDoTwinSoul_Click), "OnDoTwinSoul"));
            _contextMenu.Items.Add(new ToolStripMenuItem("SoulMateを追加する(&Z)", (Image)null, new EventHandler(OnDoAddSoulMate_Click), "OnDoAddSoulMate"));
            _contextMenu.Items.Add(new ToolStripMenuItem("SoulMateを編集する(&V)", (Image)null, new EventHandler(OnDoEditSoulMate_Click), "OnDoEditSoulMate"));

            separator = new ToolStripSeparator();
            separator.Name = "Separator5";
            _contextMenu.Items.Add(separator);

            // Body一覧
            _contextMenu.Items.Add(new ToolStripMenuItem("Body一覧(&B)", (Image)null, new EventHandler(OnBodyList_Click), "OnBodyList"));

            separator = new ToolStripSeparator();
            separator.Name = "Separator6";
            _contextMenu.Items.Add(separator);

            // 独立
            _contextMenu.Items.Add(new ToolStripMenuItem("Soulを独立させる(&L)", (Image)null, new EventHandler(OnSoulIndependent_Click), "OnSoulIndependent"));

            separator = new ToolStripSeparator();
            separator.Name = "Separator7";
            _contextMenu.Items.Add(separator);

            // 編集
            _contextMenu.Items.Add(new ToolStripMenuItem("ID編集(&I)", (Image)null, new EventHandler(OnEditId_Click), "OnEditId"));
            _contextMenu.Items.Add(new ToolStripMenuItem("タグ編集(&T)", (Image)null, new EventHandler(OnEditTag_Click), "OnEditTag"));
            _contextMenu.Items.Add(new ToolStripMenuItem("メッセージ編集(&M)", (Image)null, new EventHandler(OnEditMessage_Click), "OnEditMessage"));
            // Mark is a check item. OnMark_Click and ControlContextMenu both keep its Checked
            // state equal to the soul's Marked flag.
            _contextMenu.Items.Add(new ToolStripMenuItem("マーク(&K)", (Image)null, new EventHandler(OnMark_Click), "OnMark"));
            _contextMenu.Items.Add(new ToolStripMenuItem("属性編集(&W)", (Image)null, new EventHandler(OnEditAttribute_Click), "OnEditAttribute"));

            separator = new ToolStripSeparator();
            separator.Name = "Separator8";
            _contextMenu.Items.Add(separator);

            // 書式
            _contextMenu.Items.Add(new ToolStripMenuItem("書式を設定する(&S)", (Image)null, new EventHandler(OnDetailProperty_Click), "OnDetailProperty"));

            _contextMenu.Items.Add(new ToolStripSeparator());

            // 構成点
            parentMenu = new ToolStripMenuItem("構成点(&A)", (Image)null, (EventHandler)null, "OnPoint");
            _contextMenu.Items.Add(parentMenu);
            // Adding and removing points is handled inside this class, through OnPointInc_Click
            // and OnPointDec_Click.
            parentMenu.DropDown.Items.Add(new ToolStripMenuItem("増やす(&A)", (Image)null, new EventHandler(OnPointInc_Click), "OnPointInc"));
            parentMenu.DropDown.Items.Add(new ToolStripMenuItem("減らす(&D)", (Image)null, new EventHandler(OnPointDec_Click), "OnPointDec"));

            separator = new ToolStripSeparator();
            separator.Name = "Separator9";
            _contextMenu.Items.Add(separator);

            // インポート／エクスポート
            parentMenu = new ToolStripMenuItem("インポート／エクスポート(&X)", (Image)null, (EventHandler)null, "OnImportOtExport");
            _contextMenu.Items.Add(parentMenu);
            // Import and export only raise OnImport and OnExport. The line itself reads and writes
            // nothing.
            parentMenu.DropDown.Items.Add(new ToolStripMenuItem("インポート(&I)", (Image)null, new EventHandler(OnImport_Click), "OnImport"));
            parentMenu.DropDown.Items.Add(new ToolStripMenuItem("エクスポート(&O)", (Image)null, new EventHandler(OnExport_Click), "OnExport"));
        }

        /// <summary>コンテキストメニューが未作成なら作成します</summary>
        private void CreateContextMenu()
        {
            // The menu is built once, on the first right-click that hits the line.
            // OnContextMenuStripCreateCompleted fires only on that first build, so a subscriber
            // can add or change items before the menu is shown for the first time.
            if (_contextMenu == null)
            {
                CreateContextMenuStrip();

                if (OnContextMenuStripCreateCompleted != null)
                {
                    OnContextMenuStripCreateCompleted(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>最前面へ移動</summary>
        protected void OnChangePriorityTop_Click(object sender, System.EventArgs e)
        {
            // Without a subscriber the command does nothing, because the line never changes its
            // own priority in response to the menu.
            if (OnDoChangePriority != null)
            {
                OnDoChangePriority(this, new DoChangePriorityEventArgs(PriorityChanging.TOP_PRIORITY));
            }
        }

        /// <summary>最背面へ移動</summary>
        protected void OnChangePriorityBottom_Click(object sender, System.EventArgs e)
        {
            if (OnDoChangePriority != null)
            {
                OnDoChangePriority(this, new DoChangePriorityEventArgs(PriorityChanging.BOTTOM_PRIORITY));
            }
        }

        /// <summary>前面へ移動</summary>
        protected void OnChangePriorityUp_Click(object sender, System.EventArgs e)
        {
            if (OnDoChangePriority != null)
            {
                OnDoChangePriority(this, new DoChangePriorityEventArgs(PriorityChanging.UP_PRIORITY));
            }
        }

        /// <summary>背面へ移動</summary>
        protected void OnChangePriorityDown_Click(object sender, System.EventArgs e)
        {
            if (OnDoChangePriority != null)
            {
                OnDoChangePriority(this, new DoChangePriorityEventArgs(PriorityChanging.DOWN_PRIORITY));
            }
        }

        /// <summary>新ウィンドウでダイブ</summary>
        protected virtual void OnDiveInNewWindow_Click(object sender, System.EventArgs e)
        {
            // This command only forwards the request. Opening the new window is up to the
            // subscriber.
            if (OnDiveInNewWindow != null)
            {
                OnDiveInNewWindow(this, new System.EventArgs());
            }
        }

        /// <summary>Soul共有のBody一括オープン</summary>
        protected virtual void OnBodyListOpenInNewWindow_Click(object sender, System.EventArgs e)
        {
            if (OnBodyListOpenInNewWindow != null)
            {
                OnBodyListOpenInNewWindow(this, new System.EventArgs());
            }
        }

        /// <summary>コピー</summary>
        protected virtual void OnCopy_Click(object sender, System.EventArgs e)
        {
            // Copy and copy (add) differ only in which event they raise. What is copied and where
            // it goes is decided by the subscriber.
            if (OnCopy != null)
            {
                OnCopy(this, new System.EventArgs());
            }
        }

        /// <summary>コピー(追加)</summary>
        protected virtual void OnCopyAdd_Click(object sender, System.EventArgs e)
        {
            if (OnCopyAdd != null)
            {
                OnCopyAdd(this, new System.EventArgs());
            }
        }

        /// <summary>Body一覧</summary>
        protected virtual void OnBodyList_Click(object sender, System.EventArgs e)
        {
            // The body-list command is enabled only when more than one body shares the soul (see
            // ControlContextMenu). The list itself is shown by the subscriber.
            if (OnBodyList != null)
            {
                OnBodyList(this, new System.EventArgs());
            }
        }

        /// <summary>Soulを入れ替える</summary>
        protected virtual void OnDoTwinSoul_Click(object sender, System.EventArgs e)
        {
            // Swapping souls is left entirely to the subscriber of OnDoTwinSoul.
            if (OnDoTwinSoul != null)
            {
                OnDoTwinSoul(this, new System.EventArgs());
            }
        }

        /// <summary>SoulMateを追加する</summary>
        public virtual void OnDoAddSoulMate_Click(object sender, System.EventArgs e)
        {
            if (OnDoAddSoulMate != null)
            {
                OnDoAddSoulMate(this, new System.EventArgs());
            }
        }

        /// <summary>SoulMateを編集する</summary>
        public virtual void OnDoEditSoulMate_Click(object sender, System.EventArgs e)
        {
            if (OnDoEditSoulMate != null)
            {
                OnDoEditSoulMate(this, new System.EventArgs());
            }
        }

        /// <summary>ID編集</summary>
        public virtual void OnEditId_Click(object sender, System.EventArgs e)
        {
            // Any drag is ended first, so the cursor is reset and a grabbed point is released
            // before an editor appears over the line.
            this.EndDragging();

            // The box is constructed with the current ID. Its InitValue is what the Escape handler
            // restores. The binding uses OnPropertyChanged, so each keystroke is written straight
            // to the ID property and shows on the canvas at once. Cancelling must therefore write
            // the old value back rather than just close the box.
            CustomEditTextBox textBox = new CustomEditTextBox(this.ID);
            textBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this, "ID", true, DataSourceUpdateMode.OnPropertyChanged));
            textBox.Name = "idTextBox";
            textBox.TabIndex = 0;
            textBox.Size = new Size(165, 19);

            // 重心の上に表示する
            Point location = this.GetCenterOfGravityPoint();
            // The box is placed above the centre of gravity: its own height plus a 2-pixel gap.
            // Negative Y is clamped to the top edge. Example: centre at (100, 10) with a box
            // height of 19 gives Y = 10 - 19 - 2 = -11, which becomes 0.
            location.Offset(0, -textBox.Height);
            location.Y -= 2;
            if (location.Y < 0)
            {
                location.Y = 0;
            }
            textBox.Location = location;

            textBox.Multiline = false;
            textBox.AcceptsReturn = false;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.ImeMode = ImeMode.NoControl;
            // All three editors share the same handlers. Enter and Leave dispose the box and keep
            // what the binding has already written. Escape first restores the starting text.
            // Dropping files replaces the text with their contents.
            textBox.OnKeyDownEnter += new EventHandler(textBox_OnKeyDownEnter);
            textBox.OnKeyDownEscape += new EventHandler(textBox_OnKeyDownEscape);
            textBox.Leave += new EventHandler(textBox_Leave);
            textBox.AllowDrop = true;
            textBox.DragEnter += new DragEventHandler(textBox_DragEnter);
            textBox.DragDrop += new DragEventHandler(textBox_DragDrop);

            // The line does not add the box to any control. The OnEditId subscriber receives it
            // and is responsible for showing it.
            if (OnEditId != null)
            {
                OnEditId(this, textBox);
            }
        }

        /// <summary>タグ編集</summary>
        public virtual void OnEditTag_Click(object sender, System.EventArgs e)
        {
            this.EndDragging();

            // The tag editor works like the ID editor, with a wider 300-pixel box. It binds to Tag
            // and is named tagTextBox, so its Leave raises no ID-modified event.
            CustomEditTextBox textBox = new CustomEditTextBox(this.Tag);
            textBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this, "Tag", true, DataSourceUpdateMode.OnPropertyChanged));
            textBox.Name = "tagTextBox";
            textBox.TabIndex = 0;
            textBox.Size = new Size(300, 19);

            // 重心の上に表示する
            Point location = this.GetCenterOfGravityPoint();
            location.Offset(0, -textBox.Height);
            location.Y -= 2;
            if (location.Y < 0)
            {
                location.Y = 0;
            }
            textBox.Location = location;

            textBox.Multiline = false;
            textBox.AcceptsReturn = false;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.ImeMode = ImeMode.NoControl;
            textBox.OnKeyDownEnter += new EventHandler(textBox_OnKeyDownEnter);
            textBox.OnKeyDownEscape += new EventHandler(textBox_OnKeyDownEscape);
            textBox.Leave += new EventHandler(textBox_Leave);
            textBox.AllowDrop = true;
            textBox.DragEnter += new DragEventHandler(textBox_DragEnter);
            textBox.DragDrop += new DragEventHandler(textBox_DragDrop);

            if (OnEditTag != null)
            {
                OnEditTag(this, textBox);
            }
        }

        /// <summary>メッセージ編集</summary>
        public virtual void OnEditMessage_Click(object sender, System.EventArgs e)
        {
            this.EndDragging();

            CustomEditTextBox textBox = new CustomEditTextBox(this.Message);
            textBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this, "Message", true, DataSourceUpdateMode.OnPropertyChanged));
            textBox.Name = "messageTextBox";
            textBox.TabIndex = 0;
            textBox.Size = new Size(300, 200);

            // 重心の右下に表示する
            Point location = this.GetCenterOfGravityPoint();
            location.Offset(20, 20);
            if (location.Y < 0)
            {
                location.Y = 0;
            }
            textBox.Location = location;

            textBox.Multiline = true;
            textBox.AcceptsReturn = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.ImeMode = ImeMode.NoControl;
            textBox.OnKeyDownEnter += new EventHandler(textBox_OnKeyDownEnter);
            textBox.OnKeyDownEscape += new EventHandler(textBox_OnKeyDownEscape);
            textBox.Leave += new EventHandler(textBox_Leave);
            textBox.AllowDrop = true;
            textBox.DragEnter += new DragEventHandler(textBox_DragEnter);
            textBox.DragDrop += new DragEventHandler(textBox_DragDrop);

            if (OnEditMessage != null)
            {
                OnEditMessage(this, textBox);
            }
        }

        /// <summary>編集テキストボックスでEnterが押された</summary>
        protected void textBox_OnKeyDownEnter(object sender, System.EventArgs e)
        {
            (sender as IDisposable).Dispose();
        }

        /// <summary>編集テキストボックスでEscapeが押された</summary>
        protected void textBox_OnKeyDownEscape(object sender, System.EventArgs e)
        {
            // Writing InitValue back into Text pushes the original value through the data binding
            // into the property. Clearing Modified means the Leave handler, if it runs while the
            // box is being disposed, sees no user change and raises no ID-modified event.
            CustomEditTextBox textBox = sender as CustomEditTextBox;

            // 編集前の値に戻す
            textBox.Text = textBox.InitValue;
            textBox.Modified = false;
            textBox.Dispose();
        }

        /// <summary>編集テキストボックスからフォーカスが外れた</summary>
        protected void textBox_Leave(object sender, System.EventArgs e)
        {
            System.Windows.Forms.TextBox textBox = sender as System.Windows.Forms.TextBox;

            // Only the ID editor, recognised by its Name, raises OnEditIdModified, and only when
            // TextBox.Modified shows the user changed the text. Every editor is disposed when it
            // loses focus.
            if (textBox.Name.Equals("idTextBox") && OnEditIdModified != null && textBox.Modified)
            {
                OnEditIdModified(this, textBox);
            }

            textBox.Dispose();
        }

        /// <summary>編集テキストボックスへのドラッグ開始</summary>
        protected void textBox_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Only file drops are accepted, with a copy effect. Any other data shows the no-drop
            // cursor.
            if (e.Data.GetData(DataFormats.FileDrop) == null)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>編集テキストボックスへのドロップ</summary>
        protected void textBox_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Windows.Forms.TextBox textBox = sender as System.Windows.Forms.TextBox;
            if (textBox == null)
            {
                return;
            }

            // Dropping replaces the current text. Each dropped regular file of at most 102400
            // bytes has its whole text appended. Directories, missing paths and larger files are
            // skipped without notice.
            textBox.Text = string.Empty;

            // The separator stays empty until the first file has been appended. So a drop of two
            // small files gives "text1", a newline, then "text2", with no leading newline. The
            // files are read with Encoding.Default.
            string separator = "";
            foreach (string fileName in (string[])e.Data.GetData(DataFormats.FileDrop, false))
            {
                FileInfo info = new FileInfo(fileName);
                FileAttributes attributes = info.Attributes;

                // フォルダと大きなファイルは読み込まない
                if (info.Exists && (attributes & FileAttributes.Directory) != FileAttributes.Directory && info.Length <= 102400L)
                {
                    using (StreamReader reader = new StreamReader(fileName, System.Text.Encoding.Default))
                    {
                        textBox.AppendText(separator + reader.ReadToEnd());
                    }
                    separator = System.Environment.NewLine;
                }
            }
        }

        /// <summary>属性編集</summary>
        public virtual void OnEditAttribute_Click(object sender, System.EventArgs e)
        {
            // Attribute editing happens entirely in the subscriber. The line only supplies itself
            // as sender.
            if (OnEditAttribute != null)
            {
                OnEditAttribute(this, new System.EventArgs());
            }
        }

        /// <summary>マーク</summary>
        protected void OnMark_Click(object sender, System.EventArgs e)
        {
            // Marked is stored on the soul, so toggling it marks every body that shares this soul.
            // The menu check mirrors the new state. The field is written directly, bypassing the
            // Marked setter, so an explicit Refresh follows. Only this line requests the repaint.
            _soul.Marked = !(_soul.Marked);
            (sender as ToolStripMenuItem).Checked = _soul.Marked;
            this.Refresh();
        }

        /// <summary>Soulを独立させる</summary>
        protected void OnSoulIndependent_Click(object sender, System.EventArgs e)
        {
            // The line gets its own copy of the soul but keeps the soul-mate list of the current
            // soul. Assigning through the Soul setter removes this body from the old soul and adds
            // it to the new one. The menu enables this command only when more than one body shares
            // the soul.
            SoulOfGraphics newSoul = (SoulOfGraphics)_soul.Clone();
            newSoul.SoulMateList = this.Soul.SoulMateList;
            this.Soul = newSoul;
            this.Refresh();
        }

        /// <summary>書式を設定する</summary>
        protected void OnDetailProperty_Click(object sender, System.EventArgs e)
        {
            if (OnEditProperty != null)
            {
                OnEditProperty(this, new System.EventArgs());
            }
        }

        /// <summary>削除</summary>
        protected void OnDoDelete_Click(object sender, System.EventArgs e)
        {
            if (OnDoDelete != null)
            {
                OnDoDelete(this, new System.EventArgs());
            }
        }

        /// <summary>構成点を増やす</summary>
        protected virtual void OnPointInc_Click(object sender, System.EventArgs e)
        {
            // 最後の構成点の右下に追加する
            PointOnGraphics lastPoint = _compositionPoints[_compositionPoints.Count - 1];
            // The new point goes 10 pixels right of and below the current last point, and becomes
            // the new end of the line. Example: a last point at (50, 80) gives a new end at (60,
            // 90). A connection recorded on the previous last index stays on that index.
            Point newXY = new Point(lastPoint.X + 10, lastPoint.Y + 10);

            // The new handle gets the same refresh and move wiring as the points created in
            // InitializeGraphicsLine.
            PointOnGraphics newPoint = new PointOnGraphics(newXY, PointOnGraphicsType.ELLIPSE, false);
            newPoint.OnRefresh += new GraphicsRefreshCanvasEventHandler(CompositionOnRefresh);
            newPoint.OnPointChanged += new PointOnGraphicsMoveEventHandler(CompositionPointChanged);
            _compositionPoints.Add(newPoint);

            this.Refresh();
        }

        /// <summary>構成点を減らす</summary>
        protected virtual void OnPointDec_Click(object sender, System.EventArgs e)
        {
            // 線なので２点は残す
            if (_compositionPoints.Count > 2)
            {
                RemoveLastPoint();
            }

            this.Refresh();
        }

        /// <summary>最後の構成点を、図形との接続を解除してから取り除く</summary>
        protected void RemoveLastPoint()
        {
            // The last index is disconnected before removal. Otherwise the connect list would keep
            // a record for an index that no longer exists. DisConnect swaps in a fresh point at
            // that index, and RemoveAt then drops that fresh point.
            int lastIdx = _compositionPoints.Count - 1;
            if (_connectList.Find(lastIdx) != null)
            {
                this.DisConnect(lastIdx);
            }
            _compositionPoints.RemoveAt(lastIdx);
        }

        /// <summary>インポート</summary>
        protected void OnImport_Click(object sender, System.EventArgs e)
        {
            // Import only raises OnImport. How the data is read and applied is up to the
            // subscriber.
            if (OnImport != null)
            {
                OnImport(this, new System.EventArgs());
            }
        }

        /// <summary>エクスポート</summary>
        protected void OnExport_Click(object sender, System.EventArgs e)
        {
            // Export only raises OnExport. How the data is written is up to the subscriber.
            if (OnExport != null)
            {
                OnExport(this, new System.EventArgs());
            }
        }

        /// <summary>コンテキストメニューの状態を制御します</summary>
        protected virtual void ControlContextMenu()
        {
            // Every lookup goes through ContainsKey, so a menu built without some of these items,
            // for example by an override of CreateContextMenuStrip, is handled without error. The
            // three soul-sharing commands are enabled only when the soul has more than one body.
            if (_contextMenu.Items.ContainsKey("OnSoulLinkMapCombo"))
            {
                ToolStripMenuItem comboMenu = _contextMenu.Items["OnSoulLinkMapCombo"] as ToolStripMenuItem;
                if (comboMenu.DropDown.Items.ContainsKey("OnBodyListOpenInNewWindow"))
                {
                    comboMenu.DropDown.Items["OnBodyListOpenInNewWindow"].Enabled = (_soul.BodyList.Count > 1);
                }
            }

            if (_contextMenu.Items.ContainsKey("OnBodyList"))
            {
                _contextMenu.Items["OnBodyList"].Enabled = (_soul.BodyList.Count > 1);
            }

            if (_contextMenu.Items.ContainsKey("OnSoulIndependent"))
            {
                _contextMenu.Items["OnSoulIndependent"].Enabled = (_soul.BodyList.Count > 1);
            }

            // The mark check is refreshed from the soul each time, because another body sharing
            // the soul may have toggled it since the menu was last shown.
            if (_contextMenu.Items.ContainsKey("OnMark"))
            {
                (_contextMenu.Items["OnMark"] as ToolStripMenuItem).Checked = _soul.Marked;
            }
        }

        //----------------------------------------------------------------------
        #endregion コンテキストメニュー

        #region プロパティ
        //----------------------------------------------------------------------

        /// <summary>魂(ハート)</summary>
        [ReadOnly(false), 
        Browsable(true),
        Category("識別"),
        Description("魂(ハート)")]
        public virtual SoulOfGraphics Soul
        
        {
            get { return _soul; }
            set 
            {
                // Assigning null detaches the line from its current soul and gives it a brand-new
                // soul of its own. The remaining cases keep the body lists consistent. Reassigning
                // the same soul does nothing. The first soul is simply added to. Otherwise the
                // line leaves the old soul before joining the new one, so that both soul objects
                // are updated.
                if (value == null)
                {
                    if (_soul != null)
                    {
                        _soul.RemoveBody(this, false);
                    }
                    _soul = new SoulOfGraphics(this);
                    return;
                }

                if (value.Equals(_soul))
                {
                    return;
                }

                if (_soul == null)
                {
                    _soul = value;
                    _soul.AddBody(this, false);
                    return;
                }

                _soul.RemoveBody(this, false);
                _soul = value;
                _soul.AddBody(this, false);

            }
        }

        /// <summary>ID(名前)</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("識別"),
        Description("名前です"),
        DefaultValue("")]
        public string ID
        {
            // ID, Tag, Message and Marked are stored on the soul. A change made through one body
            // shows on every body sharing it, but only the body that was written to raises
            // Refresh.
            get { return _soul.ID; }
            set 
            {
                // The comparison calls value.Equals, so the setter expects a non-null string.
                // Assigning the same text causes no repaint.
                if (!value.Equals(this.ID))
                {
                    _soul.ID = value;
                    this.Refresh();
                }
             }
        }

        /// <summary>タグ</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("識別"),
        Description("タグを入力します"),
        DefaultValue("")]
        public string Tag
        {
            get { return _soul.Tag; }
            set
            {
                if (!value.Equals(this.Tag))
                {
                    _soul.Tag = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>メッセージ</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("メッセージ"),
        Description("メッセージ内容です"),
        DefaultValue("")]
        public string Message
        {
            get { return _soul.Message; }
            set 
            {
                if (!value.Equals(_soul.Message))
                {
                    _soul.Message = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>マーキングするかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("識別"),
        Description("マーキングするかどうか"),
        DefaultValue(false)]
        public bool Marked
        {
            get { return _soul.Marked; }
            set 
            {
                if (!value.Equals(_soul.Marked))
                {
                    _soul.Marked = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>コンテキストメニューです</summary>
        public ContextMenuStrip ContextMenu
        {
            // This stays null until the first right-click that hits the line, because
            // CreateContextMenu builds the menu lazily.
            get { return _contextMenu; }
        }

        /// <summary>ユニークな識別IDです</summary>
        [ReadOnly(true), 
        Browsable(true),
        Category("識別"),
        Description("ユニークに生成時された識別IDです"),
        DefaultValue("")]
        public string UniqueID
        {
            // The unique ID is set only by the constructor or by deserialization. Assign does not
            // copy it, so a clone made by Clone has its own ID.
            get { return _uniqueId; }
        }

        /// <summary>作成された時刻です</summary>
        [ReadOnly(true), 
        Browsable(true),
        Category("識別"),
        Description("生成された時刻です"),
        DefaultValue("")]
        public string CreateDateTime
        {
            get { return _createDateTime;  }
        }

        /// <summary>名前のフォント</summary>
        [ReadOnly(false), 
        Browsable(true),
        Category("識別"),
        Description("名前のフォントを指定します")]
        public System.Drawing.Font IDFont
        {
            get { return _idFont; }
            set 
            {
                // Replacing the font disposes the previous instance unless the same object is
                // assigned again. A caller must not keep using a font after replacing it. Unlike
                // the colour setters, this setter does not call Refresh.
                if ((!(_idFont == null)) && !value.Equals(_idFont))
                {
                    _idFont.Dispose();
                }

                _idFont = value;
            }
        }

        /// <summary>名前色</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("識別"),
        Description("名前の色を指定します")]
        public virtual System.Drawing.Color IDColor
        {
            get { return _idColor;  }
            set 
            { 
                if (!value.Equals(_idColor))
                {
                    _idColor = value;
                    this.Refresh();
                }
            }
        }
        private bool ShouldSerializeIDColor()
        {
            // Colours are compared by ARGB value rather than with Color.Equals. So a named Black
            // and an unnamed colour with the same channels both count as the default and are not
            // serialized.
            Color color = this.IDColor;
            int color2 = color.ToArgb();

            return !(color2 == Color.Black.ToArgb());
        }

        /// <summary>メッセージのフォント</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("メッセージ"),
        Description("メッセージのフォントを指定します"),
        DefaultValue("")]
        public System.Drawing.Font MessageFont
        {
            get { return _messageFont; }
            set
            {
                // Same ownership rule as IDFont: a different font replaces and disposes the old
                // one, and no repaint is requested.
                if (!(_messageFont == null) && !value.Equals(_messageFont))
                {
                    _messageFont.Dispose();
                }
                _messageFont = value;
            }
        }

        /// <summary>メッセージ色</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("メッセージ"),
        Description("メッセージの色を指定します")]
        public System.Drawing.Color MessageColor
           {
            get { return _messageColor;  }
            set 
            { 
                if (!value.Equals(_messageColor))
                {
                    _messageColor = value;
                    this.Refresh();
                }
            }
        }
        private bool ShouldSerializeMessageColor()
        {
        // Black is the default message colour, matching the value set in InitializeGraphicsLine.
        Color color = this.MessageColor;
        int color2 = color.ToArgb();

        return !(color2 == Color.Black.ToArgb());
        }

        /// <summary>水平方向のメッセージの位置合わせ</summary>
        [ReadOnly(false), 
        Browsable(true),
        Category("メッセージ"),
        Description("水平方向のメッセージの位置合わせを行います"),
        DefaultValue(StringAlignment.Near)]
        public System.Drawing.StringAlignment MessageAlignment
        {
            get { return _messageAlignment;  }
            set 
            {
                if (!value.Equals(_messageAlignment))
                {
                    _messageAlignment = value;
                    this.Refresh();
                }
             }
        }

        /// <summary>垂直方向のメッセージの位置合わせ</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("メッセージ"),
        Description("垂直方向のメッセージの位置合わせを行います"),
        DefaultValue(StringAlignment.Near)]
        public System.Drawing.StringAlignment MessageLineAlignment
        {
            get { return _messageLineAlignment;  }
            set 
            {
                if (!value.Equals(_messageLineAlignment))
                {
                    _messageLineAlignment = value;
                    this.Refresh();
                }
             }
        }

        /// <summary>メッセージのクリッピングと折り返しの方法</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("メッセージ"),
        Description("メッセージのクリッピングと折り返しの方法を指定します"),
        DefaultValue(StringFormatFlags.FitBlackBox)]
        public System.Drawing.StringFormatFlags MessageFormatFlags
        {
            get { return _messageFormatFlags;  }
            set 
            {
                if (!value.Equals(_messageFormatFlags))
                {
                    _messageFormatFlags = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>レイアウト形状に収まらない文字のトリムの方法</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("メッセージ"),
        Description("レイアウト形状に収まらない文字のトリムの方法を指定します"),
        DefaultValue(StringTrimming.EllipsisCharacter)]
        public System.Drawing.StringTrimming MessageTrimming
        {
            get { return _messageTrimming;  }
            set 
            { 
                if (!value.Equals(_messageTrimming))
                {
                    _messageTrimming = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>メッセージ領域外に出ることを許可するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("メッセージ"),
        Description("メッセージを図形領域外に描画することを許可します"),
        DefaultValue(false)]
        public bool MessageOverArea
        {
            get { return this._messageOverArea;  }
            set 
            {
                if (!value.Equals(_messageOverArea))
                {
                    _messageOverArea = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>メッセージオフセット</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("メッセージ"),
        Description("メッセージを表示する位置のオフセット")]
        public System.Drawing.Point MessageOffsetPoint
        {
            get { return _messageOffsetPoint;  }
            set 
            {
                if (!value.Equals(_messageOffsetPoint))
                {
                    _messageOffsetPoint = value;
                    this.Refresh();
                }
            }
        }
        private bool ShouldSerializeMessageOffsetPoint()
        {
            // Only an offset other than (0, 0) is reported as needing serialization.
            return (!(this.MessageOffsetPoint.Equals(new Point(0, 0))));
        }

        /// <summary>マーキングの種別</summary>
        [ReadOnly(false), 
        Browsable(true),
        Category("識別"),
        Description("マーキングの種別を指定します"),
        DefaultValue(MarkType.STAR)]
        public virtual MarkType MarkType
        {
            get { return _markType;  }
            set 
            { 
                if (!value.Equals(_markType))
                {
                    _markType = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>マーキングの色</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("識別"),
        Description("マーキングの色を指定します")]
        public virtual System.Drawing.Color MarkColor
        {
            get { return _markColor; }
            set 
            {
                if (!value.Equals(_markColor))
                {
                    _markColor = value;
                    this.Refresh();
                }
            }
        }
        private bool ShouldSerializeMarkColor()
        {
            // Red is the default mark colour, matching InitializeGraphicsLine.
            Color color = this.MarkColor;
            int color2 = color.ToArgb();

            return !(color2 == Color.Red.ToArgb());
        }

        /// <summary>マーキングの大きさ</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("識別"),
        Description("マーキングの大きさを指定します"),
        DefaultValue(9)]
        public int MarkRange
        {
            get { return _markRange;  }
            set 
            {
                // Negative sizes are ignored without notice. Zero is accepted, and DrawMark then
                // produces an empty mark rectangle.
                if (value < 0)
                {
                    return;
                }

                if (!value.Equals(_markRange))
                {
                    _markRange = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>優先順位</summary>
        [ReadOnly(true),
        Browsable(true),
        Category("情報"),
        Description("描画時の優先順位を指定します")]
        public int Priority
        {
            get { return _priority; }
            set 
            {
                // The old value is saved into PreviousPriority before being overwritten, and both
                // are reported. Example: changing 3 to 5 raises OnPriorityChanged with (3, 5). The
                // setter does not request a repaint.
                if (!value.Equals(_priority))
                {
                    this.PreviousPriority = _priority;

                    _priority = value;
                    if (OnPriorityChanged != null)
                    {
                        OnPriorityChanged(this, new PriorityChangedEventArgs(this.PreviousPriority, this.Priority));
                    }
                }
            }
        }

        /// <summary>直前の優先順位</summary>
        [ReadOnly(true),
        Browsable(true),
        Category("情報"),
        Description("描画時の直前に変更された優先順位を指定します")]
        public int PreviousPriority
        {
            get { return this._previousPriority; }
            set 
            {
                if (!value.Equals(_previousPriority))
                {
                    _previousPriority = value;
                }
            }
        }

        /// <summary>利用可能かどうか</summary>
        [ReadOnly(false), 
        Browsable(true),
        Category("情報"),
        Description("利用可否を指定します"),
        DefaultValue(true)]
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (!value.Equals(_enabled))
                {
                    // A hidden line cannot be enabled. Disabling also deselects, which in turn
                    // ends any drag through the Selected setter.
                    if ((!this.Visible) && value)
                    {
                        return;
                    }

                    _enabled = value;

                    if (!(_enabled))
                    {
                        this.Selected = false;
                    }                    
                }
            }
        }

        /// <summary>表示/非表示かどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("情報"),
        Description("可視かどうか指定します"),
        DefaultValue(true)]
        public virtual bool Visible
        {
            get { return _visible; }
            set 
            {
                if (!value.Equals(_visible))
                {
                    // Visibility drives Enabled. Showing re-enables the line, and hiding disables
                    // it and so also deselects it. _visible is assigned before Enabled is touched,
                    // so the Enabled setter's guard against enabling a hidden line sees the new
                    // value.
                    _visible = value;

                    if (_visible)
                    {
                        if (!(this.Enabled))
                        {
                            this.Enabled = true;
                        }
                    }
                    else
                    {
                        this.Enabled = false;
                    }

                    this.Refresh();
                }
            }
        }

        /// <summary>ロックされているかどうか</summary>
        [ReadOnly(false), 
        Browsable(true),
        Category("情報"),
        Description("ロックされているかどうか"),
        DefaultValue(false)]
        public bool Locked
        {
            get { return _locked;  }
            set 
            {
                if (!value.Equals(_locked))
                {
                    // Locked is only a flag here. StartDragging, ChangeMouseCursor and OnMouseDown
                    // read it to block moving the line or its points.
                    _locked = value;
                }
            }
        }

        /// <summary>移動可能な方向</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("制約"),
        Description("移動可能な方向を指定します"),
        DefaultValue(MovingStyle.FREE)]
        public MovingStyle MovingStyle
        {
            get { return _movingStyle;  }
            set { _movingStyle = value; }
        }

        /// <summary>選択されているかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("情報"),
        Description("選択されているかどうか"),
        DefaultValue(false)]
        public bool Selected
        {
            get { return this._selected; }
            set 
            {
                if (!value.Equals(this._selected))
                {
                    // A hidden line cannot become selected. Deselecting ends any drag.
                    // OnSelectedChanged fires on every change, but OnSelected fires only when the
                    // line becomes selected.
                    if ((!this.Visible) && value)
                    {
                        return;
                    }
                    _selected = value;
                    if (!(_selected))
                    {
                        EndDragging();
                    }
                    if (OnSelectedChanged != null)
                    {
                        OnSelectedChanged(this, new SelectedChangedEventArgs(this ,_selected));
                    }
                    if (OnSelected != null && _selected)
                    {
                        OnSelected(this, new System.EventArgs());
                    }
                    this.Refresh();
                }          
            }
        }

        /// <summary>代表選択かどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("情報"),
        Description("代表選択かどうか"),
        DefaultValue(false)]
        public bool SelectedTop
        {
            get { return this._selectedTop; }
            set
            {
                // There is no equality check, so every assignment restyles all point handles and
                // repaints. True gives hollow handles with a blue frame colour, and false gives
                // filled handles with black. A hidden line ignores attempts to set true.
                if (!(this.Visible) && value)
                {
                    return;
                }

                    _selectedTop = value;

                    if (this._selectedTop)
                    {
                        foreach (PointOnGraphics point in _compositionPoints)
                        {
                            point.FillArea = false;
                            point.InsideFrameColor = System.Drawing.Color.Blue;
                        }
                    }
                    else
                    {
                        foreach (PointOnGraphics point in _compositionPoints)
                        {
                            point.FillArea = true;
                            point.InsideFrameColor = System.Drawing.Color.Black;
                        }
                    }

                    this.Refresh();
            }
        }

        /// <summary>明滅しているかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("情報"),
        Description("明滅中かどうか"),
        DefaultValue(false)]
        public bool IsBlink
        {
            get { return this._isBlink; }
            set 
            {
                if (!value.Equals(_isBlink))
                {
                    _isBlink = value;

                    // Turning blinking on creates a WinForms timer. Its Tick runs on the UI thread
                    // every 500 ms. Turning it off stops, unhooks and disposes that timer and
                    // resets the toggle, so the line is drawn in its steady style. The change
                    // check above keeps a second timer from being created while one already runs.
                    if (value)
                    {
                        // 点滅タイマー生成して実行
                        _tmr = new System.Windows.Forms.Timer();
			            _tmr.Interval = 500;
                        _tmr.Tick += new System.EventHandler(tmr_Tick);
                        _tmr.Enabled = true;
                    }
                    else
                    {
                        _tmr.Enabled = false;
                        _tmr.Tick -= new System.EventHandler(tmr_Tick);
                        _tmr.Dispose();
                        _blinkToggle = false;
                    }

                    this.Refresh();
                }
            }
        }

        /// <summary>タイマー処理</summary>
        protected void tmr_Tick(object sender, System.EventArgs e)
        {
            // Each tick flips the toggle that the Pen property reads. So a blinking line changes
            // style twice per second.
            if (_isBlink)
            {
                _blinkToggle = !(_blinkToggle);
                this.Refresh();
            }
        }

        /// <summary>ドラッグ＆移動しているかどうか</summary>
        [ReadOnly(true),
        Browsable(true),
        Category("情報"),
        Description("ドラッグ中かどうか"),
        DefaultValue(false)]
        public bool Dragged
        {
            get { return _dragged; }
        }

        /// <summary>図形構成点がドラッグ中かどうか</summary>
        [ReadOnly(true),
        Browsable(true),
        Category("情報"),
        Description("図形構成点がドラッグ中かどうか"),
        DefaultValue(false)]
        public bool DraggedCompositionPoints
        {
            // This reports handles selected in the point list. It is distinct from
            // _selectedCompositionPoint, the single handle this class tracks during a mouse drag.
            get { return (_compositionPoints.SelectedPoints.Count > 0);  }
        }

        /// <summary>属性</summary>
        [ReadOnly(false), 
        Browsable(true),
        Category("情報"),
        Description("属性")]
        public GraphicsAttributeList Attributes
        {
            get { return _attributes; }
            set
            {
                // The list object is replaced as a whole. Edits made inside the current list do
                // not pass through this setter, so they trigger no repaint.
                if (!value.Equals(_attributes))
                {
                    _attributes = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>移動可能な領域</summary>
        [ReadOnly(false), 
        Browsable(true),
        Category("制約"),
        Description("移動可能な領域を指定します")]
        public System.Drawing.Rectangle BoundsCanMove
        {
            get { return this._boundsCanMove; }
            set { this._boundsCanMove = value; }
        }
        private bool ShouldSerializeBoundsCanMove()
        {
            // An all-zero rectangle is the "no restriction" value and is not serialized.
            // StartDragging and OnMouseMove treat any zero width or zero height as unrestricted.
            Rectangle r = this.BoundsCanMove;
            return (!(r.Equals(new Rectangle(0, 0, 0, 0))));
        }

        /// <summary>包括している子グラフィックの深度</summary>
        [ReadOnly(false), 
        Browsable(true),
        Category("包含アイテム"),
        Description("描画する包含アイテムの深度を指定します"),
        DefaultValue(1)]
        public int DrawDepth
        {
            get { return _drawDepth;  }
            set 
            { 

                // Negative depths are ignored. BeDrawnOn(Graphics) starts its depth counter from
                // this value, which controls how many levels of contained graphics are drawn
                // inside the line.
                if ((!value.Equals(_drawDepth)) && value >= 0)
                {
                    _drawDepth = value;

                    this.Refresh();
                }
            }
        }

        /// <summary>名前を表示するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("識別"),
        Description("名前を表示するかどうか"),
        DefaultValue(true)]
        public bool DisplayID
        {
            get { return this._displayID; }
            set
            {
                if (!value.Equals(this._displayID))
                {
                    this._displayID = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>優先順位を表示するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("識別"),
        Description("優先順位を表示するかどうか"),
        DefaultValue(true)]
        public bool DisplayPriority
        {
            get { return this._displayPriority; }
            set
            {
                if (!value.Equals(this._displayPriority))
                {
                    this._displayPriority = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>マークを表示するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("識別"),
        Description("ブックマークを表示するかどうか"),
        DefaultValue(true)]
        public bool DisplayMark
        {
            get { return this._displayMark; }
            set
            {
                if (!value.Equals(this._displayMark))
                {
                    this._displayMark = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>カスタム詳細を表示するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示"),
        Description("カスタム詳細を表示するかどうか"),
        DefaultValue(false)]
        public bool DisplayInfomation
        {
            get { return this._displayInformation; }
            set 
            { 
                if (!value.Equals(this._displayInformation))
                {
                    this._displayInformation = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>授受可能な領域情報を表示するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("制約"),
        Description("移動可能な領域に制約がある場合にその領域を表示するかどうか"),
        DefaultValue(true)]
        public bool DisplayBoundsCanMove
        {
            get { return this._displayBoundsCanMove; }
            set
            {
                if (!value.Equals(_displayBoundsCanMove))
                {
                    this._displayBoundsCanMove = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>包含件数(親)を表示するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("包含アイテム"),
        Description("包含するアイテム件数(親)を表示するかどうか"),
        DefaultValue(true)]
        public bool DisplayParentCount
        {
            get { return this._displayParentCount; }
            set
            {
                if (!value.Equals(this._displayParentCount))
                {
                    this._displayParentCount = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>包含件数(子)を表示するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("包含アイテム"),
        Description("包含するアイテム件数(子)を表示するかどうか"),
        DefaultValue(true)]
        public bool DisplayChildCount
        {
            get { return this._displayChildCount; }
            set
            {
                if (!value.Equals(this._displayChildCount))
                {
                    this._displayChildCount = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>魂共有件数を表示するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("情報"),
        Description("Soul共有のアイテム数を表示するかどうか"),
        DefaultValue(true)]
        public bool DisplaySoulCount
        {
            get { return this._displaySoulCount; }
            set
            {
                if (!value.Equals(_displaySoulCount))
                {
                    this._displaySoulCount = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>SoulMate件数を表示するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("情報"),
        Description("SoulMate数を表示するかどうか"),
        DefaultValue(true)]
        public bool DisplaySoulMateCount
        {
            get { return this._displaySoulMateCount; }
            set
            {
                if (!value.Equals(_displaySoulMateCount))
                {
                    this._displaySoulMateCount = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>SoulMateリンクを表示するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("情報"),
        Description("SoulMateへのリンクを表示するかどうか"),
        DefaultValue(true)]
        public bool DisplaySoulMateLink
        {
            get { return this._displaySoulMateLink; }
            set
            {
                if (!value.Equals(_displaySoulMateLink))
                {
                    this._displaySoulMateLink = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>メッセージを表示するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("情報"),
        Description("メッセージを表示するかどうか"),
        DefaultValue(true)]
        public bool DisplayMessage
        {
            get { return this._displayMessage; }
            set
            {
                if (!value.Equals(this._displayMessage))
                {
                    this._displayMessage = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>属性を表示するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("情報"),
        Description("属性を表示するかどうか"),
        DefaultValue(true)]
        public bool DisplayAttributes
        {
            get { return this._displayAttributes; }
            set
            {
                if (!value.Equals(this._displayAttributes))
                {
                    this._displayAttributes = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>図形構成点の描画フラグ</summary>
        [ReadOnly(false), 
        Browsable(true),
        Category("情報"),
        Description("図形構成点を描画するかどうか"),
        DefaultValue(true)]
        public bool DisplayPointOnGraphics
        {
            get { return this._displayPointOnGraphics; }
            set
            {
                if (!value.Equals(_displayPointOnGraphics))
                {
                    // The new visibility is pushed to the point handles that exist now. Hit tests
                    // and cursor changes also read this flag.
                    _displayPointOnGraphics = value;
                    foreach (PointOnGraphics point in _compositionPoints)
                    {
                        point.Visible = _displayPointOnGraphics;
                    }
                    this.Refresh();
                }
            }
        }

        /// <summary>包括している子グラフィックを描画するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("包含アイテム"),
        Description("包含するアイテムを図形内部に描画するかどうか"),
        DefaultValue(true)]
        public bool DoDrawChildGraphicsFigure
        {
            get { return _doDrawChildGraphicsFigure; }
            set 
            {
                if (!value.Equals(_doDrawChildGraphicsFigure))
                {
                    _doDrawChildGraphicsFigure = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>表示領域</summary>
        [ReadOnly(true), 
        Browsable(true),
        Category("情報"),
        Description("描画領域です")]
        public virtual System.Drawing.Rectangle Bounds
        {
            get
            {
                // A hidden line reports an empty rectangle. Otherwise the bounds are the rectangle
                // around the raw point coordinates, not around the clipped path that is drawn when
                // an end is connected.
                if (!this.Visible)
                {
                    return new Rectangle(0, 0, 0, 0);
                }
                return GraphicsUtil.GetBounds(_compositionPoints.Points);
            }
            set
            {
                if (!this.Visible)
                {
                    return;
                }

                // Setting the bounds is ignored for a hidden line or an all-zero rectangle.
                if (value.Equals(new Rectangle(0, 0, 0, 0)))
                {
                    return;
                }

                // Each point keeps its relative position as the bounds are scaled. Example: old
                // bounds (10, 10, 100, 50), new (0, 0, 200, 50) gives factors 2 and 1, so a point
                // at (60, 35) becomes (0 + 50×2, 0 + 25×1) = (100, 25). A zero-size axis uses
                // factor 1, so it is only shifted. Results are truncated to integers.
                System.Drawing.Rectangle bounds = this.Bounds;
                double coefficientX = bounds.Width == 0 ? 1.0 : (double)value.Width / (double)bounds.Width;
                double coefficientY = bounds.Height == 0 ? 1.0 : (double)value.Height / (double)bounds.Height;

                foreach (PointOnGraphics point in _compositionPoints)
                {
                    int x = value.Left + (int)((point.X - bounds.Left) * coefficientX);
                    int y = value.Top + (int)((point.Y - bounds.Top) * coefficientY);

                    point.XY = new Point(x, y);
                }

                this.Refresh();
            }
        }

        /// <summary>実際に表示領域</summary>
        [ReadOnly(true), 
        Browsable(true),
        Category("情報"),
        Description("実際の描画領域です")]
        public virtual System.Drawing.Rectangle BoundsBeDrawnOn
        {
            get
            {
                if (this.Visible)
                {
                    // Every read runs the full off-screen layout pass through CalcBeDrawnOnBounds.
                    // It then unions all recorded overlay rectangles with the area of the drawn
                    // point handles. This includes text, counters and links that reach beyond the
                    // line itself.
                    this.CalcBeDrawnOnBounds();
                    return GraphicsUtil.GetBounds(
                        _beDrawnOnBoundsFillFigure
                        , _beDrawnOnBoundsChildGraphicsFigure
                        , _beDrawnOnBoundsFigure
                        , _beDrawnOnBoundsMessage
                        , _beDrawnOnBoundsDisplayBoundsCanMove
                        , _beDrawnOnBoundsDisplayInformation
                        , _beDrawnOnBoundsSoulCount
                        , _beDrawnOnBoundsSoulMateCount
                        , _beDrawnOnBoundsSoulMateLink
                        , _beDrawnOnBoundsParentCount
                        , _beDrawnOnBoundsChildCount
                        , _beDrawnOnBoundsMark
                        , _beDrawnOnBoundsID
                        , _beDrawnOnBoundsPriority
                        , _beDrawnOnBoundsCompositionPoints
                        , _beDrawnOnBoundsAttributes
                        , _beDrawnOnBoundsCustom
                        , _compositionPoints.RectangleBeDrawnOn);
                }

                return new Rectangle(0, 0, 0, 0);
            }
        }

        /// <summary>図形構成点リストを取得します</summary>
        [ReadOnly(true), 
        Browsable(true),
        Category("情報"),
        Description("図形を構成する要素です")]
        public PointOnGraphicsList PointOnGraphicsList
        {
            get { return _compositionPoints;  }
        }

        /// <summary>重心を取得します</summary>
        [ReadOnly(true), 
        Browsable(true),
        Category("情報"),
        Description("図形を構成する要素です")]
        public CenterOfGravity CenterOfGravity
        {
            get { return _centerOfGravity; }
        }

        /// <summary>外枠の色</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示"),
        Description("外枠色です")]
        public virtual System.Drawing.Color OutsideFrameColor
        {
            get { return this._outsideFrameColor; }
            set 
            { 
                if (!value.Equals(this._outsideFrameColor))
                {
                    this._outsideFrameColor = value;
                    this.Refresh();
                }
            }
        }
        private bool ShouldSerializeOutsideFrameColor()
        {
            Color color = this.OutsideFrameColor;
            int color2 = color.ToArgb();

            return !(color2 == Color.Black.ToArgb());
        }

        /// <summary>外枠の太さ</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示"),
        Description("外枠の太さです"),
        DefaultValue(1)]
        public int OutsideFrameWidth
        {
            get { return this._outsideFrameWidth; }
            set 
            {
                if (!value.Equals(this._outsideFrameWidth))
                {
                    this._outsideFrameWidth = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>外枠の破線のスタイル</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示"),
        Description("外枠の破線のスタイルを指定します"),
        DefaultValue(DashStyle.Solid)]
        public System.Drawing.Drawing2D.DashStyle OutsideFrameDashStyle
        {
            get { return this._outsideFrameDashStyle;  }
            set 
            {
                if (!value.Equals(_outsideFrameDashStyle))
                {
                    this._outsideFrameDashStyle = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>選択時の外枠の色</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示(選択時)"),
        Description("選択時の外枠色です")]
        public System.Drawing.Color OutsideFrameSelectedColor
        {
            get { return _outsideFrameSelectedColor; }
            set 
            {
                if (!value.Equals(_outsideFrameSelectedColor))
                {
                    _outsideFrameSelectedColor = value;
                    this.Refresh();
                }
            }
        }
        private bool ShouldSerializeOutsideFrameSelectedColor()
        {
            Color color = this.OutsideFrameSelectedColor;
            int color2 = color.ToArgb();

            return !(color2 == Color.RoyalBlue.ToArgb());
        }

        /// <summary>選択時の外枠の太さ</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示(選択時)"),
        Description("選択時の外枠の太さです"),
        DefaultValue(2)]
        public int OutsideFrameSelectedWidth
        {
            get { return this._outsideFrameSelectedWidth; }
            set 
            { 
                if (!value.Equals(_outsideFrameSelectedWidth))
                {
                    this._outsideFrameSelectedWidth = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>選択時の外枠の破線のスタイル</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示(選択時)"),
        Description("選択時の外枠の破線のスタイルを指定します"),
        DefaultValue(DashStyle.Solid)]
        public System.Drawing.Drawing2D.DashStyle OutsideFrameSelectedDashStyle
        {
            get { return this._outsideFrameSelectedDashStyle; }
            set 
            {
                if (!value.Equals(_outsideFrameSelectedDashStyle))
                {
                    this._outsideFrameSelectedDashStyle = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>外枠の始点のキャップスタイル</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示"),
        Description("外枠の始点のキャップスタイルを指定します"),
        DefaultValue(LineCapStyle.FLAT)]
        public LineCapStyle OutsideFrameStartCap
        {
            get { return this._outsideFrameStartCap; }
            set
            {
                if (!value.Equals(_outsideFrameStartCap))
                {
                    this._outsideFrameStartCap = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>外枠の終点のキャップスタイル</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示"),
        Description("外枠の終点のキャップスタイルを指定します"),
        DefaultValue(LineCapStyle.FLAT)]
        public LineCapStyle OutsideFrameEndCap
        {
            get { return this._outsideFrameEndCap; }
            set
            {
                if (!value.Equals(_outsideFrameEndCap))
                {
                    this._outsideFrameEndCap = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>外枠の始点のキャップサイズ</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示"),
        Description("外枠の始点のキャップサイズを指定します"),
        DefaultValue(5)]
        public int OutsideFrameStartCapSize
        {
            get { return this._outsideFrameStartCapSize; }
            set
            {
                if (!value.Equals(_outsideFrameStartCapSize))
                {
                    this._outsideFrameStartCapSize = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>外枠の終点のキャップサイズ</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示"),
        Description("外枠の終点のキャップサイズを指定します"),
        DefaultValue(5)]
        public int OutsideFrameEndCapSize
        {
            get { return this._outsideFrameEndCapSize; }
            set
            {
                if (!value.Equals(_outsideFrameEndCapSize))
                {
                    this._outsideFrameEndCapSize = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>内枠の色</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示"),
        Description("内枠の背景色を指定します")]
        public virtual System.Drawing.Color InsideFrameColor
        {
            get { return _insideFrameColor;  }
            set 
            { 
                if (!value.Equals(_insideFrameColor))
                {
                    _insideFrameColor = value;
                    this.Refresh();
                }
            }
        }
        private bool ShouldSerializeInsideFrameColor()
        {
            Color color = this.InsideFrameColor;
            int color2 = color.ToArgb();

            return !(color2 == Color.White.ToArgb());
        }

        /// <summary>グラデーションを利用するかどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("表示"),
        Description("グラデーションを利用するかどうかを指定します")]
        public bool InsideFrameColorIsLinearGradient
        {
            get { return this._insideFrameColorIsLinearGradient; }
            set { this._insideFrameColorIsLinearGradient = value; }
        }

        /// <summary>グラデーション方向</summary>
        [ReadOnly(false), 
        Browsable(true),
        Category("表示"),
        Description("グラデーション方向を指定します")]
        public LinearGradientMode InsideFrameColorLinearGradientMode
        {
            get { return this._insideFrameColorLinearGradientMode; }
            set { this._insideFrameColorLinearGradientMode = value; }
        }

        /// <summary>親グラフィックのリスト</summary>
        [ReadOnly(true),
        Browsable(false),
        Category("包含アイテム"),
        Description("包含する親アイテムリストです")]
        public GraphicsBaseList ParentItems
        {
            get { return _parentItems;  }
            set { this._parentItems = value; }
        }

        /// <summary>子グラフィックのリスト</summary>
        [ReadOnly(true),
        Browsable(false),
        Category("包含アイテム"),
        Description("包含する子アイテムリストです")]
        public GraphicsBaseList ChildItems
        {
            get { return _childItems;  }
            set { this._childItems = value; }
        }

        /// <summary>親</summary>
        [ReadOnly(true),
        Browsable(false),
        Category("包含アイテム"),
        Description("代表となる親アイテムです")]
        public virtual IIncludeChildGraphics Parent
        {
            get
            {
                // The first parent in the list is treated as the representative parent. Path
                // building and DrawChildGraphicsFigure's callers rely on it.
                if (this.ParentItems.Count > 0)
                {
                    return (this.ParentItems[0] as IIncludeChildGraphics);
                }

                return null;
            }
        }

        /// <summary>接続可能な図形かどうか</summary>
        [ReadOnly(false),
        Browsable(true),
        Category("情報"),
        Description("接続可能な図形かどうか"),
        DefaultValue(true)]
        public bool IsConnectable
        {
            get { return this._isConnectable; }
            set 
            {
                if (!value.Equals(_isConnectable))
                {
                    _isConnectable = value;
                }
            }
        }

        /// <summary>接続先図形リスト</summary>
        [ReadOnly(true),
        Browsable(true),
        Category("情報"),
        Description("接続先図形リスト")]
        public GraphicsConnectList ConnectList
        {
            get { return _connectList; }
        }

        /// <summary>接続されているかどうか</summary>
        [ReadOnly(true),
        Browsable(true),
        Category("情報"),
        Description("接続されているかどうか"),
        DefaultValue(false)]
        public bool IsConnected
        {
            get { return (_connectList.Count > 0); }
        }

        /// <summary>包含する子アイテム、親アイテムを指定して取得します</summary>
        public GraphicsBaseList Items(ParentOrChildItems which)
        {
            // Any value other than GetParentItems returns the child list.
            if (which == ParentOrChildItems.GetParentItems)
            {
                return this._parentItems;
            }
            else
            {
                return this._childItems;
            }
        }

        //----------------------------------------------------------------------
        #endregion プロパティ

        #region public メソッド
        //----------------------------------------------------------------------

        /// <summary>上位のネットワークパスを取得する文字列(指定の図形からの起点)</summary>
        public virtual string PathString(int depth)
        {
            // The string starts with this line's ID. GetPath then prefixes the IDs of
            // representative parents, one level per step. Example: root R containing M containing
            // this line L gives "R -> M -> L". A depth of 1 gives "M -> L", and a depth of 0 gives
            // just "L".
            System.String retMsg = this.ID;
            GraphicsBaseList path = new GraphicsBaseList();

            this.GetPath(this, ref retMsg, ref path, depth);

            return retMsg;
        }

        
        /// <summary>上位のネットワークパスを取得する文字列(指定の図形からの起点)</summary>
        public virtual string PathString()
        {
            // int.MaxValue effectively means: walk up to the top-most parent.
            return (this.PathString(int.MaxValue));
        }
        
        /// <summary>上位のネットワークパスを取得(指定の図形からの起点)</summary>
        public virtual GraphicsBaseList Path()
        {
            System.String retMsg = this.ID;
            GraphicsBaseList path = new GraphicsBaseList();
            // The list starts with this line. Ancestors are inserted at the front, so the finished
            // list runs from the top-most parent down to this line.
            path.Add(this);

            this.GetPath(this, ref retMsg, ref path, int.MaxValue);

            return path;
        }

        /// <summary>ネットワークパスを取得する</summary>
        private void GetPath(IGraphicsBase node, ref string pathString, ref GraphicsBaseList pathList, int restDepth)
        {
            // Recursion stops when the depth budget is used up, when the node cannot contain
            // children, or when the node has no parent. Each step uses only the representative
            // parent, so other parents of a node are not followed.
            if (restDepth < 1)
            {
                return;
            }

            IIncludeChildGraphics target = node as IIncludeChildGraphics;

            if (target == null)
            {
                return;
            }

            if (target.Parent == null)
            {
                return;
            }

            pathString = (target.Parent as IGraphicsBase).ID + " -> " + pathString;
            pathList.Insert(0, target.Parent as IGraphicsBase);
            GetPath(target.Parent as IGraphicsBase, ref pathString, ref pathList, restDepth-=1);
        }

        //----------------------------------------------------------------------
        #endregion public プロパティ

        #region 描画要素の判定
        //-----------------------------------------------------------

        /// <summary>図形のパスを取得します</summary>
        public virtual System.Drawing.Drawing2D.GraphicsPath GraphicsPath
        {
            get
            {
                // A new path is built on every read, and the caller owns and disposes it. Each
                // call clips the end points again using the current position of the connected
                // graphics.
                System.Drawing.Drawing2D.GraphicsPath retPath = new System.Drawing.Drawing2D.GraphicsPath();

                GraphicsConnect con = null;
                Point stPoint = _compositionPoints[0].XY;
                Point edPoint = _compositionPoints[_compositionPoints.Count - 1].XY;

                // 結線している場合はフチに合わせてクリップする
                con = _connectList.Find(0);
                if (con != null)
                {
                    System.Drawing.Point conPoint = con.Point.XY;
                    if (conPoint.Equals(con.Graphics.GetCenterOfGravityPoint()))
                    {
                        Point calcPointFrom = new Point();
                        Point calcPointTo = _compositionPoints[1].XY;

                        // A nonzero result from CrossLineOutSideRect is taken as a found crossing,
                        // with the point written into calcPointFrom. Otherwise the original point
                        // is kept. Reading BoundsBeDrawnOn runs the other graphic's layout pass.
                        int cross = GraphicsUtil.CrossLineOutSideRect(con.Graphics.BoundsBeDrawnOn, con.Graphics.GetCenterOfGravityPoint(), calcPointTo, ref calcPointFrom);

                        if (cross != 0)
                        {
                            stPoint = calcPointFrom;
                        }
                    }
                }

                // The end point is handled the same way, using the second-to-last point as the
                // direction. This needs at least two points. DrawFigure repeats this clipping, so
                // both must be changed together.
                con = _connectList.Find(_compositionPoints.Count - 1);
                if (con != null)
                {
                    if (con.Point.XY.Equals(con.Graphics.GetCenterOfGravityPoint()))
                    {
                        Point calcPointFrom = new Point();
                        Point calcPointTo = _compositionPoints[_compositionPoints.Count - 2].XY;

                        int cross = GraphicsUtil.CrossLineOutSideRect(con.Graphics.BoundsBeDrawnOn, con.Graphics.GetCenterOfGravityPoint(), calcPointTo, ref calcPointFrom);

                        if (cross != 0)
                        {
                            edPoint = calcPointFrom;
                        }
                    }
                }

                Point[] pts = this._compositionPoints.Points;
                pts[0] = stPoint;
                pts[pts.Length - 1] = edPoint;

                retPath.AddLines(pts);

                return retPath;
            }
        }

        /// <summary>図形と指定座標が描画領域内にあるかどうかを取得します</summary>
        public virtual bool InGraphic(int iX, int iY)
        {

            // 見えなければダメ
            if (!this.Visible)
            {
                // A hidden line is never hit.
                return false;
            }

            // 図形判定
            using (System.Drawing.Drawing2D.GraphicsPath gPath = this.GraphicsPath)
            {
                // The hit test strokes the path with a pen 5 pixels (_inGraphicsMargin) wider than
                // the drawing pen. Example: a 1-pixel line is tested with a 6-pixel pen, which
                // accepts clicks about 3 pixels to either side. The pens from the Pen property are
                // created per call and disposed here.
                using (System.Drawing.Pen workPen = this.Pen)
                {
                    using (System.Drawing.Pen clsPen = new System.Drawing.Pen(workPen.Color , workPen.Width + this._inGraphicsMargin))
                    {
                        if (gPath.IsOutlineVisible(new Point(iX, iY), clsPen))
                        {
                            
                            return true;
                        }
                    }
                }

            }

            // 選択中の場合は図形構造点の領域も調べる
            if (this.Selected && _displayPointOnGraphics)
            {
                foreach (PointOnGraphics point in _compositionPoints)
                {
                    if (point.InRange(new Point(iX, iY)))
                    {
                        return true;
                    }

                }
            }

            return false;

        }

        /// <summary>指定座標が反応領域内にあるかどうかを取得します</summary>
        public virtual bool InActionArea(int iX, int iY)
        {
            // Besides the line itself, the soul-mate link labels count as active area. Their
            // rectangles are recorded by DrawSoulMateLink, so they exist only after a draw or a
            // layout pass.
            bool retInGraphics = InGraphic(iX, iY);

            if (!retInGraphics)
            {
                // SoulMateリンクの反応領域
                if (_displaySoulMateLink)
                {
                    DrawnAreaRectangle<SoulOfGraphics> drawRect = this._drawnSoulLinkToList.Find(new Point(iX, iY));
                    retInGraphics = (!(drawRect == null));
                }
            }

            return retInGraphics;
        }
        
        /// <summary>図形が指定領域内に表示されているかどうかを取得します</summary>
        public virtual bool IsVisible(Rectangle rect)
        {
            // The path is widened by the current pen so that line width and caps are included. The
            // result is passed to GraphicsUtil.InRectangle. This method does not check the Visible
            // flag.
            using (GraphicsPath path = this.GraphicsPath)
            {
                using (System.Drawing.Pen workPen = this.Pen)
                {
                    path.Widen(workPen);

                    return GraphicsUtil.InRectangle(path.GetBounds(), rect);

                }
            }
        }

        /// <summary>指定座標の重心を取得します</summary>
        public virtual Point GetCenterOfGravityPoint()
        {
            // The centre is taken from the bounding rectangle of the clipped path, truncated to
            // integers, not from the average of the points. A long diagonal with one far-off point
            // therefore centres on its bounding box.
            using (System.Drawing.Drawing2D.GraphicsPath path = this.GraphicsPath)
             {
                 return GraphicsUtil.GetCenterOfGravityRectangle(Rectangle.Truncate(path.GetBounds()));
             }
        }

        //----------------------------------------------------------------------
        #endregion 描画要素の判定

        #region 描画者へ振る舞う
        //-----------------------------------------------------------

        /// <summary>移動</summary>
        public virtual void MoveTo(int addX, int addY)
        {
            // A zero offset on both axes does nothing and raises no event. Otherwise all point
            // coordinates are translated by the same matrix offset.
            if ((addX != 0) || (addY != 0))
            {
                Matrix mtx = new Matrix();
                mtx.Translate(addX, addY, MatrixOrder.Append);
                Point[] pts = this._compositionPoints.Points;
                mtx.TransformPoints(pts);

                for (int i = 0; i < pts.Length; i++)

                {
                    // Only unconnected points are written back, so connected ends stay attached to
                    // their graphics. Example: points (0,0), (10,10), (20,0) with index 0
                    // connected and MoveTo(5, 0) give (0,0), (15,10), (25,0). OnMove fires once
                    // per call.
                    GraphicsConnect connect = _connectList.Find(i);
                    if (connect == null)
                    {
                        _compositionPoints[i].XY = pts[i];
                    }
                }

                if (OnMove != null)
                {
                    OnMove(this, new System.EventArgs());
                }
            }
        }

        /// <summary>移動します</summary>
        public void MoveTo(Point newLocation)
        {
            // The reference is the point that GraphicsUtil.FindPoint reports for the left-top
            // corner. The line is offset so that this point lands on newLocation.
            int idx = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.LEFT_TOP);

            this.MoveTo(newLocation.X - _compositionPoints[idx].X, newLocation.Y - _compositionPoints[idx].Y);

        }

        /// <summary>図形構成点からの再描画要求</summary>
        private void CompositionOnRefresh(object sender, System.EventArgs e)
        {
            // Refresh requests from any handle are passed on as this line's own refresh request.
            this.Refresh();
        }

        /// <summary>図形構成点が移動した</summary>
        private void CompositionPointChanged(PointOnGraphics sender, System.EventArgs e)
        {
            // While the whole line or a single handle is being dragged, the centre is left
            // untouched. EndDragging recomputes it once when the drag finishes.
            if (!this.Dragged)
            {
                // 構成点をドラッグ中でなければ重心を更新する
                if (_compositionPoints.SelectedPoints.Count.Equals(0))
                {
                    _centerOfGravity.XY = GetCenterOfGravityPoint();
                }
            }
        }

        /// <summary>ドラッグ＆移動を開始する</summary>
        public void StartDragging(Point pt)
        {
            // Hidden, disabled, locked or immovable lines never start a drag. In those cases
            // _dragged stays false and no snapshot is taken.
            if (!this.Enabled || !this.Visible)
            {
                return;
            }

            if (this.Locked)
            {
                return;
            }

            if (this.MovingStyle == MovingStyle.CAN_NOT_MOVE)
            {
                return;
            }

            // The start pointer position and a copy of all point coordinates are stored.
            // OnMouseMove recomputes every frame from this snapshot plus the total offset, so
            // clamping and repeated moves do not build up error. OnMouseUp compares against the
            // same snapshot.
            _dragged = true;
            _dragStartClickPoint = pt;

            _savePoints = this._compositionPoints.Points.Clone() as Point[];

            // 移動できない領域のチェック準備
            Rectangle canMove = this.BoundsCanMove;
            // An empty BoundsCanMove means unrestricted, which is approximated by a large
            // rectangle starting at the origin.
            if ((canMove.Width == 0) || (canMove.Height == 0))
            {
                canMove = new Rectangle(0, 0, 99999, 99999);
            }
            Rectangle bounds = this.Bounds;
            // These values turn the allowed area for the line into allowed limits for the pointer
            // by keeping the pointer's offset from the bounds edges. Example: area (0,0,200,200),
            // bounds (50,60,40,20), pointer (60,70) give X in [10,170] and Y in [10,190]. At X =
            // 170 the bounds span 160 to 200.
            _canMoveMinX = canMove.Left + (pt.X - bounds.X);
            _canMoveMaxX = canMove.Right + (pt.X - bounds.Right);
            _canMoveMinY = canMove.Top + (pt.Y - bounds.Top);
            _canMoveMaxY = canMove.Bottom + (pt.Y - bounds.Bottom);

            //　マウスカーソル形状を変更する
            ChangeMouseCursor(pt);
        }

        /// <summary>ドラッグ＆移動を終了する</summary>
        public void EndDragging()
        {
            // This can be called any number of times, and no caller checks whether a drag is in
            // progress. It releases the grabbed handle, recomputes the centre of gravity that was
            // held during the drag, and resets the cursor.
            _dragged = false;
            if (_selectedCompositionPoint != null)
            {
                _selectedCompositionPoint.Selected = false;
                _selectedCompositionPoint = null;
            }

            _centerOfGravity.XY = GetCenterOfGravityPoint();

            Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>指定の図形と接続登録する</summary>
        public virtual void DoConnect(int idx, IGraphicsBase graphics, PointOnGraphics point)
        {
            // A non-connectable line ignores connection requests. Passing the very point already
            // stored at idx is also refused.
            if (!this._isConnectable)
            {
                return;
            }

            if (_compositionPoints[idx].Equals(point))
            {
                // 自セグメントには接続不可
                return;
            }

            //// 指定の位置への接続チェック
 
            // 指定のインデックスが接続対象のポイントかどうか
            GraphicsConnect set2 = _connectList.Find(idx);

            // 指定の図形が既に接続されていた場合は位置を更新するので、対象があるかどうかだけチェックする
            set2 = _connectList.Find(graphics);
            if (set2 != null)
            {
                int setIdx = set2.Idx;
                if (setIdx.Equals(idx))
                {
                    // 変化ないので終了
                    return;
                }
            }

            //// 自要素にすでに2つ接続しているかどうか
            if (set2 != null)
            {
                // 1頂点を2つ以上接続させないための処理
                if (_compositionPoints.Count.Equals(2))
                {
                    //方針：自要素が２頂点の場合、２つ繋げてしまうと現仕様だと端点が固まってしまって表示的におかしくなるので断る
                    return;
                }
            }

            // 接続登録
            set2 = _connectList.DoConnect(idx, graphics, point);

            // 投げられた図形構成点と同期させる（重複して登録されることを回避するため--連動して軸がずれてしまうため）
            this._compositionPoints[idx] = set2.Point; 

            // 構成点の描写、移動時の再描画を登録
            _compositionPoints[idx].OnRefresh -= new GraphicsRefreshCanvasEventHandler(CompositionOnRefresh);
            _compositionPoints[idx].OnPointChanged -= new PointOnGraphicsMoveEventHandler(CompositionPointChanged);
            
            _compositionPoints[idx].OnRefresh += new GraphicsRefreshCanvasEventHandler(CompositionOnRefresh);
            _compositionPoints[idx].OnPointChanged += new PointOnGraphicsMoveEventHandler(CompositionPointChanged);
        }

        /// <summary>指定ポイント位置にある図形との接続を解除する</summary>
        public virtual void DisConnect(int idx)
        {
            // With no connections this does nothing. An idx of -1 cuts every connection.
            if (!IsConnected)
            {
                return;
            }

            _connectList.DisConnect(idx);

            if (idx.Equals(-1))
            {
                // 全部切断
                for (int i = 0; i < _compositionPoints.Count; i++)
                {
                    _compositionPoints[i].OnRefresh -= new GraphicsRefreshCanvasEventHandler(CompositionOnRefresh);
                    _compositionPoints[i].OnPointChanged -= new PointOnGraphicsMoveEventHandler(CompositionPointChanged);

                    bool isSelected = ((this._selectedCompositionPoint != null) && (this._selectedCompositionPoint.Equals(_compositionPoints[i])));

                    // コネクト領域の参照を外して新しいインスタンスを入れなおす
                    PointOnGraphics newPoint = new PointOnGraphics(_compositionPoints[i].XY, PointOnGraphicsType.ELLIPSE, false);

                    newPoint.OnRefresh += new GraphicsRefreshCanvasEventHandler(CompositionOnRefresh);
                    newPoint.OnPointChanged += new PointOnGraphicsMoveEventHandler(CompositionPointChanged);

                    _compositionPoints[i] = newPoint;

                    if (isSelected)
                    {
                        _selectedCompositionPoint = newPoint;
                    }
                }
            }
            else
            {
                // A single index gets the same treatment as the full disconnect: unhook the old
                // shared point, install a fresh copy at the same coordinates, and keep the drag on
                // it if it was grabbed.
                _compositionPoints[idx].OnRefresh -= new GraphicsRefreshCanvasEventHandler(CompositionOnRefresh);
                _compositionPoints[idx].OnPointChanged -= new PointOnGraphicsMoveEventHandler(CompositionPointChanged);

                bool isSelected = ((this._selectedCompositionPoint != null) && (this._selectedCompositionPoint.Equals(_compositionPoints[idx])));

                // コネクト領域の参照を外して新しいインスタンスを入れなおす
                PointOnGraphics newPoint = new PointOnGraphics(_compositionPoints[idx].XY, PointOnGraphicsType.ELLIPSE, false);

                newPoint.OnRefresh += new GraphicsRefreshCanvasEventHandler(CompositionOnRefresh);
                newPoint.OnPointChanged += new PointOnGraphicsMoveEventHandler(CompositionPointChanged);

                _compositionPoints[idx] = newPoint;

                if (isSelected)
                {
                    _selectedCompositionPoint = newPoint;
                }

            }

        }

        //----------------------------------------------------------------------
        #endregion 描画者へ振る舞う

        #region 描画者の振る舞い
        //-----------------------------------------------------------

        /// <summary>線の設定</summary>
        protected virtual System.Drawing.Pen Pen
        {
            get
            {
                System.Drawing.Pen retPen;

                bool changeStatus;
                // While blinking, the toggle chooses between the normal and the selected style.
                // Selected lines start in the normal style and unselected lines in the selected
                // style, then each tick swaps them. Both blinking styles are drawn dashed whatever
                // dash style is configured.
                if (this._isBlink)
                {
                    if (this._blinkToggle)
                    {
                        changeStatus = !(this.Selected);
                    }
                    else
                    {
                        changeStatus = this.Selected;
                    }

                    if (changeStatus)
                    {
                        retPen = new System.Drawing.Pen(_outsideFrameColor, (float)_outsideFrameWidth);
                        retPen.DashStyle = _outsideFrameDashStyle;
                        retPen.DashStyle = DashStyle.Dash;
                    }
                    else
                    {
                        retPen = new System.Drawing.Pen(_outsideFrameSelectedColor, (float)_outsideFrameSelectedWidth);
                        retPen.DashStyle = _outsideFrameSelectedDashStyle;
                        retPen.DashStyle = DashStyle.Dash;
                    }
                }
                else
                {
                // Without blinking, the pen simply follows the selection: normal colour, width and
                // dash style, or their selected counterparts.
                if (!this.Selected)
                {
                    retPen = new System.Drawing.Pen(_outsideFrameColor, (float)_outsideFrameWidth);
                    retPen.DashStyle = _outsideFrameDashStyle;
                }
                else
                {
                    retPen = new System.Drawing.Pen(_outsideFrameSelectedColor, (float)_outsideFrameSelectedWidth);
                    retPen.DashStyle = _outsideFrameSelectedDashStyle;
                }
                }

                // FLAT sets the standard flat cap. ARROW_ANCHOR installs an adjustable arrow whose
                // width and height both equal the configured cap size, 5 by default. Other
                // LineCapStyle values leave the pen's default cap. The caller owns and disposes
                // the pen.
                switch (this._outsideFrameStartCap)
                {
                    case LineCapStyle.FLAT:
                        retPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                        break;

                    case LineCapStyle.ARROW_ANCHOR:
                        retPen.CustomStartCap = new AdjustableArrowCap(_outsideFrameStartCapSize, _outsideFrameStartCapSize);
                        break;
                }

                switch (this._outsideFrameEndCap)
                {
                    case LineCapStyle.FLAT:
                        retPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                        break;

                    case LineCapStyle.ARROW_ANCHOR:
                        retPen.CustomEndCap = new AdjustableArrowCap(_outsideFrameEndCapSize, _outsideFrameEndCapSize);
                        break;
                }

                return retPen;

            }
        }

        /// <summary>ブラシ設定</summary>
        protected virtual System.Drawing.Brush Brush
        {
            get
            {
                System.Drawing.Brush retBrush;

                // The gradient runs from white to the inside colour across Bounds. A zero-size
                // rectangle cannot seed a LinearGradientBrush, so a solid brush is used instead.
                // The caller owns the returned brush.
                System.Drawing.Color color = this._insideFrameColor;
                System.Drawing.Rectangle rect = this.Bounds;

                if (this._insideFrameColorIsLinearGradient && rect.Height > 0 && rect.Width > 0)
                {
                    LinearGradientBrush br1 = new LinearGradientBrush(rect, Color.White, color, this._insideFrameColorLinearGradientMode);
                    br1.GammaCorrection = true;

                    retBrush = br1;
                }
                else
                {
                    retBrush = new System.Drawing.SolidBrush(color);
                }

                return retBrush;

            }
        }

        /// <summary>塗りつぶす</summary>
		protected virtual void FillFigure(Graphics g)
        {
            // 描画なしなので判定領域のクリア
            _beDrawnOnBoundsFillFigure = new Rectangle(0, 0, 0, 0);
        }

        /// <summary>図形の描画</summary>
		protected virtual void DrawChildGraphicsFigure(Graphics g, ref int depth)
		{
            // Children are rendered into a bitmap the size of the line's bounds. They are scaled
            // down to fit and drawn at the bounds' top-left. The bounds are recorded afterwards,
            // whether or not any child was drawn.
            if (_childItems.Count > 0)
            {
                const int margin = 6;

                // ２重化を避けるために描画したグラフィック領域を取得する
                System.Drawing.Rectangle childrenBounds = this._childItems.RectangleBeDrawnOn;
                System.Drawing.Rectangle targetBounds = this.Bounds;

                // Children are not drawn into the line when either area is a single pixel or less
                // on some axis.
                if (childrenBounds.Width <= 1 || childrenBounds.Height <= 1 || targetBounds.Width <= 1 || targetBounds.Height <= 1)
                {
                    return;
                }

                using (Bitmap bmp = new Bitmap(targetBounds.Width, targetBounds.Height))
                {
                    // Bitmap を Graphicsオブジェクトに変換
                    using (Graphics bmpG = Graphics.FromImage(bmp))
                    {

                        // サイズ調整
                        childrenBounds.Width += margin * 2;
                        childrenBounds.Height += margin * 2;
                        TwoDimensionCoefficient p = GraphicsUtil.GetTwoDimensionCoefficient(childrenBounds.Size, targetBounds.Size);
                        float coefficient = p.X < p.Y ? (float)p.X : (float)p.Y;
                        coefficient = coefficient > 1f ? 1f : coefficient;

                        // グラフィック周辺部分の細かな描画情報も画像として取り込みたいので平行移動しておく
                        bmpG.ResetTransform();
                        bmpG.TranslateTransform(-childrenBounds.Left + margin, -childrenBounds.Top + margin, System.Drawing.Drawing2D.MatrixOrder.Append);
                        bmpG.ScaleTransform(coefficient, coefficient, System.Drawing.Drawing2D.MatrixOrder.Append);

                        // 描画
                        foreach (KeyValuePair<int, GraphicsBaseList> pair in this._childItems.SortedByLowPriority())
                        {
                            foreach (IGraphicsBase item in pair.Value)
                            {
                                int childTimeDepth = depth;
                                item.BeDrawnOn(bmpG, ref childTimeDepth);
                            }
                        }

                        // 最後に保存しておいたBitmapを、Graphicsオブジェクトに描画
                        g.DrawImage(bmp, new Point(targetBounds.Left, targetBounds.Top));

                    }
                }
        
            }

            // ２重化を避けるために描画グラフィック領域の判定に使用する領域情報を記録しておく
            _beDrawnOnBoundsChildGraphicsFigure = this.Bounds;
		}

        /// <summary>図形の描画</summary>
        protected virtual void DrawFigure(Graphics g)
        {
            using (System.Drawing.Pen pen = this.Pen)
            {
                // A zero-width pen draws nothing but still records the bounds. The end clipping
                // here mirrors GraphicsPath, so hit testing and painting use the same outline.
                if (pen.Width > 0)
                {
                    GraphicsConnect con = null;
                    Point stPoint = _compositionPoints[0].XY;
                    Point edPoint = _compositionPoints[_compositionPoints.Count - 1].XY;

                    // 結線している場合はフチに合わせてクリップする
                    con = _connectList.Find(0);
                    if (con != null)
                    {
                        System.Drawing.Point conPoint = con.Point.XY;
                        // 不具合対応…線の中心点（重心）から連結の線がでていた場合はクリップする
                        // 原因は元仕様の設計の際 図形構成点の重心を基準にして連結の処理をしていると判断の取り違え
                        if (conPoint.Equals(con.Graphics.GetCenterOfGravityPoint()))
                        {
                            // calclate out side points
                            Point calcPointFrom = new Point();
                            Point calcPointTo = _compositionPoints[1].XY;

                            int cross = GraphicsUtil.CrossLineOutSideRect(con.Graphics.BoundsBeDrawnOn, con.Graphics.GetCenterOfGravityPoint(), calcPointTo, ref calcPointFrom);

                            if (cross != 0)
                            {
                                stPoint = calcPointFrom;
                            }
                        }
                    }

                    con = _connectList.Find(_compositionPoints.Count - 1);
                    if (con != null)
                    {
                        if (con.Point.XY.Equals(con.Graphics.GetCenterOfGravityPoint()))
                        {
                            // calclate out side points
                            Point calcPointFrom = new Point();
                            Point calcPointTo = _compositionPoints[_compositionPoints.Count - 2].XY;

                            int cross = GraphicsUtil.CrossLineOutSideRect(con.Graphics.BoundsBeDrawnOn, con.Graphics.GetCenterOfGravityPoint(), calcPointTo, ref calcPointFrom);

                            if (cross != 0)
                            {
                                edPoint = calcPointFrom;
                            }
                        }

                    }

                    // The clipped start and end replace the first and last coordinates of the
                    // point array before the whole polyline is stroked.
                    Point[] pts = this._compositionPoints.Points;
                    pts[0] = stPoint;
                    pts[pts.Length - 1] = edPoint;

                    g.DrawLines(pen, pts);
                }
                _beDrawnOnBoundsFigure = this.Bounds;

            }

        }

        /// <summary>移動可能な領域表示モードのときに制約があるかどうかのたて棒を表示します</summary>
        protected virtual void DrawDisplayBoundsCanMove(Graphics g)
        {
            // The allowed area is outlined with a dotted one-pixel black rectangle, and only when
            // it is non-empty. Its rectangle is recorded either way.
            using (System.Drawing.Pen pen = new System.Drawing.Pen(Color.Black))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                pen.Width = 1.0f;


                Rectangle canMove = this.BoundsCanMove;
                if (canMove.Width > 0 && canMove.Height > 0)
                {
                    g.DrawRectangle(pen, this.BoundsCanMove);

                }
            }

            // 描画領域は設定位置
            _beDrawnOnBoundsDisplayBoundsCanMove = this.BoundsCanMove;
        }
    
        /// <summary>付加情報を表示します</summary>
        protected virtual void DrawDisplayInformation(Graphics g)
        {
            System.Drawing.Font dispFont = new System.Drawing.Font("MS UI Gothic", 9);
            System.Drawing.SolidBrush dispBrush = new System.Drawing.SolidBrush(Color.Black);
            System.Drawing.SolidBrush dispBackBrush = new System.Drawing.SolidBrush(Color.White);
            System.Text.StringBuilder dispString = new System.Text.StringBuilder();

            // The information block lists priority, ID, selection, moving style, each point
            // numbered from 1, the centre of gravity, Enabled and Dragged. It is drawn 5 pixels
            // inside the top-left of Bounds, sized by measuring the text with a 9-point font.
            dispString.Append("Priority ：");
            dispString.AppendLine(this.Priority.ToString());

            dispString.Append("ID ：");
            dispString.AppendLine(this.ID.ToString());

            dispString.Append("Selected：");
            dispString.AppendLine(this.Selected.ToString());

            dispString.Append("MovingStyle ：");
            dispString.AppendLine(this.MovingStyle.ToString());

            int loopCount = 0;
            foreach(PointOnGraphics point in _compositionPoints)
            {
                loopCount++;
                dispString.Append("構成点" + loopCount.ToString() + "：");
                dispString.AppendLine(point.X.ToString() + "," + point.Y.ToString() );
            }

            dispString.Append("重心点：");
            dispString.AppendLine(this.GetCenterOfGravityPoint().X.ToString() + "," + GetCenterOfGravityPoint().Y.ToString());

            dispString.Append("Enabled ：");
            dispString.AppendLine(this.Enabled.ToString());

            dispString.Append("Draged：");
            dispString.AppendLine(this.Dragged.ToString());

            System.Drawing.Point dispPoint = this.Bounds.Location;
            System.Drawing.Size size = g.MeasureString(dispString.ToString(), dispFont).ToSize();

            Rectangle dispRect = new Rectangle(new Point(dispPoint.X + 5, dispPoint.Y + 5), size);

            g.DrawString(dispString.ToString(), dispFont, dispBrush, dispRect);

            dispFont.Dispose();
            dispBrush.Dispose();
            dispBackBrush.Dispose();

            // 描画判定領域を記録
            _beDrawnOnBoundsDisplayInformation = dispRect;
       }

        /// <summary>名前を表示します</summary>
		protected virtual void DrawID(Graphics g)
		{
            // 名前が設定されていなければ描画しない
            if (string.IsNullOrEmpty(this.ID))
            {
                return;
            }

            System.Drawing.StringFormat objStringFormat = new System.Drawing.StringFormat();
            objStringFormat.Alignment = StringAlignment.Center;
            objStringFormat.LineAlignment = StringAlignment.Center;
            objStringFormat.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
            objStringFormat.Trimming = StringTrimming.EllipsisCharacter;

            // 指定の文字列を表示するために必要なサイズ
            System.Drawing.SizeF size = g.MeasureString(this.ID, _idFont, new System.Drawing.PointF(0, 0), objStringFormat);

            // 表示領域は構成点の重心にする
            Point p = this.GetCenterOfGravityPoint();

            // The ID is drawn centred on the centre of gravity, in the ID colour on white and
            // without a frame. The rounded-up rectangle is what DrawMark and the counters anchor
            // on.
            RectangleF targetRec = GraphicsUtil.DrawString(g, p, DrawSide.HORIZONTAL_CENTER | DrawSide.VERTICAL_CENTER, DrawOutsideFrameType.NONE, 2, DashStyle.Solid, 0,
                 ID, _idFont, Color.White, _idColor );

            // 描画判定領域を記録
            _beDrawnOnBoundsID = Rectangle.Ceiling(targetRec);
		}

        /// <summary>マークを表示します</summary>
		protected virtual void DrawMark(Graphics g)
		{
            Rectangle rect = new Rectangle();

            using (System.Drawing.Pen linePen = new System.Drawing.Pen(Color.Black))
            {
                using (System.Drawing.Brush fillBrush = new System.Drawing.SolidBrush(_markColor))
                {
                    Point markPoint;

                    // With an ID label shown, the mark sits to its left, with its right edge 2
                    // pixels before the label. Example: label left 100, top 50, height 20 and
                    // range 18 give a mark at (80, 49) spanning to x = 98.
                    if (this._displayID && !(string.IsNullOrEmpty(this.ID)))
                    {
                        Point p2 = new Point(_beDrawnOnBoundsID.Left, _beDrawnOnBoundsID.Top + _beDrawnOnBoundsID.Height / 2);
                        p2.Offset(-_markRange - 2, -(_markRange / 2) - 2);
                        markPoint = p2;
                    }
                    else
                    {
                        // Without an ID, the mark goes up and to the left of the centre. The
                        // offset is the mark size plus one plus half the frame width. Example:
                        // centre (200,100), range 18, width 1 give (181, 81), ending just before
                        // the centre.
                        markPoint = this.GetCenterOfGravityPoint();
                        markPoint.Offset(-_markRange - 1 - (int)(this._outsideFrameWidth / 2), -_markRange  - 1 - (int)(this._outsideFrameWidth / 2));
                    }

                    switch (this._markType)
                    {
                        case MarkType.CIRCLE:
                            rect = new Rectangle(markPoint, new Size(_markRange, _markRange));
                            g.FillEllipse(fillBrush, rect);
                            g.DrawEllipse(linePen, rect);
                            break;

                        case MarkType.RECTANGLE:
                            rect = new Rectangle(markPoint, new Size(_markRange, _markRange));
                            g.FillRectangle(fillBrush, rect);
                            g.DrawRectangle(linePen, rect);
                            break;

                        // The star has half the mark size as its radius and is centred inside the
                        // mark square. The fill is the star polygon intersected with the
                        // circumscribing rectangle. Winding fill mode covers the inner pentagon
                        // too, and a black outline is drawn over it.
                        case MarkType.STAR:
                            // 星を描く

                            // 表示するマークのサイズに対して五芒星をスケーリングするための変数
                            int markRange = this._markRange / 2;

                            // 星のマークのの座標配置
                            Point drawPoint = new Point(markPoint.X + markRange, markPoint.Y + markRange);
                            Point[] pts = GraphicsUtil.GetPointsOfStar(drawPoint, markRange);
                            rect = GraphicsUtil.GetRectangle(drawPoint, markRange);

                            // 描画領域を更新している感じでまずは、五芒星の外接円で領域を作る
                            System.Drawing.Region rgn = new System.Drawing.Region(rect);

                            // GrapichPathを作成して、星の座標をオブジェクトにブラシで塗りつぶすやつ
                            using (System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath())
                            {
                                gp.AddPolygon(pts);
                                gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                                rgn.Intersect(gp);
                                g.FillRegion(fillBrush, rgn);

                                using (System.Drawing.Pen ln = new System.Drawing.Pen(Color.Black))
                                {
                                    g.DrawPolygon(ln, pts);
                                }   
                            }

                            break;
                    }
                }
                
            }

            // 描画領域情報を記録しておく
            this._beDrawnOnBoundsMark = rect;

		}
        /// <summary>優先順位を表示します</summary>
		protected virtual void DrawPriority(Graphics g)
		{
            // The priority number is drawn to the left of the centre of gravity, in the z-order
            // colours from the shared settings.
            Point center = this.GetCenterOfGravityPoint();

            // 表示領域は構成点の左上に固定する
            _beDrawnOnBoundsPriority = GraphicsUtil.DrawString(g, center, DrawSide.LEFT_SIDE,
                 this.Priority.ToString(), BusinessCommonResource.Setting.ZOrderBackColor, BusinessCommonResource.Setting.ZOrderForeColor);

		}

        /// <summary>魂シェア数を表示します</summary>
        protected virtual void DrawSoulCount(Graphics g)
        {
            // The share count is drawn only when the soul has more than one body. It starts 2
            // pixels right of the ID and mark area, or at the centre when neither was drawn.
            if (_soul.BodyList.Count <= 1)
            {
                return;
            }

            Rectangle boundary = GraphicsUtil.GetBounds(_beDrawnOnBoundsID, _beDrawnOnBoundsMark);

            Point point;
            if (!(boundary.Equals(new Rectangle(0, 0, 0, 0))))
            {
                point = new Point(boundary.Right, boundary.Top);
                point.Offset(2, 0);
            }
            else
            {
                // 指定の図形の中心に描画

                point = this.GetCenterOfGravityPoint();
            }

            this._beDrawnOnBoundsSoulCount = GraphicsUtil.DrawString(g, point, DrawSide.RIGHT_SIDE, "★" + _soul.BodyList.Count,
                 BusinessCommonResource.Setting.SoulCountBackColor, BusinessCommonResource.Setting.SoulCountForeColor);
        }

        /// <summary>SoulMate数を表示します</summary>
        protected virtual void DrawSoulMateCount(Graphics g)
        {
            // Each counter overlay starts right of the ones drawn before it, in order: share
            // count, soul-mate count, parent count, child count. Changing the call order in
            // BeDrawnOn moves them.
            if (_soul.SoulMateList.Count.Equals(0))
            {
                return;
            }

            Rectangle boundary = GraphicsUtil.GetBounds(_beDrawnOnBoundsSoulCount);

            Point point;
            if (!(boundary.Equals(new Rectangle(0, 0, 0, 0))))
            {
                point = new Point(boundary.Right, boundary.Top);
                point.Offset(2, 0);
            }
            else
            {
                Rectangle boundary2 = GraphicsUtil.GetBounds(_beDrawnOnBoundsID, _beDrawnOnBoundsMark);
                if (!(boundary2.Equals(new Rectangle(0, 0, 0, 0))))
                {
                    point = new Point(boundary2.Right, boundary2.Top);
                    point.Offset(2, 0);
                }
                else
                {
                    // 親を代表する子の図形の中心に描画

                    point = this.GetCenterOfGravityPoint();

                }
            }

            this._beDrawnOnBoundsSoulMateCount = GraphicsUtil.DrawString(g, point, DrawSide.RIGHT_SIDE, "○" + _soul.SoulMateList.Count,
                 BusinessCommonResource.Setting.SoulMateCountBackColor, BusinessCommonResource.Setting.SoulMateCountForeColor);

        }

        /// <summary>親要素数を表示します</summary>
        protected virtual void DrawParentCount(Graphics g)
        {
            // The parent count appears only when the line has more than one parent.
            if (this._parentItems.Count <= 1)
            {
                return;
            }

            Rectangle boundary = GraphicsUtil.GetBounds(this._beDrawnOnBoundsSoulCount, this._beDrawnOnBoundsSoulMateCount);
 
            Point point;
            if (!(boundary.Equals(new Rectangle(0, 0, 0, 0))))
            {
                point = new Point(boundary.Right, boundary.Top);
                point.Offset(2, 0);
            }
            else
            {
                Rectangle boundary2 = GraphicsUtil.GetBounds(_beDrawnOnBoundsID, _beDrawnOnBoundsMark);
                if (!(boundary2.Equals(new Rectangle(0, 0, 0, 0))))
                {
                    point = new Point(boundary2.Right, boundary2.Top);
                    point.Offset(2, 0);
                }
                else
                {
                    // 指定の図形の中心に描画

                    point = this.GetCenterOfGravityPoint();
                }
            }

            this._beDrawnOnBoundsParentCount = GraphicsUtil.DrawString(g, point, DrawSide.RIGHT_SIDE, "↑" + this._parentItems.Count,
                 BusinessCommonResource.Setting.ParentCountBackColor, BusinessCommonResource.Setting.ParentCountForeColor);
        }

        /// <summary>子要素数を表示します</summary>
        protected virtual void DrawChildCount(Graphics g)
        {
            // The child count appears as soon as there is at least one child.
            int drawnAmount = this._childItems.Count;
            if (drawnAmount.Equals(0))
            {
                return;
            }

            Rectangle boundary = GraphicsUtil.GetBounds(this._beDrawnOnBoundsSoulCount, this._beDrawnOnBoundsSoulMateCount, this._beDrawnOnBoundsParentCount);
 
            Point point;
            if (!(boundary.Equals(new Rectangle(0, 0, 0, 0))))
            {
                point = new Point(boundary.Right, boundary.Top);
                point.Offset(2, 0);
            }
            else
            {
                Rectangle boundary2 = GraphicsUtil.GetBounds(_beDrawnOnBoundsID, _beDrawnOnBoundsMark);
                if (!(boundary2.Equals(new Rectangle(0, 0, 0, 0))))
                {
                    point = new Point(boundary2.Right, boundary2.Top);
                    point.Offset(2, 0);
                }
                else
                {
                    // 指定の図形の中心に描画

                    point = this.GetCenterOfGravityPoint();
                }
            }

            this._beDrawnOnBoundsChildCount = GraphicsUtil.DrawString(g, point, DrawSide.RIGHT_SIDE, "↓" + this._childItems.Count,
                 BusinessCommonResource.Setting.ChildCountBackColor, BusinessCommonResource.Setting.ChildCountForeColor);
        }

        /// <summary>属性を描画する</summary>
        protected virtual void DrawAttributes(Graphics g)
        {
            int count = this._attributes.Count;
            if (count.Equals(0))
            {
                return;
            }

            // Attributes start 4 pixels below the counter row, or right of the ID and mark, or at
            // the centre. Labels flow left to right and wrap once the x position passes the start
            // plus _maxAttributeWidth (100). Example: start 10, widths 60 and 50 give 10 to 70,
            // then 72 to 122, and the next label wraps.
            Rectangle surroundRect = GraphicsUtil.GetBounds(this._beDrawnOnBoundsSoulCount, this._beDrawnOnBoundsSoulMateCount, this._beDrawnOnBoundsParentCount, this._beDrawnOnBoundsChildCount);

            Point currentPoint;
            if (!(surroundRect.Equals(new Rectangle(0, 0, 0, 0))))
            {
                currentPoint = new Point(surroundRect.Left, surroundRect.Bottom);
                currentPoint.Offset(0, 4);
            }
            else
            {
                Rectangle surroundRect2 = GraphicsUtil.GetBounds(_beDrawnOnBoundsID, _beDrawnOnBoundsMark);
                if (!(surroundRect2.Equals(new Rectangle(0, 0, 0, 0))))
                {
                    currentPoint = new Point(surroundRect2.Right, surroundRect2.Top);
                    currentPoint.Offset(2, 0);
                }
                else
                {
                    // 指定の図形の中心に描画

                    currentPoint = this.GetCenterOfGravityPoint();
                }
            }

            Point defPoint = currentPoint;
            int rightLimit = currentPoint.X + this._maxAttributeWidth;
            Rectangle allRetRect = new Rectangle();
            bool isFirst = true;

            // メモリをあまり使わないようにUsingで解放しておく
            using (System.Drawing.Font font = new System.Drawing.Font("MS UI Gothic", 10))
            {
                foreach (GraphicsAttribute attr in this._attributes)
                {
                    // Attributes with an empty value are skipped. A wrapped row begins 2 pixels
                    // below everything drawn so far, and a single label wider than the limit still
                    // occupies its own row.
                    if (!string.IsNullOrEmpty(attr.Value))
                    {
                        Rectangle retRect = GraphicsUtil.DrawString(g, currentPoint, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Dot, 1,
                            attr.Value, font, attr.BackColor, attr.ForeColor);

                        allRetRect = isFirst ? retRect : Rectangle.Union(allRetRect, retRect);
                        isFirst = false;
                        currentPoint.X = retRect.Right + 2;
                        if (currentPoint.X > rightLimit)
                        {
                            currentPoint.X = defPoint.X;
                            currentPoint.Y = allRetRect.Bottom + 2;
                        }

                    }
                }
            }

            this._beDrawnOnBoundsAttributes = allRetRect;
        }

        /// <summary>SoulMateリンクを描画する</summary>
        protected virtual void DrawSoulMateLink(Graphics g)
        {
            // 最新のSoul一覧と描画対象を同期する
            this._drawnSoulLinkToList.Sync(this._soul.SoulMateList.SoulList);

            // 表示冗長状態を調整しておく
            int drawnAmount = this._soul.SoulMateList.Count;
            if (drawnAmount.Equals(0))
            {
                return;
            }

            // The link block starts below every counter and attribute drawn so far. When none were
            // drawn it starts next to the ID and mark, or at the centre.
            Rectangle surroundRect = GraphicsUtil.GetBounds(
                this._beDrawnOnBoundsSoulCount
                , this._beDrawnOnBoundsSoulMateCount
                , this._beDrawnOnBoundsParentCount
                , this._beDrawnOnBoundsChildCount
                , this._beDrawnOnBoundsAttributes);

            Point currentPoint;
            if (!(surroundRect.Equals(new Rectangle(0, 0, 0, 0))))
            {
                currentPoint = new Point(surroundRect.Left, surroundRect.Bottom);
                currentPoint.Offset(0, 4);
            }
            else
            {
                Rectangle surroundRect2 = GraphicsUtil.GetBounds(_beDrawnOnBoundsID, _beDrawnOnBoundsMark);
                if (!(surroundRect2.Equals(new Rectangle(0, 0, 0, 0))))
                {
                    currentPoint = new Point(surroundRect2.Right, surroundRect2.Top);
                    currentPoint.Offset(2, 0);
                }
                else
                {
                    // 指定の図形の中心に描画

                    currentPoint = this.GetCenterOfGravityPoint();
                }
            }

            Rectangle allRetRect = new Rectangle();
            bool isFirst = true;

            // メモリをあまり使わないようにUsingで解放しておく
            using (System.Drawing.Font font = new System.Drawing.Font("MS UI Gothic", 10))
            using (System.Drawing.Font fontUnderline = new System.Drawing.Font("MS UI Gothic", 10, FontStyle.Underline))
            using (System.Drawing.Font fontUnderlineBold = new System.Drawing.Font("MS UI Gothic", 10, FontStyle.Underline | FontStyle.Bold))
            {
                // Souリンクというリサイトル構築
                Rectangle retRect2;
                if (this._displaySoulMateLink)
                {
                    // A "Link" header is drawn, then one underlined label per soul mate. The
                    // labels are indented 10 pixels, one per row, red and bold when hovered or
                    // clicked, and "N/A" for an empty ID.
                    retRect2 = GraphicsUtil.DrawString(g, currentPoint, DrawSide.RIGHT_SIDE,
                        DrawOutsideFrameType.ROUNDED_RECTANGLE , 2, DashStyle.Solid, 0, 
                        "Link", font, Color.SeaShell, Color.DarkSlateGray);

                    allRetRect = isFirst ? retRect2 : Rectangle.Union(allRetRect, retRect2);
                    isFirst = false;
                    currentPoint.Offset(0, retRect2.Height + 2);


                    // SoulMateの情報
                    currentPoint.Offset(10, 0);

                    foreach (SoulMate soulMate in this._soul.SoulMateList)
                    {
                        DrawnAreaRectangle<SoulOfGraphics> drawRect = this._drawnSoulLinkToList.Find(soulMate.Soul);

                        Color soulLinkStringColor = drawRect.Selected ? System.Drawing.Color.Red : System.Drawing.Color.Black;
                        Font soulLinkStringFont = (drawRect.Selected ? fontUnderlineBold : fontUnderline);

                        retRect2 = GraphicsUtil.DrawString(g, currentPoint, DrawSide.RIGHT_SIDE,
                            DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid,0,
                            string.IsNullOrEmpty(soulMate.Soul.ID) ? "N/A" : soulMate.Soul.ID, soulLinkStringFont, Color.White, soulLinkStringColor);

                        // The drawn rectangle is stored on the list entry. InActionArea,
                        // OnMouseDown, OnMouseMove and ChangeMouseCursor hit-test against it.
                        drawRect.BeDrawnOnBounds = retRect2;

                        allRetRect = isFirst ? retRect2 : Rectangle.Union(allRetRect, retRect2);
                        isFirst = false;
                        currentPoint.Offset(0, retRect2.Height + 4);

                    }
                }

            this._beDrawnOnBoundsSoulMateLink = allRetRect;

            }

        }

        /// <summary>メッセージを表示します</summary>
		protected virtual void DrawMessage(Graphics g)
		{
            // An empty message draws nothing and leaves the message rectangle empty.
            if (string.IsNullOrEmpty(_soul.Message))
            {
                return;
            }

            Point point;

            // エリアを使ってポイントを調整する
            Rectangle bounds = this.Bounds;
            point = bounds.Location;

            // オフセットがあればポイントを調整する
            point.Offset(this._messageOffsetPoint);

            // メッセージの位置合わせを行うオブジェクト
            System.Drawing.StringFormat objStringFormat = new System.Drawing.StringFormat();

            objStringFormat.Alignment = _messageAlignment;
            objStringFormat.LineAlignment = _messageLineAlignment;
            objStringFormat.FormatFlags = _messageFormatFlags;
            objStringFormat.Trimming = _messageTrimming;

            // 表示に必要なサイズを取得しておく
            System.Drawing.SizeF metrics = g.MeasureString(this._soul.Message, this.MessageFont);

            // The text box starts at the bounds' top-left plus the offset and the 4-pixel margin,
            // and its size is reduced by the margin. Example: bounds (10,10,100,40) give
            // (14,14,96,36). When overflow is allowed, it is united with the measured text size,
            // so long text is not cut to the line's bounds.
            System.Drawing.RectangleF contentRect = new System.Drawing.RectangleF(new Point(point.X + this._messageMargin,
                point.Y + this._messageMargin), new Size((int)bounds.Width - this._messageMargin, (int)bounds.Height - this._messageMargin));

            // メッセージの位置合わせを行うか、図形領域外を許可するか
            if (this._messageOverArea)
            {
                // 図形領域外を許可する場合は必要な描画領域外を広げる
                System.Drawing.RectangleF contentRect2 = new System.Drawing.RectangleF(new Point(point.X + this._messageMargin,
                    point.Y + this._messageMargin), metrics);

                contentRect = System.Drawing.RectangleF.Union(contentRect, contentRect2);

                using (System.Drawing.SolidBrush brhBrush = new System.Drawing.SolidBrush(_messageColor))
                {
                    g.DrawString(this._soul.Message, this.MessageFont, brhBrush, contentRect, objStringFormat);
                }
            }
            else
            {
                using (System.Drawing.SolidBrush brhBrush = new System.Drawing.SolidBrush(_messageColor))
                {
                    g.DrawString(this._soul.Message, this.MessageFont, brhBrush, contentRect, objStringFormat);
                }
            }

            // 描画ブロックに不要な描画空白を取り除くためにサイズを更新する
            this._beDrawnOnBoundsMessage = Rectangle.Ceiling(contentRect);
            
        }

        /// <summary>カスタムエリアを表示する</summary>
        protected virtual void DrawCustom(Graphics g)
        {
        }

        /// <summary>図形構成点を描画する</summary>
        protected virtual void DrawCompositionPoints(Graphics g)
        {
            // Handles and the centre marker are drawn only while selected. The centre is
            // recomputed on each draw. The recorded rectangle always covers the point coordinates.
            if (Selected)
            {
                _compositionPoints.BeDrawnOn(g);

                // 重心(＝白抜きの丸)
                this._centerOfGravity.XY = this.GetCenterOfGravityPoint();
                this._centerOfGravity.BeDrawnOn(g);
            }
            this._beDrawnOnBoundsCompositionPoints = GraphicsUtil.GetBounds(_compositionPoints.Points);
        }

        /// <summary>描画領域の再描画要求</summary>
        public virtual void Refresh()
        {
            // The line never paints itself. A repaint happens only if a host handles OnRefresh,
            // and most setters call this after a change.
            if (OnRefresh != null)
            {
                OnRefresh(this, new System.EventArgs());
            }
        }

        /// <summary>図形の描画</summary>
        public void BeDrawnOn(Graphics g)
        {
            // The starting depth is copied from DrawDepth, so the recursive pass decrements the
            // copy and leaves the property unchanged.
            int time1Depth = this._drawDepth;
            this.BeDrawnOn(g, ref time1Depth);
        }

        /// <summary>描画空間を算出する</summary>
        public virtual void CalcBeDrawnOnBounds()
        {
            // 空のビットマップを作ってＧを作る
            using (Bitmap emptyBitmap = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(emptyBitmap))
                {

                    #region 描画されている領域情報の初期化
                    //----------------------------------------------------------------------

                    // 描画領域を算出するために必要なので初期化しておく
                    _beDrawnOnBoundsFillFigure = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsChildGraphicsFigure = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsFigure = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsMessage = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsDisplayBoundsCanMove = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsDisplayInformation = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsSoulCount = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsSoulMateCount = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsSoulMateLink = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsParentCount = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsChildCount = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsMark = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsID = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsPriority = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsCompositionPoints = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsAttributes = new Rectangle(0, 0, 0, 0);
                    _beDrawnOnBoundsCustom = new Rectangle(0, 0, 0, 0);

                    //----------------------------------------------------------------------
                    #endregion 描画されている領域情報の初期化

                    if (!this.Visible)
                    {
                        return;
                    }

                    FillFigure(g);

                    DrawFigure(g);

                    // 制約領域の表示
                    if (Selected && _displayBoundsCanMove)
                    {
                        DrawDisplayBoundsCanMove(g);
                    }

                    // 付加情報を表示
                    if (_displayInformation)
                    {
                        DrawDisplayInformation(g);
                    }

                    // 名前の表示
                    if (_displayID && !string.IsNullOrEmpty(ID))
                    {
                        DrawID(g);
                    }

                    // マーク表示
                    if (_displayMark && this.Marked)
                    {
                        DrawMark(g);
                    }

                    // 魂シェア数表示
                    if (_displaySoulCount)
                    {
                        DrawSoulCount(g);
                    }

                    // SoulMate数表示
                    if (_displaySoulMateCount)
                    {
                        DrawSoulMateCount(g);
                    }

                    // 親要素数表示
                    if (_displayParentCount)
                    {
                        DrawParentCount(g);
                    }

                    // 子要素数表示
                    if (_displayChildCount)
                    {
                        DrawChildCount(g);
                    }

                    // 属性
                    if (_displayAttributes)
                    {
                        DrawAttributes(g);
                    }

                    // SoulMateリンク
                    if (_displaySoulMateLink)
                    {
                        DrawSoulMateLink(g);
                    }

                    // メッセージ表示
                    if (_displayMessage)
                    {
                        DrawMessage(g);
                    }

                    // 優先順位表示
                    if (_displayPriority)
                    {
                        DrawPriority(g);
                    }

                    // カスタム
                    DrawCustom(g);

                    // 選択時は図形構成点を描画
                    if (_displayPointOnGraphics)
                    {
                        DrawCompositionPoints(g);
                    }

                }
            }
        }
        /// <summary>図形の描画</summary>
        public virtual void BeDrawnOn(Graphics g, ref int depth)
        {
 
            #region 描画されている領域情報の初期化
            //----------------------------------------------------------------------

            // 描画領域を算出するために必要なので初期化しておく
            _beDrawnOnBoundsFillFigure = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsChildGraphicsFigure = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsFigure = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsMessage = new Rectangle(0, 0, 0, 0) ;
            _beDrawnOnBoundsDisplayBoundsCanMove = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsDisplayInformation = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsSoulCount = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsSoulMateCount = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsSoulMateLink = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsParentCount = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsChildCount = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsMark = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsID = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsPriority = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsCompositionPoints = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsAttributes = new Rectangle(0, 0, 0, 0);
            _beDrawnOnBoundsCustom = new Rectangle(0, 0, 0, 0);

            //----------------------------------------------------------------------
            #endregion 描画されている領域情報の初期化

            // たとえ自分自身が描画禁止しようとも包含された図形を描画できる可能性を持つという意味で深度を減算する
            if ((depth--) < 0)
            {
                return;
            }

            if (!this.Visible)
            {
                return;
            }

            // The order matters. Children are painted before the stroke so the line stays on top.
            // The ID comes before the mark, which anchors on it. The counters chain in order, then
            // attributes, then links, each reading the areas recorded before it.
            FillFigure(g);

            if (this._doDrawChildGraphicsFigure)
            {
                DrawChildGraphicsFigure(g, ref depth);
            }

            DrawFigure(g);

            // 制約領域の表示
            if (Selected && _displayBoundsCanMove)
            {
                DrawDisplayBoundsCanMove(g);
            }

            // 付加情報を表示
            if (_displayInformation)
            {
                DrawDisplayInformation(g);
            }

            // 名前の表示
            if (_displayID && !string.IsNullOrEmpty(ID))
            {
                DrawID(g);
            }

            // マーク表示
            if (_displayMark && this.Marked)
            {
                DrawMark(g);
            }

            // 魂シェア数表示
            if (_displaySoulCount)
            {
                DrawSoulCount(g);
            }

            // SoulMate数表示
            if (_displaySoulMateCount)
            {
                DrawSoulMateCount(g);
            }

            // 親要素数表示
            if (_displayParentCount)
            {
                DrawParentCount(g);
            }

            // 子要素数表示
            if (_displayChildCount)
            {
                DrawChildCount(g);
            }

            // 属性
            if (_displayAttributes)
            {
                DrawAttributes(g);
            }

            // SoulMateリンク
            if (_displaySoulMateLink)
            {
                DrawSoulMateLink(g);
            }

            // メッセージ表示
            if (_displayMessage)
            {
                DrawMessage(g);
            }

            // 優先順位表示
            if (_displayPriority)
            {
                DrawPriority(g);
            }

            // カスタム
            DrawCustom(g);

            // 選択時は図形構成点を描画
            if (_displayPointOnGraphics)
            {
                DrawCompositionPoints(g);
            }

        }

        /// <summary>イベント - マウスのボタンをポイントが通過したときに発生</summary>
        public virtual void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // 見えてなかったら何もしない
            if (!this.Visible)
            {
                // Hidden lines ignore mouse presses entirely.
                return;
            }

            if (_displaySoulMateLink)
            {
                // SoulMate注視対象情報を初期化する
                _drawnSoulLinkToList.ClearSelected();

                DrawnAreaRectangle<SoulOfGraphics> drawRect = this._drawnSoulLinkToList.Find(new Point(e.X, e.Y));
                if (drawRect != null)
                {
                    // 再描画要求
                    _drawnSoulLinkToList.DoSelect(drawRect);

                    this.Refresh();

                    if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    {
                        SoulOfGraphics soul = drawRect.Key as SoulOfGraphics;
                        if ((!(soul == null)) && this.OnDoLinkSoulMate != null)
                        {
                            this.OnDoLinkSoulMate(this, new DoLinkSoulEventArgs(this, soul));                            
                        }
                    }
                    else if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        // SoulMate解除ポップアップを表示する

                        ContextMenuStrip ss = new ContextMenuStrip();
                        ToolStripMenuItem newItem = new ToolStripMenuItem("SoulMate解除(&D)");

                        // The handler captures the clicked entry. After the soul mate is removed,
                        // the hit areas are resynced so the removed label can no longer be
                        // clicked.
                        newItem.Click += delegate(object o, EventArgs args) {
                            _soul.RemoveSoulMate(drawRect.Key);

                            // SoulMateと描画関連の整合性をとる
                            this._drawnSoulLinkToList.Sync(this._soul.SoulMateList.SoulList);

                            this.Refresh();
                        };

                        ss.Items.Add(newItem);

                        ss.Show(System.Windows.Forms.Cursor.Position);
                    }

                    return;
                }
            }

            // A right press on the line selects it, raises OnClicked for single clicks, builds the
            // menu if needed, updates it and shows it at the screen cursor. A miss deselects.
            // Either way, no drag starts.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (InGraphic(e.X, e.Y))
                {
                    this.Selected = true;
                    if (this.OnClicked != null)
                    {
                        int clicks = e.Clicks;
                        if (clicks.Equals(1))
                        {

                            OnClicked(this, e);

                        }
                    }

                    Cursor = System.Windows.Forms.Cursors.Default;

                    // コンテキストメニューを新規作成する
                    this.CreateContextMenu();

                    // コンテキスト状態を制御する
                    ControlContextMenu();

                    if (_contextMenu.Items.Count > 0)
                    {
                        _contextMenu.Show(System.Windows.Forms.Cursor.Position);
                    }
                   
                }
                else
                {
                    this.Selected = false;
                }

                return;
            }

            // 利用不可能状態ならドラッグ＆移動はしない
            if (!(this.Enabled))
            {
                if (InGraphic(e.X, e.Y))
                {
                    this.Selected = true;
                    if (this.OnClicked != null)
                    {
                        int clicks = e.Clicks;
                        if (clicks.Equals(1))
                        {

                            OnClicked(this, e);

                        }
                    }
                }
                else
                {
                    this.Selected = false;
                }

                return;
            }

            // A handle can be grabbed only when the line was already selected, is not locked, may
            // move, and shows its handles. The first press selects the line, and a later press on
            // a handle grabs that handle.
            if (this.Selected && (!this.Locked) && (!(this.MovingStyle == MovingStyle.CAN_NOT_MOVE)) && this._displayPointOnGraphics)
            {

                _selectedCompositionPoint = this._compositionPoints.FindPointInRange(new Point(e.X, e.Y));
                if (_selectedCompositionPoint != null)
                {
                    _selectedCompositionPoint.Selected = true;
                }
            }

            // Without a grabbed handle, a hit selects the line and a left press snapshots it for a
            // whole-line drag. A miss deselects.
            if (_selectedCompositionPoint == null)
            {
                if (InGraphic(e.X, e.Y))
                {
                    this.Selected = true;

                    if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    {
                        this.StartDragging(new Point(e.X, e.Y));
                    }

                    if (this.OnClicked != null)
                    {
                        int clicks = e.Clicks;
                        if (clicks.Equals(1))
                        {

                            OnClicked(this, e);
                        }
                    }


                }
                else
                {
                    this.Selected = false;
                }
            }


            // On the second press of a double click, the drag started by that press is ended
            // before OnDoubleClicked runs.
            if (this.OnDoubleClicked != null)
            {
                if (this.Selected)
                {
                    if (e.Clicks.Equals(2))
                    {
                        this.EndDragging();
                        OnDoubleClicked(this, e);
                    }
                }
            }


        }

        /// <summary>イベント - マウスのポインタが描画領域を通過したときに発生</summary>
        public virtual void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // 見えてなかったら何もしない
            if (!this.Visible)
            {
                return;
            }

            if (!Dragged)
            {
                // When not dragging, moving over soul-mate labels updates which one is
                // highlighted. A repaint is requested only when the highlighted entry actually
                // changes.
                bool mustRedraw = false;

                // SoulMateリンクの注視処理
                if (!mustRedraw)
                {
                    if (_displaySoulMateLink)
                    {
                        DrawnAreaRectangle<SoulOfGraphics> drawRectOld = this._drawnSoulLinkToList.SelectedItem;
                        this._drawnSoulLinkToList.ClearSelected();
                        DrawnAreaRectangle<SoulOfGraphics> drawRectNew = this._drawnSoulLinkToList.Find(new Point(e.X, e.Y));
                        if (drawRectNew != null)
                        {
                            drawRectNew.Selected = true;       
                        }

                        mustRedraw = (((drawRectOld != null) && (!drawRectOld.Equals(drawRectNew))) || ((drawRectNew != null) && (!drawRectNew.Equals(drawRectOld))));
                    }
                }

                // 特定領域だけの再描画
                if (mustRedraw)
                {
                    this.Refresh();
                }
            }

            // 操作不可能ならカーソルだけ変更してドラッグ＆移動はしない
            if (!(this.Selected))
            {
                this.ChangeMouseCursor(new Point(e.X, e.Y));
                return;

            }

            if (!(this.Enabled))
            {
                return;
            }

            // ドラッグ中はずっとカーソルは決まった形になるようにしておく
            if (Dragged || _selectedCompositionPoint != null)
            {
                Cursor = _cursor;

            }
            else
            {
                ChangeMouseCursor(new Point(e.X, e.Y));
            }
            
            // 接続している図形構成点を移動しようとしていたら切断する
            GraphicsConnect connect;
            // Dragging a connected handle cuts its connection on the first move. DisConnect
            // re-points _selectedCompositionPoint to the fresh copy, so the rest of this method
            // moves the new, independent point.
            if (_selectedCompositionPoint != null)
            {
                connect = _connectList.Find(_selectedCompositionPoint);
                if (connect != null)
                {
                    this.DisConnect(connect.Idx);
                }
            }

            // ドラッグ中で微量の移動量のうちに移動している図形の接続を切ったら、すぐに再接続するとばたつく
            if (Dragged && IsConnected)
            {
                    double movedDistance = GraphicsUtil.CalcDistance(this._dragStartClickPoint, new Point(e.X, e.Y));
                    if (movedDistance < 50)
                    {
                        this.Refresh();
                        return;
                    }

                    // 接続している他の図形構成点がある場合は切断する
                    GraphicsConnectList removes = new GraphicsConnectList();
                    // The connections are copied first because DisConnect modifies _connectList
                    // while the loop runs.
                    removes.AddRange(this._connectList);

                    foreach (GraphicsConnect remove in removes)
                    {
                        // ドラッグ中のものであれば切断しない
                        if (!(remove.Graphics.Dragged))
                        {
                            this.DisConnect(remove.Idx);
                        }
                    }
            }

            // 操作
            if (_selectedCompositionPoint != null)
            {
                // 図形構成点を移動中

                Point pt = _selectedCompositionPoint.XY ;

                // The handle follows the pointer only on the axes MovingStyle allows and is then
                // clamped to the allowed area. Example: area (0,0,100,100), HORIZONTAL, pointer
                // (150,30), handle at (40,50) give (100, 50).
                Rectangle canMove = this.BoundsCanMove;
                if ((canMove.Width == 0) || (canMove.Height == 0))
                {
                    canMove = new Rectangle(0, 0, 99999, 99999);
                }

                Point pb = new Point();

                if ((this.MovingStyle == MovingStyle.FREE) || (this.MovingStyle == MovingStyle.HORIZONTAL))
                {
                    pb.X = e.X;
                }
                else
                {
                    pb.X = pt.X;
                }

                if (pb.X < canMove.Left)
                {
                    pb.X = canMove.Left;
                }

                if (pb.X > canMove.Right)
                {
                    pb.X = canMove.Right;
                }

                if ((this.MovingStyle == MovingStyle.FREE) || (this.MovingStyle == MovingStyle.VERTICAL))
                {
                    pb.Y = e.Y;
                }
                else
                {
                    pb.Y = pt.Y;
                }

                if (pb.Y < canMove.Top)
                {
                    pb.Y = canMove.Top;
                }

                if (pb.Y > canMove.Bottom)
                {
                    pb.Y = canMove.Bottom;
                }

                // 連動図形構成点へのずれ分を加算して同期を図る
                int offsetX = pb.X - _selectedCompositionPoint.X;
                int offsetY = pb.Y - _selectedCompositionPoint.Y;

                _selectedCompositionPoint.XY = pb;

                foreach (PointOnGraphics target in _selectedCompositionPoint.SynchronizeX)
                {
                    target.X += offsetX;
                }

                foreach (PointOnGraphics target in _selectedCompositionPoint.SynchronizeY)
                {
                    target.Y += offsetY;
                }
                // 呼出し元に移動した通知を呼び出す
                if (this.OnMove != null)
                {
                    if (offsetX != 0 || offsetY != 0)
                    {
                        this.OnMove(this, new System.EventArgs());
                    }
                }

            }
            else
            {
                if (Dragged)
                {

                    // 図形をドラッグ中

                    Point dragStartPoint = _dragStartClickPoint;
                    Point dragTargetPoint = new Point();

                    if ((this.MovingStyle == MovingStyle.FREE) || (this.MovingStyle == MovingStyle.HORIZONTAL))
                    {
                        dragTargetPoint.X = e.X;
                    }
                    else
                    {
                        dragTargetPoint.X = dragStartPoint.X;
                    }

                    if ((this.MovingStyle == MovingStyle.FREE) || (this.MovingStyle == MovingStyle.VERTICAL))
                    {
                        dragTargetPoint.Y = e.Y;
                    }
                    else
                    {
                        dragTargetPoint.Y = dragStartPoint.Y;
                    }

                    // 移動可能領域にはみ出ないように調整する

                    if (dragTargetPoint.X <_canMoveMinX)
                    {
                        dragTargetPoint.X = _canMoveMinX ;
                    }

                    if (dragTargetPoint.X >_canMoveMaxX)
                    {
                        dragTargetPoint.X = _canMoveMaxX ;
                    }

                    if (dragTargetPoint.Y <_canMoveMinY )
                    {
                        dragTargetPoint.Y = _canMoveMinY ;
                    }

                    if (dragTargetPoint.Y >_canMoveMaxY )
                    {
                        dragTargetPoint.Y = _canMoveMaxY ;
                    }

                    // マウスの移動量を計算する
                    int moveX = dragTargetPoint.X - dragStartPoint.X;
                    int moveY = dragTargetPoint.Y - dragStartPoint.Y;

                    // 移動量を図形構成点に適用する
                    Matrix mtx = new Matrix();
                    // The snapshot is cloned before the transform so it stays untouched for later
                    // frames and for the comparison in OnMouseUp. Points are assigned in list
                    // order, which relies on the count not changing during the drag.
                    Point[] pts = _savePoints.Clone() as Point[];

                    mtx.Translate(moveX, moveY, MatrixOrder.Append);
                    mtx.TransformPoints(pts);

                    // 図形構成点をスライドさせる

                    int i = 0;
                    foreach (PointOnGraphics point in _compositionPoints)
                    {
                        point.XY = pts[i];
                        i++;
                    }

                    // 呼出し元に移動した通知を呼び出す
                    if (this.OnMove != null)
                    {
                        if (moveX != 0 || moveY != 0)
                        {
                            this.OnMove(this, new System.EventArgs());
                        }
                    }

                }
            }
            
        }

        /// <summary>イベント - マウスのポインタが描画領域を通過したとき、マウスのボタンを離したときに発生</summary>
        public virtual void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // 見えてなかったら何もしない
            if (!this.Visible)
            {
                // Hidden lines ignore the release. A disabled line just ends any drag.
                return;
            }

            // 利用不可能ならドラッグ中は終了
            if (!(this.Enabled))
            {
                this.EndDragging();
                return;
            }

            // ドラッグ終了処理
            if (Dragged)
            {
                // The current points are compared with the snapshot. The first point that differs
                // supplies the reported offset, which equals the drag offset because a whole-line
                // drag moves every point alike. With no movement, OnDragAndMoved is not raised.
                // The repaint happens only when the event has a subscriber.
                if (this._savePoints != null)
                {
                    bool isMoved = false;
                    Point distancePoint = new Point ();
                    for (int i = 0; i < _savePoints.Length; i++)
                    {
                        distancePoint = _compositionPoints[i].XY ;
                        distancePoint.Offset(-_savePoints[i].X , -_savePoints[i].Y);

                        if ((distancePoint.X != 0) || (distancePoint.Y != 0))
                        {
                            isMoved = true;
                            break;
                        }
                    }

                    if(isMoved){
                        if (OnDragAndMoved != null)
                        {
                            OnDragAndMoved(this, new DragAndMovedEventArgs(distancePoint.X, distancePoint.Y));
                            this.Refresh();
                        }
                    }
                }
            }

            // 図形構成点のドラッグ終了処理
            if (this._selectedCompositionPoint != null)
            {
                // A finished handle drag is reported with the handle and its current index, found
                // by equality. If the handle is no longer in the list, the index is -1 and nothing
                // is raised.
                if (this.OnPointOnGraphicsDragAndMoved != null)
                {
                    int idx = _compositionPoints.FindIndex(delegate(PointOnGraphics target) { return target.Equals(_selectedCompositionPoint); });
                    if (!(idx.Equals(-1)))
                    {
                        this.OnPointOnGraphicsDragAndMoved(this, new PointOnGraphicsDragAndMovedEventArgs(this, _compositionPoints[idx], idx));
                        this.Refresh();
                    }
                }
            }

            // EndDragging runs on every release that reaches this point, clearing the drag flag
            // and the grabbed handle.
            this.EndDragging();
        }

        /// <summary>描画スタイルをコピーする</summary>
        public void AssignStyle(IGraphicsBase target)
        {
            // A null target is ignored. Style values are collected from this line and applied to
            // the target through GraphicsPropertyFieldList.
            if (target == null)
            {
                return;
            }
            
            // コピー対象のグラフィックから書式情報を収集する
            GraphicsPropertyFieldList source = new GraphicsPropertyFieldList(new GraphicsBaseList(this));

            // 収集した収集した書式情報を各図形に反映する
            source.AssignStyle(new GraphicsBaseList(target));
        }

        /// <summary>コピーを行います</summary>
        public virtual void Assign(GraphicsLine target)
        {
            // The target becomes another body of the same soul, so ID, tag, message and mark are
            // shared, not copied. The target's fonts are disposed and replaced with clones, so
            // each line owns its own font objects.
            target.Soul = this.Soul;

            target._idFont.Dispose();
            target._idFont = (System.Drawing.Font)this._idFont.Clone();

            target._idColor = this._idColor;

            target._messageFont.Dispose();
            target._messageFont = (System.Drawing.Font)this._messageFont.Clone();

            target._messageColor = this._messageColor;
            target._messageAlignment = this._messageAlignment;
            target._messageLineAlignment = this._messageLineAlignment;
            target._messageFormatFlags = this._messageFormatFlags;
            target._messageTrimming = this._messageTrimming;
            target._messageOverArea = this._messageOverArea;
            target._messageOffsetPoint = this._messageOffsetPoint;
            target._messageMargin = this._messageMargin;
            target._markType = this._markType;
            target._markColor = this._markColor;
            target._markRange = this._markRange;
            target._boundsCanMove = this._boundsCanMove;
            target._drawDepth = this._drawDepth;

            // Attributes are deep-copied as new entries with the same value and colours, so
            // editing one line's attributes leaves the other unchanged.
            target._attributes.Clear();
            foreach (GraphicsAttribute attr in _attributes)
            {
                target._attributes.Add(new GraphicsAttribute(attr.Value, attr.BackColor, attr.ForeColor));
            }

            // Display flags, frame, cap and fill settings and the connectable flag are copied.
            // Unique ID, creation time, priority, selection, enabled, visible, locked, moving
            // style, hit margin and containment lists are not.
            target._displayID = this._displayID;
            target._displayPriority = this._displayPriority;
            target._displayMark = this._displayMark;
            target._displayInformation = this._displayInformation;
            target._displayBoundsCanMove = this._displayBoundsCanMove;
            target._displayParentCount = this.DisplayParentCount;
            target._displayChildCount = this._displayChildCount;
            target._displaySoulCount = this._displaySoulCount;
            target._displaySoulMateCount = this._displaySoulMateCount;
            target._displaySoulMateLink = this.DisplaySoulMateLink;
            target._displayMessage = this.DisplayMessage;
            target._displayAttributes = this._displayAttributes;
            target._displayPointOnGraphics = this._displayPointOnGraphics;
            target._doDrawChildGraphicsFigure = this._doDrawChildGraphicsFigure;
            target._outsideFrameColor = this._outsideFrameColor;
            target._outsideFrameWidth = this._outsideFrameWidth;
            target._outsideFrameDashStyle = this._outsideFrameDashStyle;
            target._outsideFrameSelectedColor = this._outsideFrameSelectedColor;
            target._outsideFrameSelectedWidth = this._outsideFrameSelectedWidth;
            target._outsideFrameSelectedDashStyle = this._outsideFrameSelectedDashStyle;
            target._outsideFrameStartCap = this._outsideFrameStartCap;
            target._outsideFrameEndCap = this._outsideFrameEndCap;
            target._outsideFrameStartCapSize = this._outsideFrameStartCapSize;
            target._outsideFrameEndCapSize = this._outsideFrameEndCapSize;
            target._insideFrameColor = this._insideFrameColor;
            target._insideFrameColorIsLinearGradient = this._insideFrameColorIsLinearGradient;
            target._insideFrameColorLinearGradientMode = this._insideFrameColorLinearGradientMode;
            target._isConnectable = this._isConnectable;

            // All of the target's connections are cut before its points are replaced. Otherwise
            // its connect list would still refer to indices and shared points of the old geometry.
            target.DisConnect(-1);

            target._compositionPoints.Clear();
            // New points copy position, shape and fill, and are wired to the target's own handlers
            // rather than this line's.
            foreach (PointOnGraphics point in _compositionPoints)
            {
                PointOnGraphics newPoint = new PointOnGraphics(point.XY, point.PointType, point.FillArea);
                newPoint.OnRefresh += new GraphicsRefreshCanvasEventHandler(target.CompositionOnRefresh);
                newPoint.OnPointChanged += new PointOnGraphicsMoveEventHandler(target.CompositionPointChanged);
                target._compositionPoints.Add(newPoint);
            }

            // Blinking is assigned through the property so the target's timer is created or
            // disposed to match.
            target.IsBlink = this.IsBlink;
         }

        /// <summary>カーソル行列</summary>
		protected System.Windows.Forms.Cursor Cursor
        {
            // Setting this also sets Cursor.Current, which changes the application's cursor at
            // once rather than only over this line.
            get { return _cursor;  }
            set 
            {
                _cursor = value;
                System.Windows.Forms.Cursor.Current = _cursor;
            }

        }

        /// <summary>マウスカーソル形状変更</summary>
        protected virtual void ChangeMouseCursor(Point pt)
        {
            // Nothing changes while hidden or during a drag. Over a soul-mate label the hand
            // cursor wins, even for disabled, locked or immovable lines. Those states otherwise
            // keep the cursor as it is.
            if ((!this.Visible) || this.Dragged)
            {
                return;
            }

            // SoulMate
            if (_displaySoulMateLink)
            {
                DrawnAreaRectangle<SoulOfGraphics> drawnRect = this._drawnSoulLinkToList.Find(pt);
                if (drawnRect != null)
                {
                    Cursor = System.Windows.Forms.Cursors.Hand;
                    return;
                }
            }

            if (!(this.Enabled))
            {
                return;
            }

            if (this.Locked)
            {
                return;
            }

            if (this.MovingStyle == MovingStyle.CAN_NOT_MOVE)
            {
                return;
            }

            bool isMaintatiCompisitionPointRange = false;
            System.Windows.Forms.Cursor cur = null;
            // A handle under the pointer gives a cross cursor. Otherwise the line itself gives the
            // move-all cursor. When neither applies, the current cursor is left as it is rather
            // than reset.
            if (Selected && _displayPointOnGraphics)
            {
                foreach (PointOnGraphics point in _compositionPoints)
                {
                    if (point.Visible && point.InRange(pt))
                    {
                        isMaintatiCompisitionPointRange = true;
                        cur = System.Windows.Forms.Cursors.Cross;
                        if (isMaintatiCompisitionPointRange)
                        {
                            break;
                        }
                    }
                }
            }

            if ((!isMaintatiCompisitionPointRange) && InGraphic(pt.X, pt.Y))
            {
                cur = System.Windows.Forms.Cursors.SizeAll;
            }

            if (cur != null)
            {
                Cursor = cur;
            }

        }

        //----------------------------------------------------------------------
        #endregion 描画者の振る舞い

        #region ICloneable メンバ
        //-----------------------------------------------------------

        /// <summary>複製を作成します</summary>
        public virtual object Clone()
        {
            // The two origin points are placeholders that Assign replaces with copies of this
            // line's points. The clone gets a new unique ID and creation time but shares this
            // line's soul.
            GraphicsLine obj = new GraphicsLine(new Point[] { new Point(0,0), new Point(0,0)});
            Assign(obj);
            return (obj);
        }

        //----------------------------------------------------------------------
        #endregion ICloneable メンバ

        #region ISerializable メンバ
        //-----------------------------------------------------------

        /// <summary>デザイン時以外に生成されるインスタンスです</summary>
        public GraphicsLine()
        {

        }

        /// <summary>デシリアライズ時に使います</summary>
        protected GraphicsLine(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
        {
            // Every key read here must match the text written in GetObjectData exactly, including
            // the spelling of the trimming key. Renaming either side breaks loading of saved data.
            _soul = (SoulOfGraphics)info.GetValue("_soul", typeof(SoulOfGraphics));

            _uniqueId = (string)info.GetValue("_uniqueId", typeof(string));
            _createDateTime = (string)info.GetValue("_createDateTime", typeof(string));

            // Fontシリアライズあんまり良くないみたいね…同一性の観点から
            string idFontName = (string)info.GetValue("_idFont.Name", typeof(string));
            float idFontSize = (float)info.GetValue("_idFont.Size", typeof(float));
            bool idFontBold = (bool)info.GetValue("_idFont.Bold", typeof(bool));
            bool idFontItalic = (bool)info.GetValue("_idFont.Italic", typeof(bool));
            bool idFontStrikeout = (bool)info.GetValue("_idFont.Strikeout", typeof(bool));
            bool idFontUnderline = (bool)info.GetValue("_idFont.Underline", typeof(bool));

            _idFont = GraphicsUtil.MakeFont(idFontName, idFontSize, idFontBold, idFontItalic, idFontStrikeout, idFontUnderline);

            _idColor = (System.Drawing.Color)info.GetValue("_idColor", typeof(System.Drawing.Color));

            // Fontシリアライズあんまり良くないみたいね…同一性の観点から
            string messageFontName = (string)info.GetValue("_messageFont.Name", typeof(string));
            float messageFontSize = (float)info.GetValue("_messageFont.Size", typeof(float));
            bool messageFontBold = (bool)info.GetValue("_messageFont.Bold", typeof(bool));
            bool messageFontItalic = (bool)info.GetValue("_messageFont.Italic", typeof(bool));
            bool messageFontStrikeout = (bool)info.GetValue("_messageFont.Strikeout", typeof(bool));
            bool messageFontUnderline = (bool)info.GetValue("_messageFont.Underline", typeof(bool));
            _messageFont = GraphicsUtil.MakeFont(messageFontName, messageFontSize, messageFontBold, messageFontItalic, messageFontStrikeout, messageFontUnderline);

            _messageColor = (System.Drawing.Color)info.GetValue("_messageColor", typeof(System.Drawing.Color));
            _messageAlignment = (System.Drawing.StringAlignment)(info.GetValue("_messageAlignment", typeof(System.Drawing.StringAlignment)));
            _messageLineAlignment = (System.Drawing.StringAlignment)info.GetValue("_messageLineAlignment", typeof(System.Drawing.StringAlignment));
            _messageFormatFlags = (System.Drawing.StringFormatFlags)info.GetValue("_messageFormatFlags", typeof(System.Drawing.StringFormatFlags));
            _messageTrimming = (System.Drawing.StringTrimming)info.GetValue("_messgeTrimming", typeof(System.Drawing.StringTrimming));
            _messageOverArea = (bool)info.GetValue("_messageOverArea", typeof(bool));
            _messageOffsetPoint = (System.Drawing.Point)info.GetValue("_messageOffsetPoint", typeof(System.Drawing.Point));
            
            // Entries in try blocks are optional. GetValue throws when a key is absent, and the
            // field then keeps its default. For example, _displayMark, _displayParentCount,
            // _displaySoulMateCount, _displaySoulMateLink, _displayMessage and
            // _displayPointOnGraphics stay true from their initializers.
            try
            {
            _markType = (MarkType)info.GetValue("_markType", typeof(MarkType));
            }
            catch (System.Exception)
            {
                // 不正な値があったら破棄して継続
            }

            _markColor = (System.Drawing.Color)info.GetValue("_markColor", typeof(System.Drawing.Color));
            _markRange = (int)info.GetValue("_markRange", typeof(int));
            _priority = (int)info.GetValue("_priority", typeof(int));
            _previousPriority = (int)info.GetValue("_previousPriority", typeof(int));
            _enabled = (bool)info.GetValue("_enabled", typeof(bool));
            _visible = (bool)info.GetValue("_visible", typeof(bool));

            try
            {
                _locked = (bool)info.GetValue("_locked", typeof(bool));
            }
            catch (System.Exception)
            {
                _locked = false;
            }

            _movingStyle = (MovingStyle)info.GetValue("_movingStyle", typeof(MovingStyle));
            _selected = (bool) info.GetValue("_selected", typeof (bool));
            // Drag state and the grabbed handle are runtime-only, so they are reset here rather
            // than restored.
            _dragged = false;
            _boundsCanMove = (System.Drawing.Rectangle) info.GetValue("_boundsCanMove", typeof (System.Drawing.Rectangle));
            _drawDepth = (int)info.GetValue("_drawDepth", typeof(int));
            _attributes = (GraphicsAttributeList)info.GetValue("_attributes", typeof(GraphicsAttributeList));

            _displayID = (bool)info.GetValue("_displayID", typeof(bool));
            _displayPriority = (bool)info.GetValue("_displayPriority", typeof(bool));

            try
            {
                _displayMark = (bool)info.GetValue("_displayMark", typeof(bool));
            }
            catch (System.Exception)
            {
                // 不正な値があったら破棄して継続
            }

            _displayInformation = (bool)info.GetValue("_displayInformation", typeof(bool));
            _displayBoundsCanMove = (bool)info.GetValue("_displayBoundsCanMove", typeof(bool));

            try
            {
                _displayParentCount = (bool)info.GetValue("_displayParentCount", typeof(bool));
            }
            catch (System.Exception)
            {
                // 不正な値があったら破棄して継続
            }

            // The serialized key names for the child-count and soul-count flags differ from the
            // field names. GetObjectData uses the same keys.
            _displayChildCount = (bool)info.GetValue("_displayChildGraphicsCount", typeof(bool));
            _displaySoulCount = (bool)info.GetValue("_displaySoulGraphicsCount", typeof(bool));

            try
            {
                _displaySoulMateCount = (bool)info.GetValue("_displaySoulMateCount", typeof(bool));
            }
            catch (System.Exception)
            {
                // 不正な値があったら破棄して継続
            }

            try
            {
                _displaySoulMateLink = (bool)info.GetValue("_displaySoulMateLink", typeof(bool));
            }
            catch (System.Exception)
            {
                // 不正な値があったら破棄して継続
            }

            try
            {
                _displayMessage = (bool)info.GetValue("_displayMessage", typeof(bool));
            }
            catch (System.Exception)
            {
                // 不正な値があったら破棄して継続
            }

            _displayAttributes = (bool)info.GetValue("_displayAttributes", typeof(bool));

            try
            {
                _displayPointOnGraphics = (bool)info.GetValue("_displayPointOnGraphics", typeof(bool));
            }
            catch (System.Exception)
            {
                // 不正な値があったら破棄して継続
            }

            _doDrawChildGraphicsFigure = (bool)info.GetValue("_doDrawChildGraphicsFigure", typeof(bool));

            _compositionPoints = (PointOnGraphicsList)info.GetValue("_compositionPoints", typeof(PointOnGraphicsList));
            _centerOfGravity = (CenterOfGravity)info.GetValue("_centerOfGravity", typeof(CenterOfGravity));
            _selectedCompositionPoint = null;

            _outsideFrameColor = (System.Drawing.Color)info.GetValue("_outsideFrameColor", typeof(System.Drawing.Color));
            _outsideFrameWidth = (int)info.GetValue("_outsideFrameWidth", typeof(int));
            _outsideFrameDashStyle = (System.Drawing.Drawing2D.DashStyle)info.GetValue("_outsideFrameDashStyle", typeof(System.Drawing.Drawing2D.DashStyle));
            _outsideFrameSelectedColor = (System.Drawing.Color)info.GetValue("_outsideFrameSelectedColor", typeof(System.Drawing.Color));
            _outsideFrameSelectedWidth = (int)info.GetValue("_outsideFrameSelectedWidth", typeof(int));
            _outsideFrameSelectedDashStyle = (System.Drawing.Drawing2D.DashStyle)info.GetValue("_outsideFrameSelectedDashStyle", typeof(System.Drawing.Drawing2D.DashStyle));
            
            try
            {
                // If the stored value cannot be read as LineCapStyle, it is read again as a GDI+
                // LineCap. ArrowAnchor maps to ARROW_ANCHOR and every other cap to FLAT.
                _outsideFrameStartCap = (LineCapStyle)info.GetValue("_outsideFrameStartCap", typeof(LineCapStyle));
            }
            catch (System.Exception)
            {
                // まともなキャプ型を取得できなかったので改めて取得する
                System.Drawing.Drawing2D.LineCap startCap = (System.Drawing.Drawing2D.LineCap)info.GetValue("_outsideFrameStartCap", typeof(System.Drawing.Drawing2D.LineCap));

                if (startCap == System.Drawing.Drawing2D.LineCap.ArrowAnchor)
                {
                    _outsideFrameStartCap = LineCapStyle.ARROW_ANCHOR;
                }
                else
                {
                    _outsideFrameStartCap = LineCapStyle.FLAT;
                }
            }

            try
            {
                _outsideFrameEndCap = (LineCapStyle)info.GetValue("_outsideFrameEndCap", typeof(LineCapStyle));
            }
            catch (System.Exception)
            {
                // まともなキャプ型を取得できなかったので改めて取得する
                System.Drawing.Drawing2D.LineCap endCap = (System.Drawing.Drawing2D.LineCap)info.GetValue("_outsideFrameEndCap", typeof(System.Drawing.Drawing2D.LineCap));

                if (endCap == System.Drawing.Drawing2D.LineCap.ArrowAnchor)
                {
                    _outsideFrameEndCap = LineCapStyle.ARROW_ANCHOR;
                }
                else
                {
                    _outsideFrameEndCap = LineCapStyle.FLAT;
                }
            }

            // A missing cap size falls back to 5, the same default InitializeGraphicsLine uses.
            try
            {
                _outsideFrameStartCapSize = (int)info.GetValue("_outsideFrameStartCapSize", typeof(int));
            }
            catch (System.Exception)
            {
                // まともなキャプサイズを取得できなかったので初期値適用
                _outsideFrameStartCapSize = 5;
            }
     
            try
            {
                _outsideFrameEndCapSize = (int)info.GetValue("_outsideFrameEndCapSize", typeof(int));
            }
            catch (System.Exception)
            {
                // まともなキャプサイズを取得できなかったので初期値適用
                _outsideFrameEndCapSize = 5;
            }

            _insideFrameColor = (System.Drawing.Color)info.GetValue("_insideFrameColor", typeof(System.Drawing.Color));
            // Both gradient settings share one try block. A missing first key leaves both at their
            // initializers (gradient on, vertical). A missing second key keeps the first value
            // that was already read.
            try
            {
                _insideFrameColorIsLinearGradient = (bool)info.GetValue("_insideFrameColorIsLinearGradient", typeof(bool));
                _insideFrameColorLinearGradientMode = (System.Drawing.Drawing2D.LinearGradientMode)info.GetValue("_insideFrameColorLinearGradientMode", typeof(System.Drawing.Drawing2D.LinearGradientMode));
            }
            catch (System.Exception)
            {
            }
            // The cursor is not serialized and always starts as the default.
            _cursor = System.Windows.Forms.Cursors.Default;

            _parentItems = (GraphicsBaseList)info.GetValue("_parentItems", typeof(GraphicsBaseList));
            _childItems = (GraphicsBaseList)info.GetValue("_childItems", typeof(GraphicsBaseList));

            _isConnectable = (bool)info.GetValue("_isConnectable", typeof(bool));
            try
            {
                // A missing or unreadable connection list becomes an empty one, so the line loads
                // with no ends attached.
                _connectList = (GraphicsConnectList)info.GetValue("_connectList", typeof(GraphicsConnectList));
            }
            catch (System.Exception)
            {
                _connectList = new GraphicsConnectList();
            }

            _inGraphicsMargin = (int)info.GetValue("_inGraphicsMargin", typeof(int));

            // 構成点の描写、移動時の再描画を登録
            foreach (PointOnGraphics point in _compositionPoints)
            {
                point.OnRefresh += new GraphicsRefreshCanvasEventHandler(CompositionOnRefresh);
                point.OnPointChanged += new PointOnGraphicsMoveEventHandler(CompositionPointChanged);
            }

            // Blinking is restored through the property so its timer is created when the saved
            // value is true.
            this.IsBlink = (bool)info.GetValue("_isBlink", typeof(bool));
            try
            {
                // When no _selectedTop entry exists, the property is set from the saved selection,
                // which also restyles the point handles.
                this._selectedTop = (bool)info.GetValue("_selectedTop", typeof(bool));
            }
            catch (System.Exception)
            {
                this.SelectedTop = _selected;
            }
        }

        /// <summary>データをシリアライズします</summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Each field is written under an explicit key that the deserialization constructor
            // reads back. Fonts are split into name, size and style flags. Events, the context
            // menu, the timer, the cursor and drag state are not written.
            info.AddValue("_soul", (object)_soul);

            info.AddValue("_uniqueId", (object)_uniqueId);
            info.AddValue("_createDateTime", (object)_createDateTime);
            info.AddValue("_idFont.Name", (object)_idFont.Name);
            info.AddValue("_idFont.Size", (float)_idFont.Size);
            info.AddValue("_idFont.Bold", (bool)_idFont.Bold);
            info.AddValue("_idFont.Italic", (bool)_idFont.Italic);
            info.AddValue("_idFont.Strikeout", (bool)_idFont.Strikeout);
            info.AddValue("_idFont.Underline", (bool)_idFont.Underline);
            info.AddValue("_idColor", (object)_idColor);
            info.AddValue("_messageFont.Name", (object)_messageFont.Name);
            info.AddValue("_messageFont.Size", (float)_messageFont.Size);
            info.AddValue("_messageFont.Bold", (bool)_messageFont.Bold);
            info.AddValue("_messageFont.Italic", (bool)_messageFont.Italic);
            info.AddValue("_messageFont.Strikeout", (bool)_messageFont.Strikeout);
            info.AddValue("_messageFont.Underline", (bool)_messageFont.Underline);
            info.AddValue("_messageColor", (object)_messageColor);
            info.AddValue("_messageAlignment", (object)_messageAlignment);
            info.AddValue("_messageLineAlignment", (object)_messageLineAlignment);
            info.AddValue("_messageFormatFlags", (object)_messageFormatFlags);
            info.AddValue("_messgeTrimming", (object)_messageTrimming);
            info.AddValue("_messageOverArea", (bool)_messageOverArea);
            info.AddValue("_messageOffsetPoint", (object)_messageOffsetPoint);
            info.AddValue("_messageMargin", (int)_messageMargin);
            info.AddValue("_markType", (object)_markType);
            info.AddValue("_markColor", (object)_markColor);
            info.AddValue("_markRange", (int)_markRange);
            info.AddValue("_priority", (int)_priority);
            info.AddValue("_previousPriority", (int)_previousPriority);
            info.AddValue("_enabled", (bool)_enabled);
            info.AddValue("_visible", (bool)_visible);
            info.AddValue("_locked", (bool)_locked);
            info.AddValue("_movingStyle", (object)_movingStyle);
            info.AddValue("_selected", (bool)_selected);
            info.AddValue("_selectedTop", (bool)_selectedTop);
            info.AddValue("_isBlink", (bool)_isBlink);
            info.AddValue("_boundsCanMove", (object)_boundsCanMove);
            info.AddValue("_drawDepth", (int)_drawDepth);
            info.AddValue("_attributes", (object)_attributes);
            info.AddValue("_displayID", (bool)_displayID);
            info.AddValue("_displayPriority", (bool)_displayPriority);
            info.AddValue("_displayMark", (bool)_displayMark);
            info.AddValue("_displayInformation", (bool)_displayInformation);
            info.AddValue("_displayBoundsCanMove", (bool)_displayBoundsCanMove);
            info.AddValue("_displayParentCount", (bool)_displayParentCount);
            info.AddValue("_displayChildGraphicsCount", (bool)_displayChildCount);
            info.AddValue("_displaySoulGraphicsCount", (bool)_displaySoulCount);
            info.AddValue("_displaySoulMateCount", (bool)_displaySoulMateCount);
            info.AddValue("_displaySoulMateLink", (bool)_displaySoulMateLink);
            info.AddValue("_displayMessage", (bool)_displayMessage);
            info.AddValue("_displayAttributes", (bool)_displayAttributes);
            info.AddValue("_displayPointOnGraphics", (bool)_displayPointOnGraphics);
            info.AddValue("_doDrawChildGraphicsFigure", (bool)_doDrawChildGraphicsFigure);
             info.AddValue("_compositionPoints", (object)_compositionPoints );
            info.AddValue("_centerOfGravity", (object)_centerOfGravity);
            info.AddValue("_outsideFrameColor", (object)_outsideFrameColor);
            info.AddValue("_outsideFrameWidth", (int)_outsideFrameWidth);
            info.AddValue("_outsideFrameDashStyle", (object)_outsideFrameDashStyle);
            info.AddValue("_outsideFrameSelectedColor", (object)_outsideFrameSelectedColor);
            info.AddValue("_outsideFrameSelectedWidth", (int)_outsideFrameSelectedWidth);
            info.AddValue("_outsideFrameSelectedDashStyle", (object)_outsideFrameSelectedDashStyle);
            info.AddValue("_outsideFrameStartCap", (object)_outsideFrameStartCap);
            info.AddValue("_outsideFrameEndCap", (object)_outsideFrameEndCap);
            info.AddValue("_outsideFrameStartCapSize", (int)_outsideFrameStartCapSize);
            info.AddValue("_outsideFrameEndCapSize", (int)_outsideFrameEndCapSize);
            info.AddValue("_insideFrameColor", (object)_insideFrameColor);
            info.AddValue("_insideFrameColorIsLinearGradient", (bool)_insideFrameColorIsLinearGradient);
            info.AddValue("_insideFrameColorLinearGradientMode", (object)_insideFrameColorLinearGradientMode);
            info.AddValue("_parentItems", (object)_parentItems);
            info.AddValue("_childItems", (object)_childItems);
            info.AddValue("_isConnectable", (bool)_isConnectable);
            info.AddValue("_connectList", (object)_connectList);
            info.AddValue("_inGraphicsMargin", (int)_inGraphicsMargin);
        }

        //----------------------------------------------------------------------
        #endregion

    }
}
