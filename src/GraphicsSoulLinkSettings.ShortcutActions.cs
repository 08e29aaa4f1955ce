/*
 * Turns a key press or mouse gesture into a configured shortcut type and carries out the matching
 * action on the graphics shown in the current overlook view, and also releases the form's
 * components on dispose. DoAction first resolves the input to a BusinessShortcutKeyType through
 * the shared shortcut settings, then looks up the BusinessShortcutKey to get its display name, and
 * then dispatches through a switch. Most cases either call an existing menu click handler with
 * placeholder arguments or act on the selected items of _currentNodeOverLookView, and then report
 * the shortcut name through SetMessage. Only when a case matches and runs to the end of the switch
 * is the key event marked handled and the status bar label updated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using Obj = System.Object;
using FormCollection = System.Windows.Forms.FormCollection;
using Brushes = System.Drawing.Brushes;
using Directory = System.IO.Directory;
using DirectoryInfo = System.IO.DirectoryInfo;
using Pen = System.Drawing.Pen;


namespace SoulLinkMap
{
    /// <summary>
    /// 全てのノード表示で使用する機能群
    /// </summary>
    public partial class GraphicsSoulLinkSettings : BusinessFormBase
    {
        /// <summary>
        /// Either argument may be null. The key event is checked first, so when both are given the
        /// gesture is ignored, and when both are null the type stays NONE and the method returns at
        /// once.
        /// </summary>
        private void DoAction(System.Windows.Forms.KeyEventArgs keyEvent, MILELOR.Util.Mouse.MouseGesture mouseGesture )
        {
            // ショートカットキーを取得
            BusinessShortcutKeyType shortcutKeyType = BusinessShortcutKeyType.NONE;
            if ( keyEvent != null )
            {
                shortcutKeyType = BusinessCommonResource.ShortcutKeySettings.FindByKeyEventArgs( keyEvent );
            }
            else if ( mouseGesture != null )
            {
                shortcutKeyType = BusinessCommonResource.ShortcutKeySettings.FindByMouseGesture( mouseGesture );
            }
            // An input with no assigned shortcut returns here, before the key event could be
            // marked handled.
            if ( shortcutKeyType == BusinessShortcutKeyType.NONE )
            {
                // なし
                return;
            }

            // This lookup is done once for all cases, and only its ShortcutName is read, both for
            // status messages and for the status bar label.
            BusinessShortcutKey shortcutKey = 
                BusinessCommonResource.ShortcutKeySettings.FindByShortcutKeyType( shortcutKeyType );


            // ターゲットオブジェクトが存在するもの
            // 以降のProcessModeは、ターゲットオブジェクトが存在する
            bool foundTarget = true;
            // foundTarget starts true and only the default branch clears it, so every listed case
            // counts as handled, even one that ends with only a warning, unless it returns early.
            switch ( shortcutKeyType )
            {
                case BusinessShortcutKeyType.GRAPHICS_SET_BOOKMARK:
                    {
                        // ブックマークの設定
                        GraphicsBaseList targets = _currentNodeOverLookView.ChildItems.SelectedItems();
                        // The selected items are passed with true, and unlike most cases no
                        // SetMessage follows.
                        SetBookMarkGraphics( targets, true );
                    }
                    break;

                // The copy shortcuts reuse the menu handlers with null sender and event arguments
                // and post no message of their own.
                case BusinessShortcutKeyType.GRAPHICS_COPY:
                    // 選択したアイテムをコピー
                    this.toolStripMenuItemCopy_Click( null, null );
                    break;

                case BusinessShortcutKeyType.GRAPHICS_COPY_ADD:
                    // 選択したアイテムをコピー（追加）
                    this.toolStripMenuItemCopyAdd_Click( null, null );
                    break;

                case BusinessShortcutKeyType.GRAPHICS_SELECT_CURRENTNODEITEMS:
                    {
                        // 現在のノード上の図形を、全て選択状態にする
                        int itemCount = _currentNodeOverLookView.ChildItems.Count;
                        // With zero items a warning is shown, but the case still counts as found,
                        // so the key is consumed and the status bar shows the shortcut name.
                        if ( itemCount.Equals(0) )
                        {
                            SetMessage( "選択可能な図形がありません", MessageType.Warning );
                        }
                        else
                        {
                            // The flag is raised only for the duration of SetSelected and cleared
                            // right after, so code that reads _mouseRangeSelectionMode during that
                            // call sees true and sees false otherwise.
                            _mouseRangeSelectionMode = true;
                            GraphicsBaseList.SetSelected( this._currentNodeOverLookView, true, false );
                            _mouseRangeSelectionMode = false;
                            // The reported number is counted again from SelectedItems instead of
                            // taken from itemCount, so it reflects what SetSelected actually left
                            // selected.
                            SetMessage( "選択しました(" + _currentNodeOverLookView.ChildItems.SelectedItems().Count + ")", MessageType.Normal );
                        }
                    }
                    break;

                case BusinessShortcutKeyType.GRAPHICS_SELECTOFF_CURRENTNODEITEMS:
                    {
                        // 現在のノード上の図形を全て、選択されていない状態にする
                        _mouseRangeSelectionMode = true;
                        // This uses the same flag bracketing as the select-all case, but there is
                        // no empty check here, and the message is the shortcut's configured name.
                        GraphicsBaseList.SetSelected( this._currentNodeOverLookView, false/*選択しない*/, false );
                        _mouseRangeSelectionMode = false;
                        SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    }
                    break;

                case BusinessShortcutKeyType.GRAPHICS_EDIT_TAG:
                    {
                        // 選択したひとつのタグ情報を表示する
                        GraphicsBaseList targets = _currentNodeOverLookView.ChildItems.SelectedItems();
                        int targetCount = targets.Count;
                        // Exactly one item is required. With zero or two selected, the warning is
                        // shown and the method returns early, which skips the final block, so the
                        // key event is not marked handled and the status bar label keeps its
                        // previous text.
                        if ( !targetCount.Equals(1) )
                        {
                            SetMessage( "対象をひとつ選択して下さい", MessageType.Warning );
                            return;
                        }
                        // 一つ対象だった場合は、タグを表示する
                        Type[] parameters = new Type[] { typeof( Obj/* 呼出しもとオブジェクト */ ), typeof( EventArgs/*イベント引数*/ ) };
                        // Looks up a public instance method named OnEditTag_Click on the item's
                        // runtime type whose parameters are exactly (object, EventArgs). Item
                        // types without such a method give null and are skipped.
                        System.Reflection.MethodInfo target =
                            targets[0].GetType().GetMethod( "OnEditTag_Click",
                                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public,
                                null,
                                parameters,
                                null );
                        // Null の場合は、プログラミングミスになるが、知らせない
                        if ( target != null )
                        {
                            // The sender slot gets the selected item itself and the EventArgs slot
                            // stays null.
                            object[] parametersValue = new object[2];//sender, e
                            parametersValue[0] = targets[0];
                            // Any exception thrown by the invoked method comes out of DoAction
                            // wrapped in a TargetInvocationException.
                            target.Invoke( targets[0], parametersValue );
                        }
                        // The message is posted whether or not the method was found.
                        SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    } break;

                // Follows the same single-selection and reflection path as the tag case, with
                // OnEditMessage_Click as the method name.
                case BusinessShortcutKeyType.GRAPHICS_EDIT_MESSAGE:
                    {
                        // 選択したひとつのメッセージ情報を表示する
                        GraphicsBaseList targets = _currentNodeOverLookView.ChildItems.SelectedItems();
                        int targetCount = targets.Count;
                        if ( !targetCount.Equals(1) )
                        {
                            SetMessage( "対象をひとつ選択して下さい", MessageType.Warning );
                            return;
                        }
                        // 一つ対象だった場合は、メッセージを表示する
                        Type[] parameters = new Type[] { typeof( Obj/* 呼出しもとオブジェクト */ ), typeof( EventArgs/*イベント引数*/ ) };
                        System.Reflection.MethodInfo target =
                            targets[0].GetType().GetMethod( "OnEditMessage_Click",
                                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public,
                                null,
                                parameters,
                                null );
                        // Null の場合は、プログラミングミスになるが、知らせない
                        if ( target != null )
                        {
                            object[] parametersValue = new object[2];//sender, e
                            parametersValue[0] = targets[0];
                            target.Invoke( targets[0], parametersValue );
                        }
                        SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    }
                    break;

                // Follows the same single-selection and reflection path as the tag case, with
                // OnEditAttribute_Click as the method name.
                case BusinessShortcutKeyType.GRAPHICS_EDIT_ATTRIBUTE:
                    {
                        // 選択したひとつの属性情報を表示する
                        GraphicsBaseList targets = _currentNodeOverLookView.ChildItems.SelectedItems();
                        int targetCount = targets.Count;
                        if ( !targetCount.Equals(1) )
                        {
                            SetMessage( "対象をひとつ選択して下さい", MessageType.Warning );
                            return;
                        }
                        // 一つ対象だった場合は、属性を表示する
                        Type[] parameters = new Type[] { typeof( Obj/* 呼出しもとオブジェクト */ ), typeof( EventArgs/*イベント引数*/ ) };
                        System.Reflection.MethodInfo target =
                            targets[0].GetType().GetMethod( "OnEditAttribute_Click",
                                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public,
                                null,
                                parameters,
                                null );
                        // Null の場合は、プログラミングミスになるが、知らせない
                        if ( target != null )
                        {
                            object[] parametersValue = new object[2];//sender, e
                            parametersValue[0] = targets[0];
                            target.Invoke( targets[0], parametersValue );
                        }
                        SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    }
                    break;

                // Both view switch cases call the menu handlers with null arguments and then
                // report the shortcut name.
                case BusinessShortcutKeyType.CHANGE_OVERLOOK_VIEW_BODY:
                    {
                        // BODY
                        toolStripMenuItemOverlookViewBody_Click( null, null );
                        SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    }
                    break;

                case BusinessShortcutKeyType.CHANGE_OVERLOOK_VIEW_SOUL:
                    {
                        // SOUL
                        toolStripMenuItemOverlookViewSoul_Click( null, null );
                        SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    } break;

                case BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DEPTH_INCREMENT:
                    {
                        // true here and false in the next case are the only difference between the
                        // two depth shortcuts, and neither case checks bounds itself.
                        OverlookExtendNodeDepth( true );
                        SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    }
                    break;

                case BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DEPTH_DECREMENT:
                    {
                        OverlookExtendNodeDepth( false );
                        SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    } break;

                case BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_LEFT_TO_RIGHT:
                    {
                        // The shared click handler of the active view style gets the menu item for
                        // the chosen direction as its sender, so the direction is carried only by
                        // which item is passed. In any view style other than OverlookBody and
                        // OverlookSoul no handler runs, yet the message is still posted and the
                        // key still counts as handled.
                        switch ( this.ViewStyle )
                        {
                            case ViewStyleType.OverlookBody:
                                toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click(
                                    this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight,
                                    null );
                                break;
                            case ViewStyleType.OverlookSoul:
                                toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click(
                                    this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight,
                                    null );
                                break;
                        }
                        SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    }
                    break;

                case BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_RIGHT_TO_LEFT:
                    {
                        // Same dispatch as left-to-right, using the right-to-left menu items.
                        switch ( this.ViewStyle )
                        {
                            case ViewStyleType.OverlookBody:
                                toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click(
                                    this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft,
                                    null );
                                break;
                            case ViewStyleType.OverlookSoul:
                                toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click(
                                    this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft,
                                    null );
                                break;
                        }
                        SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    } 
                    break;

                case BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_TOP_TO_BOTTOM:
                    {
                        // Same dispatch as left-to-right, using the top-to-bottom menu items.
                        switch ( this.ViewStyle )
                        {
                            case ViewStyleType.OverlookBody:
                                toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click(
                                    this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom,
                                    null );
                                break;
                            case ViewStyleType.OverlookSoul:
                                toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click(
                                    this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom,
                                    null );
                                break;
                        }
                        SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    } 
                    break;

                case BusinessShortcutKeyType.OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_BOTTOM_TO_TOP:
                    // Same dispatch as the other directions, using the bottom-to-top menu items.
                    // It has no braces, which makes no difference because it declares no locals.
                    switch ( this.ViewStyle )
                    {
                        case ViewStyleType.OverlookBody:
                            toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click(
                                this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop,
                                null );
                            break;
                        case ViewStyleType.OverlookSoul:
                            toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click(
                                this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop,
                                null );
                            break;
                    }
                    SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    break;

                case BusinessShortcutKeyType.OV_DO_REFRESH_OVERLOOKITEMPOSITION:
                    {
                        // The position refresh reuses the menu handler with null arguments.
                        toolStripMenuItemOverlookItemPositionRefresh_Click( null, null );
                        SetMessage( shortcutKey.ShortcutName, MessageType.Normal );
                    } break;

                // Unlisted shortcut types clear foundTarget, which leaves the key event unhandled
                // and the status label unchanged.
                default:
                    // 該当無し
                    foundTarget = false;
                    break;
            }
            if ( foundTarget )
            {

                // キーが存在するので、イベント上書き
                if ( keyEvent != null )
                {
                    // Setting Handled stops further processing of the key by the control. Gestures
                    // have no such flag, so for them only the status label is updated.
                    keyEvent.Handled = true;
                }
                // The label shows the configured name of the shortcut that was just run.
                toolStripStatusMouseGestureShortcutName.Text = 
                    shortcutKey.ShortcutName;
                IGraphicsBase lastNode = 
                    this._currentNodeOverLookView.ChildItems.SelectedTop;
            }
        }

        /// <summary>
        /// 使用中のリソースを解放する
        /// </summary>
        /// <param name="disposing">マネージリソースを解放する場合、true</param>
        protected override void Dispose( bool disposing )
        {
            // This is the Windows Forms designer pattern: components may be null when no designer
            // components were added, and it is released only on an explicit dispose, not from a
            // finalizer.
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            // The base dispose runs in both cases, so the form's own resources are released.
            base.Dispose( disposing );
        }
    }
}
