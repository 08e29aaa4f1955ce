/*
 * Handles mouse input on the drawing picture box and turns it into one of several modes: style
 * copy or paste, right-button mouse gestures, Ctrl-drag panning, rubber-band selection, dragging
 * selected shapes with a cached bitmap, and Shift-drag drag-and-drop of shape links. MouseDown
 * decides the mode and sets shared fields (_readyGesture, _mainCanvasDragged,
 * _mouseRangeSelectionMode, _dragMovingGraphicsStartPoint, _ddeDragStartPoint); MouseMove checks
 * them in a fixed order and returns after the first active one; MouseUp finishes and clears them.
 * Shapes receive events in canvas coordinates from GetPointOnCanvas, while gesture, panning and
 * drag start points stay in screen pixels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace SoulLinkMap
{
	public partial class GraphicsNormalView : BusinessFormBase, ISoulLinkMapView
	{
		private void pctScreen_MouseDown(object sender, MouseEventArgs e)
		{
			this.Activate();
			this.pctScreen.Focus();
			// Drag state left from the previous press is reset so a new press never continues an
			// old shape drag or drag-and-drop.
			_dragMovingGraphicsStartPoint = Point.Empty;
			_dragMovingGraphicsList = null;
				if (_dragMovingGraphicsBmp != null) _dragMovingGraphicsBmp.Dispose();
			_ddeDragStartPoint = Point.Empty;
			toolStripStatusMouseGesture.Text = "";
			toolStripStatusMouseGestureShortcutName.Text = "";

			PictureBox pct = (PictureBox)sender;
			Point modelPoint = GetPointOnCanvas(pct, e.Location);
			// Shapes are hit-tested and notified with this copy of the event carrying canvas
			// coordinates instead of screen ones.
			MouseEventArgs modelEvent = new MouseEventArgs(e.Button, e.Clicks, modelPoint.X, modelPoint.Y, e.Delta);
			pct.Controls.Clear();

			if (_copyStyleMode || _pasteStyleMode)
			{
				// In style modes only a left click on a shape does anything; every other press
				// returns without reaching the normal handling below.
				if (e.Button == MouseButtons.Left)
				{
					IGraphicsBase itemBase;

					itemBase = _currentNode.ChildItems.FindItem(modelPoint);
					if (itemBase == null) return;

					if (_copyStyleMode)
					{
						pctScreen.Cursor = Cursors.WaitCursor;
						System.Threading.Thread.Sleep(100);
						try
						{
							// スタイルのコピー
							switch (ViewStyle)
							{
								case ViewStyleType.OverlookBody:
									{
										var item = itemBase as BusinessOverlookBody;
										if (item == null) return;
										itemBase = item.AllocatedGraphics;
									}
									break;
								case ViewStyleType.OverlookSoul:
									{
										var item = itemBase as BusinessOverlookSoul;
										if (item == null) return;
										itemBase = item.Soul.FirstBody;
									}
									break;
							}

							if (itemBase == null) return;

							// The style is transferred onto a blank zero-sized rectangle, which is
							// then kept as the shared style source for later pastes.
							GraphicsPropertyFieldList pList = new GraphicsPropertyFieldList(new GraphicsBaseList(itemBase));
							GraphicsRectangle graphicsStyle = new GraphicsRectangle(Point.Empty, 0, 0);
							pList.AssignStyle(new GraphicsBaseList(graphicsStyle));

							BusinessCommonResource.TemporaryGraphicsStyle = graphicsStyle;
							SetMessage("スタイルをコピーしました", MessageType.Normal);
						}
						finally
						{
							// The finally block restores the mode's cursor even when one of the
							// early returns above is taken.
							pctScreen.Cursor = new Cursor(new MemoryStream(Properties.Resources.cursorCopyStyle));
						}
					}
					else if (_pasteStyleMode)
					{
						pctScreen.Cursor = Cursors.WaitCursor;
						System.Threading.Thread.Sleep(100);
						try
						{
							// Nothing is pasted until a style has been copied.
							if (BusinessCommonResource.TemporaryGraphicsStyle == null) return;
							var itemList = new GraphicsBaseList(itemBase);
							DoGraphicsPasteStyle(BusinessCommonResource.TemporaryGraphicsStyle, itemList);
						}
						finally
						{
							pctScreen.Cursor = new Cursor(new MemoryStream(Properties.Resources.cursorPasteStyle));
						}
					}
				}

				return;
			}


			// コントロールのイベント設定は先行オブジェクトを優先し、
			// 先行オブジェクトで行動完了していない場合に後行オブジェクトのコントロールを行動させます
			GraphicsBaseList itemList2 = _currentNode.ChildItems;
			IGraphicsBase itemActionArea = itemList2.FindItemInActionArea(modelPoint);

			// ジェスチャーの準備
			if (e.Button == MouseButtons.Right && itemActionArea == null)
			{
				// マウスジェスチャーの開始準備
				_readyGesture = true;
				_gesturePoint = new Point(e.X, e.Y);
				return;
			}

			// GetAsyncKeyState returns a negative value while the key is held; Ctrl plus a press
			// on empty canvas starts panning instead of selection.
			if (itemActionArea == null && GetAsyncKeyState(VK_CONTROL) < 0)
			{
				_mainCanvasDragged = true;
				_mainCanvasDragStartPoint = new Point(e.X, e.Y);
				pct.Cursor = Cursors.Hand;
				return;
			}

			// 図形のコントロール処理
			bool destenationFocus = (itemActionArea == null);
			var isControl = GetAsyncKeyState(VK_CONTROL);
			bool isControlOn = (isControl < 0);
			bool isMultiple = (itemList2.SelectedItems().Count > 1);

			// 複数選択状態で、クリックした対象外部の図形を触った場合はフォーカスを移動する
			if (isMultiple && !isControlOn && !destenationFocus && !itemActionArea.Selected)
			{
				destenationFocus = true;
			}

			// 図形に対してボタンイベントを行う
			if (destenationFocus || (!isControlOn && !isMultiple))
			{
				// ※コントロールキーが押されていない、または選択された複数対象外にフォーカスが移った時は必ず実施される

				// マウスドラッグ範囲選択の開始
				if (itemActionArea == null && e.Button == MouseButtons.Left)
				{
					this._mouseRangeSelectionMode = true;
					this._mouseRangeSelectionStartPoint = modelPoint;
					this._mouseRangeSelectionCanvasPoint = new Point(e.X, e.Y);

					Size pictureBoxSize = pct.ClientSize;
					_mouseRangeSelectionBmp = new Bitmap(pictureBoxSize.Width, pictureBoxSize.Height);
					_mouseRangeSelectionRect = new Rectangle();
					_mouseRangeSelectionBmp.MakeTransparent(_mouseRangeSelectionBmp.GetPixel(0, 0));
				}

				IGraphicsBase  topItemPointing = null;

				// Items are offered the press from highest priority down; the first one that ends
				// up selected becomes the top item and every later item is deselected. If a
				// shape's OnMouseDown sets _isRequiredTransition, handling stops at once.
				_isRequiredTransition = false;
				foreach (KeyValuePair<int, GraphicsBaseList> priorityDictionary in itemList2.SortedByHighPriority())
				{
					foreach (IGraphicsBase item in priorityDictionary.Value)
					{
						if (topItemPointing == null)
						{
							// 子ノードの処理は親である現在のノードに移譲せずに、子ノードにて行う

							item.OnMouseDown(modelEvent);
							if (_isRequiredTransition) return;

							if (item.Selected) topItemPointing = item;
						}
						else
						{
							item.Selected = false;
						}
					}
				}
			}
			else
			{
				// コントロールキーが押されている場合のOnMouseDownイベントは規定のイベントを行わない
				
				if (MouseButtons.Left == e.Button)
				{
					if (isControlOn)
					{
						// 後から登録された図形の反転イベント
						IGraphicsBase item = itemList2.FindItem(modelPoint);
						if (item != null) item.Selected = !item.Selected;

						IGraphicsBase f = _currentNode.ChildItems.SelectedTop;
					}
					else if (isMultiple)
					{
						if (itemActionArea != null) _currentNode.ChildItems.SetSelectedTop(itemActionArea);

						GraphicsBaseList selectedItems = itemList2.SelectedItems();
						selectedItems.StartDragging(modelPoint);
					}
				}
			}


			// A single left click with neither Ctrl nor Shift prepares a shape drag: the dragged
			// items are rendered once into a bitmap that MouseMove only needs to repaint.
			if (MouseButtons.Left == e.Button)
			if (1 == e.Clicks)
			{
				if (GetAsyncKeyState(VK_CONTROL) == 0)
				{
					if (GetAsyncKeyState(VK_SHIFT) == 0)
					{
						GraphicsBaseList dragMovingGraphics = _currentNode.ChildItems.SelectedItems().DraggedItems();

						if (dragMovingGraphics.Count.Equals(0)) return;

						// 図形を左上の頂点にするコンポジションポイントは移動出来ません
						if (dragMovingGraphics.Count.Equals(1))
						if (dragMovingGraphics[0].DraggedCompositionPoints) return;

						pctScreen.Refresh();

						var ratio = GraphicsUtil.GetTwoDimensionCoefficient(new Size(100, 100), new Size(_canvasRate, _canvasRate));

						_dragMovingGraphicsStartPoint = modelPoint;
						_dragMovingGraphicsList = dragMovingGraphics;
						_dragMovingGraphicsRect = _dragMovingGraphicsList.RectangleBeDrawnOn;
						if (_dragMovingGraphicsBmp != null) _dragMovingGraphicsBmp.Dispose();
						// The bitmap is the dragged items' bounds scaled by the canvas ratio; if
						// the ratio came out as 2, bounds of 50 by 30 would give a 100 by 60
						// bitmap, and the transforms below shift the bounds' corner to the origin
						// then scale by _canvasRate/100 to match.
						_dragMovingGraphicsBmp =
							new Bitmap((int)(_dragMovingGraphicsRect.Width * ratio.X),
									   (int)(_dragMovingGraphicsRect.Height * ratio.Y));

						using (Graphics g = Graphics.FromImage(_dragMovingGraphicsBmp))
						{
							GraphicsUtil.SetQualityMode(g, BusinessCommonResource.Setting);
							g.ResetTransform();
							g.TranslateTransform(-_dragMovingGraphicsRect.Left, -_dragMovingGraphicsRect.Top, MatrixOrder.Append);
							g.ScaleTransform(_canvasRate / 100f, _canvasRate / 100f, MatrixOrder.Append);

							// Drawn from low to high priority so higher-priority items end up on
							// top.
							foreach (KeyValuePair<int, GraphicsBaseList> priorityDictionary in _dragMovingGraphicsList.SortedByLowPriority())
							{
								foreach (IGraphicsBase itemBase in priorityDictionary.Value)
								{
									itemBase.BeDrawnOn(g);
								}
							}
						}
					}
				}
			}


			if (MouseButtons.Left == e.Button)
			if (1 == e.Clicks)
			{
				// Shift with a single left click only records the screen point; the actual
				// drag-and-drop starts in MouseMove once the pointer leaves the system drag box.
				if (GetAsyncKeyState(VK_CONTROL) == 0)
				if (GetAsyncKeyState(VK_SHIFT) < 0)
				{
					GraphicsBaseList dragMovingGraphics = _currentNode.ChildItems.SelectedItems();

					if (dragMovingGraphics.Count.Equals(0)) return;

					_ddeDragStartPoint = new Point(e.X, e.Y);
				}
			}
		}

		private void pctScreen_MouseMove(object sender, MouseEventArgs e)
		{
			PictureBox pct = (PictureBox)sender;
			Point modelPoint = GetPointOnCanvas(pct, e.Location);

			// Moves are ignored in style modes.
			if (_copyStyleMode || _pasteStyleMode) return;


			// While shapes are being dragged only a repaint is requested; the shapes themselves
			// receive their final move at mouse-up.
			if (_dragMovingGraphicsStartPoint != Point.Empty)
			{
				pctScreen.Invalidate();
				return;
			}

			if (_ddeDragStartPoint != Point.Empty)
			{
				// The box is SystemInformation.DragSize centred on the press point; with a 4 by 4
				// size and a press at (100,100) it spans 98 to 102, and drag-and-drop starts only
				// once the pointer leaves it.
				Rectangle dragSmallBox = new Rectangle(_ddeDragStartPoint.X - SystemInformation.DragSize.Width / 2,
													_ddeDragStartPoint.Y - SystemInformation.DragSize.Height / 2,
													SystemInformation.DragSize.Width,
													SystemInformation.DragSize.Height);

				if (dragSmallBox.Contains(e.X, e.Y)) return;

				GraphicsBaseList dragMovingGraphics = _currentNode.ChildItems.SelectedItems();

				// Any drag started on the selected items is ended before drag-and-drop takes over
				// the mouse.
				dragMovingGraphics.EndDragging();

				pctScreen.Refresh();

				GraphicsDragAndDropList list = new GraphicsDragAndDropList();

				// In Normal view each selected shape is sent with the current node as parent; in
				// overlook views each overlook item expands to its BodyList, and a body gets a
				// parent only when it has exactly one, otherwise null. Selected items of another
				// type add nothing.
				foreach (IGraphicsBase selectedGraphics in dragMovingGraphics)
				{
					switch (ViewStyle)
					{
						case ViewStyleType.Normal:
							{
								list.Add(new GraphicsDragAndDrop(selectedGraphics, _currentNode, BusinessCommonResource.RootNode));
							}
							break;
						case ViewStyleType.OverlookBody:
							{
								var bodyGraphics = selectedGraphics as BusinessOverlookBody;
								if (bodyGraphics != null)
								{
									foreach (IGraphicsBase item in bodyGraphics.BodyList)
									{
										IIncludeChildGraphics parentGraphics = null;

										IIncludeChildGraphics iChildGraphics = item as IIncludeChildGraphics;
										if (iChildGraphics != null)
										{
											if (iChildGraphics.ParentItems.Count.Equals(1))
											{
												parentGraphics = iChildGraphics.Parent;
											}
										}

										list.Add(new GraphicsDragAndDrop(item, parentGraphics, BusinessCommonResource.RootNode));
									}
								}
							}
							break;
						case ViewStyleType.OverlookSoul:
							{
								var soulGraphics = selectedGraphics as BusinessOverlookSoul;
								if (soulGraphics != null)
								{
									foreach (IGraphicsBase item in soulGraphics.BodyList)
									{
										IIncludeChildGraphics parentGraphics = null;

										IIncludeChildGraphics iChildGraphics = item as IIncludeChildGraphics;
										if (iChildGraphics != null)
										{
											if (iChildGraphics.ParentItems.Count.Equals(1))
											{
												parentGraphics = iChildGraphics.Parent;
											}
										}

										list.Add(new GraphicsDragAndDrop(item, parentGraphics, BusinessCommonResource.RootNode));
									}
								}
							}
							break;
					}
				}

				// Cleared before the drag: Mono delivers mouse moves during DoDragDrop, and a move
				// seen with the start point still set would start a second drag over the first.
				_ddeDragStartPoint = Point.Empty;

				// 親ノードにリンク情報を登録するためのドロップ情報
				if (list.Count > 0)
				{
					// DoDragDrop does not return until the drop completes or is cancelled.
					this.DoDragDrop(list, DragDropEffects.Link);
				}

				return;
			}


			if (!_gesture.InGesture && _readyGesture)
			{
				Point p = new Point(e.X, e.Y);
				// A right press becomes a gesture only after the pointer moves more than 30 pixels
				// from where it was pressed.
				if (GraphicsUtil.CalcDistance(_gesturePoint, p) > 30)
				{
					// マウスジェスチャーの開始
					_gesture.Start();
					toolStripStatusMouseGesture.Text = "";
					toolStripStatusMouseGestureShortcutName.Text = "";
				}
			}

			if (_gesture.InGesture)
			{
				_gesture.Moving(e.Location);

				if (_gesture.Value.Count.Equals(0)) return;

				{
					toolStripStatusMouseGesture.Text = _gesture.ToString();
					toolStripStatusMouseGestureShortcutName.Text = null;

					// The gesture is matched against the shortcut settings so the status bar can
					// name the command it would run.
					BusinessShortcutKeyType sktBasic = BusinessCommonResource.ShortcutKeySettings.FindByMouseGesture(_gesture);
					BusinessShortcutKey sk2 = BusinessCommonResource.ShortcutKeySettings.FindByShortcutKeyType(sktBasic);
					if (sk2 != null)
					{
						toolStripStatusMouseGestureShortcutName.Text = sk2.ShortcutName;
					}
				}


				{
					// ジェスチャー開始座標から表示コントロール上にマウスの経路を表示する
					using (Graphics g = pctScreen.CreateGraphics())
					using (Pen pen = new Pen(Color.MediumBlue))
					{
						pen.Width = 6F;
						// The trail is drawn straight onto the control segment by segment from the
						// last point, so it is not kept; the Invalidate at mouse-up wipes it.
						Point start = _gesturePoint;
						Point end = new Point(e.X, e.Y);
						g.DrawLine(pen, start, end);
						_gesturePoint = end;
					}
				}

				return;
			}


			// マウスドラッグ範囲選択
			if (_mouseRangeSelectionMode)
			{
				// The rectangle is redrawn in screen coordinates on the cleared overlay bitmap at
				// every move.
				_mouseRangeSelectionRect = GraphicsUtil.GetRectangle(this._mouseRangeSelectionCanvasPoint, new Point(e.X, e.Y));
				using (var g = System.Drawing.Graphics.FromImage(this._mouseRangeSelectionBmp))
				{
					GraphicsUtil.SetQualityMode(g, BusinessCommonResource.Setting);
					g.Clear(Color.Transparent);
					g.DrawRectangle(Pens.Black, this._mouseRangeSelectionRect);
					pct.Refresh();
				}
				return;
			}

			if (_mainCanvasDragged)
			{
				Point pdiff = new Point(e.X, e.Y);
				// The delta is taken from the previous move and the start point is advanced, so
				// each move scrolls only by the new distance.
				pdiff.Offset(-_mainCanvasDragStartPoint.X, -_mainCanvasDragStartPoint.Y);
				_mainCanvasDragStartPoint.Offset(pdiff.X, pdiff.Y);

				int hpos = 0;
				// Both scroll values are clamped to 0 through Maximum - LargeChange + 1, the
				// highest position a user can reach; with Maximum 1000 and LargeChange 200 that is
				// 801.
				hpos = hScrollBar1.Value + pdiff.X; if (hpos < 0) { hpos = 0; } else if (hpos > (1 + hScrollBar1.Maximum - hScrollBar1.LargeChange)) hpos = 1 + hScrollBar1.Maximum - hScrollBar1.LargeChange;
				int vpos = 0;
				vpos = vScrollBar1.Value + pdiff.Y; if (vpos < 0) { vpos = 0; } else if (vpos > (1 + vScrollBar1.Maximum - vScrollBar1.LargeChange)) vpos = 1 + vScrollBar1.Maximum - vScrollBar1.LargeChange;
				hScrollBar1.Value = hpos;
				vScrollBar1.Value = vpos;
				return;
			}

			pct.Cursor = Cursors.Default;


			{
				MouseEventArgs modelEvent = new MouseEventArgs(e.Button, e.Clicks, modelPoint.X, modelPoint.Y, e.Delta);
				// With no special mode active, every shape gets the move in canvas coordinates,
				// lowest priority first, for hover and resize feedback.
				foreach (KeyValuePair<int, GraphicsBaseList> priorityDictionary in _currentNode.ChildItems.SortedByLowPriority())
				{
					foreach (IGraphicsBase item in priorityDictionary.Value)
					{
						item.OnMouseMove(modelEvent);
					}
				}

				// マウスドラッグ中はカメラのフレーム更新を停止する
				if (e.Button == MouseButtons.None)
				LoupeViewRefresh();
			}
		}

		private void pctScreen_MouseUp(object sender, MouseEventArgs e)
		{
			PictureBox pct = (PictureBox)sender;
			Point modelPoint = GetPointOnCanvas(pct, e.Location);

			MouseEventArgs modelEvent = new MouseEventArgs(e.Button, e.Clicks, modelPoint.X, modelPoint.Y, e.Delta);

			// The gesture readiness and the drag-and-drop start point are cleared on every
			// release, whichever branch follows.
			_readyGesture = false;

			_ddeDragStartPoint = Point.Empty;

			if (_copyStyleMode || _pasteStyleMode)
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					// In style modes a right release only raises PressedContextMenu, and shapes
					// receive no mouse-up.
					if (this.PressedContextMenu != null) this.PressedContextMenu(this, new EventArgs());
				}
				return;
			}

			if (_gesture.InGesture)
			{
				_gesture.End();
				// The repaint removes the gesture trail before the matched command runs through
				// DoAction.
				pctScreen.Invalidate();

				DoAction(null, _gesture);
				return;
			}
			else if (_mouseRangeSelectionMode)
			{
				// マウスドラッグ終了
				_mouseRangeSelectionRect = new Rectangle();
				if (_mouseRangeSelectionBmp != null) _mouseRangeSelectionBmp.Dispose();

				// The final rectangle is rebuilt in canvas coordinates and ignored unless wider
				// and taller than 2 units, so a simple click on empty canvas selects nothing;
				// matching shapes are added to the existing selection, none are deselected.
				Rectangle endRect = GraphicsUtil.GetRectangle(this._mouseRangeSelectionStartPoint, modelPoint);
				if (endRect.Width > 2 && endRect.Height > 2)
				{
					foreach (IGraphicsBase item in _currentNode.ChildItems)
					{
						// 描画可能領域に触れているものだけを対象にする
						if (item.IsVisible(endRect))
						{
							item.Selected = true;
						}
					}
				}
				this._mouseRangeSelectionMode = false;

				IGraphicsBase f = _currentNode.ChildItems.SelectedTop;

				pctScreen.Refresh();
				return;
			}
			else if (_mainCanvasDragged)
			{
				_mainCanvasDragged = false;
				pct.Cursor = Cursors.Default;
				return;
			}

			// clean-up
			if (_dragMovingGraphicsStartPoint != Point.Empty)
			{
				// 手動で最後のMouseMove命令を出す
				foreach (var priorityDictionary in _dragMovingGraphicsList.SortedByLowPriority())
				{
					foreach (var item in priorityDictionary.Value)
					{
						item.OnMouseMove(modelEvent);
					}
				}
	
				// クリア
				_dragMovingGraphicsStartPoint = Point.Empty;
				if (_dragMovingGraphicsBmp != null) _dragMovingGraphicsBmp.Dispose();
				_dragMovingGraphicsList = null;
			}

			GraphicsBaseList itemList = _currentNode.ChildItems;

			// Every child receives the release, highest priority first, including after a shape
			// drag.
			foreach (KeyValuePair<int, GraphicsBaseList> priorityDictionary in itemList.SortedByHighPriority())
			{
				foreach (IGraphicsBase item in priorityDictionary.Value)
				{
					item.OnMouseUp(modelEvent);
				}
			}


			// リンク情報のコントロールからの呼び出し考慮とメニュー固有の情報送信の都合によりここに配置する
			if (e.Button == MouseButtons.Right)
			{
				ControlContextMenu();

				GraphicsBaseList modelItemList = _currentNode.ChildItems;
				IGraphicsBase itemActionArea = modelItemList.FindItemInActionArea(modelPoint);
				IGraphicsBase itemGeometricPoints = modelItemList.FindItem(modelPoint);
				bool hitTestInvalid = (itemActionArea == null) && (null == itemGeometricPoints);
				bool isMultiple = (1 < modelItemList.SelectedItems().Count);

				if (hitTestInvalid)
				{
					contextMenuGraphics.Show(System.Windows.Forms.Cursor.Position);
					return;
				}

				if (isMultiple)
				{
					contextMenuGraphcisMultiple.Show(System.Windows.Forms.Cursor.Position);
				}

				return;
			}

			return;
		}

		private void pctScreen_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			// Bit 2 of KeyState is the right mouse button, so pressing it during drag-and-drop
			// cancels the drag.
			if ((e.KeyState & 2) == 2)
			{
				e.Action = DragAction.Cancel;
			}
		}
	}
}
