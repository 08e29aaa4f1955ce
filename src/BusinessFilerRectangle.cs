/*
 * A map rectangle that carries a list of links (URLs, directories and files) and an optional
 * background image loaded from a file path. CreateContextMenuStrip adds items for editing links,
 * toggling full-path directory names, setting or clearing the image, picking a size mode and
 * fitting the shape to the image's ratio; ControlContextMenu enables and checks those items from
 * the current state each time. DrawCustom syncs _drawnLinkToList with the valid links and records
 * where each label was drawn, and the mouse handlers hit-test those recorded bounds to highlight,
 * open or manage a link. FillFigure draws the image clipped to the shape outline. Serialization
 * stores the links, flags, size mode and image path, and the image is rebuilt by reloading that
 * path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace SoulLinkMap {
	/// <summary>
	/// このファイラー機能をもった矩形情報を保持するクラスです。
	/// </summary>
	[Serializable()]
	public class BusinessFilerRectangle : GraphicsRectangle, IIncludeLinkToList , IDrawBackGroundImage{
        // メンバ変数
		protected LinkToList _linkToList;
		/// <summary>
		/// Gates both the drawing of link labels in DrawCustom and every link hit test in
		/// InActionArea, ChangeMouseCursor, OnMouseDown and OnMouseMove; when false, labels are
		/// neither drawn nor clickable.
		/// </summary>
		protected bool _displayLinkedItems;
		/// <summary>
		/// Affects only directory labels: true shows TargetPath, false shows DisplayName; URL and
		/// file labels always use DisplayName.
		/// </summary>
		protected bool _displayLongDirectoryName;
		protected bool _displayImage;
        /// <summary>
        /// Loaded from _imagePath by the ImagePath setter and never serialized itself; null means
        /// no image is drawn and DrawMessage falls back to the base drawing.
        /// </summary>
        protected System.Drawing.Image _image;
        protected String _imagePath;
        protected ImageSizeModeList _imageSizeMode;
        /// <summary>
        /// Pairs each valid LinkTo with the rectangle where its label was drawn in the last
        /// DrawCustom pass, plus a selected flag; all link hit tests read these stored rectangles.
        /// </summary>
        protected DrawnLinkToList _drawnLinkToList = new DrawnLinkToList();

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BusinessFilerRectangle(Point location, int width, int height):
            base(location, width, height) {
            // New shapes start with no links, links shown, full directory paths, image shown and
            // Zoom mode; the deserialization fallback uses Normal instead.
            _linkToList = new LinkToList();
            _displayLinkedItems = true;
            _displayLongDirectoryName = true;
            _displayImage = true;
            _image = null;
            _imagePath = null;
            _imageSizeMode = ImageSizeModeList.Zoom;
        }
        /// <summary>
        ///  親図形を指定する場合に利用するコンストラクタ
        /// </summary>
        public BusinessFilerRectangle(IIncludeChildGraphics parent, Point location, int width, int height) :
             base(parent, location, width, height) {
            // Same defaults as the other constructor; the two must be kept in step.
            _linkToList = new LinkToList();
            _displayLinkedItems = true;
            _displayLongDirectoryName = true;
            _displayImage = true;
            _image = null;
            _imagePath = null;
            _imageSizeMode = ImageSizeModeList.Zoom;
        }

        /// <summary>
        /// コンテキストメニューを生成します。
        /// </summary>
        protected override void CreateContextMenuStrip() {
            // The base items are created first, so the items below are appended after them.
            base.CreateContextMenuStrip();

            // 区切り線
            ToolStripSeparator separatorMenuItem = new ToolStripSeparator();
            // Names matter: ControlContextMenu and the check handlers look items up by Name in
            // _contextMenu.Items.
            separatorMenuItem.Name = "Separator100";
            _contextMenu.Items.Add(separatorMenuItem);

            ToolStripMenuItem mi = null;
            mi = new ToolStripMenuItem("リンク先を編集する(&Q)", null, new EventHandler(OnEditLinkToList_Click));
            mi.Name = "OnEditLinkToList";
            _contextMenu.Items.Add(mi);

            mi = new ToolStripMenuItem("フォルダをフルパス表示(&F)");
            mi.Name = "OnDisplayLongDirectoryName";
            mi.CheckOnClick = true;
            // This is only the starting state; ControlContextMenu re-reads
            // DisplayLongDirectoryName into Checked each time it runs.
            mi.Checked = this.DisplayLongDirectoryName;
            mi.CheckedChanged += (sender, e) => {
                // The handler fetches the item by name instead of using mi, because the lambda
                // captures the variable mi, which is reassigned to later items and would point at
                // the last one.
                ToolStripMenuItem selfMenu = (ToolStripMenuItem)_contextMenu.Items["OnDisplayLongDirectoryName"];
                this.DisplayLongDirectoryName = selfMenu.Checked;
            };
            _contextMenu.Items.Add(mi);

            // 区切り線
            separatorMenuItem = new ToolStripSeparator();
            separatorMenuItem.Name = "Separator101";
            _contextMenu.Items.Add(separatorMenuItem);

            mi = new ToolStripMenuItem("画像を貼り付け(&G)");
            mi.Name = "OnSetImage";
            mi.Click += new EventHandler(this.OnSetImage_Click);
            _contextMenu.Items.Add(mi);

            mi = new ToolStripMenuItem("配置方法(&A)");
            mi.Name = "OnSizeModeImage";
            ToolStripMenuItem modeSizeMode;
            modeSizeMode = new ToolStripMenuItem("AutoSize(&A)");
            modeSizeMode.Name = "OnAutoSize";
            modeSizeMode.ToolTipText = "図形サイズは、格納しているイメージと同じ大きさになります";
            modeSizeMode.CheckOnClick = true;
            // Exactly one mode item starts checked, the one equal to the current _imageSizeMode.
            modeSizeMode.Checked = _imageSizeMode.Equals(ImageSizeModeList.AutoSize);
            // modeSizeMode is reassigned for each mode, so every handler looks its own item up by
            // name rather than using the captured variable.
            modeSizeMode.CheckedChanged += (sender, e) => {
                // Items are found by Name in their submenu (Mono's Find does not search submenus).
                // The names here and in OnImageSizeModeCheckedChanged must match.
                OnImageSizeModeCheckedChanged(((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnAutoSize", true)[0]), ImageSizeModeList.AutoSize);
            };
            // Mode items go into the dropdown of OnSizeModeImage, which is where
            // OnImageSizeModeCheckedChanged searches DropDownItems for them.
            mi.DropDown.Items.Add(modeSizeMode);
            modeSizeMode = new ToolStripMenuItem("CenterImage(&C)");
            modeSizeMode.Name = "OnCenterImage";
            modeSizeMode.ToolTipText = "イメージは中央に表示されます";
            modeSizeMode.CheckOnClick = true;
            modeSizeMode.Checked = _imageSizeMode.Equals(ImageSizeModeList.CenterImage);
            modeSizeMode.CheckedChanged += (sender, e) => {
                OnImageSizeModeCheckedChanged(((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnCenterImage", true)[0]), ImageSizeModeList.CenterImage);
            };
            mi.DropDown.Items.Add(modeSizeMode);
            modeSizeMode = new ToolStripMenuItem("Normal(&N)");
            modeSizeMode.Name = "OnNormal";
            modeSizeMode.ToolTipText = "左上隅に配置されます。イメージの方が大きい場合、イメージはクリップされます";
            modeSizeMode.CheckOnClick = true;
            modeSizeMode.Checked = _imageSizeMode.Equals(ImageSizeModeList.Normal);
            modeSizeMode.CheckedChanged += (sender, e) => {
                OnImageSizeModeCheckedChanged(((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnNormal", true)[0]), ImageSizeModeList.Normal);
            };
            mi.DropDown.Items.Add(modeSizeMode);
            modeSizeMode = new ToolStripMenuItem("StretchImage(&S)");
            modeSizeMode.Name = "OnStretchImage";
            modeSizeMode.ToolTipText = "図形サイズに合うように調整されます";
            modeSizeMode.CheckOnClick = true;
            modeSizeMode.Checked = _imageSizeMode.Equals(ImageSizeModeList.StretchImage);
            modeSizeMode.CheckedChanged += (sender, e) => {
                OnImageSizeModeCheckedChanged(((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnStretchImage", true)[0]), ImageSizeModeList.StretchImage);
            };
            mi.DropDown.Items.Add(modeSizeMode);
            modeSizeMode = new ToolStripMenuItem("Zoom(&Z)");
            modeSizeMode.Name = "OnZoom";
            modeSizeMode.ToolTipText = "イメージのサイズは、サイズ比率を維持したままで拡大または縮小します";
            modeSizeMode.CheckOnClick = true;
            modeSizeMode.Checked = _imageSizeMode.Equals(ImageSizeModeList.Zoom);
            modeSizeMode.CheckedChanged += (sender, e) => {
                OnImageSizeModeCheckedChanged(((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnZoom", true)[0]), ImageSizeModeList.Zoom);
            };
            mi.DropDown.Items.Add(modeSizeMode);
            _contextMenu.Items.Add(mi);

            // The two ratio items have no Name and are reached only through their click handlers;
            // ControlContextMenu enables or disables them together through this parent.
            mi = new ToolStripMenuItem("画像の比率に合わせる(&X)");
            mi.Name = "OnFixRatioImage";
            mi.DropDown.Items.Add(new ToolStripMenuItem("幅を固定(&W)",
                null, new EventHandler(OnRatioImageWithFixWidth_Click)));
            mi.DropDown.Items.Add( new ToolStripMenuItem("高さを固定(&H)",
                null, new EventHandler(OnRatioImageWithFixHeight_Click)));
            _contextMenu.Items.Add(mi);

            mi = new ToolStripMenuItem("画像をクリア(&C)");
            mi.Name = "OnClearImage";
            mi.Click += new EventHandler(this.OnClearImage_Click);
            _contextMenu.Items.Add(mi);
        }
        /// <summary>
        /// ImageCodecList shows the file dialog; a null or empty result is treated as a cancel and
        /// the current image is kept, while a path goes through ImagePath, which loads the file.
        /// </summary>
        protected void OnSetImage_Click(object sender, EventArgs e) {
            ImageCodecList lib = new ImageCodecList();
            string path = lib.OpenFileDialog();
            if (!string.IsNullOrEmpty(path)) {
                this.ImagePath = path;
            }
        }
        protected void OnClearImage_Click(object sender, EventArgs e) {
            // Setting null clears both the loaded image and the stored path and refreshes.
            this.ImagePath = null;
        }
        protected void OnRatioImageWithFixWidth_Click(object sender, EventArgs e) {
            // Keeps the width and derives the height from the image ratio with integer division;
            // for an image of 400x300 and a shape 200 wide, the height becomes 300*200/400 = 150.
            // The mode is then written to the field directly, so the ImageSizeMode setter is not
            // run.
            if (_image != null) {
                Rectangle shapeSize = this.Bounds;

                int newWidth = shapeSize.Width;
                int newHeight = _image.Height * shapeSize.Width / _image.Width;
                this.Width = newWidth;
                this.Height = newHeight;
                _imageSizeMode = ImageSizeModeList.StretchImage;
            }
        }
        protected void OnRatioImageWithFixHeight_Click(object sender, EventArgs e) {
            if (_image != null) {
                Rectangle shapeSize = this.Bounds;

                // Keeps the height and derives the width; for an image of 400x300 and a shape 150
                // high, the width becomes 400*150/300 = 200, and the mode is set to StretchImage
                // as above.
                int newWidth = _image.Width * shapeSize.Height / _image.Height;
                int newHeight = this.Height;
                this.Width = newWidth;
                this.Height = newHeight;
                _imageSizeMode = ImageSizeModeList.StretchImage;
            }
        }
        /// <summary>
        /// イメージの配置方法チェック変更イベント
        /// </summary>
        /// <param name="sender">ToolStrip</param>
        /// <param name="imageSizeMode">配置方法</param>
        private void OnImageSizeModeCheckedChanged(ToolStripMenuItem sender, ImageSizeModeList imageSizeMode) {
            // 自分にチェックが入っているときのみ設定を行う
            if (sender.Checked) {
                // Going through the property rather than the field applies the AutoSize resizing
                // and triggers Refresh.
                ImageSizeMode = imageSizeMode;
                // 他の項目のチェックを更新する
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnAutoSize", true)[0]).Checked = _imageSizeMode.Equals(ImageSizeModeList.AutoSize);
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnCenterImage", true)[0]).Checked = _imageSizeMode.Equals(ImageSizeModeList.CenterImage);
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnNormal", true)[0]).Checked = _imageSizeMode.Equals(ImageSizeModeList.Normal);
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnStretchImage", true)[0]).Checked = _imageSizeMode.Equals(ImageSizeModeList.StretchImage);
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnZoom", true)[0]).Checked = _imageSizeMode.Equals(ImageSizeModeList.Zoom);
            }
        }

        /// <summary>
        /// リンクを設定ダイアログ
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private void OnEditLinkToList_Click(object sender, EventArgs e) {
            // The dialog is handed a list that wraps only this shape, so edits apply to its links
            // alone.
            BusinessFilerGraphicsBaseList linkToDialogtablelist =
                new BusinessFilerGraphicsBaseList(new GraphicsBaseList {
                    this
                });
            // using disposes the dialog once the modal ShowDialog call returns.
            using (GraphicsEditLinkToList dialog = new GraphicsEditLinkToList()) {
                dialog.BodyList = linkToDialogtablelist;
                dialog.ShowDialog();
            }
		}
		#region イベント
        private void menuItem_CheckedChanged(object sender, EventArgs e) {
			DisplayLinkedItems = !DisplayLinkedItems;
		}
        /// <summary>
        /// コンテキストメニューで利用するパラメータの状態を制御しています。
        /// </summary>
        protected override void ControlContextMenu() {
            base.ControlContextMenu();
            ToolStripMenuItem menuItem;

            menuItem = (ToolStripMenuItem)_contextMenu.Items["OnDisplayLongDirectoryName"];
            // Enabled only when there are directory links, since the full-path setting changes
            // only directory labels.
            menuItem.Enabled = _linkToList.DirectoryCount > 0 ? true : false;
            menuItem.Checked = DisplayLongDirectoryName;

            // The ratio, size-mode and clear items are enabled only when an image path is set,
            // null and empty both counting as no image.
            _contextMenu.Items["OnFixRatioImage"].Enabled = _imagePath == null || _imagePath == "" ? false : true;
            _contextMenu.Items["OnSizeModeImage"].Enabled = _imagePath == null || _imagePath == "" ? false : true;
            _contextMenu.Items["OnClearImage"].Enabled = _imagePath == null || _imagePath == "" ? false : true;
        }

        /// <summary>
        /// 指定した座標位置に、この図形が存在しているかを判定します。
        /// </summary>
        public override bool InGraphic(int iX, int iY) {
			// A hidden shape never reports a hit, whatever the base test would say.
			if ( !Visible ) {
				return false;
			}
			bool flg = base.InGraphic(iX, iY);
			if ( flg ) {
				return true;
			}
			return false;
        }

        /// <summary>
        /// 指定した座標位置が、アクション可能な場所かを判定します。
        /// </summary>
        public override bool InActionArea(int iX, int iY) {
			// The action area extends beyond the shape to any drawn link label, as long as links
			// are displayed.
			bool flg = base.InActionArea(iX, iY);
			if ( !flg ) {
				if ( _displayLinkedItems ) {
					DrawnAreaRectangle<LinkTo> dItem =
						_drawnLinkToList.Find(new Point(iX, iY));
					flg = ( dItem == null ) ? false : true;
				}
			}
			return flg;
		}
        /// <summary>
        /// 指定位置に応じてマウスカーソルを変更します。
        /// </summary>
        protected override void ChangeMouseCursor(Point pt) {
            if (!Visible) {
                return;
            }
            // While the shape is being dragged the cursor is left as it is.
            if (Dragged) {
                return;
            }
            // LinkToList
            if (_displayLinkedItems) {
                // Over a drawn link label the cursor becomes a hand and the base cursor logic is
                // skipped.
                DrawnAreaRectangle<LinkTo> item = _drawnLinkToList.Find(pt);
                if (item != null) {
                    Cursor = Cursors.Hand;
                    return;
                }
            }
            base.ChangeMouseCursor(pt);
        }

        /// <summary>
        /// 図形がマウスボタンで押下されたときのイベントメソッド
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e) {
			if ( !Visible ) {
				return;
			}

			// LinkToList
			if ( _displayLinkedItems ) {
				// Selection is cleared before the hit test, so a click on empty space leaves no
				// label highlighted.
				_drawnLinkToList.ClearSelected();
				DrawnAreaRectangle<LinkTo> dItem =
					_drawnLinkToList.Find(new Point(e.X, e.Y));
				if ( dItem != null ) {
					_drawnLinkToList.DoSelect(dItem);
					Refresh();
					// A left click on a label passes the link's TargetPath to ExecSettings.Do,
					// then returns before the base handler, so the click does not start selecting
					// or dragging the shape.
					if ( e.Button == MouseButtons.Left ) {
						LinkTo keyObj = dItem.Key;
						if ( keyObj != null ) {
							BusinessCommonResource.ExecSettings.Do(keyObj.TargetPath);
						}
						return;
                    }
                    else if (e.Button == MouseButtons.Right) {
                        // A right click on a label shows a small per-link menu at the screen
                        // cursor position instead of the shape's own menu.
                        ContextMenuStrip contextMenu = new ContextMenuStrip();
                        // マーク
                        ToolStripMenuItem mi;
                        mi = new ToolStripMenuItem("マーク(&K)");
                        mi.CheckOnClick = true;
                        mi.Checked = dItem.Key.Marked;
                        // Click flips Marked on the link itself; CheckOnClick only changes the
                        // menu item, which is discarded after the menu closes.
                        mi.Click += (sdr, ev) => {
	                        dItem.Key.Marked = !dItem.Key.Marked;
	                        this.Refresh();
                        };
                        contextMenu.Items.Add(mi);
                        contextMenu.Items.Add(new ToolStripSeparator());

                        // リンク解除
                        mi = new ToolStripMenuItem("リンク解除(&D)");
                        mi.Click += (sdr, ev) => {
	                        // After removal the drawn list is resynced at once, so hit tests stop
	                        // finding the removed label before the next paint.
	                        _linkToList.Remove(dItem.Key);
	                        _drawnLinkToList.Sync(_linkToList.ValidList());
	                        this.Refresh();
                        };
                        contextMenu.Items.Add(mi);

                        contextMenu.Show(Cursor.Position);
                    }
                    // Any other mouse button on a label is also consumed here and does not reach
                    // the base handler.
                    return;
				}
			}
			// Only presses outside every link label reach the base shape handling.
			base.OnMouseDown(e);
		}
        /// <summary>
        /// 図形がマウスカーソルで移動したときのイベントメソッド
        /// </summary>
        public override void OnMouseMove(MouseEventArgs e) {
			if ( !Visible ) {
				return;
			}

			if ( !Dragged ) { //ドラッグしている最中は、描画は一切更新しない
				bool isChanged = false;
				// LinkToList
				if ( _displayLinkedItems ) {
					// The previous hover target is kept so a repaint happens only when the hovered
					// label changes; moving inside one label gives prev equal to new and no
					// refresh, while moving off it gives a non-null prev and a null new, which
					// refreshes.
					DrawnAreaRectangle<LinkTo> prevKey =
						_drawnLinkToList.SelectedItem;
					_drawnLinkToList.ClearSelected();

					DrawnAreaRectangle<LinkTo> newKey =
						_drawnLinkToList.Find(new Point(e.X, e.Y));
					if ( newKey != null ) {
						newKey.Selected = true;
					}
					isChanged = ( prevKey != null && !prevKey.Equals(newKey) ) ||
						( newKey != null && !newKey.Equals(prevKey) );
				}

				if ( isChanged ) {
					Refresh();
				}
			}
			// The base handler runs whether or not a drag is in progress.
			base.OnMouseMove(e);
		}
		#endregion

        /// <summary>
        /// メッセージを描画します。
        /// </summary>
        protected override void DrawMessage(Graphics g) {
            if ( String.IsNullOrEmpty(Message) ) {
                return;
            }
            // Without an image the base draws the message; with an image the message is placed
            // below the shape, so the picture does not cover it.
            if (_image == null) {
                // 背景イメージがない場合は基底クラスで描画する
                base.DrawMessage(g);
                return;
            }
            // メッセージ描画
            Point point;
            // The bounds grow by the frame width, half on each side, so the text starts under the
            // outer edge of the frame; with OutsideFrameWidth 4, X moves left by 2 and Bottom
            // becomes Y + Height + 2.
            Rectangle s = this.Bounds;
            s.Width += this.OutsideFrameWidth;
            s.Height += this.OutsideFrameWidth;
            s.X -= this.OutsideFrameWidth / 2;
            s.Y -= this.OutsideFrameWidth / 2;
            point = new Point(s.Left, s.Bottom+_messageMargin);
            StringFormat sf = new StringFormat();
            SizeF strSize = g.MeasureString(this.Message, this.MessageFont);
            RectangleF re = new RectangleF(point, strSize);
            // 文字を描画
            using (SolidBrush brush = new SolidBrush(_messageColor)) {
                g.DrawString(this.Message, this.MessageFont, brush, re, sf);
            }
            // The rectangle the text actually occupies is rounded up to whole pixels and stored
            // for later layout and hit testing.
            _beDrawnOnBoundsMessage = Rectangle.Ceiling(re);
        }
        /// <summary>
        /// 図形の中を塗りつぶします。
        /// </summary>
        protected override void FillFigure(Graphics g) {
            // The base fill is drawn first, so the image is painted on top of it.
            base.FillFigure(g);
            // イメージ描画
            if (_displayImage && _image != null) {
                Point shapeLocation = this.Location;
                // 図形領域を生成
                Rectangle rectangle = new Rectangle(shapeLocation.X, shapeLocation.Y,
                    Width, Height);
                // The clip follows the shape outline, rounded when _cornerRadius is non-zero, so
                // image corners outside the shape are cut off.
                GraphicsPath gPath = new GraphicsPath();
                if (_cornerRadius == 0) {
                    gPath.AddRectangle(rectangle);
                }
                else {
                    gPath = GraphicsUtil.CreateRoundedRectanglePath(rectangle, _cornerRadius);
                }
                Region region = new Region(gPath);

                g.Clip = region;
                // 左上に表示
                if (ImageSizeMode == ImageSizeModeList.Normal || ImageSizeMode == ImageSizeModeList.AutoSize) {
                    // AutoSize draws the same way as Normal, from the top-left; the resizing for
                    // AutoSize is done in the property setters, not here.
                    g.DrawImage(_image, shapeLocation);
                }
                // 中央に表示
                else if (ImageSizeMode == ImageSizeModeList.CenterImage) {
                    Point iconLocation = shapeLocation;
                    // The offset goes negative when the image is larger than the shape, and the
                    // clip then crops it on both sides; a 200x100 shape with a 100x50 image gives
                    // an offset of 50, 25.
                    int x = (Width - _image.Width) / 2;
                    int y = (Height - _image.Height) / 2;
                    iconLocation.Offset(x, y);
                    g.DrawImage(_image, iconLocation);
                }
                // 図形いっぱいに伸ばす
                else if(ImageSizeMode == ImageSizeModeList.StretchImage) {
                    g.DrawImage(_image,rectangle);
                }
                // 図形いっぱいに比率を変えない状態で拡大縮小する
                else if (ImageSizeMode == ImageSizeModeList.Zoom) {
                    // First fits the width, then fits the height if that overflows; a 200x100
                    // shape with a 400x300 image gives a height of 150, which is over 100, so the
                    // width becomes 400*100/300 = 133 and the height 100. The result is anchored
                    // at the top-left and not centered.
                    int _newWidth = rectangle.Width;
                    int _newHeight = _image.Height * rectangle.Width / _image.Width;
                    if (_newHeight > rectangle.Height) {
                        _newWidth = _image.Width * rectangle.Height / _image.Height;
                        _newHeight = rectangle.Height;
                    }
                    g.DrawImage(_image, new Rectangle(rectangle.Location, new Size(_newWidth,_newHeight)));
                }
                // クリップ領域をリセット
                g.ResetClip();
            }
        }
        /// <summary>
        /// カスタム描画を行います。
        /// </summary>
        protected override void DrawCustom(Graphics g) {
            // The sync runs before the empty check, so removing the last link also empties the
            // drawn list and its hit areas.
            _drawnLinkToList.Sync(_linkToList.ValidList());
            if (_linkToList.Count == 0) {
                return;
            }
            Rectangle cusBounds = new Rectangle();
            bool first = true;
            Rectangle tBounds;

            // 以前に描かれたカスタム領域を取得
            Rectangle others = GraphicsUtil.GetBounds(
                _beDrawnOnBoundsSoulCount,
                _beDrawnOnBoundsSoulMateCount,
                _beDrawnOnBoundsParentCount,
                _beDrawnOnBoundsChildCount,
                _beDrawnOnBoundsAttributes,
                _beDrawnOnBoundsSoulMateLink
                );
            // Labels start just right of the shape's top-right corner, or 2 px below the base
            // class's own annotation blocks when any of them were drawn; an empty Rectangle means
            // none were.
            Point point = RightTopPoint;
            if (!others.Equals(new Rectangle())) {
                point = new Point(others.Left, others.Bottom);
                point.Offset(0, 2);
            }
            else {
                point.Offset(OutsideFrameWidth / 2 + 4, 0);
            }

            // All four fonts share one family and size: ftn is plain, ftu is underlined for URLs
            // and hovered items, and ftd is struck out for dead links; all are disposed at the end
            // of the method.
            Font ft = new Font("MS UI Gothic", 10);
            Font ftn = new Font("MS UI Gothic", 10);
            Font ftu = new Font("MS UI Gothic", 10, FontStyle.Underline);
            Font ftd = new Font("MS UI Gothic", 10, FontStyle.Strikeout);

            if (_displayLinkedItems) {
                // Sections are drawn in a fixed order of Url, Dir and File; each has a header,
                // then items indented 10 px, with point moving down by the label height plus 4
                // after each one.
                LinkToList linkToList = _linkToList.ValidUrlList();
                if (linkToList.Count > 0) {
                    tBounds = GraphicsUtil.DrawString(g, point,
                        DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2,
                        DashStyle.Solid, 0, "Url", ft,
                        Color.SeaShell, Color.DarkGreen);
                    // cusBounds grows into the union of every header and label drawn; first makes
                    // the first rectangle its starting value.
                    cusBounds = first ? tBounds : Rectangle.Union(cusBounds, tBounds);
                    first = false;
                    point.Offset(0, tBounds.Height + 2);
                    point.Offset(10, 0);
                    foreach (LinkTo linkTo in linkToList) {
                        // This relies on the Sync call above having created a drawn entry for each
                        // valid link, so dItem is read without a null check.
                        DrawnAreaRectangle<LinkTo> dItem = _drawnLinkToList.Find(linkTo);
                        // URL labels are always underlined; they turn red when hovered and are
                        // blue otherwise.
                        Color sc = dItem.Selected ? Color.Red : Color.Blue;
                        Font sft = ftu;
                        if (linkTo.IsDeadLink)
                            sft = ftd;
                        Point localPoint = point;
                        //マーク表示用
                        if (dItem.Key.Marked) {
                            // The mark is an 8x8 circle set 3 px down, filled with the link's
                            // MarkColor; the label then shifts right by 10 px, while point itself
                            // keeps the indent for the next row.
                            Rectangle rectangle = new Rectangle(new Point(point.X,point.Y+3), new Size(8, 8));
                            using (Pen pen = new Pen(Color.Black)) {
                                using (Brush brush = new SolidBrush(dItem.Key.MarkColor)) {
                                    g.FillEllipse(brush, rectangle);
                                    g.DrawEllipse(pen, rectangle);
                                }
                            }
                            localPoint.Offset(rectangle.Width + 2, 0);
                        }
                        tBounds = GraphicsUtil.DrawString(g, localPoint,
                            DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2,
                            DashStyle.Solid, 0, linkTo.DisplayName, sft,
                            Color.White, sc);
                        // These stored bounds are exactly what _drawnLinkToList.Find(Point) tests
                        // against on mouse events.
                        dItem.BeDrawnOnBounds = tBounds;   // これ大事
                        cusBounds = first ? tBounds : Rectangle.Union(cusBounds, tBounds);
                        first = false;
                        point.Offset(0, tBounds.Height + 4);
                    }
                    // Undoes the item indent and adds a 2 px gap before the next section header.
                    point.Offset(-10, 0);
                    point.Offset(0, 2);
                }
            }

            if (_displayLinkedItems) {
                LinkToList linkToList = _linkToList.ValidDirectoryList();
                if (linkToList.Count > 0) {
                    tBounds = GraphicsUtil.DrawString(g, point,
                        DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2,
                        DashStyle.Solid, 0, "Dir", ft,
                        Color.SeaShell, Color.OrangeRed);
                    cusBounds = first ? tBounds : Rectangle.Union(cusBounds, tBounds);
                    first = false;
                    point.Offset(0, tBounds.Height + 2);
                    point.Offset(10, 0);
                    foreach (LinkTo linkTo in linkToList) {
                        DrawnAreaRectangle<LinkTo> dItem = _drawnLinkToList.Find(linkTo);
                        string title = null;
                        // Directory labels show the full TargetPath or only DisplayName, depending
                        // on the flag.
                        if (_displayLongDirectoryName) {
                            title = linkTo.TargetPath;
                        }
                        else {
                            title = linkTo.DisplayName;
                        }
                        Color sc = dItem.Selected ? Color.Red : Color.Black;
                        // Directory and file labels are black and plain, becoming red and
                        // underlined only when hovered; dead links are struck out either way.
                        Font sft = dItem.Selected ? ftu : ftn;
                        if (linkTo.IsDeadLink)
                            sft = ftd;
                        Point localPoint = point;
                        //マーク表示用
                        if (dItem.Key.Marked) {
                            Rectangle rectangle = new Rectangle(new Point(point.X, point.Y+3), new Size(8, 8));
                            using (Pen pen = new Pen(Color.Black)) {
                                using (Brush brush = new SolidBrush(dItem.Key.MarkColor)) {
                                    g.FillEllipse(brush, rectangle);
                                    g.DrawEllipse(pen, rectangle);
                                }
                            }
                            localPoint.Offset(rectangle.Width + 2, 0);
                        }
                        tBounds = GraphicsUtil.DrawString(g, localPoint,
                            DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2,
                            DashStyle.Solid, 0, title, sft,
                            Color.White, sc);
                        dItem.BeDrawnOnBounds = tBounds;   // これ大事
                        cusBounds = first ? tBounds : Rectangle.Union(cusBounds, tBounds);
                        first = false;
                        point.Offset(0, tBounds.Height + 4);
                    }
                    point.Offset(-10, 0);
                    point.Offset(0, 2);
                }
            }

            if (_displayLinkedItems) {
                LinkToList linkToList = _linkToList.ValidFileList();
                if (linkToList.Count > 0) {
                    tBounds = GraphicsUtil.DrawString(g, point,
                        DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2,
                        DashStyle.Solid, 0, "File", ft,
                        Color.SeaShell, Color.Navy);
                    cusBounds = first ? tBounds : Rectangle.Union(cusBounds, tBounds);
                    first = false;
                    point.Offset(0, tBounds.Height + 2);
                    point.Offset(10, 0);
                    foreach (LinkTo linkTo in linkToList) {
                        DrawnAreaRectangle<LinkTo> dItem = _drawnLinkToList.Find(linkTo);
                        Color sc = dItem.Selected ? Color.Red : Color.Black;
                        Font sft = dItem.Selected ? ftu : ftn;
                        if (linkTo.IsDeadLink)
                            sft = ftd;
                        Point localPoint = point;
                        //マーク表示用
                        if (dItem.Key.Marked) {
                            Rectangle rectangle = new Rectangle(new Point(point.X, point.Y+3), new Size(8, 8));
                            using (Pen pen = new Pen(Color.Black)) {
                                using (Brush brush = new SolidBrush(dItem.Key.MarkColor)) {
                                    g.FillEllipse(brush, rectangle);
                                    g.DrawEllipse(pen, rectangle);
                                }
                            }
                            localPoint.Offset(rectangle.Width + 2, 0);
                        }
                        tBounds = GraphicsUtil.DrawString(g, localPoint,
                            DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2,
                            DashStyle.Solid, 0, linkTo.DisplayName, sft,
                            Color.White, sc);
                        dItem.BeDrawnOnBounds = tBounds;   // これ大事
                        cusBounds = first ? tBounds : Rectangle.Union(cusBounds, tBounds);
                        first = false;
                        point.Offset(0, tBounds.Height + 4);
                    }
                    point.Offset(-10, 0);
                    point.Offset(0, 2);
                }
            }

            // Stores the union of all labels drawn in this pass, which stays an empty Rectangle
            // when links are not displayed.
            _beDrawnOnBoundsCustom = cusBounds;
            ft.Dispose();
            ftn.Dispose();
            ftu.Dispose();
            ftd.Dispose();
        }

        /// <summary>
        /// 背景画像を表示するかどうかを表すブール値を取得または設定します。
        /// </summary>
        [Description("背景画像を表示するかどうか")]
        [Category("背景画像")]
        [DefaultValue(true)]
        [Browsable(true)]
        [ReadOnly(false)]
        public bool DisplayImage {
            get {
                return _displayImage;
            }
            set {
                // Even when the value is unchanged, the setter reapplies AutoSize sizing and
                // refreshes.
                bool changedValue = !value.Equals(_displayImage);
                if (changedValue) {
                    _displayImage = value;
                }
                if (_image != null) {
                    // 図形のサイズを変更する
                    if (ImageSizeMode == ImageSizeModeList.AutoSize) {
                        // In AutoSize mode the shape takes the image's pixel size; here this
                        // happens whether or not the image is being displayed.
                        this.Width = _image.Width;
                        this.Height = _image.Height;
                    }
                }
                Refresh();
            }
        }
        /// <summary>
        /// 背景イメージを取得または設定します。
        /// </summary>
        [ReadOnly(true)]
        [Category("背景画像")]
        [Description("背景イメージ")]
        [Browsable(false)]
        public System.Drawing.Image Image {
            get {
                return _image;
            }
            set {
                // Only the image is replaced; _imagePath keeps its old value, and that path is
                // what gets serialized and reloaded.
                bool changedValue = !Equals(value, _image);
                if (changedValue) {
                    _image = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// 背景イメージのパスを取得または設定します。
        /// </summary>
        [Description("背景画像パスを指定します")]
        [Category("背景画像")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue("")]
        public string ImagePath {
            get {
                return _imagePath;
            }
            set {
                // A null or empty value clears both fields and repaints.
                if (string.IsNullOrEmpty(value)) {
                    _image = null;
                    _imagePath = null;
                    Refresh();
                }
                else {
                    try {
                        // Image.FromFile throws on a missing or unreadable file, and the catch
                        // then clears both fields without a repaint, so a failed load leaves the
                        // shape with no image.
                        _image = Image.FromFile(value);
                        _imagePath = value;
                        // The shape is resized to the image only in AutoSize mode with the image
                        // shown; a 640x480 image makes the shape 640 by 480.
                        if (ImageSizeMode == ImageSizeModeList.AutoSize && _displayImage) {
                            this.Width = _image.Width;
                            this.Height = _image.Height;
                        }
                        Refresh();
                    }
                    catch (Exception) {
                        _image = null;
                        _imagePath = null;
                    }
                }
            }
        }
        /// <summary>
        /// イメージの配置方法を取得または設定します。
        /// </summary>
        [ReadOnly(false)]
        [Category("背景画像")]
        [Description("イメージの配置方法を指定します")]
        [Browsable(true)]
        public ImageSizeModeList ImageSizeMode {
            get {
                return _imageSizeMode;
            }
            set {
                // Like DisplayImage, the setter always reapplies AutoSize sizing and refreshes,
                // even when the mode has not changed.
                bool changedValue = !value.Equals(_imageSizeMode);
                if (changedValue) {
                    _imageSizeMode = value;
                }
                if (_image != null) {
                    // 図形のサイズを変更する
                    if (ImageSizeMode == ImageSizeModeList.AutoSize) {
                        this.Width = _image.Width;
                        this.Height = _image.Height;
                    }
                }
                Refresh();
            }
        }

        private ImageSizeModeList ShouldSerializeImageSizeMode() {
            return ImageSizeModeList.Normal;
        }
        // /////////////// 各種関数 ////////////////
        /// <summary>
        /// オブジェクトの内容を、引数のオブジェクトにクローンします。
        /// </summary>
        public void Assign(BusinessFilerRectangle target) {
            // The base state is copied first, then the target's link list is cleared before it is
            // filled, so repeated Assign calls add no duplicates.
            base.Assign(target);
			target._linkToList.Clear();
			target._linkToList.AddRange(_linkToList);
			target._displayLinkedItems = _displayLinkedItems;
			target._displayLongDirectoryName = _displayLongDirectoryName;
            target._displayImage = _displayImage;
            target._imageSizeMode = _imageSizeMode;
            // The path is set last, through the property, so the image is reloaded from the file
            // and the AutoSize check sees the display flag and mode copied just above.
            target.ImagePath = _imagePath;
        }
        /// <summary>
        /// オブジェクト複製処理
        /// </summary>
        public override object Clone() {
			// A zero-sized instance is created and Assign then copies the geometry and all other
			// state onto it.
			BusinessFilerRectangle p =
				new BusinessFilerRectangle(new Point(0, 0), 0, 0);
			Assign(p);
            return p;
        }
		// /////////////// シリアライズ/デシリアライズ実装 ////////////////
		/// <summary>
		/// リンクを取得します。
		/// </summary>
		[Description("リンク先のアイテム一覧です")]
		[Category("リンク先")]
		[ReadOnly(false)]
		[Browsable(true)]
		public LinkToList LinkedItems {
			get {
				// Returns the live list; changing it does not refresh the shape or resync the
				// drawn labels until the next DrawCustom.
				return _linkToList;
			}
		}
		/// <summary>
		/// リンク先を表示するかを示すブール値を取得または設定します。
		/// </summary>
		[DefaultValue(true)]
		[Category("リンク先")]
		[Description("リンク先のパスを表示するかどうかを設定します")]
		[Browsable(true)]
		[ReadOnly(false)]
		public bool DisplayLinkedItems {
			get {
				return _displayLinkedItems;
			}
			set {
				bool changedValue = !value.Equals(_displayLinkedItems);
				if ( changedValue ) {
					_displayLinkedItems = value;
					Refresh();
				}
			}
		}
		/// <summary>
		/// リンク先をフルパスで表示するかを示すブール値を取得または設定します。
		/// </summary>
		[ReadOnly(false)]
		[Description("リンク先をフルパスで表示するかどうかを設定します")]
		[DefaultValue(true)]
		[Browsable(true)]
		[Category("リンク先")]
		public bool DisplayLongDirectoryName {
			get {
				return _displayLongDirectoryName;
			}
			set {
				bool changedValue = !value.Equals(_displayLongDirectoryName);
				if ( changedValue ) {
					_displayLongDirectoryName = value;
					Refresh();
				}
			}
		}
		/// <summary>
		/// デシリアライズコンストラクタ
		/// </summary>
		public BusinessFilerRectangle() {
		}
        /// <summary>
        /// デシリアライズコンストラクタ
        /// </summary>
		protected BusinessFilerRectangle(SerializationInfo info,
			StreamingContext context) :
			base(info, context) {
			// The keys must match the names written in GetObjectData exactly.
			_linkToList =
				(LinkToList)info.GetValue("_linkToList", typeof(LinkToList));
			_displayLinkedItems =
				(Boolean)info.GetValue("_displayLinkedItems", typeof(Boolean));
			_displayLongDirectoryName =
				(Boolean)info.GetValue("_displayLongDirectoryName", typeof(Boolean));
            // If any image field is missing from the stream, all three fall back to image shown,
            // Normal mode and no path, even when some of them were read successfully.
            try {
                _displayImage = (Boolean)info.GetValue("_displayImage", typeof(Boolean));
                _imageSizeMode = (ImageSizeModeList)info.GetValue("_imageSizeMode", typeof(ImageSizeModeList));
                // Set through the property so the image file is reloaded; a load failure is
                // absorbed by the setter itself, which leaves both the image and the path null
                // without reaching this catch.
                ImagePath = (string)info.GetValue("_imagePath", typeof(string));
            }
            catch (Exception) {
                _displayImage = true;        // 背景画像を表示するかどうか
                _imageSizeMode = ImageSizeModeList.Normal;
                _imagePath = null;
            }
		}
        /// <summary>
        /// シリアライズ処理
        /// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// The base data is written first, and the key names below are the ones the
			// deserialization constructor reads back.
			base.GetObjectData(info, context);
			info.AddValue("_linkToList", _linkToList);
			info.AddValue("_displayLinkedItems", _displayLinkedItems);
			info.AddValue("_displayLongDirectoryName", _displayLongDirectoryName);
            info.AddValue("_displayImage", _displayImage);
            info.AddValue("_imageSizeMode", _imageSizeMode);
            // A null path is written as null and read back as null, and the ImagePath setter then
            // clears the image.
            info.AddValue("_imagePath", _imagePath);
		}
	}
}
