/*
 * Turns a key press or mouse gesture into one editor action on the map view. The input is looked
 * up in the shared shortcut settings to get a shortcut type, and one large switch runs the
 * matching action. Actions include moving between nodes, history and bookmarks, soul-pair jumps,
 * selection, clipboard, editing, inserting shapes and the overlook view settings. Many cases reuse
 * the form's own menu click handlers, passing null as sender and event args. Per-item edits on the
 * single selected graphic are found and called by reflection. When an action is recognised, the
 * key event is marked handled and the status strip shows the shortcut's name.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Reflection;
using MILELOR.Util.Mouse;
using MILELOR.Util;

namespace SoulLinkMap
{
  /// <summary>
  /// 通常表示型表示画面クラス
  /// </summary>
  public partial class GraphicsNormalView : BusinessFormBase, ISoulLinkMapView
  {
    #region 親ノード、子ノード移動処理
    /// <summary>
    /// ショートカットキー実行
    /// </summary>
    /// <param name="keyEvent">キーイベント引数</param>
    /// <param name="mouseGesture">マウス操作引数</param>
    private void DoAction(KeyEventArgs keyEvent, MouseGesture mouseGesture)
    {
      // ショートカットキーからアクションを特定
      BusinessShortcutKeyType shortcutKeyType = BusinessShortcutKeyType.NONE;
      // The key event takes priority. If both arguments are given, the gesture is ignored. If both
      // are null, the type stays NONE and the method returns at the check below.
      if (keyEvent != null)
      {
        shortcutKeyType = BusinessCommonResource.ShortcutKeySettings.FindByKeyEventArgs(keyEvent);
      }
      else if (mouseGesture != null)
      {
        shortcutKeyType = BusinessCommonResource.ShortcutKeySettings.FindByMouseGesture(mouseGesture);
      }
      if (shortcutKeyType.Equals(BusinessShortcutKeyType.NONE))
      {
        // 該当なし
        return;
      }
      // The shortcut record is looked up again from the resolved type so that its display name can
      // be used in status messages and in the status strip after the switch.
      BusinessShortcutKey shortcutKey = BusinessCommonResource.ShortcutKeySettings.FindByShortcutKeyType(shortcutKeyType);
      // アクションの特定ができなかった場合に"true"となる
      bool isActionType = true;
      // A case that leaves with return skips the closing block. The key event then stays unhandled
      // and the status-strip text is not updated. Cases that end with break always reach that
      // block.
      switch (shortcutKeyType)
      {
      case BusinessShortcutKeyType.GO_ROOTNODE: // ルートノードに戻る
        // The menu handler is reused directly with null sender and args, so it must not rely on
        // either argument.
        this.toolStripMenuItemReturnRoot_Click(null, null);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.GO_PARENTNODE: // 親ノードに戻る
        // Moving to the parent makes sense only in the normal view. In the overlook views the
        // shortcut is ignored and the key is left unhandled.
        if (ViewStyle != ViewStyleType.Normal)
          return;
        this.GoParentNode();
        // The ID is read after GoParentNode has run, so the message names the node that is current
        // after the move.
        this.SetMessage("親ノード (" + (_currentNode as IGraphicsBase).ID + ") へ移動", MessageType.Normal);
        break;
      case BusinessShortcutKeyType.GO_CHILDNODE: // 子ノードへ
        // DoGoChildNode handles its own view checks and messages, because this case adds neither.
        this.DoGoChildNode();
        break;
      case BusinessShortcutKeyType.HISTORY_BACK: // 履歴＜戻る＞
        this.GoBackHistory();
        break;
      case BusinessShortcutKeyType.HISTORY_GO: // 履歴＜進む＞
        this.ForwardHistory();
        break;
      case BusinessShortcutKeyType.NEXT_BOOKMARK: // 次のブックマーク項目へ
        // The argument picks the direction: true jumps to the next bookmarked item and false to
        // the previous one. The same convention applies to the soul-pair jumps below.
        this.JumpAnotherMarkedItem(true);
        break;
      case BusinessShortcutKeyType.BEFORE_BOOKMARK: // 前回のブックマーク項目へ
        this.JumpAnotherMarkedItem(false);
        break;
      case BusinessShortcutKeyType.NEXT_TWINSOUL: // 次のソウルペアへ
        if (ViewStyle != ViewStyleType.Normal)
          return;
        this.JumpAnotherTwinSoul(true);
        break;
      case BusinessShortcutKeyType.BEFORE_TWINSOUL: // 前回のソウルペアへ
        if (ViewStyle != ViewStyleType.Normal)
          return;
        this.JumpAnotherTwinSoul(false);
        break;
      case BusinessShortcutKeyType.GRAPHICS_SET_BOOKMARK: // ブックマークの設定
        // Unlike most editing cases, this one has no view-style guard and no count check. The
        // current selection, even an empty one, goes straight to SetBookMarkGraphics.
        GraphicsBaseList slist = _currentNode.ChildItems.SelectedItems();
        this.SetBookMarkGraphics(slist, true);
        break;
      case BusinessShortcutKeyType.GRAPHICS_CONNECT_LINE: // 関連付け(近)線図形
        if (ViewStyle != ViewStyleType.Normal)
          return;
        GraphicsBaseList selectedList = _currentNode.ChildItems.SelectedItems();
        // Connecting needs at least two selected graphics. For example, with three selected,
        // ConnectGraphicsWithLine runs and the message shows the shortcut name followed by the
        // count of the list it returns.
        if (selectedList.Count < 2)
        {
          this.SetMessage("対象がありません", MessageType.Warning);
          return;
        }
        GraphicsBaseList connectList = this.ConnectGraphicsWithLine(selectedList);
        this.SetMessage(shortcutKey.ShortcutName + "(" + connectList.Count + ")", MessageType.Normal);
        break;
      case BusinessShortcutKeyType.GRAPHICS_DELETE: // 削除
        if (ViewStyle != ViewStyleType.Normal)
          return;
        this.toolStripMenuItemDelete_Click(null, null);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.GRAPHICS_COPY: // コピー
        // Copy and copy-add are allowed in every view style. Only paste and move below are limited
        // to the normal view.
        this.toolStripMenuItemCopy_Click(null, null);
        break;
      case BusinessShortcutKeyType.GRAPHICS_COPY_ADD: // コピーに追加
        this.toolStripMenuItemCopyAdd_Click(null, null);
        break;
      case BusinessShortcutKeyType.GRAPHICS_PASTE: // ここに貼り付け
        if (ViewStyle != ViewStyleType.Normal)
          return;
        // Paste receives only the inner graphics list of the shared copy buffer. Move, in the next
        // case, receives the whole buffer object.
        this.DoGraphicsPasteHere(BusinessCommonResource.CopyGraphicsList.GraphicsList);
        break;
      case BusinessShortcutKeyType.GRAPHICS_MOVE: // ここに移動
        if (ViewStyle != ViewStyleType.Normal)
          return;
        this.DoGraphicsMoveHere(BusinessCommonResource.CopyGraphicsList);
        break;
      case BusinessShortcutKeyType.GRAPHICS_SELECT_CURRENTNODEITEMS: // 描画対象図形すべてを選択
        {
          int items = _currentNode.ChildItems.Count;
          // With no child items there is nothing to select, so a warning is shown. This path uses
          // break rather than return, so the key is still marked handled.
          if (items.Equals(0))
          {
            this.SetMessage("選択可能な図形がありません", MessageType.Warning);
            break;
          }
          // _mouseRangeSelectionMode is raised only for the duration of the bulk SetSelected call
          // and lowered right after it. The deselect-all case uses the same bracket.
          _mouseRangeSelectionMode = true;
          GraphicsBaseList.SetSelected(this._currentNode, true, false);
          _mouseRangeSelectionMode = false;
          // The count is taken from the selection after the call, so it reports how many items
          // actually ended up selected.
          this.SetMessage("選択しました(" + this._currentNode.ChildItems.SelectedItems().Count + ")", MessageType.Normal);
        }
        break;
      case BusinessShortcutKeyType.GRAPHICS_SELECTOFF_CURRENTNODEITEMS: // 描画対象図形すべてを選択解除
        _mouseRangeSelectionMode = true;
        GraphicsBaseList.SetSelected(this._currentNode, false, false);
        _mouseRangeSelectionMode = false;
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.GRAPHICS_ADD_SOULMATE: // ソウルペアを追加
        {
          GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();
          int items = list.Count;
          // The soul-pair and edit commands act on exactly one graphic. Zero or two or more
          // selected items give a warning and return without marking the key handled.
          if (!items.Equals(1))
          {
            this.SetMessage("対象をひとつ選択して下さい", MessageType.Warning);
            return;
          }
          // The signature array makes GetMethod match only an overload taking (object, EventArgs),
          // which is the shape of the graphic's own click handlers.
          Type[] types = new Type[] 
            {
              typeof(System.Object),
              typeof(System.EventArgs)
            };
          // The method is looked up on the runtime type of the selected graphic, so different
          // graphic classes can provide their own public handler. A type without it yields null.
          MethodInfo mi = list[0].GetType().GetMethod("OnDoAddSoulMate_Click", BindingFlags.Instance | BindingFlags.Public, null, types, null);
          if (mi != null)
          {
            // The graphic itself is passed as sender and null as the event args, just as if its
            // own menu item had been clicked.
            Object[] param = new Object[]
            {
              list[0],
              null
            };
            mi.Invoke(list[0], param);
          }
          // This message is set even when the method was not found and nothing ran.
          this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
          break;
        }
      case BusinessShortcutKeyType.GRAPHICS_EDIT_SOULMATE: // ソウルペアを編集
        {
          GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();
          int items = list.Count;
          if (!items.Equals(1))
          {
            this.SetMessage("対象をひとつ選択して下さい", MessageType.Warning);
            return;
          }
          Type[] types = new Type[] 
            {
              typeof(System.Object),
              typeof(System.EventArgs)
            };
          // The same reflective dispatch as the add case, here for the soul-pair edit handler on
          // the selected graphic.
          MethodInfo mi = list[0].GetType().GetMethod("OnDoEditSoulMate_Click", BindingFlags.Instance | BindingFlags.Public, null, types, null);
          if (mi != null)
          {
            Object[] param = new Object[]
            {
              list[0],
              null
            };
            mi.Invoke(list[0], param);
          }
          this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        }
        break;
      case BusinessShortcutKeyType.GRAPHICS_BODYLIST: // Body一覧を表示
        {
          GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();
          int items = list.Count;
          if (!items.Equals(1))
          {
            this.SetMessage("(Body一覧) 対象をひとつ選択して下さい", MessageType.Warning);
            return;
          }
          IGraphicsBase g = list[0];
          // The body list is shown only when the soul has more than one body. For example,
          // BodyCount 1 gives the warning, while BodyCount 3 opens the list through
          // graphics_OnBodyList.
          if (g.Soul.BodyCount <= 1)
          {
            this.SetMessage("(Body一覧) 複数のBodyを保持しません", MessageType.Warning);
            return;
          }
          this.graphics_OnBodyList(g, null);
          this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        }
        break;
      case BusinessShortcutKeyType.GRAPHICS_EDIT_ID: // ID編集
        {
          GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();
          int items = list.Count;
          if (!items.Equals(1))
          {
            this.SetMessage("対象をひとつ選択して下さい", MessageType.Warning);
            return;
          }
          Type[] types = new Type[] 
            {
              typeof(System.Object),
              typeof(System.EventArgs)
            };
          // The ID edit is dispatched by reflection here. The shape-insert cases below call
          // OnEditId_Click directly because they hold the concrete shape type.
          MethodInfo mi = list[0].GetType().GetMethod("OnEditId_Click", BindingFlags.Instance | BindingFlags.Public, null, types, null);
          if (mi != null)
          {
            Object[] param = new Object[]
            {
              list[0],
              null
            };
            mi.Invoke(list[0], param);
          }
          this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        }
        break;
      case BusinessShortcutKeyType.GRAPHICS_EDIT_TAG: // タグ編集
        {
          GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();
          int items = list.Count;
          if (!items.Equals(1))
          {
            this.SetMessage("対象をひとつ選択して下さい", MessageType.Warning);
            return;
          }
          Type[] types = new Type[] 
            {
              typeof(System.Object),
              typeof(System.EventArgs)
            };
          // The same one-item reflective dispatch, for the tag editor of the selected graphic.
          MethodInfo mi = list[0].GetType().GetMethod("OnEditTag_Click", BindingFlags.Instance | BindingFlags.Public, null, types, null);
          if (mi != null)
          {
            Object[] param = new Object[]
            {
              list[0],
              null
            };
            mi.Invoke(list[0], param);
          }
          this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        }
        break;
      case BusinessShortcutKeyType.GRAPHICS_EDIT_MESSAGE: // メッセージ編集
        {
          GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();
          int items = list.Count;
          if (!items.Equals(1))
          {
            this.SetMessage("対象をひとつ選択して下さい", MessageType.Warning);
            return;
          }
          Type[] types = new Type[]
            {
              typeof(System.Object),
              typeof(System.EventArgs)
            };
          // The same one-item reflective dispatch, for the message editor.
          MethodInfo mi = list[0].GetType().GetMethod("OnEditMessage_Click", BindingFlags.Instance | BindingFlags.Public, null, types, null);
          if (mi != null)
          {
            Object[] param = new Object[]
            {
              list[0],
              null
            };
            mi.Invoke(list[0], param);
          }
          this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        }
        break;
      case BusinessShortcutKeyType.GRAPHICS_EDIT_ATTRIBUTE: // 属性編集
        {
          GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();
          int items = list.Count;
          if (!items.Equals(1))
          {
            this.SetMessage("対象をひとつ選択して下さい", MessageType.Warning);
            return;
          }
          Type[] types = new Type[]
            {
              typeof(System.Object),
              typeof(System.EventArgs)
            };
          // The same one-item reflective dispatch, for the attribute editor.
          MethodInfo mi = list[0].GetType().GetMethod("OnEditAttribute_Click", BindingFlags.Instance | BindingFlags.Public, null, types, null);
          if (mi != null)
          {
            Object[] param = new Object[]
            {
              list[0],
              null
            };
            mi.Invoke(list[0], param);
          }
          this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        }
        break;
      case BusinessShortcutKeyType.DO_KEYWORD_SEARCH: // キーワード検索
        // Keyword search reuses the menu handler and, unlike tag search, sets no status message
        // here.
        this.toolStripMenuItemKeywordList_Click(null, null);
        break;
      case BusinessShortcutKeyType.DO_TAG_SEARCH: // タグ検索
        this.toolStripMenuItemTagList_Click(null, null);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.CHANGE_OVERLOOK_VIEW_BODY: // Body一覧表示へ
        this.toolStripMenuItemOverlookViewBody_Click(null, null);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.CHANGE_OVERLOOK_VIEW_SOUL: // Soul一覧表示へ
        this.toolStripMenuItemOverlookViewSoul_Click(null, null);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.CHANGE_NORMAL_VIEW: // 通変表示へ
        // Returns from an overlook view to the normal view through the same handler as the menu
        // item.
        this.toolStripMenuItemReturn_Click(null, null);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DEPTH_INCREMENT: // 一覧表示拡張ノード深度を増加
        // true raises the overlook expand-node depth and false lowers it. The method is called in
        // any view style.
        this.OverlookExtendNodeDepth(true);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DEPTH_DECREMENT: // 一覧表示拡張ノード深度を減少
        this.OverlookExtendNodeDepth(false);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_LEFT_TO_RIGHT: // 一覧表示拡張描画方向 左から右へ
        // The direction is applied only in the two overlook views. The normal view returns without
        // handling the key. Any other ViewStyle value matches no inner case but still reaches the
        // message.
        switch (ViewStyle)
        {
        case ViewStyleType.Normal:
          return;
        case ViewStyleType.OverlookBody:
          // The specific direction menu item is passed as sender, because the shared handler works
          // out the chosen direction from which item it receives.
          this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click(toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight, null);
          break;
        case ViewStyleType.OverlookSoul:
          this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click(toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight, null);
          break;
        }
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_RIGHT_TO_LEFT: // 一覧表示拡張描画方向 右から左へ
        switch (ViewStyle)
        {
        case ViewStyleType.Normal:
          return;
        case ViewStyleType.OverlookBody:
          this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click(toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft, null);
          break;
        case ViewStyleType.OverlookSoul:
          this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click(toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft, null);
          break;
        }
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_TOP_TO_BOTTOM: // 一覧表示拡張描画方向 上から下へ
        switch (ViewStyle)
        {
        case ViewStyleType.Normal:
          return;
        case ViewStyleType.OverlookBody:
          this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click(toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom, null);
          break;
        case ViewStyleType.OverlookSoul:
          this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click(toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom, null);
          break;
        }
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_BOTTOM_TO_TOP: // 一覧表示拡張描画方向 下から上へ
        switch (ViewStyle)
        {
        case ViewStyleType.Normal:
          return;
        case ViewStyleType.OverlookBody:
          this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click(toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop, null);
          break;
        case ViewStyleType.OverlookSoul:
          this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click(toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop, null);
          break;
        }
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.GRAPHICS_CREATE_RECTANGLE: // 四角形を挿入
        if (ViewStyle != ViewStyleType.Normal)
          return;
        // Everything in the current node is deselected first, so only the newly inserted shape is
        // left selected.
        GraphicsBaseList.SetSelected(this._currentNode, false, false);
        // New shapes are placed at a point on the canvas taken from pctScreen. Negative
        // coordinates are clamped to zero, so for example (-15, 40) becomes (0, 40) and the shape
        // never starts off the left or top edge.
        Point pRect = this.GetPointOnCanvas(this.pctScreen, true);
        if (pRect.X < 0)
          pRect.X = 0;
        if (pRect.Y < 0)
          pRect.Y = 0;
        GraphicsRectangle gRect = Create_Graphics_Rectangle(pRect);
        gRect.Selected = true;
        // After inserting a rectangle, ellipse, polygon or closed curve, the ID editor opens at
        // once. The line, bezier and curve cases select the new shape without opening it.
        gRect.OnEditId_Click(gRect, null);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.GRAPHICS_CREATE_ELLIPSE: // 楕円を挿入
        if (ViewStyle != ViewStyleType.Normal)
          return;
        GraphicsBaseList.SetSelected(this._currentNode, false, false);
        Point pEclipse = this.GetPointOnCanvas(this.pctScreen, true);
        if (pEclipse.X < 0)
          pEclipse.X = 0;
        if (pEclipse.Y < 0)
          pEclipse.Y = 0;
        GraphicsEllipse gEclipse = Create_Graphics_Ellipse(pEclipse);
        gEclipse.Selected = true;
        gEclipse.OnEditId_Click(gEclipse, null);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.GRAPHICS_CREATE_LINE: // 線を挿入
        if (ViewStyle != ViewStyleType.Normal)
          return;
        GraphicsBaseList.SetSelected(this._currentNode, false, false);
        Point pLine = this.GetPointOnCanvas(this.pctScreen, true);
        if (pLine.X < 0)
          pLine.X = 0;
        if (pLine.Y < 0)
          pLine.Y = 0;
        // The line insertion follows the same deselect, place and clamp steps as the rectangle
        // case but does not start ID editing.
        GraphicsLine gLine = Create_Graphics_Line(pLine);
        gLine.Selected = true;
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.GRAPHICS_CREATE_POLYGON: // 折れ線を挿入
        if (ViewStyle != ViewStyleType.Normal)
          return;
        GraphicsBaseList.SetSelected(this._currentNode, false, false);
        Point pPolygon = this.GetPointOnCanvas(this.pctScreen, true);
        if (pPolygon.X < 0)
          pPolygon.X = 0;
        if (pPolygon.Y < 0)
          pPolygon.Y = 0;
        GraphicsPolygon gPolygon = Create_Graphics_Polygon(pPolygon);
        gPolygon.Selected = true;
        gPolygon.OnEditId_Click(gPolygon, null);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.GRAPHICS_CREATE_BEZIER: // 点線を挿入
        if (ViewStyle != ViewStyleType.Normal)
          return;
        GraphicsBaseList.SetSelected(this._currentNode, false, false);
        Point pBezier = this.GetPointOnCanvas(this.pctScreen, true);
        if (pBezier.X < 0)
          pBezier.X = 0;
        if (pBezier.Y < 0)
          pBezier.Y = 0;
        // The bezier shape is created and selected at the clamped point with no ID editing step.
        GraphicsBezier gBezier = Create_Graphics_Bezier(pBezier);
        gBezier.Selected = true;
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.GRAPHICS_CREATE_CURVE: // 曲線を挿入
        if (ViewStyle != ViewStyleType.Normal)
          return;
        GraphicsBaseList.SetSelected(this._currentNode, false, false);
        Point pCurve = this.GetPointOnCanvas(this.pctScreen, true);
        if (pCurve.X < 0)
          pCurve.X = 0;
        if (pCurve.Y < 0)
          pCurve.Y = 0;
        // The curve shape is created and selected at the clamped point with no ID editing step.
        GraphicsCurve gCurve = Create_Graphics_Curve(pCurve);
        gCurve.Selected = true;
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.GRAPHICS_CREATE_CLOSEDCURVE: // 閉曲線を挿入
        if (ViewStyle != ViewStyleType.Normal)
          return;
        GraphicsBaseList.SetSelected(this._currentNode, false, false);
        Point pClosedCurve = this.GetPointOnCanvas(this.pctScreen, true);
        if (pClosedCurve.X < 0)
          pClosedCurve.X = 0;
        if (pClosedCurve.Y < 0)
          pClosedCurve.Y = 0;
        GraphicsClosedCurve gClosedCurve = Create_Graphics_ClosedCurve(pClosedCurve);
        gClosedCurve.Selected = true;
        gClosedCurve.OnEditId_Click(gClosedCurve, null);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.OV_DO_REFRESH_OVERLOOKITEMPOSITION: // 描画対象位置情報を更新
        // The guard is the reverse of the shape cases: refreshing item positions runs only in the
        // overlook views and is ignored in the normal view.
        if (ViewStyle == ViewStyleType.Normal)
          return;
        this.toolStripMenuItemOverlookItemPositionRefresh_Click(null, null);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      case BusinessShortcutKeyType.DO_SWITCH_WINDOW: // 次に開いたウィンドウに切り替え
        // The current active window is passed on with false to BusinessUtil.DoSwitchWindow, which
        // chooses the window to switch to.
        BusinessUtil.DoSwitchWindow(BusinessCommonResource.ActiveWindow, false);
        this.SetMessage(shortcutKey.ShortcutName, MessageType.Normal);
        break;
      // This case cannot be reached, because NONE already returned above. It keeps isActionType
      // true for that value.
      case BusinessShortcutKeyType.NONE:
        break;
      default:
        // A shortcut type with no case here counts as not handled by this view, so the key is left
        // for other handlers and the status strip is not changed.
        isActionType = false;
        break;
      }
      if (isActionType)
      {
        // ショートカットキーを制御
        if (keyEvent != null)
        {
          // Setting Handled stops the standard WinForms key handling from processing the key
          // further, so a shortcut does not also act as ordinary input.
          keyEvent.Handled = true;
        }
        // The status strip always shows the configured shortcut name, even when the case itself
        // printed a different message.
        this.toolStripStatusMouseGestureShortcutName.Text = shortcutKey.ShortcutName;
        IGraphicsBase lastNode = this._currentNode.ChildItems.SelectedTop;
      }
    }
    #endregion

    #region Dispose
    /// <summary>
    /// With disposing true, the designer-created components container is released before the base
    /// form disposes. The finalizer path (false) skips managed components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion
  }
}
