/*
 * Handles mouse input, painting and depth settings for an overlook canvas of graphics items, and
 * routes events raised by those items back to the form. The move and up handlers share mode fields
 * (gesture, range selection, canvas drag-scroll, drag-move of graphics) and test them in a fixed
 * order of precedence; the up handler clears each mode after acting on it. Depth combo boxes are
 * checked on every text change, rebuild the view when they lose focus, and can be stepped by
 * OverlookExtendNodeDepth. HookOverlookBodyEvents connects each BusinessOverlookBody to handlers
 * that repaint, copy, navigate or select on the canvas.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Reflection;
using System.Reflection.Emit;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;

namespace SoulLinkMap {
public partial class GraphicsSoulLinkSettings : BusinessFormBase {
  /// <summary>
  /// Modes are checked in this order: drag-move of graphics, gesture start, gesture drawing, range
  /// selection, canvas drag-scroll, and otherwise the move is passed on to the child items in
  /// canvas coordinates.
  /// </summary>
  private void pctOverLook_MouseMove(object sender , MouseEventArgs e) {
    PictureBox pctTarget = (PictureBox)sender;
    Point canvasTreePoint = this.GetPointOnCanvas(pctTarget , e.Location);
    // Point.Empty marks that no drag-move is active; pctOverLook_MouseUp sets it back to
    // Point.Empty, so this branch only asks for a repaint while the drag is under way.
    if(_dragMovingGraphicsStartPoint != Point.Empty) { // 移動
      pctOverLook.Invalidate();
      return;
    }
    //ジェスチャ開始
    else if(_readyGesture && !_gesture.InGesture && 30 < GraphicsUtil.CalcDistance(_gesturePoint , new Point(e.X , e.Y))) {
      _gesture.Start();
      this.toolStripStatusMouseGesture.Text = String.Empty;
      this.toolStripStatusMouseGestureShortcutName.Text = String.Empty;
    }
    //ジェスチャ中
    if(_gesture.InGesture) {
      _gesture.Moving(e.Location);
      // With no direction recorded yet, this returns before _gesturePoint is updated, so the next
      // drawn segment still starts from the last point used.
      if(_gesture.Value.Count.Equals(0)) return;
      this.toolStripStatusMouseGesture.Text = _gesture.ToString();
      this.toolStripStatusMouseGestureShortcutName.Text = null;
      // The gesture is first mapped to a shortcut key type and then to its setting; when neither
      // matches, the shortcut label stays cleared.
      BusinessShortcutKey targetShortcutKeySetting = BusinessCommonResource.ShortcutKeySettings.FindByShortcutKeyType(BusinessCommonResource.ShortcutKeySettings.FindByMouseGesture(_gesture));
      if(targetShortcutKeySetting != null) {
        this.toolStripStatusMouseGestureShortcutName.Text = targetShortcutKeySetting.ShortcutName;
      }
      // Drawing goes straight onto the control surface and is not kept, so the next full repaint
      // (such as the Invalidate on mouse up) wipes the trail. Moving _gesturePoint to the current
      // point joins the segments into one line.
      using(Graphics g = pctOverLook.CreateGraphics()) {
        using(Pen p = new Pen(Color.MediumBlue)) {
          p.Width = 6;
          Point point = new Point(e.X , e.Y);
          g.DrawLine(p , _gesturePoint , point);
          _gesturePoint = point;
        }
      }
    }
    else if(_mouseRangeSelectionMode) {
      // This rectangle is in control coordinates. The overlay bitmap is cleared to transparent on
      // each move, so only the latest rectangle shows, and Refresh repaints at once rather than
      // waiting.
      _mouseRangeSelectionRect = GraphicsUtil.GetRectangle(_mouseRangeSelectionCanvasPoint , new Point(e.X , e.Y));
      using(Graphics g = Graphics.FromImage(_mouseRangeSelectionBmp)) {
        GraphicsUtil.SetQualityMode(g , BusinessCommonResource.Setting);
        g.Clear(Color.Transparent);
        g.DrawRectangle(Pens.Black , _mouseRangeSelectionRect);
        pctTarget.Refresh();
      }
    }
    else if(_canvasOverlookDragged) {
      // p becomes the offset since the last move, and the start point moves by the same offset, so
      // each event adds only the new step; from (100,100) to (110,95), p is (10,-5) and the start
      // becomes (110,95).
      Point p = new Point(e.X , e.Y);
      p.Offset(-_canvasOverlookDragStartPoint.X , -_canvasOverlookDragStartPoint.Y);
      _canvasOverlookDragStartPoint.Offset(p.X , p.Y);
      int intAdjusted = 0;
      // The value is clamped to 0 through Maximum - LargeChange + 1, the highest value a user can
      // reach on a WinForms scroll bar; with Maximum 1000 and LargeChange 200 the limit is 801.
      intAdjusted = hScrollBar1.Value + p.X;
      if(intAdjusted < 0) {
        intAdjusted = 0;
      }
      else if(intAdjusted > 1 + this.hScrollBar1.Maximum -
          this.hScrollBar1.LargeChange) {
        intAdjusted = 1 + this.hScrollBar1.Maximum - this.hScrollBar1.LargeChange;
      }
      int intAdjustedV = 0;
      intAdjustedV = vScrollBar1.Value + p.Y;
      if(intAdjustedV < 0) {
        intAdjustedV = 0;
      }
      else if(intAdjustedV > 1 + this.vScrollBar1.Maximum -
          this.vScrollBar1.LargeChange) {
        intAdjustedV = 1 + this.vScrollBar1.Maximum - this.vScrollBar1.LargeChange;
      }
      this.hScrollBar1.Value = intAdjusted;
      this.vScrollBar1.Value = intAdjustedV;
    }
    else {
      // The cursor is reset first because child items may set their own through
      // graphics_OnChangeMouseCursor while handling the move below.
      pctTarget.Cursor = System.Windows.Forms.Cursors.Default;
      // The children get the point translated to canvas coordinates, in low-priority-first order.
      MouseEventArgs e_Adjusted = new MouseEventArgs(e.Button , e.Clicks , canvasTreePoint.X , canvasTreePoint.Y , e.Delta);
      foreach(KeyValuePair<Int32 , GraphicsBaseList> pair in _currentNodeOverLookView.ChildItems.SortedByLowPriority()) {
        foreach(IGraphicsBase childGraphics in pair.Value) {
          childGraphics.OnMouseMove(e_Adjusted);
        }
      }
      // The loupe is refreshed only on plain hover, not while any button is held.
      if(e.Button == System.Windows.Forms.MouseButtons.None) {
        this.LoupeViewRefresh();
      }
    }
  }
  /// <summary>
  /// _readyGesture is cleared on every release. The branches follow the move handler's order,
  /// except that the drag-move finish sits inside the final else, after the other modes.
  /// </summary>
  private void pctOverLook_MouseUp(object sender , MouseEventArgs e) {
    PictureBox pctTarget = (PictureBox)sender;
    Point canvasTreePoint = this.GetPointOnCanvas(pctTarget , e.Location);
    MouseEventArgs e_Adjusted = new MouseEventArgs(e.Button , e.Clicks , canvasTreePoint.X , canvasTreePoint.Y , e.Delta);
    _readyGesture = false;
    if(_gesture.InGesture) {
      // Ending the gesture, invalidating to erase its trail and then calling DoAction runs the
      // action bound to the finished gesture.
      _gesture.End();
      pctOverLook.Invalidate();
      this.DoAction(null , _gesture);
    }
    else if(_mouseRangeSelectionMode) {
      _mouseRangeSelectionRect = new System.Drawing.Rectangle();
      if(_mouseRangeSelectionBmp != null) {
        _mouseRangeSelectionBmp.Dispose();
      }
      // Unlike the on-screen rectangle, this one uses the range start and release points in canvas
      // coordinates. Width and height must both exceed 2, so a click or a thin drag such as 2 by
      // 40 selects nothing.
      Rectangle _mouseRangeSelectionCanvasRect = GraphicsUtil.GetRectangle(_mouseRangeSelectionStartPoint , canvasTreePoint);
      if(_mouseRangeSelectionCanvasRect.Width > 2 && _mouseRangeSelectionCanvasRect.Height > 2) {
        foreach(IGraphicsBase ovBody in _currentNodeOverLookView.ChildItems) {
          // Items touching the rectangle are added to the selection; items already selected are
          // not cleared here.
          if(ovBody.IsVisible(_mouseRangeSelectionCanvasRect)) {
            ovBody.Selected = true;
          }
        }
      }
      // The flag is cleared only after the loop, so any OnSelected raised while items are selected
      // above is ignored by ovBody_OnSelected and does not reorder the list.
      _mouseRangeSelectionMode = false;
      pctOverLook.Refresh();
    }
    else if(_canvasOverlookDragged) {
      _canvasOverlookDragged = false;
      pctTarget.Cursor = System.Windows.Forms.Cursors.Default;
    }
    else {
      if(_dragMovingGraphicsStartPoint != Point.Empty) {
        // One last OnMouseMove at the release point lets the dragged items settle at their final
        // position before the drag state is reset.
        foreach(KeyValuePair<Int32 , GraphicsBaseList> pair in _dragMovingGraphicsList.SortedByLowPriority()) {
          foreach(IGraphicsBase childGraphics in pair.Value) {
            childGraphics.OnMouseMove(e_Adjusted);
          }
        }
        _dragMovingGraphicsStartPoint = Point.Empty;
        if(_dragMovingGraphicsBmp != null) {
          _dragMovingGraphicsBmp.Dispose();
        }
        _dragMovingGraphicsList = null;
      }
      // Mouse up goes to the children in high-priority-first order, the reverse of the order used
      // for moves.
      foreach(KeyValuePair<Int32 , GraphicsBaseList> pair in _currentNodeOverLookView.ChildItems.SortedByHighPriority()) {
        foreach(IGraphicsBase childGraphics in pair.Value) {
          childGraphics.OnMouseUp(e_Adjusted);
        }
      }
      if(e.Button == MouseButtons.Right) {
        //コンテキストメニューの用意
        this.ControlContextMenu();
        GraphicsBaseList childItems = _currentNodeOverLookView.ChildItems;
        IGraphicsBase targetActionAreaItems = childItems.FindItemInActionArea(canvasTreePoint);
        IGraphicsBase targetItems = childItems.FindItem(canvasTreePoint);
        // Despite its name, onActionArea is true only when the point hits neither an action area
        // nor an item, which shows the canvas menu. When several items are selected the multiple
        // menu shows instead; otherwise this method shows no menu.
        bool onActionArea = targetActionAreaItems == null && targetItems == null;
        bool ignorePartitions = childItems.SelectedItems().Count > 1;
        if(onActionArea) {
          contextMenuGraphics.Show(Cursor.Position);
        }
        else if(ignorePartitions) { //複数のノードが選択されている状態で右クリックした
          this.contextMenuGraphcisMultiple.Show(Cursor.Position);
        }
      }
    }
  }
  /// <summary>
  /// Paints the current binding-source item into pctGraphics, scaled down to fit and centred. The
  /// bitmap is rebuilt at client size on each paint, and _bmpGraphics must already hold a bitmap
  /// because it is disposed without a check.
  /// </summary>
  private void pctGraphics_Paint(object sender , PaintEventArgs e) {
    IGraphicsBase selectedGraphics = this.bodyListBindingSource.Current as IGraphicsBase;
    if(selectedGraphics == null) return;
    Rectangle bounds = selectedGraphics.BoundsBeDrawnOn;
    _bmpGraphics.Dispose();
    _bmpGraphics = new Bitmap(pctGraphics.ClientSize.Width , pctGraphics.ClientSize.Height);
    using(Graphics g = Graphics.FromImage(_bmpGraphics)) {
      GraphicsUtil.SetQualityMode(g , BusinessCommonResource.Setting);
      Color insideFrameColor = Color.White;
      IIncludeChildGraphics ic = selectedGraphics as IIncludeChildGraphics;
      // The fill color comes from the parent's InsideFrameColor property, read by reflection when
      // the parent's type has one; otherwise it stays white.
      if(ic != null && ic.Parent != null) {
        Type t = ic.Parent.GetType();
        PropertyInfo pi = t.GetProperty("InsideFrameColor");
        if(pi != null) {
          insideFrameColor = (Color)pi.GetValue(ic.Parent , null);
        }
      }
      GraphicsUtil.PaintCanvasBackColorWithLinearGradient(g , g.VisibleClipBounds ,
          BusinessCommonResource.Setting.InsideFrameColor , BusinessCommonResource.Setting.InsideFrameColorIsLinearGradient ,
          BusinessCommonResource.Setting.InsideFrameColorLinearGradientMode , insideFrameColor);
      //ビューポートの大きさは 100% に設定 オーバールーキャンバスのグラフィック群のレートをセット
      Size viewPortSize = pctGraphics.ClientSize;
      // Only oversized items are scaled, using the smaller of the two integer rates; bounds of 800
      // by 300 in a 400 by 300 view give 50 and 100, so 50. Integer division truncates, so 100 *
      // 300 / 700 gives 42. Items that fit are drawn at 100, never enlarged.
      if(bounds.Width > viewPortSize.Width || bounds.Height > viewPortSize.Height) {
        // 高さか横幅が画面からはみ出てる状態
        int width_rate = 100 * viewPortSize.Width / bounds.Width;
        int height_rate = 100 * viewPortSize.Height / bounds.Height;
        _canvasRateScreen = width_rate < height_rate ? width_rate : height_rate;
      }
      else {
        _canvasRateScreen = 100;
      }
      //横スクロールバーの移動量を決める
      Point bodyCenterPoint = GraphicsUtil.GetCenterOfGravityRectangle(bounds);
      TwoDimensionCoefficient twoDimensionCoefficient = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100 , 100) ,
          new SizeF(_canvasRateScreen , _canvasRateScreen));
      int scrollScreenX , scrollScreenY;
      // The scaled centre minus half the viewport gives the scroll offset that puts the item's
      // centre in the middle; negative offsets clamp to 0, so items near the origin stay at the
      // top-left edge instead.
      scrollScreenX = (int)(bodyCenterPoint.X * twoDimensionCoefficient.X) - pctGraphics.ClientSize.Width / 2;
      scrollScreenY = (int)(bodyCenterPoint.Y * twoDimensionCoefficient.Y) - pctGraphics.ClientSize.Height / 2;
      if(scrollScreenX < 0) scrollScreenX = 0;
      if(scrollScreenY < 0) scrollScreenY = 0;
      g.ResetTransform();
      // With Append the scale is applied before the translation, so the translation is in screen
      // pixels, matching the scaled offsets computed above.
      g.ScaleTransform(
          _canvasRateScreen / 100f ,
          _canvasRateScreen / 100f , MatrixOrder.Append);
      g.TranslateTransform(-scrollScreenX , -scrollScreenY , MatrixOrder.Append);
      selectedGraphics.BeDrawnOn(g);
      // The image is drawn into the off-screen bitmap first and then copied to the control in one
      // step.
      e.Graphics.DrawImage(_bmpGraphics , 0 , 0);
    }
    return;
  }
  /// <summary>
  /// When tree view mode is checked, the first call only unchecks it and returns. Otherwise every
  /// depth moves by one; decrements floor at 1 and increments have no upper limit, so body depths
  /// "2" and "1" become 1 and 1 on decrease. The view is then rebuilt from the real root; other
  /// view styles do nothing.
  /// </summary>
  private void OverlookExtendNodeDepth(Boolean inc) {
    switch(this.ViewStyle) {
    case ViewStyleType.OverlookBody:
      if(this.chkTreeViewMode.Checked) {
        this.chkTreeViewMode.Checked = false;
        return;
      }
      // Parse relies on the TextChanged handlers having already replaced any non-numeric text.
      Int32 intDepthParent = Int32.Parse(this.toolStripComboBoxOverlookBodyExtendParentCount.Text);
      Int32 intDepthChild = Int32.Parse(this.toolStripComboBoxOverlookBodyExtendChildCount.Text);
      if(inc) {
        intDepthParent++;
        intDepthChild++;
      }
      else {
        intDepthParent--;
        intDepthChild--;
        if(intDepthParent < 1) intDepthParent = 1;
        if(intDepthChild < 1) intDepthChild = 1;
      }
      this.toolStripComboBoxOverlookBodyExtendParentCount.Text = intDepthParent.ToString();
      this.toolStripComboBoxOverlookBodyExtendChildCount.Text = intDepthChild.ToString();
      this.ChangeToOverlookViewBody(_ovBodyRealRootNode);
      break;
    case ViewStyleType.OverlookSoul:
      if(this.chkTreeViewMode.Checked) {
        this.chkTreeViewMode.Checked = false;
        return;
      }
      Int32 intDepthChild2 = Int32.Parse(this.toolStripComboBoxOverlookSoulExtendChildCount.Text);
      if(inc) {
        intDepthChild2++;
      }
      else {
        intDepthChild2--;
        if(intDepthChild2 < 1) intDepthChild2 = 1;
      }
      this.toolStripComboBoxOverlookSoulExtendChildCount.Text = intDepthChild2.ToString();
      this.ChangeToOverlookViewSoul(_ovSoulRealRootNode);
      break;
    }
  }
  /// <summary>
  /// In tree mode the label shows a fixed "1-1" or "1"; otherwise it shows the combo values, such
  /// as "2-3" for body parent depth 2 and child depth 3.
  /// </summary>
  private void RefreshChkTreeViewText() {
    if(this.chkTreeViewMode.Checked) {
      switch(this.ViewStyle) {
      case ViewStyleType.OverlookBody:
        chkTreeViewMode.Text = "1-1";
        break;
      case ViewStyleType.OverlookSoul:
        chkTreeViewMode.Text = "1";
        break;
      }
    }
    else {
      switch(this.ViewStyle) {
      case ViewStyleType.OverlookBody:
        chkTreeViewMode.Text = this.toolStripComboBoxOverlookBodyExtendParentCount.Text + "-" +
            this.toolStripComboBoxOverlookBodyExtendChildCount.Text;
        break;
      case ViewStyleType.OverlookSoul:
        chkTreeViewMode.Text = this.toolStripComboBoxOverlookSoulExtendChildCount.Text;
        break;
      }
    }
  }
  private void toolStripComboBoxOverlookExtendCount_Enter(object sender , EventArgs e) {
    ToolStripComboBox cmb = (ToolStripComboBox)sender;
    // Selecting all on entry lets typing replace the whole number.
    cmb.SelectAll();
  }
  /// <summary>
  /// Any text that is not an Int32, including an empty box, is reset at once to the setting's
  /// default and selected. Zero and negative values pass this check. Setting Text here raises
  /// TextChanged again, but the default is an integer's ToString, so it parses and the reset stops
  /// there.
  /// </summary>
  private void toolStripComboBoxOverlookBodyExtendParentCount_TextChanged(object sender , EventArgs e) {
    string strDepth = this.toolStripComboBoxOverlookBodyExtendParentCount.Text;
    try {
      Int32.Parse(strDepth);
    }
    catch(Exception) {
      this.toolStripComboBoxOverlookBodyExtendParentCount.Text = BusinessCommonResource.Setting.OverlookBodyParentDrawDepthCount.ToString();
      this.toolStripComboBoxOverlookBodyExtendParentCount.SelectAll();
    }
  }
  private void toolStripComboBoxOverlookBodyExtendParentCount_LostFocus(object sender , EventArgs e) {
    // The label is refreshed whatever the view style, but the view is rebuilt only in body view
    // and only once a real root exists.
    this.RefreshChkTreeViewText();
    if(this.ViewStyle != ViewStyleType.OverlookBody) return;
    if(_ovBodyRealRootNode == null) return;
    this.ChangeToOverlookViewBody(_ovBodyRealRootNode);
  }
  /// <summary>
  /// Same check as the body parent count, falling back to the body child default.
  /// </summary>
  private void toolStripComboBoxOverlookBodyExtendChildCount_TextChanged(object sender , EventArgs e) {
    string strDepth = this.toolStripComboBoxOverlookBodyExtendChildCount.Text;
    try {
      Int32.Parse(strDepth);
    }
    catch(Exception) {
      this.toolStripComboBoxOverlookBodyExtendChildCount.Text = BusinessCommonResource.Setting.OverlookBodyChildDrawDepthCount.ToString();
      this.toolStripComboBoxOverlookBodyExtendChildCount.SelectAll();
    }
  }
  private void toolStripComboBoxOverlookBodyExtendChildCount_LostFocus(object sender , EventArgs e) {
    this.RefreshChkTreeViewText();
    if(this.ViewStyle != ViewStyleType.OverlookBody) return;
    if(_ovBodyRealRootNode == null) return;
    this.ChangeToOverlookViewBody(_ovBodyRealRootNode);
  }
  /// <summary>
  /// Same check for the soul depth, falling back to the soul child default.
  /// </summary>
  private void toolStripComboBoxOverlookSoulExtendChildCount_TextChanged(object sender , EventArgs e) {
    string strDepth = this.toolStripComboBoxOverlookSoulExtendChildCount.Text;
    try {
      Int32.Parse(strDepth);
    }
    catch(Exception) {
      this.toolStripComboBoxOverlookSoulExtendChildCount.Text = BusinessCommonResource.Setting.OverlookSoulChildDrawDepthCount.ToString();
      this.toolStripComboBoxOverlookSoulExtendChildCount.SelectAll();
    }
  }
  /// <summary>
  /// Rebuilds only in soul view with a real root, like the body handlers.
  /// </summary>
  private void toolStripComboBoxOverlookSoulExtendChildCount_LostFocus(object sender , EventArgs e) {
    this.RefreshChkTreeViewText();
    if(this.ViewStyle != ViewStyleType.OverlookSoul) return;
    if(_ovSoulRealRootNode == null) return;
    this.ChangeToOverlookViewSoul(_ovSoulRealRootNode);
  }
  private void toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click(object sender , EventArgs e) {
    // The four direction items behave as a radio group: clicking the checked one does nothing;
    // otherwise all four are cleared and only the sender is checked.
    if((sender as ToolStripMenuItem).Checked) return;
    this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Checked = false;
    this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft.Checked = false;
    this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom.Checked = false;
    this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop.Checked = false;
    (sender as ToolStripMenuItem).Checked = true;
    // Item positions are recalculated by calling the refresh menu handler with null arguments,
    // then the view is centred on the body root.
    this.toolStripMenuItemOverlookItemPositionRefresh_Click(null , null);
    this.SetCenterScreen(_ovBodyRootNode);
    this.SetMessage("展開方向を切り替えました" , MessageType.Normal);
  }
  private void toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click(object sender , EventArgs e) {
    if((sender as ToolStripMenuItem).Checked) return;
    this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Checked = false;
    this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft.Checked = false;
    this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom.Checked = false;
    this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop.Checked = false;
    (sender as ToolStripMenuItem).Checked = true;
    // The soul direction items follow the same radio-group steps, then centre on the soul root.
    this.toolStripMenuItemOverlookItemPositionRefresh_Click(null , null);
    this.SetCenterScreen(_ovSoulRootNode);
    this.SetMessage("展開方向を切り替えました" , MessageType.Normal);
  }
  private void graphics_OnRefresh(object sender , EventArgs e) {
    pctOverLook.Invalidate();
  }
  private void graphics_OnChangeMouseCursor(IGraphicsBase sender , Cursor cursor) {
    pctOverLook.Cursor = cursor;
  }
  /// <summary>
  /// Empty, but still subscribed by HookOverlookBodyEvents, so removing it there must use the same
  /// method.
  /// </summary>
  private void graphics_OnClicked(IGraphicsBase sender , MouseEventArgs e) {
  }
  private void graphics_OnSelectedChanged(IGraphicsBase sender , SelectedChangedEventArgs e) {
    pctOverLook.Invalidate();
  }
  private void graphics_OnMove(IGraphicsBase sender , EventArgs e) {
  }
  /// <summary>
  /// When a divided area list exists, each item moved by drag is recorded in it before the repaint.
  /// </summary>
  private void graphics_OnDragAndMoved(IGraphicsBase sender , DragAndMovedEventArgs e) {
    if(dividedAreaList != null) {
      dividedAreaList.Add(sender);
    }
    pctOverLook.Invalidate();
  }
  /// <summary>
  /// The box location is scaled by the overlook rate and shifted by the scroll values to get
  /// control coordinates. With location X 600, a coefficient of 0.5 and a scroll of 100, X is 200;
  /// with a 150-wide box in a 300-wide client it is moved to 150. Only the right and bottom edges
  /// are clamped.
  /// </summary>
  private void graphics_OnEditIdTagMessage(IGraphicsBase sender , TextBox textBox) {
    Point location = textBox.Location;
    TwoDimensionCoefficient twoDimension = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100 , 100) , new SizeF(_canvasRateOverLook , _canvasRateOverLook));
    int X = (int)((location.X * twoDimension.X) - hScrollBar1.Value);
    int Y = (int)((location.Y * twoDimension.Y) - vScrollBar1.Value);
    if((X + textBox.Width) > pctOverLook.ClientSize.Width) {
      X = pctOverLook.ClientSize.Width - textBox.Width;
    }
    if((Y + textBox.Height) > pctOverLook.ClientSize.Height) {
      Y = pctOverLook.ClientSize.Height - textBox.Height;
    }
    textBox.Location = new Point(
        X , Y);
    pctOverLook.Controls.Add(textBox);
    textBox.Focus();
  }
  private void graphics_OnEditAttribute(IGraphicsBase sender , EventArgs e) {
    // Both enable flags end up true in every branch; only group rename varies: the body's
    // IsGroupBySoul in body view, true in soul view and false in any other style.
    Boolean isChangeOwnerEnabled = true;
    Boolean isRemoveAttributeEnabled = true;
    Boolean isGroupRename = false;
    switch(this.ViewStyle) {
    case ViewStyleType.OverlookBody:
      isChangeOwnerEnabled = true;
      isRemoveAttributeEnabled = true;
      isGroupRename = (sender as BusinessOverlookBody).IsGroupBySoul;
      break;
    case ViewStyleType.OverlookSoul:
      isChangeOwnerEnabled = true;
      isRemoveAttributeEnabled = true;
      isGroupRename = true;
      break;
    }
    // The dialog is modal and disposed once it closes.
    using(GraphicsEditAttribute editAttributeForm = new GraphicsEditAttribute(sender.Soul , sender.Attributes , isGroupRename , isChangeOwnerEnabled , isRemoveAttributeEnabled)) {
      editAttributeForm.ShowDialog(this);
    }
  }
  /// <summary>
  /// Every body of the sender's soul is selected, and each one with a parent opens its own new
  /// normal view centred on that body, so a soul with several such bodies opens several windows.
  /// </summary>
  private void graphics_OnBodyListOpenInNewWindow(IGraphicsBase sender , EventArgs e) {
    GraphicsBaseList targets = new GraphicsBaseList();
    targets.AddRange(sender.Soul.BodyList);
    targets.DoSelect();
    foreach(IGraphicsBase ig in targets) {
      IIncludeChildGraphics child = ig as IIncludeChildGraphics;
      if(child != null) {
        IIncludeChildGraphics parent = child.Parent;
        if(parent != null) {
          GraphicsNormalView newView = BusinessController.Controller.OpenView();
          newView.Initialize(GraphicsNormalView.ViewStyleType.Normal , parent , null , null ,
          new NodeHistoryList(parent) , false , false , 100 , 0 , 0 , 0 , false , BusinessCommonResource.Setting.OverlookBodyParentDrawDepthCount ,
              BusinessCommonResource.Setting.OverlookBodyChildDrawDepthCount , BusinessCommonResource.Setting.OverlookSoulChildDrawDepthCount , false , false , null ,
              ig.CenterOfGravity.XY);
        }
      }
    }
  }
  /// <summary>
  /// The add path first removes every handler, so hooking the same body twice does not fire each
  /// handler twice. Removal works with new delegate instances because delegates compare equal by
  /// target and method.
  /// </summary>
  private void HookOverlookBodyEvents(BusinessOverlookBody ovBody , Boolean addHandler) {
    if(addHandler) {
      //remove前提
      this.HookOverlookBodyEvents(ovBody , false);
      ovBody.OnRefresh += new GraphicsRefreshCanvasEventHandler(graphics_OnRefresh);
      ovBody.OnChangeMouseCursor += new GraphicsChangeMouseCursorEventHandler(graphics_OnChangeMouseCursor);
      ovBody.OnClicked += new GraphicsClickedEventHandler(graphics_OnClicked);
      ovBody.OnDoubleClicked += this.ovBody_OnDoubleClicked;
      ovBody.OnSelectedChanged += new GraphicsSelectedChangedEventHandler(graphics_OnSelectedChanged);
      ovBody.OnSelected += new GraphicsSelectedEventHandler(ovBody_OnSelected);
      ovBody.OnCopy += new GraphicsDoCopyEventHandler(ovBody_OnCopy);
      ovBody.OnCopyAdd += new GraphicsDoCopyAddEventHandler(ovBody_OnCopyAdd);
      ovBody.OnMove += new GraphicsMoveEventHandler(graphics_OnMove);
      ovBody.OnDragAndMoved += new GraphicsDragAndMovedEventHandler(graphics_OnDragAndMoved);
      ovBody.OnEditTag += new GraphicsEditTagEventHandler(graphics_OnEditIdTagMessage);
      ovBody.OnEditMessage += new GraphicsEditMessageEventHandler(graphics_OnEditIdTagMessage);
      ovBody.OnEditAttribute += new GraphicsEditAttributeEventHandler(graphics_OnEditAttribute);
      ovBody.OnDoLinkSoulMate += new GraphicsDoLinkSoulEventHandler(ovBody_OnDoLinkSoulMate);
      ovBody.OnSameNodeDoSelect += new BusinessOverlookBody.SameNodeDoSelectEventHandler(ovBody_OnSameNodeDoSelect);
      ovBody.OnDoCenterOfOverlookView += new BusinessOverlookBody.DoCenterOfOverlookViewEventEventHandler(ovBody_OnDoCenterOfOverlookView);
      ovBody.OnBodyListOpenInNewWindow += new GraphicsBodyListOpenInNewWindowEventHandler(graphics_OnBodyListOpenInNewWindow);
      ovBody.OnContextMenuStripCreateCompleted += new ContextMenuStripCreateCompletedEventHandler(ovBody_OnContextMenuStripCreateCompleted);
      ovBody.OnExpandChanged += new BusinessOverlookBody.ExpandChangedEventHandler(ovBody_OnExpandChanged);
    }
    else {
      ovBody.OnRefresh -= new GraphicsRefreshCanvasEventHandler(graphics_OnRefresh);
      ovBody.OnChangeMouseCursor -= new GraphicsChangeMouseCursorEventHandler(graphics_OnChangeMouseCursor);
      ovBody.OnClicked -= new GraphicsClickedEventHandler(graphics_OnClicked);
      ovBody.OnDoubleClicked -= this.ovBody_OnDoubleClicked;
      ovBody.OnSelectedChanged -= new GraphicsSelectedChangedEventHandler(graphics_OnSelectedChanged);
      ovBody.OnSelected -= new GraphicsSelectedEventHandler(ovBody_OnSelected);
      ovBody.OnCopy -= new GraphicsDoCopyEventHandler(ovBody_OnCopy);
      ovBody.OnCopyAdd -= new GraphicsDoCopyAddEventHandler(ovBody_OnCopyAdd);
      ovBody.OnMove -= new GraphicsMoveEventHandler(graphics_OnMove);
      ovBody.OnDragAndMoved -= new GraphicsDragAndMovedEventHandler(graphics_OnDragAndMoved);
      ovBody.OnEditTag -= new GraphicsEditTagEventHandler(graphics_OnEditIdTagMessage);
      ovBody.OnEditMessage -= new GraphicsEditMessageEventHandler(graphics_OnEditIdTagMessage);
      ovBody.OnEditAttribute -= new GraphicsEditAttributeEventHandler(graphics_OnEditAttribute);
      ovBody.OnDoLinkSoulMate -= new GraphicsDoLinkSoulEventHandler(ovBody_OnDoLinkSoulMate);
      ovBody.OnSameNodeDoSelect -= new BusinessOverlookBody.SameNodeDoSelectEventHandler(ovBody_OnSameNodeDoSelect);
      ovBody.OnDoCenterOfOverlookView -= new BusinessOverlookBody.DoCenterOfOverlookViewEventEventHandler(ovBody_OnDoCenterOfOverlookView);
      ovBody.OnBodyListOpenInNewWindow -= new GraphicsBodyListOpenInNewWindowEventHandler(graphics_OnBodyListOpenInNewWindow);
      ovBody.OnContextMenuStripCreateCompleted -= new ContextMenuStripCreateCompletedEventHandler(ovBody_OnContextMenuStripCreateCompleted);
      ovBody.OnExpandChanged -= new BusinessOverlookBody.ExpandChangedEventHandler(ovBody_OnExpandChanged);
    }
  }
  /// <summary>
  /// Shorthand that adds the handlers.
  /// </summary>
  private void HookOverlookBodyEvents(BusinessOverlookBody ovBody) {
    HookOverlookBodyEvents(ovBody , true);
  }
  /// <summary>
  /// Items that are not BusinessOverlookBody are skipped.
  /// </summary>
  private void HookOverlookBodyEvents(GraphicsBaseList list , Boolean addHandler) {
    foreach(IGraphicsBase ig in list) {
      BusinessOverlookBody ovBody = ig as BusinessOverlookBody;
      if(ovBody != null) {
        HookOverlookBodyEvents(ovBody , addHandler);
      }
    }
  }
  /// <summary>
  /// Shorthand that adds the handlers for the whole list.
  /// </summary>
  private void HookOverlookBodyEvents(GraphicsBaseList list) {
    HookOverlookBodyEvents(list , true);
  }
  private void ovBody_OnDoubleClicked(IGraphicsBase sender , MouseEventArgs e) {
    this.SetMessage(String.Empty , MessageType.Normal);
    BusinessOverlookBody targetOverlookBody = sender as BusinessOverlookBody;
    if(targetOverlookBody == null) return;
    // The view moves to the body's allocated graphics; the message then reads _ovBodyRealRootNode
    // after that call, so it shows the root the call left in place.
    ChangeToOverlookViewBody(targetOverlookBody.AllocatedGraphics);
    this.SetMessage("(" + _ovBodyRealRootNode.ID + ") に移動しました" , MessageType.Normal);
  }
  private void ovBody_OnSelected(IGraphicsBase sender , EventArgs e) {
    // During range selection the order is left alone; otherwise the selected item is moved to the
    // top of the child list.
    if(_mouseRangeSelectionMode) return;
    GraphicsBaseList childItems = _currentNodeOverLookView.ChildItems;
    childItems.SetSelectedTop(sender);
  }
  private void ovBody_OnCopy(IGraphicsBase sender , EventArgs e) {
    this.SetMessage(String.Empty , MessageType.Normal);
    BusinessOverlookBody target = sender as BusinessOverlookBody;
    if(target == null) return;
    // Each body is copied with its parent when it has one, else with null. ReplaceAll clears the
    // shared copy list first, so the count shown is the whole list.
    CopyGraphicsList copyTargets = new CopyGraphicsList();
    foreach(IGraphicsBase graphics in target.BodyList) {
      IIncludeChildGraphics iig = graphics as IIncludeChildGraphics;
      if(iig != null) {
        copyTargets.Add(new CopyGraphics(graphics , iig.Parent));
      }
      else {
        copyTargets.Add(new CopyGraphics(graphics , null));
      }
    }
    BusinessCommonResource.CopyGraphics(copyTargets , BusinessCommonResource.ListAddMethod.ReplaceAll);
    this.SetMessage("コピーしました(" + BusinessCommonResource.CopyGraphicsList.Count + ")" , MessageType.Normal);
  }
  /// <summary>
  /// Same pairing as ovBody_OnCopy, but with Add, and the message shows only the number added this
  /// time, not the list total.
  /// </summary>
  private void ovBody_OnCopyAdd(IGraphicsBase sender , EventArgs e) {
    this.SetMessage(String.Empty , MessageType.Normal);
    BusinessOverlookBody target = sender as BusinessOverlookBody;
    if(target == null) return;
    CopyGraphicsList copyTargets = new CopyGraphicsList();
    foreach(IGraphicsBase graphics in target.BodyList) {
      IIncludeChildGraphics iig = graphics as IIncludeChildGraphics;
      if(iig != null) {
        copyTargets.Add(new CopyGraphics(graphics , iig.Parent));
      }
      else {
        copyTargets.Add(new CopyGraphics(graphics , null));
      }
    }
    BusinessCommonResource.CopyGraphics(copyTargets , BusinessCommonResource.ListAddMethod.Add);
    this.SetMessage("コピーリストに追加しました(" + copyTargets.Count + ")" , MessageType.Normal);
  }
  private void ovBody_OnDoLinkSoulMate(IGraphicsBase sender , DoLinkSoulEventArgs e) {
    IGraphicsBase linkToTargetBody = e.SoulOfLinkTo.FirstBody;
    // Linking to the soul already at the root only recentres the view; any other soul switches the
    // view to that soul's first body.
    if(_ovBodyRealRootNode.Soul.Equals(e.SoulOfLinkTo)) {
      SetCenterScreen(_ovBodyRootNode);
    }
    else {
      this.ChangeToOverlookViewBody(linkToTargetBody);
    }
    this.SetMessage("(" + e.SoulOfLinkTo.ID + ") にリンクしました" , MessageType.Normal);
  }
  private void ovBody_OnSameNodeDoSelect(BusinessOverlookBody sender , BusinessOverlookBody.SameNodeDoSelectEventArgs e) {
    this.SetMessage(String.Empty , MessageType.Normal);
    //選択をすべて解除
    GraphicsBaseList.SetSelected(_currentNodeOverLookView , false , false);
    //基点と同じノードに属するオーバービューを全て選択
    List<IGraphicsBase> OvBodyNodeDoSelectedList = _currentNodeOverLookView.ChildItems.FindAll(delegate (IGraphicsBase target) {
      BusinessOverlookBody ovTarget = target as BusinessOverlookBody;
      if(ovTarget == null) return false;
      return ovTarget.NodeDirection.Equals(e.NodeDirection) && ovTarget.NodeNumber.Equals(e.NodeNumber);
    });
    // Items already selected are skipped, so Selected is only set on items that change.
    OvBodyNodeDoSelectedList.ForEach(target => {
      if(!target.Selected) {
        target.Selected = true;
      }
    });
    this.pctOverLook.Invalidate();
  }
}
} // SoulLinkMap
