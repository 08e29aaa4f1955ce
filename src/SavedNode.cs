/*
 * Two serializable snapshots of the map editor's state, each written and read through
 * ISerializable rather than default field serialization. GetObjectData stores every field under a
 * string key, and the protected constructor reads the same keys back, so both lists must stay in
 * step. Some entries are read inside try/catch and get a default when they cannot be read, which
 * lets streams that lack those keys still load; entries read without a guard make deserialization
 * fail if absent. The public constructors only stamp a creation time; all other state is assigned
 * through the properties before saving.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;

namespace SoulLinkMap
{
	/// <summary>
	/// Holds the root graphics tree, the copy and keyword-result lists, the default style, and the
	/// saved state of each window and dialog, plus a list of further saved views.
	/// </summary>
	[Serializable()]
	public class SavedNode2 : ISerializable
	{
		////メンバ変数////
		protected string _createDateTime;

		//描画対象の最上位ルートノード
		protected IIncludeChildGraphics _rootNode;

		//コピーされた後のオブジェクトのリスト(Saveが起動されるたびに初期化する)
		protected CopyGraphicsList _copyGraphicsList;

		//キーワード検索リスト
		protected GraphicsBaseList _keywordResultList;

		//Graphicsの標準Pen
		protected IHaveGraphicsStyle _defaultGraphicsStyle;

		//Window情報
		protected SavedView _ownerWindow;
		protected SavedView _drawToolView;
		protected SavedView _extraView;
		protected SavedTreeView _treeView;
		protected SavedView _fullView;
		protected SavedView _loupeView;

		//各Dialog情報
		protected SavedSoulMateView _soulMateView;//新型《ソウル関連のDialog情報》
		protected SavedStyleView _styleView;//新型《デフォルトのスタイル情報》
		protected SavedMessageView _messageView;//新型《メッセージのDialog情報》

		//配列ファイル複数持たせる
		protected SavedSoulLinkMapViewList _savedViewList;

		////メンバプロパティ////
		public String CreateDateTime
		{
			// Read-only: the value comes only from the public constructor's timestamp or from the
			// stream during deserialization.
			get{return _createDateTime;}
		}
		public IIncludeChildGraphics RootNode
		{
			get{ return _rootNode;}
			set{ _rootNode = value;}
		}
		public CopyGraphicsList CopyGraphicsList
		{
			get{ return _copyGraphicsList;}
			set{ _copyGraphicsList = value;}
		}
		public GraphicsBaseList KeywordResultList
		{
			get{ return _keywordResultList;}
			set{ _keywordResultList = value;}
		}
		public IHaveGraphicsStyle DefaultGraphicsStyle
		{
			get{ return _defaultGraphicsStyle;}
			set{ _defaultGraphicsStyle = value;}
		}
		public SavedView OwnerWindow
		{
			get{ return _ownerWindow; }
			set{ _ownerWindow = value; }
		}
		public SavedView DrawToolView
		{
			get{ return _drawToolView; }
			set{ _drawToolView = value; }
		}
		public SavedView ExtraView
		{
			get{ return _extraView; }
			set{ _extraView = value; }
		}
		public SavedTreeView TreeView
		{
			get{ return _treeView; }
			set{ _treeView = value; }
		}
		public SavedView FullView
		{
			get{ return _fullView; }
			set{ _fullView = value; }
		}
		public SavedView LoupeView
		{
			get{ return _loupeView; }
			set{ _loupeView = value; }
		}
		public SavedSoulMateView SoulMateView
		{
			get{ return _soulMateView; }
			set{ _soulMateView = value; }
		}
		public SavedStyleView StyleView
		{
			get{ return _styleView; }
			set{ _styleView = value; }
		}
		public SavedMessageView MessageView
		{
			get{ return _messageView; }
			set{ _messageView = value; }
		}
		public SavedSoulLinkMapViewList SavedViewList
		{
			get{ return _savedViewList; }
			set{ _savedViewList = value; }
		}

		//コンストラクタ
		public SavedNode2()
		{
			//保存済み時間スタンプ
			System.DateTime dt = System.DateTime.Now;
			// The custom format drops sub-second precision, so 14:05:09.250 becomes 14:05:09 and
			// two objects made within the same second carry equal stamps. In .NET custom formats
			// "/" and ":" are replaced by the current culture's date and time separators, so the
			// stored text can differ between machines.
			string dts = dt.ToString("yyyy/MM/dd HH:mm:ss");
			string dts2 = dt.ToString("fff");
			_createDateTime = dts;
		}

		//デシリアライズのための特別なコンストラクタ ※変更したら必ずコンパイル！
		protected SavedNode2(SerializationInfo info, StreamingContext context)
		{
			// The key is spelled "_careteDateTime" here and in GetObjectData; both sides must use
			// the identical string or the stamp cannot be read back.
			_createDateTime = (String)info.GetValue("_careteDateTime", typeof(String));
			_rootNode = (IIncludeChildGraphics)info.GetValue("_rootNode", typeof(IIncludeChildGraphics));
			_copyGraphicsList = (CopyGraphicsList)info.GetValue("_copyGraphicsList", typeof(CopyGraphicsList));
			_keywordResultList = (GraphicsBaseList)info.GetValue("_keywordResultList", typeof(GraphicsBaseList));
			// When the style entry cannot be read, the style is left null, so users of
			// DefaultGraphicsStyle must allow for a null value after loading.
			try { _defaultGraphicsStyle = (IHaveGraphicsStyle)info.GetValue("_defaultGraphicsStyle", typeof(IHaveGraphicsStyle));
			} catch(Exception e) { _defaultGraphicsStyle = null; }
			_ownerWindow = (SavedView)info.GetValue("_ownerWindow", typeof(SavedView));
			// A missing or unreadable tool view entry is replaced by a fresh SavedView built with
			// false instead of aborting the whole load.
			try { _drawToolView = (SavedView)info.GetValue("_drawToolView", typeof(SavedView));
			} catch(Exception e) { _drawToolView = new SavedView(false); }
			// No guard here: if this key is absent, GetValue throws and the deserialization of the
			// whole object fails.
			_extraView = (SavedView)info.GetValue("_extraView", typeof(SavedView));
			try{ _treeView = (SavedTreeView)info.GetValue("_treeView", typeof(SavedView));
			} catch(Exception e) { _treeView = new SavedTreeView(false); }
			_fullView = (SavedView)info.GetValue("_fullView", typeof(SavedView));
			_loupeView = (SavedView)info.GetValue("_loupeView", typeof(SavedView));
			// The three dialog entries each fall back to a new object constructed with false, so
			// after loading these fields are never null because of a missing entry.
			try { _soulMateView = (SavedSoulMateView)info.GetValue("_soulMateView", typeof(SavedSoulMateView));
			} catch(Exception e) { _soulMateView = new SavedSoulMateView(false);	}
			try { _styleView = (SavedStyleView)info.GetValue("_styleView", typeof(SavedStyleView));
			} catch(Exception e) { _styleView = new SavedStyleView(false);	}
			try{
				_messageView = (SavedMessageView)info.GetValue("_messageView", typeof(SavedMessageView));
			} catch(Exception e) { _messageView = new SavedMessageView(false); }
			// Read without a fallback, so every stream loaded by this constructor must contain the
			// view list entry.
			_savedViewList = (SavedSoulLinkMapViewList)info.GetValue("_savedViewList", typeof(SavedSoulLinkMapViewList));
		}

		//シリアライズはISerializableメソッドをカスタマイズして行うのがスマート
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public void GetObjectData(SerializationInfo info,	StreamingContext context)
		{
			// Entry order does not matter to SerializationInfo, but every key added here must
			// match the name the deserializing constructor asks for, and any new field needs an
			// entry on both sides.
			info.AddValue("_careteDateTime", _createDateTime);
			info.AddValue("_rootNode", _rootNode);
			info.AddValue("_copyGraphicsList", _copyGraphicsList);
			info.AddValue("_keywordResultList", _keywordResultList);
			// Added even when the field is null, so a stream saved by this method always contains
			// the key and the guarded read succeeds.
			info.AddValue("_defaultGraphicsStyle", _defaultGraphicsStyle);
			info.AddValue("_ownerWindow", _ownerWindow);
			info.AddValue("_drawToolView", _drawToolView);
			info.AddValue("_extraView", _extraView);
			info.AddValue("_treeView", _treeView);
			info.AddValue("_fullView", _fullView);
			info.AddValue("_loupeView", _loupeView);
			info.AddValue("_soulMateView", _soulMateView);
			info.AddValue("_styleView", _styleView);
			info.AddValue("_messageView", _messageView);
			info.AddValue("_savedViewList", _savedViewList);
		}
	}

	/// <summary>
	/// Captures the screen's navigation state: the view style, the root and current nodes, the
	/// history list, the nodes shown by the animated body and soul views, and the root nodes of the
	/// extra lists (copies, bookmarks, keyword results).
	/// </summary>
	[Serializable()]
	public class SavedNode : ISerializable
	{
		////メンバ変数////
		protected String _createDateTime;

		//ビューの種類
		protected GraphicsMainScreen.ViewStyleType _viewStyle;
		//描画対象の最上位ルートノード
		protected IIncludeChildGraphics _rootNode;
		//Historyリスト
		protected NodeHistoryList _nodeHistoryList;
		//ObsBodyで現在処理しているノード
		protected IIncludeChildGraphics _currentNode;
		//アニメーションタイプのObsBodyで現在表示しているNode
		protected IGraphicsBase _ovBodyRealRootNode;
		//アニメーションタイプのObsSoulで現在表示しているNode
		protected SoulOfGraphics _ovSoulRealRootNode;
		//コピーされた後のオブジェクトのリスト(Saveが起動されるたびに初期化する)
		protected CopyGraphicsList _copyGraphicsList;
		//配下Node種類（リスト型 or グルーピングソウル）
		protected GraphicsExtraListType _extraListType;
		//ソウルで管理するグラフィックスのリストメニュー：グルーピングするか
		protected bool _extraListIsGroupBySoul;
		//ソウルで管理するグラフィックスのリストメニュー：シンプルに表示するか
		protected bool _extraListIsSimpleDisplay;
		//配下の描画対象するルートノード
		protected IIncludeChildGraphics _extraNode;
		//配下の複製したグラフィックス集合を描画対象とするルートノード
		protected IIncludeChildGraphics _extraCopyGraphicsNode;
		//配下のブックマークに登録したグラフィックス集合を描画対象とするルートノード
		protected IIncludeChildGraphics _extraBookMarkGraphicsNode;
		//配下のキーワード検索結果を描画対象とするルートノード　※追加分
		protected IIncludeChildGraphics _extraKeywordResultGraphicsNode;

		////メンバプロパティ////
		public String CreateDateTime
		{
			// Like SavedNode2, the stamp is set only in the constructors and has no setter.
			get{return _createDateTime;}
		}
		public GraphicsMainScreen.ViewStyleType ViewStyle
		{
			get{return _viewStyle;}
			set{_viewStyle = value;}
		}
		public IIncludeChildGraphics RootNode
		{
			get{ return _rootNode;}
			set{ _rootNode = value;}
		}
		public NodeHistoryList NodeHistoryList
		{
			get{ return _nodeHistoryList;}
			set{ _nodeHistoryList = value;}
		}
		public IIncludeChildGraphics CurrentNode
		{
			get{ return _currentNode;}
			set{ _currentNode = value;}
		}
		public IGraphicsBase OvBodyRealRootNode
		{
			get{ return _ovBodyRealRootNode;}
			set{ _ovBodyRealRootNode = value;}
		}
		public SoulOfGraphics OvSoulRealRootNode
		{
			get{ return _ovSoulRealRootNode;}
			set{ _ovSoulRealRootNode = value;}
		}
		public CopyGraphicsList CopyGraphicsList
		{
			get{ return _copyGraphicsList;}
			set{ _copyGraphicsList = value;}
		}
		public GraphicsExtraListType ExtraListType
		{
			get{ return _extraListType;}
			set{ _extraListType = value;}
		}
		public bool ExtraListIsGroupBySoul
		{
			get{ return _extraListIsGroupBySoul;}
			set{ _extraListIsGroupBySoul = value;}
		}
		public bool ExtraListIsSimpleDisplay
		{
			get{ return _extraListIsSimpleDisplay;}
			set{ _extraListIsSimpleDisplay = value;}
		}
		public IIncludeChildGraphics ExtraNode
		{
			get{ return _extraNode;}
			set{ _extraNode = value;}
		}
		public IIncludeChildGraphics ExtraCopyGraphicsNode
		{
			get{ return _extraCopyGraphicsNode;}
			set{ _extraCopyGraphicsNode = value;}
		}
		public IIncludeChildGraphics ExtraBookMarkGraphicsNode
		{
			get{ return _extraBookMarkGraphicsNode;}
			set{ _extraBookMarkGraphicsNode = value;}
		}
		public IIncludeChildGraphics ExtraKeywordResultGraphicsNode
		{
			get{ return _extraKeywordResultGraphicsNode;}
			set{ _extraKeywordResultGraphicsNode = value;}
		}

		//コンストラクタ
		public SavedNode()
		{
			//保存済み時間スタンプ
			System.DateTime dt = System.DateTime.Now;
			// Same seconds-resolution, culture-dependent format as SavedNode2; the millisecond
			// text computed on the next line is not stored.
			string dts = dt.ToString("yyyy/MM/dd HH:mm:ss");
			string dts2 = dt.ToString("fff");
			_createDateTime = dts;
		}

		//デシリアライズのための特別なコンストラクタ ※変更したら必ずコンパイル！
		protected SavedNode(SerializationInfo info, StreamingContext context)
		{
			// The same "_careteDateTime" key spelling as in this class's GetObjectData must be
			// kept for the stamp to round-trip.
			_createDateTime = (String)info.GetValue("_careteDateTime", typeof(String));
			// The enum value is boxed by AddValue and unboxed here; renaming or renumbering
			// ViewStyleType members can change what older streams map to.
			_viewStyle = (GraphicsMainScreen.ViewStyleType)info.GetValue("_viewStyle", typeof(GraphicsMainScreen.ViewStyleType));
			_rootNode = (IIncludeChildGraphics)info.GetValue("_rootNode", typeof(IIncludeChildGraphics));
			_nodeHistoryList = (NodeHistoryList)info.GetValue("_nodeHistoryList", typeof(NodeHistoryList));
			_currentNode = (IIncludeChildGraphics)info.GetValue("_currentNode", typeof(IIncludeChildGraphics));
			_ovBodyRealRootNode = (IGraphicsBase)info.GetValue("_ovBodyRealRootNode", typeof(IGraphicsBase));
			_ovSoulRealRootNode = (SoulOfGraphics)info.GetValue("_ovSoulRealRootNode", typeof(SoulOfGraphics));
			_copyGraphicsList = (CopyGraphicsList)info.GetValue("_copyGraphicsList", typeof(CopyGraphicsList));
			// The three extra-list settings are read with guards so streams without them still
			// load with defaults.
			try
			{
				// Fallback when the entry is missing: the extra list shows the copy-graphics list.
				_extraListType = (GraphicsExtraListType)info.GetValue("_extraListType", typeof(GraphicsExtraListType));
			} catch(Exception e) { _extraListType = GraphicsExtraListType.CopyGraphicsList; }
			try
			{
				// Fallback false: the list is not grouped by soul.
				_extraListIsGroupBySoul = (bool)info.GetValue("_extraListIsGroupBySoul", typeof(bool));
			} catch(Exception e) { _extraListIsGroupBySoul = false; }
			try
			{
				// Fallback false: the list uses its full rather than simple display.
				_extraListIsSimpleDisplay = (bool)info.GetValue("_extraListIsSimpleDisplay", typeof(bool));
			} catch(Exception e) { _extraListIsSimpleDisplay = false; }
			// The extra-list root nodes are read without guards, so every stream must contain all
			// four keys, including the keyword-result node.
			_extraNode = (IIncludeChildGraphics)info.GetValue("_extraNode", typeof(IIncludeChildGraphics));
			_extraCopyGraphicsNode = (IIncludeChildGraphics)info.GetValue("_extraCopyGraphicsNode", typeof(IIncludeChildGraphics));
			_extraBookMarkGraphicsNode = (IIncludeChildGraphics)info.GetValue("_extraBookMarkGraphicsNode", typeof(IIncludeChildGraphics));
			_extraKeywordResultGraphicsNode = (IIncludeChildGraphics)info.GetValue("_extraKeywordResultGraphicsNode", typeof(IIncludeChildGraphics));
		}

		//シリアライズはISerializableメソッドをカスタマイズして行うのがスマート
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public void GetObjectData(SerializationInfo info,	StreamingContext context)
		{
			// Keys written here mirror the constructor above one for one; changing a key name on
			// only one side breaks loading of the value.
			info.AddValue("_careteDateTime", _createDateTime);
			info.AddValue("_viewStyle", _viewStyle);
			info.AddValue("_rootNode", _rootNode);
			info.AddValue("_nodeHistoryList", _nodeHistoryList);
			info.AddValue("_currentNode", _currentNode);
			info.AddValue("_ovBodyRealRootNode", _ovBodyRealRootNode);
			info.AddValue("_ovSoulRealRootNode", _ovSoulRealRootNode);
			info.AddValue("_copyGraphicsList", _copyGraphicsList);
			// Writing these three entries on every save means the guarded reads find them in any
			// stream this method produced; the defaults apply only to streams without these keys.
			info.AddValue("_extraListType", _extraListType);
			info.AddValue("_extraListIsGroupBySoul", _extraListIsGroupBySoul);
			info.AddValue("_extraListIsSimpleDisplay", _extraListIsSimpleDisplay);
			// The four extra-list root nodes are stored as separate entries even when some are
			// null, keeping the unguarded reads in the constructor satisfied.
			info.AddValue("_extraNode", _extraNode);
			info.AddValue("_extraCopyGraphicsNode", _extraCopyGraphicsNode);
			info.AddValue("_extraBookMarkGraphicsNode", _extraBookMarkGraphicsNode);
			info.AddValue("_extraKeywordResultGraphicsNode", _extraKeywordResultGraphicsNode);
		}
	}
}
