/*
 * Defines a polygon shape that keeps a list of links (URLs, directories and files), draws them as
 * clickable labels under the shape, and can show a background image clipped to the polygon
 * outline. CreateContextMenuStrip builds the shape's menu once, and ControlContextMenu adjusts
 * which entries are enabled and checked. Each paint runs DrawCustom, which syncs _drawnLinkToList
 * with the valid links and records the rectangle where each label landed. InActionArea,
 * ChangeMouseCursor, OnMouseDown and OnMouseMove then hit-test those stored rectangles, so label
 * hits reflect the most recent paint. The image is loaded through the ImagePath setter and placed
 * by FillFigure according to _imageSizeMode. Serialization stores the link list, the display
 * flags, the size mode and the image path, and the image is reloaded from that path on restore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// 仕事を押し込んでしまう場所（ファイラ）を作成するクラスです。
	/// </summary>
	[Serializable()]
	public class BusinessFilerPolygon : GraphicsPolygon, IIncludeLinkToList
    {
        //========================================
        // IIncludeChildGraphics の実装
        //========================================
        #region IIncludeChildGraphics の実装

        // 子供は持ちません。

        #endregion

        //========================================
        // IIncludeLinkToList の実装
        //========================================
        #region IIncludeLinkToList の実装

        /// <summary>
        /// リンク先の一覧を格納する変数です。
        /// </summary>
        protected LinkToList _linkToList = null;

        #endregion

        //========================================
        // メンバー変数
        //========================================

        /// <summary>
        /// リンク先を表示するかどうかを示す変数です。
        /// </summary>
        protected bool _displayLinkedItems = false;

        /// <summary>
        /// リンク先をフルパスで表示するかどうかを示す変数です。
        /// </summary>
        protected bool _displayLongDirectoryName = false;

        /// <summary>
        /// Background image state. _image holds the loaded picture and _imagePath the file it came
        /// from. The ImagePath setter changes the two together and sets both to null on an empty
        /// path or a failed load. _imageSizeMode selects one of the placement branches in
        /// FillFigure.
        /// </summary>
        protected bool _displayImage = false;
        protected Image _image = null;
        protected string _imagePath = null;
        protected ImageSizeModeList _imageSizeMode;

        /// <summary>
        /// 描画されたリンク先を格納します。
        /// </summary>
        protected DrawnLinkToList _drawnLinkToList = new DrawnLinkToList();
        
        //========================================
        // コンストラクタ
        //========================================
        #region BusinessFilerPolygon(points)

        /// <summary>
        /// 初期化をおこないます。
        /// </summary>
        /// <param name="points">作る図形を構成する座標点の一覧を渡してください。</param>
        public BusinessFilerPolygon( Point[] points )
            : base( points )
        {
            // Turns on links, full directory paths and the image, and selects Zoom placement.
            // These values replace the false field initializers, and the deserialization fallback
            // uses the same image defaults.
            _linkToList = new LinkToList();
            _displayLinkedItems = true;
            _displayLongDirectoryName = true;
            _displayImage = true;
            _image = null;
            _imagePath = null;
            _imageSizeMode = ImageSizeModeList.Zoom;
        }
        #endregion

        #region BusinessFilerPolygon(parent,points)

        /// <summary>
        /// Sets the same defaults as the points-only constructor, for a shape created under a
        /// parent.
        /// </summary>
        public BusinessFilerPolygon( IIncludeChildGraphics parent , Point[] points )
            : base( parent , points )
        {
            _linkToList = new LinkToList();
            _displayLinkedItems = true;
            _displayLongDirectoryName = true;
            _displayImage = true;
            _image = null;
            _imagePath = null;
            _imageSizeMode = ImageSizeModeList.Zoom;
        }
        #endregion

        //========================================
        // メソッド
        //========================================
        #region CreateContextMenuStrip()

        
        /// <summary>
        /// コンテキストメニューを作成します。
        /// </summary>
        protected override void CreateContextMenuStrip()
        {
            // 基礎となる事項を先に作成します。
            base.CreateContextMenuStrip();


            // The names given to menu items are lookup keys. ControlContextMenu and the handlers
            // below find entries by name, so a renamed item is no longer found by those lookups.
            ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
            toolStripSeparator.Name = "Separator100";
            _contextMenu.Items.Add( toolStripSeparator );


            // Opens the link editing dialog for this shape only; see OnEditLinkToList_Click.
            ToolStripMenuItem toolStripMenuItem01 = new ToolStripMenuItem();
            toolStripMenuItem01.Text = "リンク先を編集する(&Q)";
            toolStripMenuItem01.Name = "OnEditLinkToList";
            toolStripMenuItem01.Click += new EventHandler( OnEditLinkToList_Click );
            _contextMenu.Items.Add( toolStripMenuItem01 );

            // CheckOnClick flips the check mark itself, and CheckedChanged then copies the new
            // state into DisplayLongDirectoryName. That setter ignores an unchanged value, so
            // setting Checked from ControlContextMenu causes no extra repaint.
            ToolStripMenuItem toolStripMenuItem09 = new ToolStripMenuItem();
            toolStripMenuItem09.Text = "フォルダをフルパス表示(&F)";
            toolStripMenuItem09.Name = "OnDisplayLongDirectoryName";
            toolStripMenuItem09.CheckOnClick = true;
            toolStripMenuItem09.Checked = _displayLongDirectoryName;
            toolStripMenuItem09.CheckedChanged += new EventHandler(
                delegate( object sender , EventArgs e )
                {
                    // The item is fetched from the top-level Items by name, so the direct cast
                    // needs "OnDisplayLongDirectoryName" to stay a ToolStripMenuItem at the top
                    // level.
                    ToolStripMenuItem menuItem =
                        (ToolStripMenuItem)( _contextMenu.Items[ "OnDisplayLongDirectoryName" ] );
                    DisplayLongDirectoryName = menuItem.Checked;
                }
            );
            _contextMenu.Items.Add( toolStripMenuItem09 );


            toolStripSeparator = new ToolStripSeparator();
            toolStripSeparator.Name = "Separator101";
            _contextMenu.Items.Add( toolStripSeparator );


            // 背景画像の設定
            ToolStripMenuItem BackgoundImage = new ToolStripMenuItem();
            BackgoundImage.Text = "画像を貼り付け(&G)";
            BackgoundImage.Name = "OnSetImage";
            BackgoundImage.Click += new EventHandler(
                OnSetImage_Click );
            _contextMenu.Items.Add( BackgoundImage );

            // 配置方法（親）
            ToolStripMenuItem SizeModeImage = new ToolStripMenuItem();
            SizeModeImage.Text = "配置方法(&A)";
            SizeModeImage.Name = "OnSizeModeImage";
            _contextMenu.Items.Add( SizeModeImage );
            

            // One variable is reused for all five submenu entries. Anonymous methods capture the
            // variable, not its value, so a handler that used item would see the last entry
            // (Zoom). That is why each handler finds its own entry by name.
            ToolStripMenuItem item;

            // AutoSize
            item = new ToolStripMenuItem();
            item.Text = "AutoSize(&A)";
            item.Name = "OnAutoSize";
            item.ToolTipText = "図形サイズは、格納しているイメージと同じ大きさになります";
            item.CheckOnClick = true;
            // Only the entry that matches the current _imageSizeMode starts checked; with the
            // constructor default, that is Zoom.
            item.Checked =
                _imageSizeMode.Equals( ImageSizeModeList.AutoSize );
            item.CheckedChanged += new EventHandler(
                delegate( object sender , EventArgs e )
                {
                    // Items are looked up by name in the dropdown they live in (Mono's Find does not
                    // search nested menus). Renaming an item breaks this lookup.
                    OnImageSizeModeCheckedChanged(
                        ((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find( "OnAutoSize" , true )[ 0 ] as ToolStripMenuItem ,
                        ImageSizeModeList.AutoSize );
                }
            );
            // Entries go into the dropdown of "OnSizeModeImage", not the top-level menu, which is
            // why the handlers search DropDownItems.
            SizeModeImage.DropDown.Items.Add( item );

            // CenterImage
            item = new ToolStripMenuItem();
            item.Text = "CenterImage(&C)";
            item.Name = "OnCenterImage";
            item.ToolTipText = "イメージは中央に表示されます";
            item.CheckOnClick = true;
            item.Checked =
                _imageSizeMode.Equals( ImageSizeModeList.CenterImage );
            item.CheckedChanged += new EventHandler(
                delegate( object sender , EventArgs e )
                {
                    OnImageSizeModeCheckedChanged(
                        ((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find( "OnCenterImage" , true )[ 0 ] as ToolStripMenuItem ,
                        ImageSizeModeList.CenterImage );
                }
            );
            SizeModeImage.DropDown.Items.Add( item );

            // Normal
            item = new ToolStripMenuItem();
            item.Text = "Normal(&N)";
            item.Name = "OnNormal";
            item.ToolTipText = "左上隅に配置されます。イメージの方が大きい場合、イメージはクリップされます";
            item.CheckOnClick = true;
            item.Checked =
                _imageSizeMode.Equals( ImageSizeModeList.Normal );
            item.CheckedChanged += new EventHandler(
                delegate( object sender , EventArgs e )
                {
                    OnImageSizeModeCheckedChanged(
                        ((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find( "OnNormal" , true )[ 0 ] as ToolStripMenuItem ,
                        ImageSizeModeList.Normal );
                }
            );
            SizeModeImage.DropDown.Items.Add( item );

            // StretchImage
            item = new ToolStripMenuItem();
            item.Text = "StretchImage(&S)";
            item.Name = "OnStretchImage";
            item.ToolTipText = "図形サイズに合うように調整されます";
            item.CheckOnClick = true;
            item.Checked =
                _imageSizeMode.Equals( ImageSizeModeList.StretchImage );
            item.CheckedChanged += new EventHandler(
                delegate( object sender , EventArgs e )
                {
                    OnImageSizeModeCheckedChanged(
                        ((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find( "OnStretchImage" , true )[ 0 ] as ToolStripMenuItem ,
                        ImageSizeModeList.StretchImage );
                }
            );
            SizeModeImage.DropDown.Items.Add( item );

            // Zoom 
            item = new ToolStripMenuItem();
            item.Text = "Zoom(&Z)";
            item.Name = "OnZoom";
            item.ToolTipText = "イメージのサイズは、サイズ比率を維持したままで拡大または縮小します";
            item.CheckOnClick = true;
            item.Checked =
                _imageSizeMode.Equals( ImageSizeModeList.Zoom );
            item.CheckedChanged += new EventHandler(
                delegate( object sender , EventArgs e )
                {
                    OnImageSizeModeCheckedChanged(
                        ((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find( "OnZoom" , true )[ 0 ] as ToolStripMenuItem ,
                        ImageSizeModeList.Zoom );
                }
            );
            SizeModeImage.DropDown.Items.Add( item );

            // 背景画像の設定
            toolStripMenuItem01 = new ToolStripMenuItem();
            toolStripMenuItem01.Text = "画像をクリア(&C)";
            toolStripMenuItem01.Name = "OnClearImage";
            toolStripMenuItem01.Click += new EventHandler(
                OnClearImage_Click );
            _contextMenu.Items.Add( toolStripMenuItem01 );
        }

        /// <summary>
        /// Asks ImageCodecList for a file path. A null or empty result leaves the current image and
        /// path as they were; any other value is loaded through ImagePath.
        /// </summary>
        protected void OnSetImage_Click( object sender , EventArgs e )
        {
            ImageCodecList imageCodecList = new ImageCodecList();
            string strNewValue = imageCodecList.OpenFileDialog();

            if( ! string.IsNullOrEmpty( strNewValue ) )
                ImagePath = strNewValue;
        }

        /// <summary>
        /// Passing null takes ImagePath's empty branch, which clears both the image and the path
        /// and repaints.
        /// </summary>
        protected void OnClearImage_Click( object sender , EventArgs e )
        {
            ImagePath = null;
        }

        /// <summary>
        /// Makes the five checkable entries act as a radio group. Only an entry that has just
        /// become checked sets the mode; every entry's check is then recomputed from
        /// _imageSizeMode, so the previous choice is unchecked. Unchecking those other entries
        /// raises their CheckedChanged with Checked false, and this guard makes that call return
        /// without doing anything, which stops the handlers from calling each other. Clicking the
        /// entry that is already checked only unchecks it, and the mode stays the same.
        /// </summary>
        private void OnImageSizeModeCheckedChanged( ToolStripMenuItem sender , ImageSizeModeList imageSizeMode )
        {
            if( sender.Checked )
            {
                ImageSizeMode = imageSizeMode;
                ( ((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find( "OnAutoSize" , true )[ 0 ] as ToolStripMenuItem ).Checked = _imageSizeMode.Equals( ImageSizeModeList.AutoSize );
                ( ((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find( "OnCenterImage" , true )[ 0 ] as ToolStripMenuItem ).Checked = _imageSizeMode.Equals( ImageSizeModeList.CenterImage );
                ( ((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find( "OnNormal" , true )[ 0 ] as ToolStripMenuItem ).Checked = _imageSizeMode.Equals( ImageSizeModeList.Normal );
                ( ((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find( "OnStretchImage" , true )[ 0 ] as ToolStripMenuItem ).Checked = _imageSizeMode.Equals( ImageSizeModeList.StretchImage );
                ( ((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find( "OnZoom" , true )[ 0 ] as ToolStripMenuItem ).Checked = _imageSizeMode.Equals( ImageSizeModeList.Zoom );
            }
        }



        /// <summary>
        /// Wraps this shape alone in a GraphicsBaseList and filters it through
        /// BusinessFilerGraphicsBaseList, so the dialog edits only this shape's links. The using
        /// block disposes the dialog after ShowDialog returns.
        /// </summary>
        private void OnEditLinkToList_Click( object sender , EventArgs e )
        {
            BusinessFilerGraphicsBaseList filteredBodyList = new BusinessFilerGraphicsBaseList( new GraphicsBaseList() { this as IGraphicsBase } );

            using( GraphicsEditLinkToList f = new GraphicsEditLinkToList() )
            {
                f.BodyList = filteredBodyList;
                f.ShowDialog();
            }
        }

        #endregion
        
        /// <summary>
        /// タグを表示するメニュー項目を制御します。
        /// </summary>
        private void menuItem_CheckedChanged( object sender , EventArgs e )
        {
            DisplayLinkedItems = ( ! _displayLinkedItems );
        }

        /// <summary>
        /// コンテキストメニューの項目を制御します。
        /// </summary>
        protected override void ControlContextMenu()
        {
            // The directory path toggle is enabled only when the link list has at least one
            // directory, and its check is set from the property again. Both image entries need a
            // non-empty _imagePath.
            base.ControlContextMenu();

            ToolStripMenuItem item =
                (ToolStripMenuItem)( _contextMenu.Items[ "OnDisplayLongDirectoryName" ] );

            item.Enabled = ( 0 < _linkToList.DirectoryCount );
            item.Checked = DisplayLongDirectoryName;

            _contextMenu.Items[ "OnSizeModeImage" ].Enabled = ( ! string.IsNullOrEmpty( _imagePath ) );
            _contextMenu.Items[ "OnClearImage" ].Enabled = ( ! string.IsNullOrEmpty( _imagePath ) );
        }

        /// <summary>
        /// 指定したポイントがこのGraphicsBaseの表示範囲内かどうかを返します。
        /// </summary>
        public override bool InGraphic( int iX , int iY )
        {
            // A hidden shape never reports a hit; otherwise the result is exactly what the base
            // polygon test returns.
            if( ! Visible )
            {
                return false;
            }

            bool flag;

            flag = base.InGraphic( iX , iY );
            if( flag )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 指定したポイントがこのGraphicsBaseのActionAreaPoints内かどうかを返します。
        /// </summary>
        public override bool InActionArea( int iX , int iY )
        {
            // Extends the base action area with the link labels. While links are shown, a point
            // inside any label rectangle from the last paint counts as inside, even when the label
            // lies outside the polygon.
            bool flag = base.InActionArea( iX , iY );

            if( ! flag )
            {
                if( _displayLinkedItems )
                {
                    // Find matches against the BeDrawnOnBounds rectangles that DrawCustom stored.
                    // Before the first paint no rectangles exist, so this returns null and adds no
                    // area.
                    DrawnAreaRectangle<LinkTo> DAR = _drawnLinkToList.Find( new Point( iX , iY ) );

                    flag = !( DAR == null );
                }
            }

            return flag;
        }

        /// <summary>
        /// MouseMove地点に応じて MouseCursor を変更します。
        /// </summary>
        protected override void ChangeMouseCursor( Point pt )
        {
            // The cursor is left alone while the shape is hidden or being dragged. Over a link
            // label it becomes a hand; everywhere else the base logic decides.
            if( ( ! Visible ) || ( Dragged ) )
            {
                return;
            }

            if( _displayLinkedItems )
            {
                DrawnAreaRectangle<LinkTo> drawnArea = _drawnLinkToList.Find( pt );
                if( drawnArea != null )
                {
                    Cursor = Cursors.Hand;
                    return;
                }
            }
            base.ChangeMouseCursor( pt );
        }

        /// <summary>
        /// MouseClickイベント発生時の処理です。
        /// </summary>
        public override void OnMouseDown( MouseEventArgs e )
        {
            if( ! Visible )
            {
                return;
            }

            // リンク先を表示させている場合
            if( _displayLinkedItems )
            {
                // The selection is cleared before the hit test, so a click outside every label
                // removes any label highlight. A click on a label selects that label and repaints.
                _drawnLinkToList.ClearSelected();
                DrawnAreaRectangle<LinkTo> drawnArea = _drawnLinkToList.Find( new Point( e.X , e.Y ) );
                if( drawnArea != null )
                {
                    _drawnLinkToList.DoSelect( drawnArea );
                    Refresh();

                    // left click
                    if( e.Button == MouseButtons.Left )
                    {
                        // A left click hands the link's TargetPath to
                        // BusinessCommonResource.ExecSettings.Do. A null key skips this.
                        LinkTo link = drawnArea.Key;
                        if( link != null )
                        {
                            BusinessCommonResource.ExecSettings.Do( link.TargetPath );
                        }
                    }
                    // right click
                    else if( e.Button == MouseButtons.Right )
                    {
                        // A fresh popup menu is built for each right click and shown at the screen
                        // cursor position. Its handlers capture drawnArea, the label that was
                        // clicked.
                        ContextMenuStrip contextMenu = new ContextMenuStrip();

                        ToolStripMenuItem item = new ToolStripMenuItem();
                        item.Text = "マーク(&K)";
                        item.CheckOnClick = true;
                        // The check only shows the current Marked state. The Click handler flips
                        // Marked directly, and the repaint then draws or removes the mark circle
                        // next to the label.
                        item.Checked = drawnArea.Key.Marked;
                        item.Click += new System.EventHandler(
                            delegate( object sender , EventArgs ex )
                            {
                                drawnArea.Key.Marked = ( ! drawnArea.Key.Marked );
                                Refresh();
                            }
                        );
                        contextMenu.Items.Add( item );

                        contextMenu.Items.Add( new ToolStripSeparator() );

                        item = new ToolStripMenuItem();
                        item.Text = "リンク解除(&D)";
                        item.Click += new System.EventHandler(
                            delegate( object sender , EventArgs ex )
                            {
                                // The link is removed from the list, and _drawnLinkToList is
                                // synced right away so the removed label can no longer be hit
                                // before the repaint happens.
                                _linkToList.Remove( drawnArea.Key );
                                _drawnLinkToList.Sync( _linkToList.ValidList() );
                                Refresh();
                            }
                        );
                        contextMenu.Items.Add( item );

                        contextMenu.Show( System.Windows.Forms.Cursor.Position );
                    }
                    // Clicks on a label end here and never reach base.OnMouseDown, so they do not
                    // start the shape's own click or drag handling.
                    return;
                }
            }

            // リンク先を表示させていない場合
            base.OnMouseDown( e );      // そのまま実行
        }

        /// <summary>
        /// MouseMoveイベント発生時の処理です。
        /// </summary>
        public override void OnMouseMove( MouseEventArgs e )
        {
            if( ! Visible )
            {
                return;
            }

            // Hover highlighting runs only when not dragging. The previous selection is saved, all
            // selection is cleared, and the label under the cursor, if any, is selected. The
            // repaint happens only when the hovered label changed.
            if( ! Dragged )
            {
                bool flag = false;

                // リンク先を表示させている場合
                if( ( ! flag ) && ( _displayLinkedItems ) )
                {
                    DrawnAreaRectangle<LinkTo> selectedItem = _drawnLinkToList.SelectedItem;
                    _drawnLinkToList.ClearSelected();

                    DrawnAreaRectangle<LinkTo> currentItem = _drawnLinkToList.Find( new Point( e.X , e.Y ) );
                    if( currentItem != null )
                    {
                        currentItem.Selected = true;
                    }

                    // The two halves cover a null on either side. Moving from label A to label B
                    // compares A with B and repaints. Staying on A makes both sides equal, so
                    // there is no repaint. Moving between two empty spots leaves both null, so
                    // there is no repaint. Entering a label from empty space repaints through the
                    // second half.
                    flag = ( ( selectedItem != null && ( ! selectedItem.Equals( currentItem ) ) )
                          || ( currentItem != null && ( ! currentItem.Equals( selectedItem ) ) ) );
                }

                if( flag )
                {
                    Refresh();
                }

            }

            // The base handler runs for every visible move, including moves over labels.
            base.OnMouseMove( e );
        }

        #region FillFigure(Graphics)

        /// <summary>
        /// 背景を塗りつぶします。
        /// </summary>
        /// <param name="g">描画範囲</param>
        /// <remarks>バッファへの描画関数とは呼応しません。</remarks>
        protected override void FillFigure( Graphics g )
        {
            // The base fills the polygon first, and the image is drawn on top of that fill,
            // clipped to the polygon outline.
            base.FillFigure( g );

            if( _displayImage )
            {
                if( _image != null )
                {
                    // 描画先の座標
                    Point ptImage = Bounds.Location;

                    // クリッピング用GraphicsPath
                    GraphicsPath gp = new GraphicsPath();
                    // Winding fill mode counts any area with a nonzero winding number as inside,
                    // so overlapping parts of a self-crossing outline stay inside the clip.
                    gp.AddPolygon( _compositionPoints.Points );
                    gp.FillMode = FillMode.Winding;

                    Region rgn = new Region( gp );
                    // The path's float bounds are rounded outward to whole pixels. Stretch and
                    // Zoom size the image to this box, while Normal, AutoSize and CenterImage
                    // place it from Bounds.
                    Rectangle rectangleUp = Rectangle.Ceiling( gp.GetBounds() );

                    // Replacing g.Clip keeps every placement mode within the polygon; parts of the
                    // image outside the outline are cut off.
                    g.Clip = rgn;

                    // Normal and AutoSize are drawn the same way: at the image's own size from the
                    // top-left of Bounds. Nothing here resizes the shape for AutoSize.
                    if( _imageSizeMode == ImageSizeModeList.Normal
                     || _imageSizeMode == ImageSizeModeList.AutoSize )
                    {
                        g.DrawImage( _image , ptImage );
                    }
                    else if( _imageSizeMode == ImageSizeModeList.CenterImage )
                    {
                        Point ptImageNew = ptImage;
                        // Half the size difference centres the image, and the offset goes negative
                        // when the image is larger. For example, Bounds 200x100 and an image
                        // 300x50 give offsets (-50, 25): the sides are cropped and there are bands
                        // above and below.
                        int newOffsetX = ( Bounds.Width - _image.Width ) / 2;
                        int newOffsetY = ( Bounds.Height - _image.Height ) / 2;
                        ptImageNew.Offset( newOffsetX , newOffsetY );

                        g.DrawImage( _image , ptImageNew );
                    }
                    else if( _imageSizeMode == ImageSizeModeList.StretchImage )
                    {
                        g.DrawImage( _image , rectangleUp );
                    }
                    else if( _imageSizeMode == ImageSizeModeList.Zoom )
                    {
                        // Zoom first fits the width and scales the height in proportion. If that
                        // is too tall, it fits the height instead. For a 200x100 box and a 400x300
                        // image, the height is 300*200/400=150, which exceeds 100, so the width
                        // becomes 400*100/300=133 (integer division truncates) and the height 100.
                        // The result is drawn at the box's top-left corner, not centred.
                        int ZoomWidth =  rectangleUp.Width;
                        int ZoomHeight = _image.Height * rectangleUp.Width / _image.Width;

                        if( ZoomHeight > rectangleUp.Height )
                        {
                            ZoomWidth = _image.Width * rectangleUp.Height / _image.Height;
                            ZoomHeight = rectangleUp.Height;
                        }

                        g.DrawImage(
                            _image ,
                            new Rectangle( rectangleUp.Location , new Size( ZoomWidth , ZoomHeight ) ) );
                    }

                    // Removes the clip set above. The graphics object is left with no clip region.
                    g.ResetClip();
                }
            }
        }

        #endregion

        #region DrawCustom(Graphics)

        /// <summary>
        /// 独自パートを描画します。
        /// </summary>
        /// <remarks>バッファへの描画関数とは呼応しません。</remarks>
        protected override void DrawCustom( Graphics g )
        {
            // Syncing happens on every paint and before the empty check, so removed links lose
            // their drawn areas even when the list becomes empty. The check uses the full Count.
            // With only invalid links, drawing continues, no section is drawn, and
            // _beDrawnOnBoundsCustom becomes an empty rectangle.
            _drawnLinkToList.Sync( _linkToList.ValidList() );

            if( _linkToList.Count.Equals( 0 ) )
            {
                return;
            }

            Rectangle rect;
            // customBounds collects the union of every header and label rectangle and is finally
            // stored in _beDrawnOnBoundsCustom. firstTimeFlag makes the first rectangle replace
            // the empty default, because a union with an empty rectangle at (0,0) would stretch
            // the bounds to the origin.
            Rectangle customBounds = new Rectangle();
            bool firstTimeFlag = true;

            // 下端を計算するためのRectangleです。
            Rectangle beDrawnOnBounds_maintainDefaultValue = GraphicsUtil.GetBounds( _beDrawnOnBoundsSoulCount ,
                                                                                  _beDrawnOnBoundsSoulMateCount ,
                                                                                  _beDrawnOnBoundsParentCount ,
                                                                                  _beDrawnOnBoundsChildCount ,
                                                                                  _beDrawnOnBoundsAttributes ,
                                                                                  _beDrawnOnBoundsSoulMateLink );

            // If the base shape drew none of its extra regions (GetBounds returns an empty
            // rectangle), the labels start at the last composition point, moved right by half the
            // outside frame width plus 4. Otherwise they start 2 px below the bottom-left corner
            // of those regions.
            Point pt = _compositionPoints[ _compositionPoints.Count - 1 ].XY;
            if( beDrawnOnBounds_maintainDefaultValue.Equals( new Rectangle() ) )
            {
                pt.Offset( ( OutsideFrameWidth / 2 ) + 4 , 0 );
            }
            else
            {
                pt = new Point( beDrawnOnBounds_maintainDefaultValue.Left , beDrawnOnBounds_maintainDefaultValue.Bottom );
                pt.Offset( 0 , 2 );
            }

            // The fonts are disposed after drawing. font and fontSelected are the same regular
            // font. Underline marks URL labels and selected labels, and strikeout marks dead
            // links, which overrides the other choices.
            using( Font font = new Font( "MS UI Gothic" , 10.0f ) )
            using( Font fontSelected = new Font( "MS UI Gothic" , 10.0f ) )
            using( Font fontLink    = new Font( "MS UI Gothic" , 10.0f , FontStyle.Underline ) )      // リンク先リニューアル
            using( Font fontDeadLink = new Font( "MS UI Gothic" , 10.0f , FontStyle.Strikeout ) )      // リンク先リニューアル
            {
                ///////////////////////////
                // タグを表示

                //********** リンク先リニューアル **********/
                if( _displayLinkedItems )
                {
                    // The three sections (URL, Dir, File) are drawn in that order, and pt carries
                    // the vertical position from one section to the next. A section with no valid
                    // entries draws nothing and does not move pt.
                    LinkToList links = _linkToList.ValidUrlList();
                    if( 0 < links.Count )
                    {
                        // Draws the section header tag. pt then moves 2 px below it and 10 px
                        // right for the entries, and the indent is removed after the loop. For
                        // example, a 16 px header at y=100 puts the first entry at y=118, indented
                        // by 10.
                        rect = GraphicsUtil.DrawString( g ,
                                                    pt ,
                                                    DrawSide.RIGHT_SIDE ,
                                                    DrawOutsideFrameType.ROUNDED_RECTANGLE , 2 ,
                                                    DashStyle.Solid , 0 ,
                                                    "Url" ,
                                                    font ,
                                                    Color.SeaShell ,
                                                    Color.DarkGreen );
                        customBounds = ( firstTimeFlag ? rect : Rectangle.Union( customBounds , rect ) );
                        firstTimeFlag = false;

                        pt.Offset( 0 , rect.Height + 2 );

                        pt.Offset( 10 , 0 );
                        foreach( LinkTo link in links )
                        {
                            // The result is used without a null check. This relies on every link
                            // from ValidUrlList also being in ValidList, which was synced into
                            // _drawnLinkToList above.
                            DrawnAreaRectangle<LinkTo> drawnArea = _drawnLinkToList.Find( link );

                            // A selected URL label (hovered or clicked) is red, otherwise blue. It
                            // always uses the underlined font unless the link is dead.
                            Color colorPen = ( drawnArea.Selected ? Color.Red : Color.Blue );

                            Font fontUse = fontLink;
                            if( link.IsDeadLink )
                            {
                                fontUse = fontDeadLink;
                            }

                            Point tgtPt = pt;
                            // A marked link gets an 8x8 circle filled with its MarkColor and
                            // outlined in black, 3 px below the row top. Only the text moves
                            // right, by 10 px (8+2); pt keeps the row start.
                            if( drawnArea.Key.Marked )
                            {
                                Rectangle ellipseTag = new Rectangle( new Point( pt.X , pt.Y + 3 ) , new Size( 8 , 8 ) );

                                using( Pen p = new Pen( Color.Black ) )
                                using( Brush br = new SolidBrush( drawnArea.Key.MarkColor ) )
                                {
                                    g.FillEllipse( br , ellipseTag );
                                    g.DrawEllipse( p , ellipseTag );
                                }
                                tgtPt.Offset( ellipseTag.Width + 2 , 0 );
                            }


                            rect = GraphicsUtil.DrawString( g ,
                                                        tgtPt ,
                                                        DrawSide.RIGHT_SIDE ,
                                                        DrawOutsideFrameType.ROUNDED_RECTANGLE , 2 ,
                                                        DashStyle.Solid , 0 ,
                                                        link.DisplayName ,
                                                        fontUse ,
                                                        Color.White ,
                                                        colorPen );
                            // This rectangle becomes the label's hit area for mouse handling. It
                            // covers only the text frame, not the mark circle.
                            drawnArea.BeDrawnOnBounds = rect;
                            customBounds = ( firstTimeFlag ? rect : Rectangle.Union( customBounds , rect ) );
                            firstTimeFlag = false;

                            // Rows are 4 px apart. After the loop, pt returns to the section
                            // margin and gets 2 px more before the next section.
                            pt.Offset( 0 , rect.Height + 4 );
                        }
                        pt.Offset( -10 , 0 );

                        pt.Offset( 0 , 2 );
                    }
                }

                if( _displayLinkedItems )
                {
                    // Directory section: the label is the full TargetPath or the DisplayName,
                    // depending on _displayLongDirectoryName. It is red and underlined only while
                    // selected, and black and plain otherwise.
                    LinkToList links = _linkToList.ValidDirectoryList();
                    if( 0 < links.Count )
                    {
                        rect = GraphicsUtil.DrawString( g ,
                                                    pt ,
                                                    DrawSide.RIGHT_SIDE ,
                                                    DrawOutsideFrameType.ROUNDED_RECTANGLE , 2 ,
                                                    DashStyle.Solid , 0 ,
                                                    "Dir" ,
                                                    font ,
                                                    Color.SeaShell ,
                                                    Color.OrangeRed );
                        customBounds = ( firstTimeFlag ? rect : Rectangle.Union( customBounds , rect ) );
                        firstTimeFlag = false;

                        pt.Offset( 0 , rect.Height + 2 );

                        pt.Offset( 10 , 0 );
                        foreach( LinkTo link in links )
                        {
                            // As in the URL section, each valid directory link is expected to have
                            // a drawn area after the sync.
                            DrawnAreaRectangle<LinkTo> drawnArea = _drawnLinkToList.Find( link );

                            string strText = null;
                            if( _displayLongDirectoryName )
                            {
                                strText = link.TargetPath;
                            }
                            else
                            {
                                strText = link.DisplayName;
                            }
                            Color colorPen = ( drawnArea.Selected ? Color.Red : Color.Black );
                            Font fontUse = ( drawnArea.Selected ? fontLink : fontSelected );

                            if( link.IsDeadLink )
                            {
                                fontUse = fontDeadLink;
                            }

                            Point tgtPt = pt;
                            if( drawnArea.Key.Marked )
                            {
                                Rectangle ellipseTag = new Rectangle( new Point( pt.X , pt.Y + 3 ) , new Size( 8 , 8 ) );

                                using( Pen p = new Pen( Color.Black ) )
                                using( Brush br = new SolidBrush( drawnArea.Key.MarkColor ) )
                                {
                                    g.FillEllipse( br , ellipseTag );
                                    g.DrawEllipse( p , ellipseTag );
                                }
                                tgtPt.Offset( ellipseTag.Width + 2 , 0 );
                            }

                            rect = GraphicsUtil.DrawString( g ,
                                                        tgtPt ,
                                                        DrawSide.RIGHT_SIDE ,
                                                        DrawOutsideFrameType.ROUNDED_RECTANGLE , 2 ,
                                                        DashStyle.Solid , 0 ,
                                                        strText ,
                                                        fontUse ,
                                                        Color.White ,
                                                        colorPen );
                            drawnArea.BeDrawnOnBounds = rect;
                            customBounds = ( firstTimeFlag ? rect : Rectangle.Union( customBounds , rect ) );
                            firstTimeFlag = false;

                            pt.Offset( 0 , rect.Height + 4 );
                        }
                        pt.Offset( -10 , 0 );

                        pt.Offset( 0 , 2 );
                    }
                }

                if( _displayLinkedItems )
                {
                    // The file section works like the directory section but always shows
                    // DisplayName, under a navy header.
                    LinkToList links = _linkToList.ValidFileList();
                    if( 0 < links.Count )
                    {
                        rect = GraphicsUtil.DrawString( g ,
                                                    pt ,
                                                    DrawSide.RIGHT_SIDE ,
                                                    DrawOutsideFrameType.ROUNDED_RECTANGLE , 2 ,
                                                    DashStyle.Solid , 0 ,
                                                    "File" ,
                                                    font ,
                                                    Color.SeaShell ,
                                                    Color.Navy );
                        customBounds = ( firstTimeFlag ? rect : Rectangle.Union( customBounds , rect ) );
                        firstTimeFlag = false;

                        pt.Offset( 0 , rect.Height + 2 );

                        pt.Offset( 10 , 0 );
                        foreach( LinkTo link in links )
                        {
                            // As in the other sections, each valid file link is expected to have a
                            // drawn area after the sync.
                            DrawnAreaRectangle<LinkTo> drawnArea = _drawnLinkToList.Find( link );

                            Color colorPen = ( drawnArea.Selected ? Color.Red : Color.Black );
                            Font fontUse = ( drawnArea.Selected ? fontLink : fontSelected );
                            if( link.IsDeadLink )
                            {
                                fontUse = fontDeadLink;
                            }

                            Point tgtPt = pt;
                            if( drawnArea.Key.Marked )
                            {
                                Rectangle ellipseTag = new Rectangle( new Point( pt.X , pt.Y + 3 ) , new Size( 8 , 8 ) );
                                using( Pen p = new Pen( Color.Black ) )
                                using( Brush br = new SolidBrush( drawnArea.Key.MarkColor ) )
                                {
                                    g.FillEllipse( br , ellipseTag );
                                    g.DrawEllipse( p , ellipseTag );
                                }
                                tgtPt.Offset( ellipseTag.Width + 2 , 0 );
                            }

                            rect = GraphicsUtil.DrawString( g ,
                                                        tgtPt ,
                                                        DrawSide.RIGHT_SIDE ,
                                                        DrawOutsideFrameType.ROUNDED_RECTANGLE, 2 ,
                                                        DashStyle.Solid , 0 ,
                                                        link.DisplayName ,
                                                        fontUse ,
                                                        Color.White ,
                                                        colorPen );
                            drawnArea.BeDrawnOnBounds = rect;
                            customBounds = ( firstTimeFlag ? rect : Rectangle.Union( customBounds , rect ) );
                            firstTimeFlag = false;

                            pt.Offset( 0 , rect.Height + 4 );
                        }
                        pt.Offset( -10 , 0 );

                        pt.Offset( 0 , 2 );
                    }
                }
                //********** リンク先リニューアル **********/

                _beDrawnOnBoundsCustom = customBounds;
            }
        }

        #endregion

        //========================================
        // プロパティ
        //========================================

        #region 背景画像プロパティ

        [Browsable( true )]
        [ReadOnly( false )]
        [DefaultValue( true )]
        [Category( "背景画像" )]
        [Description( "背景画像を表示するかどうか" )]

        public bool DisplayImage
        {
            get
            {
                return _displayImage;
            }
            set
            {
                // The setter repaints even when the value is unchanged.
                if( ! value.Equals( _displayImage ) )
                {                    
                    _displayImage = value;
                }

                Refresh();
            }
        }


        [Browsable( false )]
        [ReadOnly( true )]
        [Category( "背景画像" )]
        [Description( "背景イメージ" )]
        public Image Image
        {
            set
            {
                // Equality is tested with the static Equals, so null may be assigned.
                if( ! object.Equals( value , _image ) )
                {
                    // Setting Image directly leaves _imagePath unchanged. Serialization and Assign
                    // work from the path, so a picture assigned only here is not carried over by
                    // them.
                    _image = value;

                    Refresh();
                }
            }
            get
            {
                return _image;
            }
        }

        [Browsable( true )]
        [ReadOnly( false )]
        [DefaultValue("")]
        [Category( "背景画像" )]
        [Description( "背景画像パスを指定します" )]
        public string ImagePath
        {
            set
            {
                // A null or empty path clears both the image and the path and repaints.
                if( string.IsNullOrEmpty( value ) )
                {
                    _image = null;
                    _imagePath = null;
                    Refresh();
                    return;
                }

                try
                {
                    // Image.FromFile keeps the file open for as long as the image exists. The path
                    // is stored only after a successful load.
                    _image = Image.FromFile( value );
                    _imagePath = value;

                    Refresh();
                }
                catch( Exception )
                {
                    // Any load failure clears both fields and is swallowed; no exception reaches
                    // the caller and no repaint is requested.
                    _image = null;
                    _imagePath = null;
                }
            }
            get
            {
                return _imagePath;
            }
        }

        [Browsable( true )]
        [ReadOnly( false )]
        [Category( "背景画像" )]
        [Description( "イメージの配置方法を指定します" )]
        public ImageSizeModeList ImageSizeMode
        {
            get
            {
                return _imageSizeMode;
            }
            set
            {
                // Changing the placement also repaints when the value is unchanged.
                // OnImageSizeModeCheckedChanged relies on this setter.
                if( ! value.Equals( _imageSizeMode ) )
                {                    
                    _imageSizeMode = value;
                }

                Refresh();
            }
        }
        private ImageSizeModeList ShouldSerializeImageSizeMode()
        {
            return ImageSizeModeList.Normal;
        }

        #endregion

        //========================================
        // メソッド
        //========================================

        #region Assign(target)

        /// <summary>
        /// 現在の図形データを target に指定した図形データへ格納します。
        /// </summary>
        /// <param name="target">格納
        /// 対象とする図形</param>
        public void Assign( BusinessFilerPolygon target )
        {
            // 先に基底の事を実行します。
            base.Assign( target );


            // The target's list is emptied and then refilled from this shape's entries. The
            // target's drawn areas are not touched; its next paint rebuilds them.
            target._linkToList.Clear();
            target._linkToList.AddRange( _linkToList );
            target._displayLinkedItems = _displayLinkedItems;
            target._displayLongDirectoryName = _displayLongDirectoryName;

            // The flags and mode are copied directly, without a repaint. The image goes through
            // ImagePath, so the target loads its own copy from the file. If the file cannot be
            // read, the target ends up with no image and a null path.
            target._displayImage        = _displayImage;
            target._imageSizeMode       = _imageSizeMode;
            target.ImagePath            = _imagePath;
        }

        #endregion

        #region Clone()

        /// <summary>
        /// この図形データの複製を返します。
        /// </summary>
        public override object Clone()
        {
            // The new shape starts with the constructor defaults; Assign then copies this shape's
            // base state, links, flags and image path into it.
            BusinessFilerPolygon clone = new BusinessFilerPolygon(
                new Point[] { new Point( 0 , 0 ) ,
                              new Point( 0 , 0 ) ,
                              new Point( 0 , 0 ) } );

            Assign( clone );

            return clone;
        }

        #endregion

        //========================================
        // プロパティ
        //========================================

        #region リンク先プロパティ

        [Browsable( true )]
        [ReadOnly( false )]
        [Category( "リンク先" )]
        [Description( "リンク先のアイテム一覧です" )]
        public LinkToList LinkedItems
        {
            // Returns the live list, so callers edit this shape's links directly. No repaint is
            // requested here; the next DrawCustom syncs the drawn labels.
            get
            {
                return _linkToList;
            }
        }

        [Browsable( true )]
        [ReadOnly( false )]
        [DefaultValue( true )]
        [Category( "リンク先" )]
        [Description( "リンク先のパスを表示するかどうかを設定します" )]
        public bool DisplayLinkedItems
        {
            get
            {
                return _displayLinkedItems;
            }
            set
            {
                // Repaints only on a real change. While this is false, label hit tests are
                // skipped, but DrawCustom still syncs the drawn list and stores empty custom
                // bounds.
                if( ! value.Equals( _displayLinkedItems ) )
                {
                    _displayLinkedItems = value;
                    Refresh();
                }
            }
        }

        [Browsable( true )]
        [ReadOnly( false )]
        [DefaultValue( true )]
        [Category( "リンク先" )]
        [Description( "リンク先をフルパスで表示するかどうかを設定します" )]
        public bool DisplayLongDirectoryName
        {
            get
            {
                return _displayLongDirectoryName;
            }
            set
            {
                // Repaints only on a real change. The value affects only the directory section's
                // label text.
                if( ! value.Equals( _displayLongDirectoryName ) )
                {
                    _displayLongDirectoryName = value;
                    Refresh();
                }
            }
        }

        #endregion
        
        #region 生成と破棄
        /// <summary>
        /// This constructor does not set the defaults the other constructors use. Fields keep their
        /// initializers: _linkToList stays null and the display flags stay false.
        /// </summary>
        public BusinessFilerPolygon()
        {
        }
        #endregion

        #region シリアライズ

        /// <summary>
        /// シリアライズされたデータから復元します。
        /// </summary>
        protected BusinessFilerPolygon( SerializationInfo info , StreamingContext context )
            : base( info , context )
        {

            // _drawnLinkToList is recreated empty and filled again on the first paint.
            _linkToList = (LinkToList)info.GetValue( "_linkToList" , typeof( LinkToList ) );

            // The link list and these two flags are read outside the try block, so if one of them
            // is missing, SerializationInfo.GetValue throws and restoring fails.
            _displayLinkedItems = (bool)info.GetValue( "_displayLinkedItems" , typeof( bool ) );
            _displayLongDirectoryName = (bool)info.GetValue( "_displayLongDirectoryName" , typeof( bool ) );
            // Saved data without the image fields keeps the constructors' defaults.
            try
            {
                // GetValue throws SerializationException for a missing name. If _displayImage is
                // found but a later key is missing, the catch overwrites it with true. ImagePath
                // reloads the file and swallows its own load errors.
                _displayImage = (bool)info.GetValue( "_displayImage" , typeof( bool ) );
                _imageSizeMode = (ImageSizeModeList)info.GetValue( "_imageSizeMode" , typeof( ImageSizeModeList ) );
                ImagePath = (string)info.GetValue( "_imagePath" , typeof( string ) );
            }
            catch ( SerializationException )
            {
                // The fallback matches the constructor defaults; _imagePath stays null, so no
                // image is shown.
                _displayImage = true;
                _imageSizeMode = ImageSizeModeList.Zoom;
            }

        }

        /// <summary>
        /// シリアライズするための処理です。このクラスで拡張したメンバ変数がある場合、この関数をオーバライドしてください。
        /// </summary>
        public override void GetObjectData( SerializationInfo info , StreamingContext context )
        {
            // 基礎の部分をシリアライズ
            base.GetObjectData( info , context );


            // The key names must match the ones the serialization constructor reads. Only the
            // image path is written; the image data itself is not stored.
            info.AddValue( "_linkToList" , _linkToList );

            info.AddValue( "_displayLinkedItems" , _displayLinkedItems );
            info.AddValue( "_displayLongDirectoryName" , _displayLongDirectoryName );
            info.AddValue( "_displayImage" , _displayImage );
            info.AddValue( "_imageSizeMode" , _imageSizeMode );
            info.AddValue( "_imagePath" , _imagePath );

        }

        #endregion

    }
}
