/*
 * Models a soul: identity and message data shared by any number of drawn bodies, plus a two-way
 * list of related souls. Each constructed instance gets a generated unique ID and a creation time.
 * The editable setters raise OnPropertyChanged only when the value actually changes. The aggregate
 * properties walk the body list on every read and merge what the bodies hold while dropping
 * duplicates, so each read builds a new list. AddSoulMate, RemoveSoulMate and the SoulMateList
 * setter keep mate links symmetric by editing both souls, and removing the last body clears every
 * link.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Soap;
using System.Diagnostics;
using System.ComponentModel;

namespace SoulLinkMap
{
	#region SoulOfGraphics
	/// <summary>
	/// キャンバス上に描画するノード（描画オブジェクト）の基底クラス
	/// </summary>
	[Serializable]
	public class SoulOfGraphics : ICloneable, System.Runtime.Serialization.ISerializable
	{

		#region フィールド(SoulOfGraphics)

		/// <summary>
		/// ユニークID(生成時に動的に生成され、再起動しても変更されない文字列)
		/// </summary>
		protected string _uniqueId;

		/// <summary>
		/// 作成日時
		/// </summary>
		protected string _createDateTime;

		/// <summary>
		/// ID
		/// </summary>
		protected string _id;

		/// <summary>
		/// タグ
		/// </summary>
		protected string _tag;

		/// <summary>
		/// メッセージ
		/// </summary>
		protected string _message;

		/// <summary>
		/// マーキング
		/// </summary>
		protected bool _marked;

		/// <summary>
		/// 利用可否
		/// </summary>
		protected bool _enabled;

		/// <summary>
		/// 可視かどうか
		/// </summary>
		protected bool _visible;

		/// <summary>
		/// 受肉先一覧
		/// </summary>
		protected GraphicsBaseList _bodyOfGraphicsList;

		/// <summary>
		/// ソウルマート一覧
		/// </summary>
		protected SoulMateList _soulMateList;

		#endregion

		#region SoulOfGraphicsイベント

		/// <summary>
		/// プロパティ変更イベントハンドラ
		/// </summary>
		public event SoulOfGraphicsPropertyChanged OnPropertyChanged;

		#endregion

		#region コンストラクタ(SoulOfGraphics)

		/// <summary>
		/// 既定のコンストラクタ
		/// </summary>
		public SoulOfGraphics()
		{
			InitializeSoulOfGraphics();
		}

		/// <summary>
		/// SoulOfGraphicsを構築します
		/// </summary>
		/// <param name="id">ID</param>
		public SoulOfGraphics(string id)
		{
			// Initialization must run first, because it resets _id to an empty string and would
			// overwrite the given ID.
			InitializeSoulOfGraphics();
			_id = id;
		}

		/// <summary>
		/// SoulOfGraphicsを構築します
		/// </summary>
		/// <param name="body">受肉先</param>
		public SoulOfGraphics(IGraphicsBase body)
		{
			InitializeSoulOfGraphics();
			// The body is only recorded in the list. body.Soul is not set here, unlike AddBody
			// with doReplaceSoulOfTheBody true.
			_bodyOfGraphicsList.Add(body);
		}

		/// <summary>
		/// SoulOfGraphicsを構築します
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="body">受肉先</param>
		public SoulOfGraphics(string id, IGraphicsBase body)
		{
			InitializeSoulOfGraphics();
			_id = id;
			_bodyOfGraphicsList.Add(body);
		}

		/// <summary>
		/// SoulOfGraphicsの初期化を行います
		/// </summary>
		protected void InitializeSoulOfGraphics()
		{
			// One DateTime.Now value feeds both the unique ID and the creation time, so their date
			// and time parts match.
			DateTime dt = DateTime.Now;

			//ユニークIDを生成する (現在DateTimeをString型にしたもの、プロセスID、Stopwatchタイムスタンプ)
			string tmpCurrentDateTimeFullString = dt.ToString("yyyy/MM/dd HH:mm:ss");
			Process p = Process.GetCurrentProcess();
			string tmpMilliSecond = dt.ToString("fff");
			// The pause comes before the Stopwatch timestamp is read, which spaces out the
			// timestamps of souls created back to back in a fast loop.
			System.Threading.Thread.Sleep(1);	//高速処理への対応
			// The ID is the date and time to the second, an underscore, the process ID, another
			// underscore, and the raw Stopwatch tick count. Milliseconds are not included here.
			_uniqueId = tmpCurrentDateTimeFullString + "_" + p.Id.ToString() + "_" + Stopwatch.GetTimestamp().ToString();
			// The creation time is the same string to the second, plus an underscore and the three
			// millisecond digits from the "fff" format.
			_createDateTime = tmpCurrentDateTimeFullString + "_" + tmpMilliSecond;

			//その他の既定値を設定
			_id = "";
			_tag = "";
			_message = "";

			_marked = false;
			// New souls start enabled and visible. Assign does not copy these two flags, so a
			// clone keeps these defaults.
			_enabled = true;
			_visible = true;

			// Both lists start empty here. The deserialization constructor loads them from the
			// stream instead.
			_bodyOfGraphicsList = new GraphicsBaseList();

			_soulMateList = new SoulMateList();
		}
		#endregion

		#region SoulOfGraphicsプロパティ

		/// <summary>
		/// ユニークIDを取得します
		/// </summary>
		[Description("ユニークに生成時された識別IDです")]
		[Category("識別")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		public string UniqueID
		{
			get { return _uniqueId; }
		}

		/// <summary>
		/// 生成日時を取得します
		/// </summary>
		[Description("生成された時刻です")]
		[Category("識別")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		public string CreateDateTime
		{
			get { return _createDateTime; }
		}

		/// <summary>
		/// ID（Key）を取得または設定します
		/// </summary>
		[Description("名前です")]
		[Category("識別")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(false)]
		public string ID
		{
			get { return _id; }
			set
			{
				// A real change raises OnPropertyChanged with an empty EventArgs. Assigning the
				// current value again raises nothing, and the other setters below follow the same
				// rule.
				if (!value.Equals(_id))
				{
					_id = value;
					if (OnPropertyChanged != null)
						OnPropertyChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// タグを取得または設定します
		/// </summary>
		[Description("タグを入力します")]
		[Category("識別")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(false)]
		public string Tag
		{
			get { return _tag; }
			set
			{
				if (!value.Equals(_tag))
				{
					_tag = value;
					if (OnPropertyChanged != null)
						OnPropertyChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// メッセージを取得または設定します
		/// </summary>
		[Description("メッセージ内容です")]
		[Category("メッセージ")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(false)]
		public string Message
		{
			get { return _message; }
			set
			{
				if (!value.Equals(_message))
				{
					_message = value;
					if (OnPropertyChanged != null)
						OnPropertyChanged(this, new EventArgs());
				}
			}
		}


		/// <summary>
		/// マーキングを取得または設定します
		/// </summary>
		[Description("マーキングするかどうか")]
		[Category("識別")]
		[DefaultValue(false)]
		[Browsable(true)]
		[ReadOnly(false)]
		public bool Marked
		{
			get { return _marked; }
			set
			{
				// Marked is the flag that SoulOfGraphicsList.MarkedItems filters on.
				if (!value.Equals(_marked))
				{
					_marked = value;
					if (OnPropertyChanged != null)
						OnPropertyChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// 有効かどうかを取得または設定します。
		/// </summary>
		[Description("利用可否を指定します")]
		[Category("情報")]
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		public bool Enabled
		{
			get { return _enabled; }
			set 
			{
				if (!value.Equals(_enabled))
				{
					_enabled = value;
					if (OnPropertyChanged != null)
						OnPropertyChanged(this, new EventArgs());
				}
			}
		}


				/// <summary>
		/// 可視かどうかを取得または設定します。
		/// </summary>
		[Description("可視かどうか指定します")]
		[Category("情報")]
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (!value.Equals(_visible))
				{
					_visible = value;
					if (OnPropertyChanged != null)
						OnPropertyChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// 親のソウル一覧を取得します
		/// </summary>
		[Description("親Soul一覧")]
		[Category("Soul情報")]
		[Browsable(true)]
		[ReadOnly(true)]
		public SoulOfGraphicsList ParentSoulList
		{
			get
			{
				// Bodies that don't implement IIncludeChildGraphics add nothing. For the rest,
				// each parent item's soul is added once in first-seen order, so two bodies under
				// parents with the same soul give one entry.
				SoulOfGraphicsList soulList = new SoulOfGraphicsList();
				foreach (IGraphicsBase graphics in _bodyOfGraphicsList)
				{
					if (graphics is IIncludeChildGraphics)
					{
						IIncludeChildGraphics target = (IIncludeChildGraphics)graphics;
						foreach (IGraphicsBase child in target.ParentItems)
						{
							if (!soulList.Contains(child.Soul))
							{
								soulList.Add(child.Soul);
							}
						}
					}
				}
				return soulList;
			}
		}

		/// <summary>
		/// 親のソウルの数を取得します
		/// </summary>
		[Description("親Soulの数")]
		[Category("Soul情報")]
		[Browsable(true)]
		[ReadOnly(true)]
		public int ParentSoulCount
		{
			// The whole list is rebuilt on every read, so the count costs a full walk of the
			// bodies and their parents.
			get { return ParentSoulList.Count; }
		}

		/// <summary>
		/// 子ソウル一覧を取得します
		/// </summary>
		[Description("子Soul一覧")]
		[Category("Soul情報")]
		[Browsable(true)]
		[ReadOnly(true)]
		public SoulOfGraphicsList ChildSoulList
		{
			get
			{
				// Works like ParentSoulList but walks ChildItems, collecting each distinct soul
				// once.
				SoulOfGraphicsList soulList = new SoulOfGraphicsList();
				foreach (IGraphicsBase graphics in _bodyOfGraphicsList)
				{
					if (graphics is IIncludeChildGraphics)
					{
						IIncludeChildGraphics target = (IIncludeChildGraphics)graphics;
						foreach (IGraphicsBase child in target.ChildItems)
						{
							if (!soulList.Contains(child.Soul))
							{
								soulList.Add(child.Soul);
							}
						}
					}
				}
				return soulList;
			}
		}

		/// <summary>
		/// 子ソウルの数を取得します
		/// </summary>
		[Description("子Soulの数")]
		[Category("Soul情報")]
		[Browsable(true)]
		[ReadOnly(true)]
		public int ChildSoulCount
		{
			get { return ChildSoulList.Count; }
		}

		/// <summary>
		/// 受肉している親ノードの一覧を取得します
		/// </summary>
		[Description("親ノード一覧")]
		[Category("Body情報")]
		[Browsable(true)]
		[ReadOnly(true)]
		public GraphicsBaseList ParentBodyList
		{
			get
			{

				// Unlike ParentSoulList, this keeps the parent graphics themselves. For example,
				// parents P1 and P2 that both hold soul S give ParentBodyCount 2 but
				// ParentSoulCount 1.
				GraphicsBaseList returnList = new GraphicsBaseList();
				foreach (IGraphicsBase target in _bodyOfGraphicsList)
				{
					if (target is IIncludeChildGraphics)
					{
						IIncludeChildGraphics item = (IIncludeChildGraphics)target;
						foreach (IGraphicsBase parent in item.ParentItems)
						{
							if (!returnList.Contains(parent))
							{
								returnList.Add(parent);
							}
						}
					}
				}

				return returnList;
			}
		}

		/// <summary>
		/// 受肉している親ノード一覧の数を取得します
		/// </summary>
		[Description("親ノードの数")]
		[Category("Body情報")]
		[Browsable(true)]
		[ReadOnly(true)]
		public int ParentBodyCount
		{
			get { return ParentBodyList.Count; }
		}

		/// <summary>
		/// 受肉している子ノードの一覧を取得します
		/// </summary>
		[Description("子ノード一覧")]
		[Category("Body情報)")]
		[Browsable(true)]
		[ReadOnly(true)]
		public GraphicsBaseList ChildBodyList
		{
			get
			{

				// Uses the same merge as ParentBodyList but over ChildItems, keeping distinct
				// graphics in first-seen order.
				GraphicsBaseList returnList = new GraphicsBaseList();
				foreach (IGraphicsBase target in _bodyOfGraphicsList)
				{
					if (target is IIncludeChildGraphics)
					{
						IIncludeChildGraphics item = (IIncludeChildGraphics)target;
						foreach (IGraphicsBase parent in item.ChildItems)
						{
							if (!returnList.Contains(parent))
							{
								returnList.Add(parent);
							}
						}
					}
				}
				return returnList;
			}
		}

		/// <summary>
		/// 受肉している子ノード一覧の数を取得します
		/// </summary>
		[Description("子ノードの数")]
		[Category("Body情報)")]
		[Browsable(true)]
		[ReadOnly(true)]
		public int ChildBodyCount
		{
			get { return ChildBodyList.Count; }
		}

		/// <summary>
		/// ソウルを共有する肉体数を返します
		/// </summary>
		[Description("Soulを共有する肉体の数")]
		[Category("Body情報)")]
		[Browsable(true)]
		[ReadOnly(true)]
		public int BodyCount
		{
			// Counts the body entries directly. AddBody skips a body that is already listed, but
			// entries added straight through BodyList are counted as they are.
			get { return _bodyOfGraphicsList.Count; }
		}

		/// <summary>
		/// ソウルを共有するBodyの属性一覧
		/// </summary>
		[Description("Bodyの保持する属性一覧")]
		[Category("Body情報)")]
		[Browsable(true)]
		[ReadOnly(true)]
		public GraphicsAttributeList BodyAttributes
		{
			get
			{
				// Two attributes count as the same when Value, BackColor and ForeColor all match.
				// The first one found is returned as is, not copied, so editing it edits that
				// body's attribute.
				GraphicsAttributeList retList = new GraphicsAttributeList();
				foreach (IGraphicsBase body in _bodyOfGraphicsList)
				{
					foreach (GraphicsAttribute bodyAttribute in body.Attributes)
					{
						if (!retList.Exists(bodyAttribute.Value, bodyAttribute.BackColor, bodyAttribute.ForeColor))
						{
							retList.Add(bodyAttribute);
						}
					}
				}

				return retList;
			}
			set
			{
				// A null value is ignored and leaves every body's attributes as they were.
				if (value == null)
					return;

				foreach (IGraphicsBase body in _bodyOfGraphicsList)
				{
					// Each body's list is replaced, not merged, and gets its own clone of every
					// attribute, so the bodies don't share instances. For example, two bodies and
					// three attributes make six clones.
					body.Attributes.Clear();
					foreach (GraphicsAttribute adding in value)
					{
						body.Attributes.Add((GraphicsAttribute)adding.Clone());
					}
				}
			}
		}

		/// <summary>
		/// ソウルを共有するBodyが保持している、リンクアイテム一覧
		/// </summary>
		[Description("Bodyの保持するリンクアイテム一覧")]
		[Category("Body情報)")]
		[Browsable(true)]
		[ReadOnly(true)]
		public LinkToList BodyLinkedItems
		{
			get
			{
				// Links are merged by LinkType and TargetPath only. Two links that differ only in
				// DisplayName appear once, with the first one's name.
				LinkToList retList = new LinkToList();
				foreach (IGraphicsBase body in _bodyOfGraphicsList)
				{
					if (body is IIncludeLinkToList)
					{
						IIncludeLinkToList target = (IIncludeLinkToList)body;
						foreach (LinkTo link in target.LinkedItems)
						{
							if (!retList.Exists(link.LinkType, link.TargetPath))
							{
								retList.Add(link);
							}
						}
					}
				}

				return retList;

			}
		}

		/// <summary>
		/// ソウルを共有するBodyが保持している、背景画像一覧
		/// </summary>
		[Description("Bodyの保持する背景画像一覧")]
		[Category("Body情報)")]
		[Browsable(true)]
		[ReadOnly(true)]
		public List<string> BodyImagePathList
		{
			get
			{
				// Only bodies that implement IDrawBackGroundImage, have DisplayImage on and have a
				// non-empty ImagePath contribute. Each path appears once, compared as an exact
				// string.
				List<string> retList = new List<string>();
				foreach (IGraphicsBase body in _bodyOfGraphicsList)
				{
					if (body is IDrawBackGroundImage)
					{
						IDrawBackGroundImage target = (IDrawBackGroundImage)body;
						if (target.DisplayImage)
						{
							string imagePath = target.ImagePath;
							if (!string.IsNullOrEmpty(imagePath))
							{
								if (!retList.Contains(imagePath))
								{
									retList.Add(imagePath);
								}
							}
						}
					}
				}

				return retList;

			}
		}

		/// <summary>
		/// 先頭のBodyを取得します
		/// </summary>
		[Description("先頭のBody")]
		[Category("Body情報)")]
		[Browsable(true)]
		[ReadOnly(true)]
		public IGraphicsBase FirstBody
		{
			get
			{
				IGraphicsBase graphics = null;
				// Returns null when the soul has no bodies, instead of throwing.
				if (_bodyOfGraphicsList.Count > 0)
					graphics = _bodyOfGraphicsList[0];

				return graphics;
			}
		}

		/// <summary>
		/// ソウルマートリストを取得または設定します
		/// （※設定する時は代入となるので、元のソウルマートの内容はすべて除去されます。）
		/// </summary>
		[Description("関連する魂(ハート)リスト")]
		[Category("識別")]
		[Browsable(true)]
		[ReadOnly(false)]
		public SoulMateList SoulMateList
		{
			// Returns the live list, not a copy. Adding to it directly skips the reverse entry
			// that AddSoulMate makes on the other soul.
			get { return _soulMateList; }
			set 
			{
				// Setting null breaks every link in both directions and leaves an empty list.
				// After that, Exists, Add or AddSoulMate on this soul can be used again.
				if (value == null)
				{
					RemoveAllSoulMate();
					_soulMateList = new SoulMateList();
					return;
				}

				// The snapshot is taken first because value may be this soul's own list, which
				// RemoveAllSoulMate empties. Without it, reassigning a soul's own list would leave
				// the soul with no mates.
				SoulMate[] newSoulMates = value.ToArray();
				RemoveAllSoulMate();		//いったん消してから代入
				foreach (SoulMate soulMate in newSoulMates)
				{
					// Only Soul and SoulMateType carry over; each new entry starts with Power 1
					// and no Message. The value list object itself is not stored. Souls that
					// appear twice in value end up once, because AddSoulMate skips existing
					// entries.
					AddSoulMate(soulMate.Soul, soulMate.SoulMateType);
				}
			}
		}

		/// <summary>
		/// 肉体リストを取得または設定します
		/// </summary>
		[Description("受肉先リスト (※このリストを通じて追加／更新等の削除をすると動作保障できないので注意)")]
		[Category("情報")]
		[Browsable(true)]
		[ReadOnly(false)]
		public GraphicsBaseList BodyList
		{
			// Returns the live list. Changes made through it bypass AddBody and RemoveBody, so
			// body Soul references and the mate cleanup on removing the last body do not happen.
			get { return _bodyOfGraphicsList; }
		}

		#endregion

		#region SoulOfGraphicsメソッド

		/// <summary>
		/// 肉体が所持するリンクリストにリンク一覧を追加します
		/// </summary>
		/// <param name="addList">追加するリンク一覧</param>
		/// <param name="doClone">各肉体が個別に所持するリンクリストを新規生成するかどうかを指定します。
		/// （内容そのもののクローンを作成するわけではありません）</param>
		public void AddLinkToList(LinkToList addList, bool doClone)
		{
			foreach (IGraphicsBase body in _bodyOfGraphicsList)
			{
				if (body is IIncludeLinkToList)
				{
					IIncludeLinkToList linkableBody = (IIncludeLinkToList)body;
					// Without doClone, every body receives the same addList instance. With
					// doClone, each body gets its own new list of new LinkTo objects built from
					// the type, path and display name.
					LinkToList adding = addList;
					if (doClone)
					{
						adding = new LinkToList();
						foreach (LinkTo link in addList)
						{
							adding.Add(new LinkTo(link.LinkType, link.TargetPath, link.DisplayName));
						}
					}
					linkableBody.LinkedItems.AddWithInDuplicateCheck(adding);
				}
			}
		}

		/// <summary>
		/// 肉体が所持するリンクリストにリンク一覧を除去します
		/// </summary>
		/// <param name="removeList">除去するリンク一覧</param>
		public void RemoveLinkToList(LinkToList removeList)
		{
			// Null or empty input returns before any body is touched.
			if ((removeList == null) || removeList.Count.Equals(0))
				return;

			foreach (IGraphicsBase body in _bodyOfGraphicsList)
			{
				if (body is IIncludeLinkToList)
				{
					IIncludeLinkToList linkableBody = (IIncludeLinkToList)body;
					linkableBody.LinkedItems.RemoveAll(delegate(LinkTo target)
						{
							// A link is removed when removeList.Contains finds it, so matching
							// depends on how LinkTo defines equality.
							return removeList.Contains(target);
						});
				}
			}
		}

		/// <summary>
		/// 肉体が所持するリンクリストに指定したリンクを除去します
		/// </summary>
		/// <param name="target">除去するリンク</param>
		public void RemoveLinkToList(LinkTo target)
		{
			if (target == null)
				return;

			LinkToList removeList = new LinkToList();
			// The single link is wrapped in a one-item list so both overloads share one removal
			// path.
			removeList.Add(target);

			RemoveLinkToList(removeList);
		}

		/// <summary>
		/// ソウルマートを追加します
		/// </summary>
		/// <param name="soul">追加するソウル</param>
		/// <param name="soulMateType">関連の情報（協調／対立）</param>
		public void AddSoulMate(SoulOfGraphics soul, SoulMateTypes soulMateType)
		{
			// Null and the soul itself are ignored, so this method never links a soul to itself.
			if (soul == null)
				return;
			
			if (soul.Equals(this))
				return;

			//お互いに登録する
			if (!_soulMateList.Exists(soul))
				_soulMateList.Add(soul, soulMateType);
			// Each side is checked on its own, so a one-sided link gets its missing half added,
			// while an existing entry keeps its type. For example, after A.AddSoulMate(B,
			// COOPERATION), calling A.AddSoulMate(B, OPPOSITION) changes nothing on either side.
			if(!soul._soulMateList.Exists(this))
				soul._soulMateList.Add(this, soulMateType);
		}

		/// <summary>
		/// ソウルマートを追加します
		/// </summary>
		/// <param name="soulList">追加するソウル一覧</param>
		/// <param name="soulMateType">関連の情報（協調／対立）</param>
		public void AddSoulMateList(SoulOfGraphicsList soulList, SoulMateTypes soulMateType)
		{
			if (soulList == null)
				return;

			// Null entries in the list are skipped inside AddSoulMate.
			foreach (SoulOfGraphics soul in soulList)
			{
				AddSoulMate(soul, soulMateType);
			}
		}

		/// <summary>
		/// ソウルマート情報一覧から指定したソウルを除去します
		/// </summary>
		/// <param name="target">除去したいソウル</param>
		public void RemoveSoulMate(SoulOfGraphics target)
		{
			if (target == null)
				return;

			//お互いに除去する
			if (_soulMateList.Exists(target))
				_soulMateList.Remove(target);
			// The reverse entry is removed as well. Remove drops every entry for that soul, not
			// just the first.
			if(target._soulMateList.Exists(this))
				target._soulMateList.Remove(this);
		}

		/// <summary>
		/// ソウルマート情報を全部除去します
		/// </summary>
		public void RemoveAllSoulMate()
		{
			// Iterates a snapshot, because each RemoveSoulMate call also removes the entry from
			// this list. Afterwards this list is empty and each former mate has lost its entry for
			// this soul.
			SoulMate[] nowSoulMateList = _soulMateList.ToArray();
			foreach (SoulMate soulMate in nowSoulMateList)
			{
				soulMate.Soul.RemoveSoulMate(this);
			}
		}

		/// <summary>
		/// ソウルの受肉先に自身のソウルを指定する
		/// </summary>
		/// <param name="body">受肉先</param>
		/// <param name="doReplaceSoulOfTheBody">受肉先が持っていたソウルを除去するかどうか</param>
		public void AddBody(IGraphicsBase body, bool doReplaceSoulOfTheBody)
		{
			// A body that is already listed is ignored entirely, including the
			// doReplaceSoulOfTheBody step.
			if (!_bodyOfGraphicsList.Contains(body))
			{
				_bodyOfGraphicsList.Add(body);

				if (doReplaceSoulOfTheBody)
				{
					body.Soul = this;
				}
			}
		}


		/// <summary>
		/// ソウルの受肉先から、指定したソウルの除去をする
		/// </summary>
		/// <param name="body">受肉先</param>
		/// <param name="doRemoveSoulOfTheBody">除去対象の受肉先に指定しているソウルも除去するかどうかの指定</param>
		public void RemoveBody(IGraphicsBase body, bool doRemoveSoulOfTheBody)
		{
			// A body that is not listed returns at once, so doRemoveSoulOfTheBody then has no
			// effect.
			if (!_bodyOfGraphicsList.Contains(body))
				return;

			// Every entry equal to body is dropped. When that empties the list, the SoulMateList
			// setter with null breaks all mate links on both sides.
			_bodyOfGraphicsList.RemoveAll(delegate(IGraphicsBase target)
													{
														return target.Equals(body);
													});

			//受肉先がなくなった場合、ソウルマートの情報も削除
			if (_bodyOfGraphicsList.Count.Equals(0))
				SoulMateList = null;

			//受肉先のソウルも除去
			if (doRemoveSoulOfTheBody)
			{
				// The links are already cleared by this point, so a soul that lost its last body
				// has no mates even when the body keeps its Soul reference.
				body.Soul = null;
			}

		}

		/// <summary>
		/// ソウルの受肉先から、指定したソウルの除去をする
		/// </summary>
		/// <param name="doRemoveSoulOfTheBody">除去対象の受肉先に指定しているソウルも除去するかどうかの指定</param>
		public void RemoveBodyAll(bool doRemoveSoulOfTheBody)
		{
			// The ToArray snapshot is needed because RemoveBody edits the list being walked.
			// Removing the last body also clears all soul mates.
			foreach (IGraphicsBase graphics in _bodyOfGraphicsList.ToArray())
			{
				RemoveBody(graphics, doRemoveSoulOfTheBody);
			}
		}

		/// <summary>
		/// 現在のオブジェクトの内容を他のオブジェクトに移します (ソウル属性のみを対象とする）
		/// </summary>
		/// <param name="target">他のオブジェクト</param>
		public void Assign(SoulOfGraphics target)
		{
			// Copies ID, Tag, Message and Marked only. The target's UniqueID, CreateDateTime,
			// Enabled and Visible stay as they were, and its bodies and mates are replaced by
			// fresh empty lists.
			target._id = _id;
			target._tag = _tag;
			target._message = _message;
			target._marked = _marked;
			target._bodyOfGraphicsList = new GraphicsBaseList();
			target._soulMateList = new SoulMateList();
		}

		#endregion

		#region ICloneable メンバー

		/// <summary>
		/// オブジェクトのクローンを作成します
		/// </summary>
		/// <returns>クローン</returns>
		public object Clone()
		{
			// The clone gets its own new UniqueID and CreateDateTime from the constructor, so it
			// is a distinct soul with copied text and no bodies or mates.
			SoulOfGraphics clone = new SoulOfGraphics();
			this.Assign(clone);

			return clone;
		}

		#endregion

		#region ISerializable メンバー

		/// <summary>
		/// シリアライズ用コンストラクタ
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public SoulOfGraphics(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// InitializeSoulOfGraphics is not called here, so every field comes from the stream.
			// OnPropertyChanged starts with no handlers.
			_uniqueId = (string)info.GetValue("_uniqueId", typeof(string));
			_createDateTime = (string)info.GetValue("_createDateTime", typeof(string));
			_id = (string)info.GetValue("_id", typeof(string));
			_tag = (string)info.GetValue("_tag", typeof(string));
			_message = (string)info.GetValue("_message", typeof(string));

			_marked = (bool)info.GetValue("_marked", typeof(bool));
			_enabled = (bool)info.GetValue("_enabled", typeof(bool));
			_visible = (bool)info.GetValue("_visible", typeof(bool));

			// The body list has no fallback, so data that lacks it fails the whole load. A missing
			// soul-mate list falls back to an empty one.
			_bodyOfGraphicsList = (GraphicsBaseList)info.GetValue("_bodyOfGraphicsList", typeof(GraphicsBaseList));
			try
			{
				_soulMateList = (SoulMateList)info.GetValue("_soulMateList", typeof(SoulMateList));
			}
			catch (Exception)
			{
				try
				{
					_soulMateList = new SoulMateList();
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// シリアライズ用の情報取得メソッド
		/// </summary>
		/// <param name="info">シリアライズオブジェクトの情報</param>
		/// <param name="context">シリアライズのストリーム元</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// These names must match the ones the deserialization constructor reads. Event
			// handlers are not written.
			info.AddValue("_uniqueId", _uniqueId);
			info.AddValue("_createDateTime", _createDateTime);
			info.AddValue("_id", _id);
			info.AddValue("_tag", _tag);
			info.AddValue("_message", _message);

			info.AddValue("_marked", _marked);
			info.AddValue("_enabled", _enabled);
			info.AddValue("_visible", _visible);

			info.AddValue("_bodyOfGraphicsList", _bodyOfGraphicsList);
			info.AddValue("_soulMateList", _soulMateList);

		}

		#endregion

	}
	#endregion //SoulOfGraphics

	#region SoulOfGraphicsList

	/// <summary>
	/// SoulOfGraphicsのリスト
	/// </summary>
	[global::System.Serializable]
	public class SoulOfGraphicsList : List<SoulOfGraphics>
	{

		#region SoulOfGraphicsListコンストラクタ

		/// <summary>
		/// SoulOfGraphicsListの初期化を行います
		/// </summary>
		public SoulOfGraphicsList()
		{
		}

		/// <summary>
		/// SoulOfGraphicsListを構築します
		/// </summary>
		/// <param name="soul">生成時に格納するSoulOfGraphics</param>
		public SoulOfGraphicsList(SoulOfGraphics soul)
		{
			// A null soul gives an empty list.
			if (soul != null)
			{
				this.Add(soul);
			}
		}

		/// <summary>
		/// SoulOfGraphicsListを構築します
		/// </summary>
		/// <param name="list">SoulOfGraphicsを含んだ子ノードのリストから、それに対応するSoulOfGraphicsを抽出します</param>
		public SoulOfGraphicsList(GraphicsBaseList list)
		{
			foreach (IGraphicsBase target in list)
			{
				// Bodies without a soul are skipped, and each soul appears once, in the order of
				// its first body.
				if (target.Soul != null && !this.Contains(target.Soul))
				{
					this.Add(target.Soul);
				}
			}
		}

		/// <summary>
		/// SoulOfGraphicsListを構築します
		/// </summary>
		/// <param name="rootNode">SoulOfGraphicsを含んだ子ノードのリストから、それに対応するSoulOfGraphicsを抽出します</param>
		public SoulOfGraphicsList(IIncludeChildGraphics rootNode)
		{
			// Applies the same rules as the list constructor to the graphics that
			// GraphicsBaseList.Items returns for rootNode.
			GraphicsBaseList targetList = GraphicsBaseList.Items(rootNode);
			foreach (IGraphicsBase target in targetList)
			{
				if (target.Soul != null && !this.Contains(target.Soul))
				{
					this.Add(target.Soul);
				}
			}
		}


		#endregion

		#region SoulOfGraphicsListメソッド

		/// <summary>
		/// ソウルリストをIDで昇順にソートする
		/// </summary>
		public void SortByID()
		{
			this.Sort(delegate(SoulOfGraphics x, SoulOfGraphics y)
			{
				// Sorts ascending with string.CompareTo, which compares by the current culture.
				// List.Sort is not stable, so souls with equal IDs may swap places.
				return x.ID.CompareTo(y.ID);
			});

		}

		/// <summary>
		/// ソウルリストをタグで昇順にソートする
		/// </summary>
		public void SortByTag()
		{
			this.Sort(delegate(SoulOfGraphics x, SoulOfGraphics y)
			{
				// Uses the same ordering rules as SortByID, applied to Tag.
				return x.Tag.CompareTo(y.Tag);
			});
		}

		/// <summary>
		/// マーキングされている要素一覧を取得します
		/// </summary>
		/// <returns></returns>
		public SoulOfGraphicsList MarkedItems()
		{
			// Builds a new list in the current order. The souls themselves are shared, not copied.
			SoulOfGraphicsList retList = new SoulOfGraphicsList();
			
			foreach (SoulOfGraphics soul in this)
			{
				if (soul.Marked)
				{
					retList.Add(soul);
				}
			}

			return retList;
		}

		/// <summary>
		/// Soulが所有するbody一覧を取得します
		/// </summary>
		public GraphicsBaseList BodyList
		{
			get
			{
				// Gathers the bodies of all souls into one list, each body once in first-seen
				// order, even when two souls list the same body.
				GraphicsBaseList targetList = new GraphicsBaseList();
				foreach (SoulOfGraphics soul in this)
				{
					foreach (IGraphicsBase body in soul.BodyList)
					{
						if (!targetList.Contains(body))
						{
							targetList.Add(body);
						}
					}
				}
				return targetList;
			}
		}

		#endregion

	}
	#endregion

}
