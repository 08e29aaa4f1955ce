/*
 * Keeps the table of user actions, each with a key combination and an optional mouse gesture, and
 * turns a key press or gesture into the action bound to it. The constructor fills the table with
 * built-in defaults. ApplyUserSettings, called by Load, merges a saved table over those defaults
 * and unbinds any default whose keys a saved entry now uses. Every lookup goes by
 * BusinessShortcutKeyType; the number stored with an entry is never used to find it.
 * BusinessShortcutKey is one row, and its Assign and Clone copy every value except that number.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.IO;
using MILELOR.Util.Mouse;

namespace SoulLinkMap
{
	/// <summary>
	/// KeyCodeList
	/// </summary>
	public class KeyValuePairOfKeyCodeList : List<KeyValuePair<string, Keys>>
	{
		/// <summary>
		/// constractor
		/// </summary>
		public KeyValuePairOfKeyCodeList()
		{
			// Pairs each Keys value with its ToString name, in the order Enum.GetValues returns
			// them, which is ascending by value.
			foreach (Keys val in Enum.GetValues(typeof(Keys)))
			{
				this.Add(new KeyValuePair<string, Keys>(val.ToString(), val));
			}
		}
	}

	/// <summary>
	/// BusinessShortcutKeySettings
	/// </summary>
	[Serializable()]
	public class BusinessShortcutKeySettings : List<BusinessShortcutKey>
	{
		/// <summary>
		/// constractor
		/// </summary>
		public BusinessShortcutKeySettings()
		{
			// Every new instance starts with the full default table, including the one Clone
			// builds before copying values into it.
			this.Fill();
		}

		/// <summary>
		/// FindByShortcutKeyType
		/// </summary>
		/// <param name="shortcutKeyType">shortcutKeyType</param>
		/// <returns>対象のショートカットキー設定</returns>
		public BusinessShortcutKey FindByShortcutKeyType(BusinessShortcutKeyType shortcutKeyType)
		{
			// List.Find returns the first entry with this type, or null when there is none, so
			// every caller here checks for null.
			return this.Find(delegate(BusinessShortcutKey target)
			{
				return target.ShortcutKeyType.Equals(shortcutKeyType);
			});
		}

		/// <summary>
		/// FindByKeyEventArgs
		/// </summary>
		/// <param name="keyEvent">KeyEventArgs</param>
		/// <returns>対象のショートカットキータイプ（存在しない場合はBusinessShortcutKeyType.NONEを返却）</returns>
		public BusinessShortcutKeyType FindByKeyEventArgs(KeyEventArgs keyEvent)
		{
			// A key event with no key code never names an action, so it returns NONE without
			// scanning.
			if (keyEvent.KeyCode == Keys.None)
			{
				return BusinessShortcutKeyType.NONE;
			}

			BusinessShortcutKeyType retShortcutKeyType = BusinessShortcutKeyType.NONE;

			// Walks the action types in Enum.GetValues order and looks each one up, so the search
			// costs one list scan per enum value.
			foreach (BusinessShortcutKeyType bskt in Enum.GetValues(typeof(BusinessShortcutKeyType)))
			{
				BusinessShortcutKey shortcutKey = FindByShortcutKeyType(bskt);

				// Unbound entries, whose KeyCode is None, can never match a key event.
				if (shortcutKey != null && shortcutKey.KeyCode != Keys.None)
				{
					if (keyEvent.KeyCode.Equals(shortcutKey.KeyCode))
					{
						// All three modifiers must match exactly. Ctrl+Shift+V finds GRAPHICS_MOVE
						// and not GRAPHICS_PASTE, because paste's Shift is false.
						if (keyEvent.Control.Equals(shortcutKey.Ctrl))
						{
							if (keyEvent.Shift.Equals(shortcutKey.Shift))
							{
								if (keyEvent.Alt.Equals(shortcutKey.Alt))
								{
									retShortcutKeyType = bskt;
									// When two entries share a combination, the action that comes
									// first in enum order wins.
									break;
								}
							}
						}
					}
				}
			}

			return retShortcutKeyType;
		}

		/// <summary>
		/// FindByMouseGesture
		/// </summary>
		/// <param name="gesture">gesture</param>
		/// <returns>対象のショートカットキータイプ（存在しない場合はBusinessShortcutKeyType.NONEを返却）</returns>
		public BusinessShortcutKeyType FindByMouseGesture(MouseGesture gesture)
		{
			// An empty gesture returns NONE at once rather than matching entries that have no
			// gesture.
			if (gesture.Value.Count.Equals(0))
			{
				return BusinessShortcutKeyType.NONE;
			}

			BusinessShortcutKeyType retShortcutKeyType = BusinessShortcutKeyType.NONE;

			foreach (BusinessShortcutKeyType bskt in Enum.GetValues(typeof(BusinessShortcutKeyType)))
			{
				BusinessShortcutKey shortcutKey = FindByShortcutKeyType(bskt);

				// Entries with an empty gesture list are skipped. In the defaults only four
				// actions have gestures: Top, Left, Right, and Top then Bottom.
				if (shortcutKey != null && shortcutKey.GestureDirectionList.Count > 0)
				{
					// Matching relies on GestureDirectionList.Equals, compared against the whole
					// gesture value.
					if (shortcutKey.GestureDirectionList.Equals(gesture.Value))
					{
						retShortcutKeyType = bskt;
						break;
					}
				}
			}

			return retShortcutKeyType;
		}

		/// <summary>
		/// Exists
		/// </summary>
		/// <param name="keyCode">keyCode</param>
		/// <param name="ctrl">ctrl</param>
		/// <param name="shift">shift</param>
		/// <param name="alt">alt</param>
		/// <returns>true(存在する) false(存在しない)</returns>
		public bool Exists(Keys keyCode, bool ctrl, bool shift, bool alt)
		{
			// Keys.None counts as never taken, so unbound entries never clash with one another.
			if (keyCode == Keys.None)
			{
				return false;
			}

			// Applies the same exact key-and-modifier test as FindByKeyEventArgs, but only reports
			// whether any entry matches.
			foreach (BusinessShortcutKeyType bskt in Enum.GetValues(typeof(BusinessShortcutKeyType)))
			{
				BusinessShortcutKey shortcutKey = FindByShortcutKeyType(bskt);

				if (shortcutKey != null && shortcutKey.KeyCode != Keys.None)
				{
					if (keyCode.Equals(shortcutKey.KeyCode))
					{
						if (ctrl.Equals(shortcutKey.Ctrl))
						{
							if (shift.Equals(shortcutKey.Shift))
							{
								if (alt.Equals(shortcutKey.Alt))
								{
									return true;
								}
							}
						}
					}
				}
			}

			return false;
		}


		/// <summary>
		/// Fill
		/// </summary>
		public void Fill()
		{
			// Clearing first means calling Fill again puts every binding back to the defaults and
			// drops any extra entries.
			this.Clear();

			// general 00000～00099 ※No.
			this.Add(new BusinessShortcutKey(0, BusinessShortcutKeyType.GO_ROOTNODE, "ルートノードへ移動",
				Keys.Back, false, true, false));
			// Each key plus its modifier set is a separate binding. Back alone moves to the parent
			// node, while Shift+Back (the shift argument is true above) goes to the root.
			this.Add(new BusinessShortcutKey(1, BusinessShortcutKeyType.GO_PARENTNODE, "親ノードへ移動",
				Keys.Back, false, false, false, new GestureDirectionList(Direction.Top)));
			this.Add(new BusinessShortcutKey(2, BusinessShortcutKeyType.GO_CHILDNODE, "子ノードへ移動",
				Keys.Enter, false, false, false));

			// Constructor arguments run key, Ctrl, Shift, Alt, so this is Alt+Left; the
			// eight-argument form also binds a gesture.
			this.Add(new BusinessShortcutKey(3, BusinessShortcutKeyType.HISTORY_BACK, "履歴を戻る",
				Keys.Left, false, false, true, new GestureDirectionList(Direction.Left)));
			this.Add(new BusinessShortcutKey(4, BusinessShortcutKeyType.HISTORY_GO, "履歴を進む",
				Keys.Right, false, false, true, new GestureDirectionList(Direction.Right)));

			this.Add(new BusinessShortcutKey(5, BusinessShortcutKeyType.BEFORE_BOOKMARK, "前のブックマークへ",
				Keys.B, false, false, false));
			this.Add(new BusinessShortcutKey(6, BusinessShortcutKeyType.NEXT_BOOKMARK, "次のブックマークへ",
				Keys.N, false, false, false));

			this.Add(new BusinessShortcutKey(7, BusinessShortcutKeyType.BEFORE_TWINSOUL, "前の同Soulアイテムへ",
				Keys.T, false, false, false));
			this.Add(new BusinessShortcutKey(8, BusinessShortcutKeyType.NEXT_TWINSOUL, "次の同Soulアイテムへ",
				Keys.U, false, false, false));

			// graphics 00021～00099 ※No.
			this.Add(new BusinessShortcutKey(21, BusinessShortcutKeyType.GRAPHICS_SET_BOOKMARK, "選択図形をブックマークリストに追加",
				Keys.K, true, false, false));
			this.Add(new BusinessShortcutKey(22, BusinessShortcutKeyType.GRAPHICS_CONNECT_LINE, "選択図形間に線を引く",
				Keys.L, true, false, false));
			this.Add(new BusinessShortcutKey(23, BusinessShortcutKeyType.GRAPHICS_DELETE, "選択図形を削除する",
				Keys.Delete, false, false, false));
			this.Add(new BusinessShortcutKey(24, BusinessShortcutKeyType.GRAPHICS_COPY, "選択図形をコピーする",
				Keys.C, true, false, false));
			// Keys.None leaves this action with no default key; only user settings can bind it.
			this.Add(new BusinessShortcutKey(29, BusinessShortcutKeyType.GRAPHICS_COPY_ADD, "選択図形をコピー(追加)する",
				Keys.None, false, false, false));
			this.Add(new BusinessShortcutKey(25, BusinessShortcutKeyType.GRAPHICS_PASTE, "選択図形を貼り付ける",
				Keys.V, true, false, false));
			this.Add(new BusinessShortcutKey(26, BusinessShortcutKeyType.GRAPHICS_MOVE, "選択図形を移動する",
				Keys.V, true, true, false));
			this.Add(new BusinessShortcutKey(27, BusinessShortcutKeyType.GRAPHICS_SELECT_CURRENTNODEITEMS, "アイテムを一括選択する",
				Keys.A, true, false, false));
			this.Add(new BusinessShortcutKey(28, BusinessShortcutKeyType.GRAPHICS_SELECTOFF_CURRENTNODEITEMS, "アイテムの選択を一括解除する",
				Keys.Z, true, false, false));

			this.Add(new BusinessShortcutKey(30, BusinessShortcutKeyType.GRAPHICS_ADD_SOULMATE, "SoulMateを追加する",
				Keys.None, false, false, false));
			this.Add(new BusinessShortcutKey(31, BusinessShortcutKeyType.GRAPHICS_EDIT_SOULMATE, "SoulMateを編集する",
				Keys.Y, true, false, false));

			this.Add(new BusinessShortcutKey(35, BusinessShortcutKeyType.GRAPHICS_BODYLIST, "Body一覧を表示する",
				Keys.B, true, false, false));

			this.Add(new BusinessShortcutKey(41, BusinessShortcutKeyType.GRAPHICS_EDIT_ID, "IDを編集する",
				Keys.I, true, false, false));
			this.Add(new BusinessShortcutKey(42, BusinessShortcutKeyType.GRAPHICS_EDIT_TAG, "タグを編集する",
				Keys.T, true, false, false));
			this.Add(new BusinessShortcutKey(43, BusinessShortcutKeyType.GRAPHICS_EDIT_MESSAGE, "メッセージを編集する",
				Keys.M, true, false, false));
			this.Add(new BusinessShortcutKey(44, BusinessShortcutKeyType.GRAPHICS_EDIT_ATTRIBUTE, "属性を編集する",
				Keys.W, true, false, false));

			// search, tag, definition 00050～00099 ※No.
			this.Add(new BusinessShortcutKey(50, BusinessShortcutKeyType.DO_KEYWORD_SEARCH, "キーワード検索を行う",
				Keys.F, true, false, false));
			this.Add(new BusinessShortcutKey(51, BusinessShortcutKeyType.DO_TAG_SEARCH, "タグ検索を行う",
				Keys.G, true, false, false));

			// view 00080～00199 ※No.
			this.Add(new BusinessShortcutKey(80, BusinessShortcutKeyType.CHANGE_OVERLOOK_VIEW_BODY, "俯瞰Viewに切り替える(Body)",
				Keys.H, true, false, false));
			this.Add(new BusinessShortcutKey(81, BusinessShortcutKeyType.CHANGE_OVERLOOK_VIEW_SOUL, "俯瞰Viewに切り替える(Soul)",
				Keys.S, true, false, false));
			this.Add(new BusinessShortcutKey(82, BusinessShortcutKeyType.CHANGE_NORMAL_VIEW, "通常Viewに切り替える",
				Keys.R, true, false, false));

			// Alt+Up and Shift+Up are both bound, to different actions, and differ only in their
			// modifier flags.
			this.Add(new BusinessShortcutKey(82, BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DEPTH_INCREMENT, "俯瞰View展開ノード数を増やす",
				Keys.Up, false, false, true));
			this.Add(new BusinessShortcutKey(83, BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DEPTH_DECREMENT, "俯瞰View展開ノード数を減らす",
				Keys.Down, false, false, true));

			this.Add(new BusinessShortcutKey(86, BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_LEFT_TO_RIGHT, "俯瞰Viewアイテム展開方向 →",
				Keys.Right, false, true, false));
			this.Add(new BusinessShortcutKey(87, BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_RIGHT_TO_LEFT, "俯瞰Viewアイテム展開方向 ←",
				Keys.Left, false, true, false));
			this.Add(new BusinessShortcutKey(88, BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_TOP_TO_BOTTOM, "俯瞰Viewアイテム展開方向 ↓",
				Keys.Down, false, true, false));
			this.Add(new BusinessShortcutKey(89, BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_BOTTOM_TO_TOP, "俯瞰Viewアイテム展開方向 ↑",
				Keys.Up, false, true, false));

			this.Add(new BusinessShortcutKey(91, BusinessShortcutKeyType.GRAPHICS_CREATE_RECTANGLE, "四角形を生成する",
				Keys.U, true, false, false));
			this.Add(new BusinessShortcutKey(92, BusinessShortcutKeyType.GRAPHICS_CREATE_ELLIPSE, "楕円を生成する",
				Keys.None, false, false, false));
			this.Add(new BusinessShortcutKey(93, BusinessShortcutKeyType.GRAPHICS_CREATE_LINE, "線を生成する",
				Keys.None, false, false, false));
			this.Add(new BusinessShortcutKey(94, BusinessShortcutKeyType.GRAPHICS_CREATE_POLYGON, "多角形を生成する",
				Keys.None, false, false, false));
			this.Add(new BusinessShortcutKey(95, BusinessShortcutKeyType.GRAPHICS_CREATE_BEZIER, "ペジエスプラインを生成する",
				Keys.None, false, false, false));
			this.Add(new BusinessShortcutKey(96, BusinessShortcutKeyType.GRAPHICS_CREATE_CURVE, "カーディナルスプラインを生成する",
				Keys.None, false, false, false));
			this.Add(new BusinessShortcutKey(97, BusinessShortcutKeyType.GRAPHICS_CREATE_CLOSEDCURVE, "閉じたカーディナルスプラインを生成する",
				Keys.None, false, false, false));

			// This gesture is a sequence of two directions, Top then Bottom.
			this.Add(new BusinessShortcutKey(201, BusinessShortcutKeyType.OV_DO_REFRESH_OVERLOOKITEMPOSITION, "再描画(※俯瞰図View)",
				Keys.F5, false, false, false, new GestureDirectionList(Direction.Top, Direction.Bottom)));

			// palette 00300～00399 ※No.
			this.Add(new BusinessShortcutKey(300, BusinessShortcutKeyType.INITIALIZE_PALETTE, "パレット位置を初期化",
				Keys.None, false, false, false));

			// other 00900～00999 ※No.
			this.Add(new BusinessShortcutKey(900, BusinessShortcutKeyType.DO_SWITCH_WINDOW, "キャンバスを切り替える(システムデフォルトはCtrl+Tab)",
				Keys.None, false, false, false));
		}

		/// <summary>
		/// ApplyUserSettings
		/// </summary>
		/// <param name="userSettings">ユーザー更新ショートカットキー</param>
		public void ApplyUserSettings(BusinessShortcutKeySettings userSettings)
		{
			// Copies each saved entry into the default entry of the same type, overwriting its
			// name, key, modifiers and gesture but keeping its number. Saved entries whose type
			// has no default are not added.
			foreach (BusinessShortcutKey target in userSettings)
			{
				BusinessShortcutKey shortcutKey = this.FindByShortcutKeyType(target.ShortcutKeyType);
				if (shortcutKey != null)
				{
					// Assign copies from the object it is called on, so the saved entry here
					// overwrites the default entry.
					target.Assign(shortcutKey);
				}
			}

			// 新設定で指定するにあたり既存のキーがある場合は、null設定 ※ShortcutKeyTypeのみの指定なので、ここで除外対象とする。
			foreach (BusinessShortcutKey defaultShortcutKey in this)
			{
				// Only defaults that the saved settings don't mention can clash. For example, if a
				// user moves GRAPHICS_COPY to Ctrl+U and has no entry for
				// GRAPHICS_CREATE_RECTANGLE, the rectangle's default Ctrl+U is removed.
				BusinessShortcutKey userShortcutKey = userSettings.FindByShortcutKeyType(defaultShortcutKey.ShortcutKeyType);
				if (userShortcutKey == null && userSettings.Exists(defaultShortcutKey.KeyCode, defaultShortcutKey.Ctrl, defaultShortcutKey.Shift, defaultShortcutKey.Alt))
				{
					// Only the key binding is cleared; the entry's gesture stays.
					defaultShortcutKey.KeyCode = Keys.None;
					defaultShortcutKey.Ctrl = false;
					defaultShortcutKey.Shift = false;
					defaultShortcutKey.Alt = false;
				}
			}
		}

		/// <summary>
		/// Assign　※より下位のオブジェクトに情報を複製
		/// </summary>
		/// <param name="target">複製先</param>
		public virtual void Assign(BusinessShortcutKeySettings target)
		{
			// target内の設定値でショートカットキーの設定値を上書きする
			foreach (BusinessShortcutKey sourceData in this)
			{
				// Copies each entry of this list into the target entry of the same type. Target
				// entries this list doesn't have are left unchanged.
				BusinessShortcutKey targetData = target.FindByShortcutKeyType(sourceData.ShortcutKeyType);
				if (targetData == null)
				{
					// A type missing from the target gets a clone, and a clone's number is 0
					// because BusinessShortcutKey.Assign doesn't copy it.
					target.Add((BusinessShortcutKey)sourceData.Clone());
				}
				else
				{
					sourceData.Assign(targetData);
				}
			}

		}

		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>複製したオブジェクト</returns>
		public virtual object Clone()
		{
			// The new list already holds the defaults, so Assign overwrites the matching entries
			// and appends any types beyond them.
			BusinessShortcutKeySettings bskss = new BusinessShortcutKeySettings();
			this.Assign(bskss);
			return bskss;
		}

		/// <summary>
		/// Save
		/// ※ファイルに保存.
		/// </summary>
		/// <param name="filename">filename</param>
		public void Save(string filename)
		{
			SoapFormatter sf = new SoapFormatter();

			// FileMode.Create replaces any existing file, and errors from opening or serializing
			// reach the caller.
			using (FileStream fs = new FileStream(filename, FileMode.Create))
			{
				sf.Serialize(fs, this);
			}
		}

		/// <summary>
		/// Load
		/// ※ファイルから読み込み.
		/// </summary>
		/// <param name="filename">filename</param>
		public void Load(string filename)
		{
			// With no file, the current bindings stay as they are.
			if (File.Exists(filename))
			{
				SoapFormatter sf = new SoapFormatter();

				// Errors opening the file happen outside the try and reach the caller; errors
				// reading its content do not.
				using (FileStream fs = new FileStream(filename, FileMode.Open))
				{
					try
					{
						BusinessShortcutKeySettings wkSrcObject = (BusinessShortcutKeySettings)sf.Deserialize(fs);
						// The loaded list is merged through ApplyUserSettings rather than
						// replacing this one, so defaults absent from the file remain.
						this.ApplyUserSettings(wkSrcObject);
					}
					catch (Exception)
					{
					}
				}
			}
		}

	}

	/// <summary>
	/// BusinessShortcutKey　※ショートカットキー設定値
	/// </summary>
	[Serializable()]
	public class BusinessShortcutKey : ICloneable
	{
		/// <summary>
		/// Display number; it is set at construction and through No, but Assign and Clone don't
		/// carry it.
		/// </summary>
		protected int _no;
		/// <summary>
		/// Identifies the entry for every lookup; after construction only Assign can change it.
		/// </summary>
		protected BusinessShortcutKeyType _shortcutKeyType;
		protected string _shortcutName;
		/// <summary>
		/// Keys.None means the action has no key binding; the three flags below must all match
		/// exactly for a key event to select it.
		/// </summary>
		protected Keys _keyCode;
		protected bool _ctrl;
		protected bool _shift;
		protected bool _alt;

		/// <summary>
		/// An empty list means no gesture; FindByMouseGesture skips such entries.
		/// </summary>
		protected GestureDirectionList _gestureDirectionList;

		/// <summary>
		/// constractor
		/// </summary>
		public BusinessShortcutKey()
		{
			_no = 0;
			_shortcutKeyType = BusinessShortcutKeyType.NONE;
			_shortcutName = null;
			_keyCode = Keys.None;
			_ctrl = false;
			_shift = false;
			_alt = false;
			// A default entry has no action type, no key and an empty gesture list.
			_gestureDirectionList = new GestureDirectionList();
		}

		/// <summary>
		/// constractor
		/// </summary>
		/// <param name="no">no</param>
		/// <param name="shortcutKeyType">shortcutKeyType</param>
		/// <param name="shortcutName">shortcutName</param>
		/// <param name="keyCode">keyCode</param>
		/// <param name="ctrl">ctrl</param>
		/// <param name="shift">shift</param>
		/// <param name="alt">alt</param>
		public BusinessShortcutKey(int no, BusinessShortcutKeyType shortcutKeyType, string shortcutName, Keys keyCode, bool ctrl, bool shift, bool alt)
		{
			_no = no;
			_shortcutKeyType = shortcutKeyType;
			_shortcutName = shortcutName;
			_keyCode = keyCode;
			_ctrl = ctrl;
			_shift = shift;
			_alt = alt;
			// The seven-argument form gives an empty gesture list, so the action can only be
			// reached by key.
			_gestureDirectionList = new GestureDirectionList();
		}

		/// <summary>
		/// constractor
		/// </summary>
		/// <param name="no">no</param>
		/// <param name="shortcutKeyType">shortcutKeyType</param>
		/// <param name="shortcutName">shortcutName</param>
		/// <param name="keyCode">keyCode</param>
		/// <param name="ctrl">ctrl</param>
		/// <param name="shift">shift</param>
		/// <param name="alt">alt</param>
		/// <param name="gestureDirectionList">gestureDirectionList</param>
		public BusinessShortcutKey(int no, BusinessShortcutKeyType shortcutKeyType, string shortcutName, Keys keyCode, bool ctrl, bool shift, bool alt, GestureDirectionList gestureDirectionList)
		{
			_no = no;
			_shortcutKeyType = shortcutKeyType;
			_shortcutName = shortcutName;
			_keyCode = keyCode;
			_ctrl = ctrl;
			_shift = shift;
			_alt = alt;
			// The passed list object is stored as is.
			_gestureDirectionList = gestureDirectionList;
		}


		/// <summary>
		/// No
		/// </summary>
		public int No
		{
			get { return _no; }
			set { _no = value; }
		}

		/// <summary>
		/// ShortcutKeyType
		/// </summary>
		public BusinessShortcutKeyType ShortcutKeyType
		{
			get { return _shortcutKeyType; }
		}

		/// <summary>
		/// ShortcutName
		/// </summary>
		public string ShortcutName
		{
			get { return _shortcutName; }
			set { _shortcutName = value; }
		}

		/// <summary>
		/// KeyCode
		/// </summary>
		public Keys KeyCode
		{
			get { return _keyCode; }
			set { _keyCode = value; }
		}

		/// <summary>
		/// Ctrl
		/// </summary>
		public bool Ctrl
		{
			get { return _ctrl; }
			set { _ctrl = value; }
		}

		/// <summary>
		/// Shift
		/// </summary>
		public bool Shift
		{
			get { return _shift; }
			set { _shift = value; }
		}

		/// <summary>
		/// Alt
		/// </summary>
		public bool Alt
		{
			get { return _alt; }
			set { _alt = value; }
		}

		/// <summary>
		/// GestureDirectionList
		/// </summary>
		public GestureDirectionList GestureDirectionList
		{
			get { return _gestureDirectionList; }
			set { _gestureDirectionList = value; }
		}

		/// <summary>
		/// GestureString (Read Only)
		/// </summary>
		public string GestureString
		{
			// Depends on GestureDirectionList.ToString, and reads the list on every call.
			get { return _gestureDirectionList.ToString(); }
		}


		/// <summary>
		/// Assign　※より下位のオブジェクトに情報を複製
		/// </summary>
		/// <param name="target">複製先</param>
		public virtual void Assign(BusinessShortcutKey target)
		{
			// Writes the target's fields directly, which is the only path in this code that
			// changes ShortcutKeyType after construction.
			target._shortcutKeyType = this._shortcutKeyType;
			target._shortcutName = this._shortcutName;
			target._keyCode = this._keyCode;
			target._ctrl = this._ctrl;
			target._shift = this._shift;
			target._alt = this._alt;
			// Passes the target's existing list to GestureDirectionList.Assign instead of
			// replacing the target's reference.
			this._gestureDirectionList.Assign(target._gestureDirectionList);
		}

		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>複製したオブジェクト</returns>
		public virtual object Clone()
		{
			// The copy comes from the parameterless constructor and keeps its No of 0, since
			// Assign skips the number.
			BusinessShortcutKey bsk = new BusinessShortcutKey();
			this.Assign(bsk);
			return bsk;
		}
	}

}
