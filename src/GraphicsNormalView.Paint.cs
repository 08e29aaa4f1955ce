/*
 * Handles this view's item menu events and draws its canvas. Body-list, dive and new-window
 * handlers build item lists from the sender's Soul and open new views through BusinessController,
 * copying this view's display settings into each one. Scroll bar changes set _nowInScrollAction
 * and invalidate pctScreen. pctScreen_Paint then either overlays the cached _bmp (during range
 * selection or node dragging) or rebuilds _bmp: background, caption, grid, child items, selection
 * frame and the Soul overlook overlay. Only the rebuilding path refreshes the scroll bar ranges
 * through SetValueOfScrollBar, and it skips that step when the flag shows the paint came from
 * scrolling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime;
using System.Reflection;
using System.Configuration;

namespace SoulLinkMap
{
	public partial class GraphicsNormalView : BusinessFormBase, ISoulLinkMapView
	{
		#region "BodyList操作"

		/// <summary>
		/// Body一覧を表示を開く前の処理
		/// </summary>
		/// <param name="sender">リクエスト項目</param>
		private void graphics_OnBodyList(IGraphicsBase sender, System.EventArgs e)
		{
			// Copies the Soul's bodies into a new list so that reordering them does not touch
			// BodyList itself.
			GraphicsBaseList gList = new GraphicsBaseList();
			gList.AddRange(sender.Soul.BodyList);
			// In Normal style the sender is moved to the front, so the body that raised the event
			// heads the list. Other styles keep the BodyList order.
			if (this.ViewStyle == ViewStyleType.Normal)
			{
				gList.Remove(sender);
				gList.Insert(0, sender);
			}
			// A null or empty Soul ID is shown as "N/A"; the title also carries the list count.
			string sID = string.IsNullOrEmpty(sender.Soul.ID)? "N/A" : sender.Soul.ID;
			string title = "'" + sID + "' のBody一覧(" + gList.Count + ")";
			BusinessController.Controller.OpenGraphicsExtractListView(gList, title);
		}

		#endregion


		#region "ダイビング操作/新規ウィンドウ"

		/// <summary>
		/// 単項目でダイビング操作を要求する際に呼ばれるイベントハンドラー：新規ウィンドウ
		/// </summary>
		/// <param name="sender">表示を要求する項目</param>
		private void graphics_OnDiveInNewWindow(IGraphicsBase sender, System.EventArgs e)
		{
			// The wait cursor is restored in the finally block, so every early return below also
			// resets it.
			this.Cursor = Cursors.WaitCursor;
			try
			{
				IIncludeChildGraphics nextRequestItem = null;
				// Each style maps the sender to the node the new window opens on: in Normal the
				// sender itself, in OverlookBody its AllocatedGraphics, in OverlookSoul the Soul's
				// FirstBody. Any other style leaves the target null.
				switch (this.ViewStyle)
				{
					case ViewStyleType.Normal:
						nextRequestItem = sender as IIncludeChildGraphics;
						break;
					case ViewStyleType.OverlookBody:
						BusinessOverlookBody oBody = sender as BusinessOverlookBody;
						// A sender of the wrong type for the current style ends the handler
						// without opening a window.
						if (oBody == null) { return; }
						nextRequestItem = oBody.AllocatedGraphics as IIncludeChildGraphics;
						break;
					case ViewStyleType.OverlookSoul:
						BusinessOverlookSoul oSoul = sender as BusinessOverlookSoul;
						if (oSoul == null) { return; }
						nextRequestItem = oSoul.Soul.FirstBody as IIncludeChildGraphics;
						break;
					default:
						break;
				}

				//子項目を一つも持っていない場合はここで処理を終了
				if (nextRequestItem == null)
				{
					return;
				}

				// The view is obtained before its settings are prepared. It then gets the same
				// rate, overlook and simple-display settings as this view, but always in Normal
				// style with a fresh history.
				GraphicsNormalView newView = BusinessController.Controller.OpenView();
				//カメラのプロパティを複製
				ViewSettingsList myViewSettingsList = new ViewSettingsList();
				// Assign is called with a fresh list, and that list is then handed to the new view
				// instead of this view's own instance.
				this.ViewSettingsList.Assign(myViewSettingsList);

				newView.Initialize(
					GraphicsNormalView.ViewStyleType.Normal,
					nextRequestItem,
					null,
					null,
					new NodeHistoryList(nextRequestItem),
					false,
					false,
					this.CanvasRate,
					this.OverlookViewItemPosition,
					this.OverlookBodyExtendNodeDrawDirection,
					this.OverlookSoulExtendNodeDrawDirection,
					this.IsTreeViewMode,
					this.OverlookBodyExtendParentCount,
					this.OverlookBodyExtendChildCount,
					this.OverlookSoulExtendChildCount,
					this.IsSimpleDisplayViewBody,
					this.IsSimpleDisplayViewSoul,
					myViewSettingsList,
					default(Point));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		#endregion


		#region "ダイビング操作/新規ウィンドウを並んで開く"

		/// <summary>
		/// 複数項目でダイビング操作を要求する際に呼ばれるイベントハンドラー：新規ウィンドウを並んで開く
		/// </summary>
		/// <param name="sender">表示を要求する頂点</param>
		private void graphics_OnBodyListOpenInNewWindow(IGraphicsBase sender, System.EventArgs e)
		{
			// DoSelect runs on every body before the sender is removed, so the sender is still in
			// the list at that point.
			GraphicsBaseList nextRequestItemList = new GraphicsBaseList();
			nextRequestItemList.AddRange(sender.Soul.BodyList);
			nextRequestItemList.DoSelect();
			if (this.ViewStyle == ViewStyleType.Normal)
			{
				// 現在項目と重複した場合は除去する必要あり
				nextRequestItemList.Remove(sender);
			}

			// One window opens for each remaining body that implements IIncludeChildGraphics and
			// has a Parent. The window shows the Parent and passes the body's CenterOfGravity.XY
			// where the single-window handler passes default(Point).
			foreach (IGraphicsBase g in nextRequestItemList)
			{
				IIncludeChildGraphics newSender = g as IIncludeChildGraphics;
				if (newSender != null)
				{
					//親を探す
					IIncludeChildGraphics nextRequestItem = newSender.Parent;
					if (nextRequestItem != null)
					{
						//ビューを生成する
						GraphicsNormalView newView = BusinessController.Controller.OpenView();

						//カメラのプロパティを複製
						ViewSettingsList myViewSettingsList = new ViewSettingsList();
						this.ViewSettingsList.Assign(myViewSettingsList);

						newView.Initialize(
							GraphicsNormalView.ViewStyleType.Normal,
							nextRequestItem,
							null,
							null,
							new NodeHistoryList(nextRequestItem),
							false,
							false,
							this.CanvasRate,
							this.OverlookViewItemPosition,
							this.OverlookBodyExtendNodeDrawDirection,
							this.OverlookSoulExtendNodeDrawDirection,
							this.IsTreeViewMode,
							this.OverlookBodyExtendParentCount,
							this.OverlookBodyExtendChildCount,
							this.OverlookSoulExtendChildCount,
							this.IsSimpleDisplayViewBody,
							this.IsSimpleDisplayViewSoul,
							myViewSettingsList,
							g.CenterOfGravity.XY);
					}
				}
			}
		}

		#endregion


		#region "Export/Import"

		/// <summary>
		/// Import
		/// </summary>
		/// <param name="sender">対象の項目</param>
		private void graphics_OnImport(IGraphicsBase sender, System.EventArgs e)
		{
			// A sender that is not IIncludeChildGraphics reaches Import as null; Export below
			// works the same way.
			this.Import(sender as IIncludeChildGraphics);
		}

		/// <summary>
		/// Export
		/// </summary>
		/// <param name="sender">対象の項目</param>
		private void graphics_OnExport(IGraphicsBase sender, System.EventArgs e)
		{
			this.Export(sender as IIncludeChildGraphics);
		}

		#endregion
		
		#region "ScrollBar操作"

		/// <summary>
		/// 水平スクロールバー処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			// Marks the next paint as caused by scrolling, so that paint does not recompute the
			// scroll bar ranges and feed more ValueChanged events back into another paint.
			_nowInScrollAction = true;
			this.pctScreen.Invalidate();
		}
		#endregion

		#region "ScrollBar操作"

		/// <summary>
		/// 垂直スクロールバー処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			_nowInScrollAction = true;
			this.pctScreen.Invalidate();
		}
		#endregion


		#region "Paint関連"

		/// <summary>
		/// スクロールバーの値を設定する
		/// </summary>
		private void SetValueOfScrollBar()
		{
			int maxHVal = this.hScrollBar1.Maximum;
			int maxVVal = this.vScrollBar1.Maximum;

			// Child extent is scaled by the zoom coefficient. With a coefficient of 2, a 500×300
			// extent becomes 1000×600 screen pixels.
			Size childItemsSize = _currentNode.ChildItems.SizeBeDrawnOn;
			TwoDimensionCoefficient twoDimCoeff = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(this._canvasRate, this._canvasRate));
			childItemsSize.Width = (int)(childItemsSize.Width * twoDimCoeff.X);
			childItemsSize.Height = (int)(childItemsSize.Height * twoDimCoeff.Y);

			// With no extent in either direction, both maxima fall back to the client size minus
			// one.
			if (childItemsSize.Width.Equals(0) && childItemsSize.Height.Equals(0))
			{
				maxHVal = this.pctScreen.ClientSize.Width - 1;
				maxVVal = this.pctScreen.ClientSize.Height - 1;
			}

			// 横幅
			if (childItemsSize.Width > 0)
			{
				// Content wider than the client gets content width minus one plus CanvasMargin,
				// but only if that raises the current Maximum. Otherwise the range is one screen.
				// Example: width 1200, client 800, margin 20 gives a Maximum of 1219.
				if (childItemsSize.Width > this.pctScreen.ClientSize.Width)
				{
					// 余白をとって確定
					if (childItemsSize.Width - 1 + BusinessCommonResource.Setting.CanvasMargin > maxHVal)
					{
						maxHVal = childItemsSize.Width - 1 + BusinessCommonResource.Setting.CanvasMargin;
					}
				}
				else
				{
					// 画面幅一杯にして確定
					maxHVal = this.pctScreen.ClientSize.Width - 1;
				}
			}

			// 縦幅
			if (childItemsSize.Height > 0)
			{
				if (childItemsSize.Height > this.pctScreen.ClientSize.Height)
				{
					// 余白をとって確定
					if (childItemsSize.Height - 1 + BusinessCommonResource.Setting.CanvasMargin > maxVVal)
					{
						maxVVal = childItemsSize.Height - 1 + BusinessCommonResource.Setting.CanvasMargin;
					}
				}
				else
				{
					// 画面幅一杯にして確定
					maxVVal = this.pctScreen.ClientSize.Height - 1;
				}
			}

			this.hScrollBar1.Maximum = maxHVal;
			this.vScrollBar1.Maximum = maxVVal;

			// スクロールが一回の最大値を設定
			this.hScrollBar1.LargeChange = this.pctScreen.ClientSize.Width;
			this.vScrollBar1.LargeChange = this.pctScreen.ClientSize.Height;

			// Clamps a Value that a smaller range made out of reach. Continuing the example, 1 +
			// 1219 − 800 = 420. Setting Value here can raise ValueChanged, which sets the scroll
			// flag for the next paint.
			if (this.hScrollBar1.Value > 1 + this.hScrollBar1.Maximum - this.hScrollBar1.LargeChange)
			{
				this.hScrollBar1.Value = 1 + this.hScrollBar1.Maximum - this.hScrollBar1.LargeChange;
			}
			if (this.vScrollBar1.Value > 1 + this.vScrollBar1.Maximum - this.vScrollBar1.LargeChange)
			{
				this.vScrollBar1.Value = 1 + this.vScrollBar1.Maximum - this.vScrollBar1.LargeChange;
			}
		}

		/// <summary>
		/// PictureBoxの再描画イベント処理
		/// </summary>
		private void pctScreen_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			PictureBox pctScreen = (PictureBox)sender;

			// Mouse position in canvas coordinates, used by the drag preview and the Soul overlay.
			Point mousePt = GetPointOnCanvas(pctScreen, false);

			//範囲選択ビットマップの描画
			if (_mouseRangeSelectionMode)
			{
				// Range selection overlays its bitmap on _bmp, the last fully painted canvas,
				// without rebuilding anything or touching the scroll bars.
				GraphicsUtil.SetQualityMode(e.Graphics, BusinessCommonResource.Setting);
				e.Graphics.ResetTransform();

				//画像を描画
				e.Graphics.DrawImage(_bmp, 0, 0);

				//画像を描画
				e.Graphics.DrawImage(_mouseRangeSelectionBmp, 0, 0);

				return;
			}

			//ノード移動ビットマップの描画
			if (_dragMovingGraphicsStartPoint != Point.Empty)
			{
				// Drag preview, active while a drag start point is stored, also reuses _bmp.
				TwoDimensionCoefficient twoDimCoeff = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(this._canvasRate, this._canvasRate));

				//移動座標計算
				int px = mousePt.X - (_dragMovingGraphicsStartPoint.X - _dragMovingGraphicsRect.X);
				int py = mousePt.Y - (_dragMovingGraphicsStartPoint.Y - _dragMovingGraphicsRect.Y);

				px = (int)(px * twoDimCoeff.X) - this.hScrollBar1.Value;
				py = (int)(py * twoDimCoeff.Y) - this.vScrollBar1.Value;

				GraphicsUtil.SetQualityMode(e.Graphics, BusinessCommonResource.Setting);
				e.Graphics.ResetTransform();

				//キャンバス全体
				e.Graphics.DrawImage(_bmp, 0, 0);

				//ドラッグ中のノードの描画
				e.Graphics.DrawImage(_dragMovingGraphicsBmp, px, py);

				//ドラッグ中のノードを囲いで表示
				using (Pen DragFrameColor = new Pen(Color.Black))
				{
					DragFrameColor.DashStyle = DashStyle.Dot;
					e.Graphics.DrawRectangle(DragFrameColor, new Rectangle(new Point(px, py), _dragMovingGraphicsBmp.Size));
				}

				return;
			}


			#region "通常の描画"

			try
			{
				// Counts full repaints in lblPaintCount. Text that does not parse leaves the label
				// unchanged.
				int iCount = int.Parse(this.lblPaintCount.Text) + 1;
				this.lblPaintCount.Text = iCount.ToString();
			}
			catch (System.Exception)
			{
				//to nothing
			}

			// _bmp is recreated at the current client size on each full paint, after the old one
			// is disposed.
			if (_bmp != null)
			{
				_bmp.Dispose();
			}
			_bmp = new Bitmap(pctScreen.ClientSize.Width, pctScreen.ClientSize.Height);

			using (Graphics g = Graphics.FromImage(_bmp))
			{
				GraphicsUtil.SetQualityMode(g, BusinessCommonResource.Setting);

				//キャンバス全体
				RectangleF fullCanvas = new RectangleF(default(Point), _bmp.Size);

				//指定拡大率で描画

				//「描画キャンバス背景（地模様）」を描画
				_screenColor = Color.White;
				// Nodes that expose an InsideFrameColor property supply the background color,
				// found by reflection. Other nodes get white.
				Type tp = _currentNode.GetType();
				PropertyInfo pi = tp.GetProperty("InsideFrameColor");
				if (pi != null)
				{
					_screenColor = ((Color)pi.GetValue(_currentNode, null));
				}
				GraphicsUtil.PaintCanvasBackColorWithLinearGradient(g, fullCanvas, BusinessCommonResource.Setting.InsideFrameColor, BusinessCommonResource.Setting.InsideFrameColorIsLinearGradient,
				  BusinessCommonResource.Setting.InsideFrameColorLinearGradientMode, _screenColor);

				//地模様の文字を描画
				using (GraphicsPath myPath = new GraphicsPath())
				{
					using (FontFamily fontFamiry = new FontFamily("ＭＳ 明朝"))
					{
						using (Brush myBrush = new LinearGradientBrush(new Rectangle(0, 0, 150, 50), Color.Black, Color.White, 90f))
						{
							string caption = null;
							// Normal style shows the current node's path as the caption. Other
							// styles show a fixed overlook title.
							switch (this.ViewStyle)
							{
								case ViewStyleType.Normal:
									caption = _currentNode.PathString(0);
									break;
								case ViewStyleType.OverlookBody:
									caption = "Body 俯瞰図";
									break;
								case ViewStyleType.OverlookSoul:
									caption = "Soul 俯瞰図";
									break;
							}

							myPath.AddString(caption, fontFamiry, (int)(FontStyle.Bold | FontStyle.Italic), 22.0f, new Point(2, 8), StringFormat.GenericDefault);
							g.FillPath(myBrush, myPath);
						}
					}
				}

				//座標変換
				g.ResetTransform();
				// Both transforms use Append, so scaling happens first and the translation by the
				// scroll values is in screen pixels.
				g.ScaleTransform(this._canvasRate / 100.0F, this._canvasRate / 100.0F, MatrixOrder.Append);
				g.TranslateTransform(-hScrollBar1.Value, -vScrollBar1.Value, MatrixOrder.Append);

				TwoDimensionCoefficient twoDimCoeff = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(this._canvasRate, this._canvasRate));

				//座標変換後の描画領域
				Rectangle convetedRect = new Rectangle();
				// convetedRect is the visible area in canvas coordinates: the scroll offset and
				// client size divided by the zoom coefficient.
				convetedRect.Location = new Point(
					(int)(hScrollBar1.Value / twoDimCoeff.X),
					(int)(vScrollBar1.Value / twoDimCoeff.Y));
				convetedRect.Width = (int)(pctScreen.ClientSize.Width / twoDimCoeff.X);
				convetedRect.Height = (int)(pctScreen.ClientSize.Height / twoDimCoeff.Y);

				//グリッド線の描画
				if (BusinessCommonResource.IsDisplayGrid && BusinessCommonResource.Setting.GridSize > 0)
				{
					GraphicsUtil.GetBounds(new Rectangle[] { _currentNode.ChildItems.RectangleBeDrawnOn, convetedRect });

					using (Brush nomalBrush = new SolidBrush(Color.FromArgb(130, BusinessCommonResource.Setting.GridLineColor)))
					{
						using (Brush empBrush = new SolidBrush(BusinessCommonResource.Setting.GridLineColor))
						{
							using (Font fnt = new System.Drawing.Font("MS UI Gothic", 9))
							{
								Brush uBrush = null;

								//横
								for (int i = convetedRect.Left - (convetedRect.Left % BusinessCommonResource.Setting.GridSize), j = convetedRect.Left / BusinessCommonResource.Setting.GridSize;
									i <= convetedRect.Right;
									i += BusinessCommonResource.Setting.GridSize, j++)
								{
									if (i >= convetedRect.Left)
									{
										//強調グリッド線を表示
										if (BusinessCommonResource.Setting.GridEmphasisInterval > 0 &&
											!j.Equals(0) &&
											j % BusinessCommonResource.Setting.GridEmphasisInterval == 0)
										{
											if (BusinessCommonResource.Setting.DisplayGridEmphasisInterval)
											{
												GraphicsUtil.DrawString(
													g,
													new Point(i, convetedRect.Top),
													DrawSide.RIGHT_SIDE, DrawOutsideFrameType.NONE, 0, DashStyle.Solid, 0,
													j.ToString(),
													fnt,
													Color.White, BusinessCommonResource.Setting.GridLineColor);
											}

											uBrush = empBrush;
										}
										else
										{
											uBrush = nomalBrush;
										}
										g.FillRectangle(uBrush, new Rectangle(new Point(i, convetedRect.Top), new Size(1, convetedRect.Height)));
									}
								}

								//縦
								for (int i = convetedRect.Top - (convetedRect.Top % BusinessCommonResource.Setting.GridSize), j = convetedRect.Top / BusinessCommonResource.Setting.GridSize;
									i <= convetedRect.Bottom;
									i += BusinessCommonResource.Setting.GridSize, j++)
								{
									if (i >= convetedRect.Top)
									{
										//強調グリッド線を表示
										if (BusinessCommonResource.Setting.GridEmphasisInterval > 0 &&
											!j.Equals(0) &&
											j % BusinessCommonResource.Setting.GridEmphasisInterval == 0)
										{
											if (BusinessCommonResource.Setting.DisplayGridEmphasisInterval)
											{
												GraphicsUtil.DrawString(
													g,
													new Point(convetedRect.Left, i),
													DrawSide.RIGHT_SIDE, DrawOutsideFrameType.NONE, 0, DashStyle.Solid, 0,
													j.ToString(),
													fnt,
													Color.White, BusinessCommonResource.Setting.GridLineColor);
											}
											uBrush = empBrush;
										}
										else
										{
											uBrush = nomalBrush;
										}
										g.FillRectangle(uBrush, new Rectangle(new Point(convetedRect.Left, i), new Size(convetedRect.Width, 1)));
									}
								}
							}
						}
					}
				}

				//本描画
				//子項目一覧を取得して、表示用のリストに格納して描画する
				GraphicsBaseList drawnGraphicsList = new GraphicsBaseList();

				// With grouping cache enabled and an overlook style, only items in the cached
				// areas hitting the view are drawn. Contains skips items already drawn from
				// another overlapping area.
				if (BusinessCommonResource.Setting.DoCashGroupingDrawnPosition && dividedAreaList != null && this.ViewStyle != ViewStyleType.Normal)
				{
					//投影エリアと重なっているのなら
					DrawnAreaRectangleList<int> hitAreas = dividedAreaList.FindAll(convetedRect);
					foreach (DrawnAreaRectangle<int> hitArea in hitAreas)
					{
						GraphicsBaseList gList = hitArea.Object as GraphicsBaseList;
						if (gList != null)
						{
							// Lower priority groups are drawn first, so higher priority items end
							// up on top.
							foreach (KeyValuePair<int, GraphicsBaseList> pair in gList.SortedByLowPriority())
							{
								foreach (IGraphicsBase g2 in pair.Value)
								{
									if (!drawnGraphicsList.Contains(g2))
									{
										g2.BeDrawnOn(g);
										drawnGraphicsList.Add(g2);
									}
								}
							}
						}
					}
				}
				else
				{
					// Without the cache, every child is tested against the visible rectangle.
					foreach (KeyValuePair<int, GraphicsBaseList> pair in _currentNode.ChildItems.SortedByLowPriority())
					{
						foreach (IGraphicsBase g2 in pair.Value)
						{
							if (GraphicsUtil.IsTouchedRectangle(g2.BoundsBeDrawnOn, convetedRect))
							{
								g2.BeDrawnOn(g);
								drawnGraphicsList.Add(g2);
							}
						}
					}
				}

				//選択中リストソートの囲いを描画
				GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
				// The dotted bounds frame appears only when two or more items are selected.
				if (selectedItems.Count > 1)
				{
					using (Pen p = new Pen(Color.Black))
					{
						p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						g.DrawRectangle(p, selectedItems.RectangleBeDrawnOn);
					}
				}

				//虫眼鏡グラフィックに描画済みリストを格納
				_loupeGraphicsNode.ChildItems = drawnGraphicsList;

				//「Soul俯瞰」の場合に最前面に「クリック地点のソウルメイト情報」を表示するので、ここでやる
				if (this.ViewStyle == ViewStyleType.OverlookSoul)
				{
					//一番まえあるやつを優先的に探しながら
					//データがあったら抜ける
					GraphicsBaseList gList2 = _currentNode.ChildItems;
					BusinessSoulMateInfo soulMateInfo = null;
					bool hitSoulGraphics = false;

					//子オブジェに絞って検索
					foreach (KeyValuePair<int, GraphicsBaseList> pair in gList2.SortedByHighPriority())
					{
						foreach (IGraphicsBase g2 in pair.Value)
						{
							//一覧に含まれているものだけ検索
							BusinessOverlookSoul g3 = g2 as BusinessOverlookSoul;
							if (g3 != null &&
								drawnGraphicsList.Contains(g3))
							{
								//マウスカーソルの座標は、キャンバスの座標系なため、コントロール基準にあわせる
								hitSoulGraphics = g3.InGraphic(mousePt.X, mousePt.Y);

								//対象のノード内であれば、ソウルメイト名を取得、返す
								soulMateInfo = g3.FindSoulMateInfo(mousePt);
								if (soulMateInfo != null)
								{
									hitSoulGraphics = true;
								}

								if (hitSoulGraphics)
								{
									//見つかったのから描画して終了、次の項目もないので、即終了が望ましい
									break;
								}
							}
						}

						if (hitSoulGraphics)
						{
							break;
						}
					}

					//ソウルメイトの情報があるなら、ソウルメイト的なビューを描画する
					if (soulMateInfo != null)
					{
						Rectangle drawRect = soulMateInfo.BoundsBeDrawnOn;

						//クリック座標に矩形を描画する
						Point h = pctScreen.PointToClient(Control.MousePosition);
						h.Offset(10, 22);

						int percent = 100;

						//表示が画面からはみ出す場合は補正する
						int offsetX = -drawRect.Left + h.X;
						int offsetY = -drawRect.Top + h.Y;

						// Overflow at the bottom is pulled up. With client height 600, h.Y 550 and
						// height 100, the overlay rises 50, but never so far that its top goes
						// above the client area.
						int floodOut = (h.Y + drawRect.Height) - pctScreen.ClientSize.Height;
						if (floodOut > 0)
						{
							offsetY -= floodOut;
							if (offsetY < -drawRect.Top)
							{
								offsetY = -drawRect.Top;
							}
						}

						g.ResetTransform();
						g.TranslateTransform(offsetX, offsetY, MatrixOrder.Append);
						g.ScaleTransform(percent / 100.0F, percent / 100.0F, MatrixOrder.Append);
						GraphicsUtil.SetQualityMode(g, BusinessCommonResource.Setting);

						soulMateInfo.BeDrawnOn(g);
					}
				}

				//再描画
				GraphicsUtil.SetQualityMode(e.Graphics, BusinessCommonResource.Setting);

				// Copies the finished bitmap to the control.
				e.Graphics.DrawImage(_bmp, 0, 0);
			}

			//スクロールバーの値を設定（ループ防止対応済み）
			if (!_nowInScrollAction)
			{
				// Ranges are recomputed only for paints not raised by scrolling.
				SetValueOfScrollBar();
			}

			FullViewRefresh();

			// Cleared after each full paint, so only the paint right after a scroll skips the
			// range update.
			_nowInScrollAction = false;

			#endregion
		}

		#endregion


	}
}
