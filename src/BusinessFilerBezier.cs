/*
 * Draws a Bezier line that carries a list of link targets (URLs, directories and files) and lets
 * the user click, hover, mark and unlink those targets on screen. DrawCustom rebuilds
 * _drawnLinkToList from the valid entries of _linkToList on every paint. It stores each entry's
 * drawn rectangle, and the mouse handlers later hit-test against those rectangles, so clicks and
 * hovers see the layout of the most recent paint. The context menu adds an edit dialog and a
 * full-path toggle, and ControlContextMenu resyncs that toggle's enabled and checked state. The
 * three settings persist through the serialization constructor and GetObjectData, which share the
 * same key names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace SoulLinkMap {

	#region " BusinessFilerBezier "
	
	/// <summary>
	/// ビジネスファイラで使用するベジエ線グラフィックの定義実装
	/// </summary>
	[Serializable()]
	public class BusinessFilerBezier : GraphicsBezier, IIncludeLinkToList {

		#region " クラス フィールド "
		/// <summary>
		/// Owns every link entry of the graphic, valid or not. It is serialized, and Assign copies
		/// its entries into another instance.
		/// </summary>
		protected LinkToList _linkToList;
		/// <summary>
		/// Controls both whether the link lists are painted and whether the mouse handlers and
		/// InActionArea consider them at all.
		/// </summary>
		protected bool _displayLinkedItems;
		/// <summary>
		/// When true, directory entries are drawn with their TargetPath; otherwise with their
		/// DisplayName.
		/// </summary>
		protected bool _displayLongDirectoryName;
		/// <summary>
		/// Per-paint mirror of the valid entries, holding each one's drawn rectangle and
		/// hover/selection flag. It is not written by GetObjectData and is refilled by DrawCustom.
		/// </summary>
		protected DrawnLinkToList _drawnLinkToList = new DrawnLinkToList();
		#endregion

		#region " コンストラクタ "

		/// <summary>
		/// 親を指定しないコンストラクタ
		/// </summary>
		/// <param name="p1">グラフィックの始点</param>
		/// <param name="p2">グラフィックの制御点１</param>
		/// <param name="p3">グラフィックの制御点２</param>
		/// <param name="p4">グラフィックの終点</param>
		/// <remarks>
		/// </remarks>
		public BusinessFilerBezier(System.Drawing.Point p1, System.Drawing.Point p2, System.Drawing.Point p3, System.Drawing.Point p4)
			: base(p1, p2, p3, p4) {

			// Both constructors set the same defaults: an empty list, with links shown and
			// directories shown in full path.
			_linkToList = new LinkToList();
			_displayLinkedItems = true;
			_displayLongDirectoryName = true;
		}

		/// <summary>
		/// 親を指定するコンストラクタ
		/// </summary>
		/// <param name="parent">IIncludeChildGraphicsを実装した親オブジェクト</param>
		/// <param name="p1">グラフィックの始点</param>
		/// <param name="p2">グラフィックの制御点１</param>
		/// <param name="p3">グラフィックの制御点２</param>
		/// <param name="p4">グラフィックの終点</param>
		/// <remarks>
		/// </remarks>
		public BusinessFilerBezier(IIncludeChildGraphics parent, System.Drawing.Point p1, System.Drawing.Point p2, System.Drawing.Point p3, System.Drawing.Point p4)
			: base(parent, p1, p2, p3, p4) {

			_linkToList = new LinkToList();
			_displayLinkedItems = true;
			_displayLongDirectoryName = true;
		}
		#endregion

		#region " コンテキストメニュー "

		/// <summary>
		/// Extends the base menu with an edit entry and a checkable full-path entry.
		/// </summary>
		protected override void CreateContextMenuStrip() {

			base.CreateContextMenuStrip();

			_contextMenu.Items.Add(new System.Windows.Forms.ToolStripSeparator() //
				{ Name = "Separator100", });

			// リンク先を編集する
			_contextMenu.Items.Add(new ToolStripMenuItem(
				"リンク先を編集する(&Q)", 
				null, 
				new EventHandler(this.OnEditLinkToList_Click), 
				"OnEditLinkToList"));

			ToolStripMenuItem menuItem;

			// フォルダをフルパスで表示する
			menuItem = new System.Windows.Forms.ToolStripMenuItem("フォルダをフルパス表示(&F)") //
				{ Name = "OnDisplayLongDirectoryName", CheckOnClick = true, Checked = this.DisplayLongDirectoryName, };
			// Setting DisplayLongDirectoryName repaints only when the value actually changes, so
			// echoing the current state is harmless.
			menuItem.CheckedChanged += //
				delegate(object sender, System.EventArgs e) {

					// The item is fetched by the Name given above, and ControlContextMenu uses the
					// same name, so both must stay in sync.
					ToolStripMenuItem menu = (ToolStripMenuItem)_contextMenu.Items["OnDisplayLongDirectoryName"];

					// フォルダをフルパスで表示するかどうか
					this.DisplayLongDirectoryName = menu.Checked;
				};
			_contextMenu.Items.Add(menuItem);
		}
		#endregion

		#region " マウスアクション処理 "
		
		/// <summary>
		/// 指定された座標がグラフィックの描画領域の内側(線上部分)にあるかどうかを調べます。
		/// </summary>
		/// <param name="iX">X座標</param>
		/// <param name="iY">Y座標</param>
		/// <returns>true=グラフィックの線上部分　/　false=それ以外</returns>
		/// <remarks>
		/// </remarks>
		public override bool InGraphic(int iX, int iY) {
		
			// 非表示のときは対象外
			if (!this.Visible) {
				// A hidden graphic never reports a hit, whatever the base geometry says.
				return false;
			}

			// 基底処理
			bool ret = base.InGraphic(iX, iY);

			// 基底処理で対象の場合は終わる
			if (ret) {
				// Only the line itself counts here; the link-list rectangles are considered solely
				// by InActionArea.
				return true;
			}

			// 基底処理で対象外の場合はここも対象外
			return false;
		}

		/// <summary>
		/// 指定された座標がグラフィックの描画領域の内側(全体領域)にあるかどうかを調べます。
		/// </summary>
		/// <param name="iX">X座標</param>
		/// <param name="iY">Y座標</param>
		/// <returns>true=グラフィックの全体領域　/　false=それ以外</returns>
		/// <remarks>
		/// </remarks>
		public override bool InActionArea(int iX, int iY) {
		
			// 基底処理
			bool ret = base.InActionArea(iX, iY);

			// 基底処理で対象でなかった場合
			if (!ret) {
				// リンク先の領域であるかどうか
				if (_displayLinkedItems) {
					// Hit-tests against rectangles stored by DrawCustom. For example, an entry
					// drawn at (100,50) with size 80×14 matches the point (120,55).
					if (_drawnLinkToList.Find(new System.Drawing.Point(iX, iY)) != null) {
						ret = true;
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// マウスカーソルの形状を編集します。
		/// </summary>
		/// <param name="pt">現在のマウスポイント</param>
		/// <remarks>
		/// </remarks>
		protected override void ChangeMouseCursor(System.Drawing.Point pt) {

			// 非表示のときは対象外
			if (!this.Visible) {
				return;
			}

			// ドラッグ中は対象外
			if (this.Dragged) {
				return;
			}

			// リンク先に入っている場合のマウスポインタ形状
			if (_displayLinkedItems) {
				// Hovering a drawn link entry shows a hand cursor and skips the base cursor logic
				// entirely.
				if (_drawnLinkToList.Find(pt) != null) {
					this.Cursor = System.Windows.Forms.Cursors.Hand;
					return;
				}
			}

			// 基底処理
			base.ChangeMouseCursor(pt);
		}
		
		/// <summary>
		/// マウスボタンが押下された場合の処理を実装します。
		/// </summary>
		/// <param name="e">マウスイベント引数</param>
		/// <remarks>
		/// </remarks>
		public override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {

			// 非表示のときは対象外
			if (!this.Visible) {
				return;
			}

			// Selection is cleared before the hit test so at most one entry stays selected. A
			// click outside every entry clears it and falls through to the base handler.
			if (_displayLinkedItems) {
				// いったん選択を解除
				_drawnLinkToList.ClearSelected();

				// 当該オブジェクトを選択
				DrawnAreaRectangle<LinkTo> selected = _drawnLinkToList.Find(new System.Drawing.Point(e.X, e.Y));
				if (selected != null) {
					// 当該オブジェクトを選択
					_drawnLinkToList.DoSelect(selected);
					// Repaints right away so the selected entry turns red before any action runs.
					this.Refresh();

					// 左クリック開始
					if (e.Button == System.Windows.Forms.MouseButtons.Left) {
						LinkTo linkTo = selected.Key;
						if (linkTo != null) {
							// A left click on an entry runs its TargetPath through ExecSettings.Do
							// and returns without the base handler, so the line is not selected or
							// dragged.
							BusinessCommonResource.ExecSettings.Do(linkTo.TargetPath);
							return;
						}
					}
					// 右クリック開始
					else if (e.Button == System.Windows.Forms.MouseButtons.Right) {

						// メニューを開く
						System.Windows.Forms.ContextMenuStrip contextMenu = new System.Windows.Forms.ContextMenuStrip();

						// A new menu is built on each right click. Its handlers capture
						// `selected`, so they act on the entry that was under the cursor at click
						// time.
						ToolStripMenuItem menuItem;
						menuItem = new System.Windows.Forms.ToolStripMenuItem("マーク(&K)") //
							{ CheckOnClick = true, Checked = selected.Key.Marked, };
						// Flips Marked on the entry; DrawCustom then draws or removes the mark
						// circle on the next paint.
						menuItem.Click += //
							delegate(object sender, System.EventArgs evt) {
								// マークの状態にする
								selected.Key.Marked = !selected.Key.Marked;
								this.Refresh();
							};
						contextMenu.Items.Add(menuItem);

						contextMenu.Items.Add(new System.Windows.Forms.ToolStripSeparator());

						menuItem = new System.Windows.Forms.ToolStripMenuItem("リンク解除(&D)");
						menuItem.Click += //
							delegate(object sender, System.EventArgs evt) {
								// リンク解除する
								_linkToList.Remove(selected.Key);
								// The entry is removed from the owning list first, and then Sync
								// drops it from the drawn list, so it cannot be hit-tested again
								// before the repaint.
								_drawnLinkToList.Sync(_linkToList.ValidList()); // 有効日付内のみを再設定
								this.Refresh();
							};
						contextMenu.Items.Add(menuItem);

						// Opens the menu at the screen position of the cursor.
						contextMenu.Show(System.Windows.Forms.Cursor.Position);
					}
					
					// Any button press on a link entry is consumed here, so the base OnMouseDown
					// never sees it.
					return;
				}
			}

			// 基本処理
			base.OnMouseDown(e);
		}

		/// <summary>
		/// マウスが移動した場合の処理を実装します。
		/// </summary>
		/// <param name="e">マウスイベント引数</param>
		/// <remarks>
		/// </remarks>
		public override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) {

			// 非表示のときは対象外
			if (!this.Visible) {
				return;
			}

			// ドラッグ中は対象外
			if (!this.Dragged) {
				// Starts false, so the `!isRefresh` block below is always entered.
				bool isRefresh = false;
				
				// リンク先
				if (!isRefresh) {
					if (_displayLinkedItems) {
						// [元々選択されていたもの]
						DrawnAreaRectangle<LinkTo> lastSelected = _drawnLinkToList.SelectedItem;

						// グラフィック配下のオブジェクトの選択を解除する
						_drawnLinkToList.ClearSelected();

						// 当該オブジェクトを選択
						DrawnAreaRectangle<LinkTo> selected = _drawnLinkToList.Find(new System.Drawing.Point(e.X, e.Y));
						if (selected != null) {
							// Sets the flag directly rather than through DoSelect, so hovering
							// marks the entry red without the click path.
							selected.Selected = true; // 当該オブジェクトを選択
						}

						// 対象箇所に入っている
						isRefresh = 
							(lastSelected != null && !lastSelected.Equals(selected)) // 前の選択から変わった
							|| (selected != null && !selected.Equals(lastSelected)); // 新規選択した
					}
				}
				
				// 再描画する
				if (isRefresh) {
					this.Refresh();
				}
			}
			
			// 基本処理
			base.OnMouseMove(e);
		}
		
		#endregion

		#region " 右クリックメニューアクション処理 "
		
		/// <summary>
		/// 「リンク先を編集する」が押下された場合の処理を実装します。
		/// </summary>
		private void OnEditLinkToList_Click(object sender, System.EventArgs e) {

			// Wraps this graphic in a one-element list, because the edit dialog works on a list of
			// graphics.
			BusinessFilerGraphicsBaseList bodyList = new BusinessFilerGraphicsBaseList( 
				new GraphicsBaseList() { this });
			using (GraphicsEditLinkToList form = new GraphicsEditLinkToList()) {
				form.BodyList = bodyList;
				// Modal; the using block disposes the form once it closes.
				form.ShowDialog();
			}
		}

		/// <summary>
		/// メニュー選択状態変化時の処理
		/// </summary>
		private void menuItem_CheckedChanged(object sender, System.EventArgs e) {
			// 表示非表示を切り替える
			this.DisplayLinkedItems = !this.DisplayLinkedItems;
		}

		/// <summary>
		/// コンテキストメニュー表示制御
		/// </summary>
		protected override void ControlContextMenu() {
			
			// 基底処理
			base.ControlContextMenu();

			System.Windows.Forms.ToolStripMenuItem menuItem;

			// フォルダをフルパスで表示する
			menuItem = (ToolStripMenuItem)_contextMenu.Items["OnDisplayLongDirectoryName"];
			// The full-path option is enabled only when DirectoryCount is above zero. Its checked
			// state is reset here because the menu was built once with the value at that time.
			menuItem.Enabled = _linkToList.DirectoryCount > 0;
			menuItem.Checked = this.DisplayLongDirectoryName;
		}
		
		#endregion

		#region " 描画処理 "
		
		// 任意の描画処理
		protected override void DrawCustom(System.Drawing.Graphics g) {
			
			// Runs on every paint, before the empty check, so the drawn list matches the currently
			// valid entries that the mouse handlers will hit-test.
			_drawnLinkToList.Sync(_linkToList.ValidList()); // 有効日付内のみを再設定

			// Checks the count of all entries. With none, it returns without touching
			// _beDrawnOnBoundsCustom.
			int count = _linkToList.Count;
			if (count.Equals(0)) {
				return;
			}

			// グラフィック描画境界点（座標）の過去最小値と過去最大値を記録する変数
			Rectangle unionBoundKeep = new Rectangle();
			// The first drawn rectangle seeds the union. Uniting with the empty Rectangle at (0,0)
			// would otherwise stretch the bounds to the origin.
			bool isFirstBoundsDraw = true;

			// 描画済み領域を取得
			Rectangle bounds = GraphicsUtil.GetBounds(new Rectangle[] {
				_beDrawnOnBoundsSoulCount,			// 魂一覧の件数を表示した矩形領域
				_beDrawnOnBoundsSoulMateCount,		// 素材一覧の件数を表示した矩形領域
				_beDrawnOnBoundsParentCount,		// 親の件数を表示した矩形領域
				_beDrawnOnBoundsChildCount,			// 子の件数を表示した矩形領域
				_beDrawnOnBoundsAttributes,			// 属性一覧を表示した矩形領域
				_beDrawnOnBoundsSoulMateLink,		// 素材のURLについての矩形領域
			});

			// 線制御点の末尾の点を取得
			System.Drawing.Point pos = ((System.Drawing.Point)_compositionPoints[_compositionPoints.Count - 1].XY);

			// 描画済み領域があればその下端に描画する
			if (!bounds.Equals(new Rectangle())) {
				// When the base has drawn info boxes, the lists start at their left edge, 2 px
				// below their union.
				pos = new System.Drawing.Point(bounds.Left, bounds.Bottom);
				pos.Offset(0, 2);
			}
			// 描画済み領域がない場合
			else {
				// Without base boxes, the lists start beside the last control point, moved right
				// by half the frame width plus 4. A width of 10 gives 9 px.
				pos.Offset(this.OutsideFrameWidth / 2 + 4, 0);
			}

			// 描画フォントの作成
			using (
				Font defaultFont = new Font("MS UI Gothic", (float)10),
				defaultFont1 = new Font("MS UI Gothic", 10f),
				underlineFont = new Font("MS UI Gothic", 10f, FontStyle.Underline),
				strikeoutFont = new Font("MS UI Gothic", 10f, FontStyle.Strikeout)) {

				// リンク先
				if (_displayLinkedItems) {
					LinkToList dispList;

					// リンク先urlがある場合
					dispList = _linkToList.ValidUrlList();
					// The URL header and list appear only if at least one valid URL exists. The
					// directory and file sections below follow the same pattern.
					if (dispList.Count > 0) {
						// [件数表示]
						bounds = GraphicsUtil.DrawString(g, pos, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0,
							"Url",	// 描画文字列
							defaultFont,
							System.Drawing.Color.SeaShell,
							System.Drawing.Color.DarkGreen);

						// 過去最大値を求める
						unionBoundKeep = (isFirstBoundsDraw ? bounds : Rectangle.Union(unionBoundKeep, bounds));
						// Each header and each entry widens the union that ends up in
						// _beDrawnOnBoundsCustom.
						isFirstBoundsDraw = false;

						// 次の描画位置 線間隔
						pos.Offset(0, bounds.Height + 2);


						// [リンク先URL一覧]
						pos.Offset(10, 0);

						foreach (LinkTo l in dispList) {

							// Relies on Sync having put every valid entry into the drawn list; the
							// returned item carries the selection flag and receives the bounds.
							var drawn = _drawnLinkToList.Find(l);
							// A selected URL is red and an unselected one blue. Dead links use
							// strikeout, which overrides the underline.
							var color = drawn.Selected ? System.Drawing.Color.Red : System.Drawing.Color.Blue;
							var font = underlineFont;
							if (l.IsDeadLink) {
								font = strikeoutFont;
							}
							
							// [橙色〇]
							var pos1 = pos;
							// A marked entry gets an 8×8 circle in MarkColor with a black outline,
							// 3 px down. Only pos1 shifts right by 10 (8+2), so pos keeps rows
							// aligned.
							if (drawn.Key.Marked) {
								// 橙色〇
								var ellipse = new Rectangle(new System.Drawing.Point(pos.X, pos.Y + 3), new System.Drawing.Size(8, 8));
								using(var p = new Pen(System.Drawing.Color.Black))
								using (var b = new SolidBrush(drawn.Key.MarkColor)) {
									g.FillEllipse(b, ellipse);
									g.DrawEllipse(p, ellipse);
								}

								// 次の描画位置
								pos1.Offset(ellipse.Width + 2, 0);
							}

							// 描画実行
							bounds = GraphicsUtil.DrawString(g, pos1, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0,
								l.DisplayName,	// 描画文字列
								font,
								System.Drawing.Color.White,
								color);

							// 矩形領域
							drawn.BeDrawnOnBounds = bounds;

							// 過去最大値を求める
							unionBoundKeep = (isFirstBoundsDraw ? bounds : Rectangle.Union(unionBoundKeep, bounds));
							isFirstBoundsDraw = false;

							// 次の描画位置 線間隔
							pos.Offset(0, bounds.Height + 4);		
						}

						// 字下げ解除
						pos.Offset(-10, 0);

						// UrlとDirの間を開ける
						pos.Offset(0, 2);
					}
				}

				// リンク先
				if (_displayLinkedItems) {
					LinkToList dispList;

					// リンク先directoryがある場合
					dispList = _linkToList.ValidDirectoryList();
					if (dispList.Count > 0) {
						// [件数表示]
						bounds = GraphicsUtil.DrawString(g, pos, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0,
							"Dir",	// 描画文字列
							defaultFont,
							System.Drawing.Color.SeaShell,
							System.Drawing.Color.OrangeRed);

						// 過去最大値を求める
						unionBoundKeep = (isFirstBoundsDraw ? bounds : Rectangle.Union(unionBoundKeep, bounds));
						isFirstBoundsDraw = false;

						// 次の描画位置 線間隔
						pos.Offset(0, bounds.Height + 2);


						// [リンク先Dir一覧]
						pos.Offset(10, 0);

						foreach (LinkTo l in dispList) {
							var drawn = _drawnLinkToList.Find(l);
							
							// リンクされていたもの
							string displayString = null;
							// フォルダをフルパスで表示するか
							if (_displayLongDirectoryName) {
								displayString = l.TargetPath; // フルパス
							}
							else {
								displayString = l.DisplayName; // ラベルもしくはフォルダ名
							}

							// Unlike URLs, an unselected directory is black in the plain font, and
							// a selected one is red and underlined.
							var color = drawn.Selected ? System.Drawing.Color.Red : System.Drawing.Color.Black;
							var font = drawn.Selected ? underlineFont : defaultFont1;
							if (l.IsDeadLink) {
								font = strikeoutFont;
							}
						
							// [橙色〇]
							var pos1 = pos;
							if (drawn.Key.Marked) {
								// 橙色〇
								var ellipse = new Rectangle(new System.Drawing.Point(pos.X, pos.Y + 3), new System.Drawing.Size(8, 8));
								using(var p = new Pen(System.Drawing.Color.Black))
								using (var b = new SolidBrush(drawn.Key.MarkColor)) {
									g.FillEllipse(b, ellipse);
									g.DrawEllipse(p, ellipse);
								}

								// 次の描画位置
								pos1.Offset(ellipse.Width + 2, 0);
							}

							// 描画実行
							bounds = GraphicsUtil.DrawString(g, pos1, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0,
								displayString,	// 描画文字列
								font,
								System.Drawing.Color.White,
								color);

							// 矩形領域
							drawn.BeDrawnOnBounds = bounds;

							// 過去最大値を求める
							unionBoundKeep = (isFirstBoundsDraw ? bounds : Rectangle.Union(unionBoundKeep, bounds));
							isFirstBoundsDraw = false;

							// 次の描画位置 線間隔
							pos.Offset(0, bounds.Height + 4);		
						}

						// 字下げ解除
						pos.Offset(-10, 0);

						// アイテムの間を開ける
						pos.Offset(0, 2);
					}
				}

				// リンク先
				if (_displayLinkedItems) {
					LinkToList dispList;

					// リンク先fileがある場合
					dispList = _linkToList.ValidFileList();
					if (dispList.Count > 0) {
						// [件数表示]
						bounds = GraphicsUtil.DrawString(g, pos, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0,
							"File",	// 描画文字列
							defaultFont,
							System.Drawing.Color.SeaShell,
							System.Drawing.Color.Navy);

						// 過去最大値を求める
						unionBoundKeep = (isFirstBoundsDraw ? bounds : Rectangle.Union(unionBoundKeep, bounds));
						isFirstBoundsDraw = false;

						// 次の描画位置 線間隔
						pos.Offset(0, bounds.Height + 2);


						// [リンク先File一覧]
						pos.Offset(10, 0);

						foreach (LinkTo l in dispList) {
							var drawn = _drawnLinkToList.Find(l);

							// Files use the same colour and font rules as directories, always with
							// DisplayName.
							var color = drawn.Selected ? System.Drawing.Color.Red : System.Drawing.Color.Black;
							var font = drawn.Selected ? underlineFont : defaultFont1;
							if (l.IsDeadLink) {
								font = strikeoutFont;
							}
						
							// [橙色〇]
							var pos1 = pos;
							if (drawn.Key.Marked) {
								// 橙色〇
								var ellipse = new Rectangle(new System.Drawing.Point(pos.X, pos.Y + 3), new System.Drawing.Size(8, 8));
								using(var p = new Pen(System.Drawing.Color.Black))
								using (var b = new SolidBrush(drawn.Key.MarkColor)) {
									g.FillEllipse(b, ellipse);
									g.DrawEllipse(p, ellipse);
								}

								// 次の描画位置
								pos1.Offset(ellipse.Width + 2, 0);
							}

							// 描画実行
							bounds = GraphicsUtil.DrawString(g, pos1, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0,
								l.DisplayName,	// 描画文字列
								font,
								System.Drawing.Color.White,
								color);

							// 矩形領域
							drawn.BeDrawnOnBounds = bounds;

							// 過去最大値を求める
							unionBoundKeep = (isFirstBoundsDraw ? bounds : Rectangle.Union(unionBoundKeep, bounds));
							// After this last section the union of every drawn rectangle becomes
							// _beDrawnOnBoundsCustom. If nothing was drawn, it stays the empty
							// rectangle.
							isFirstBoundsDraw = false;

							// 次の描画位置 線間隔
							pos.Offset(0, bounds.Height + 4);
						}

						// 字下げ解除
						pos.Offset(-10, 0);
						
						// アイテムの間を開ける
						pos.Offset(0, 2);
					}
				}

				// 最大の最小値と最大値を持つ長方形の領域を取得
				_beDrawnOnBoundsCustom = unionBoundKeep;
			}
		}
		#endregion

		
		#region " メンバ関数 "

		/// <summary>
		/// 配置情報をコピーします。
		/// </summary>
		/// <param name="target">対象</param>
		public void Assign(BusinessFilerBezier target) {

			// Copies the base data first, then replaces the target's entries with this graphic's
			// entries and copies both flags. The drawn list is not copied; the target rebuilds it
			// on its next paint.
			base.Assign(target);
		
			// 対象をクリアする
			target._linkToList.Clear();
			target._linkToList.AddRange(_linkToList);
			
			// リンク先を表示するか
			target._displayLinkedItems = _displayLinkedItems;
			// フォルダをフルパスで表示するか
			target._displayLongDirectoryName = _displayLongDirectoryName;
		}
		
		/// <summary>
		/// 同一の配置情報を持つ自分のコピーを返します。
		/// </summary>
		/// <returns>コピー</returns>
		public override object Clone() {

			// [コピー作成]
			BusinessFilerBezier copyTarget = new BusinessFilerBezier(new System.Drawing.Point(0, 0), new System.Drawing.Point(0, 0), new System.Drawing.Point(0, 0), new System.Drawing.Point(0, 0));
			// The zero points given to the constructor are only placeholders for construction.
			// Everything else comes from Assign.
			this.Assign(copyTarget);

			return copyTarget;
		}
		#endregion

		#region " プロパティ "
		/// <summary>
		/// リンク先の一覧を取得します。
		/// </summary>
		[Browsable(true)]
		[Category("リンク先")]
		[ReadOnly(false)]
		[Description("リンク先のアイテム一覧です")]
		public LinkToList LinkedItems {
			get { 
				return _linkToList;
			}
		}

		/// <summary>
		/// リンク先のパスを表示するかどうかを取得または設定します。
		/// </summary>
		[Browsable(true)]
		[Category("リンク先")]
		[ReadOnly(false)]
		[Description("リンク先のパスを表示するかどうかを設定します")]
		[DefaultValue(true)]
		public bool DisplayLinkedItems {
			get { 
				return _displayLinkedItems;
			}
			set { 
				// The setter repaints only on a real change, so assigning the same value costs
				// nothing.
				if (!value.Equals(_displayLinkedItems)) {
					_displayLinkedItems = value;
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// フォルダをフルパスで表示するかどうかを取得または設定します。
		/// </summary>
		[Browsable(true)]
		[Category("リンク先")]
		[ReadOnly(false)]
		[Description("リンク先をフルパスで表示するかどうかを設定します")]
		[DefaultValue(true)]
		public bool DisplayLongDirectoryName {
			get { 
				return _displayLongDirectoryName;
			}
			set { 
				if (!value.Equals(_displayLongDirectoryName)) {
					_displayLongDirectoryName = value;
					this.Refresh();
				}
			}
		}
		#endregion
		
		#region " シリアル化用の処理 "
		
		/// <summary>
		/// 逆シリアル化のコンストラクタ (実質的に private)
		/// </summary>
		public BusinessFilerBezier() {}
		
		/// <summary>
		/// 逆シリアル化コンストラクタ (実質的に privateですが、派生クラスから呼ばれるときのためprotected)
		/// </summary>
		protected BusinessFilerBezier(SerializationInfo info, StreamingContext context) : base (info, context)	{

			// The key names must match those written in GetObjectData. The drawn list is not
			// restored here and is rebuilt by DrawCustom.
			_linkToList = (LinkToList)info.GetValue("_linkToList", typeof(LinkToList));
			_displayLinkedItems = (bool)info.GetValue("_displayLinkedItems", typeof(bool));
			_displayLongDirectoryName = (bool)info.GetValue("_displayLongDirectoryName", typeof(bool));
		}

		/// <summary>
		/// シリアル化のコーディング
		/// </summary>
		/// <param name="info">情報</param>
		/// <param name="context">コンテキスト</param>
		/// <remarks>
		/// </remarks>
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {

			// 基本処理
			base.GetObjectData(info, context);

			// The base data is written first, and then the three settings under the keys read by
			// the serialization constructor.
			info.AddValue("_linkToList", _linkToList);
			info.AddValue("_displayLinkedItems", _displayLinkedItems);
			info.AddValue("_displayLongDirectoryName", _displayLongDirectoryName);

		}
		#endregion

	}
	#endregion

}
