/*
 * Draws an ellipse on the map that carries a list of link targets (URLs, directories and files)
 * and an optional background image clipped to the ellipse's outline. The constructors set display
 * defaults. The serialization pair stores the flags and the image path, and the image is loaded
 * from that path again when read back. Property setters change state, call Refresh and, in
 * AutoSize mode, resize the shape to the image. DrawCustom first syncs _drawnLinkToList with the
 * valid links, then draws each link as a label to the right of the shape and stores the label's
 * rectangle. InActionArea, ChangeMouseCursor, OnMouseDown and OnMouseMove hit-test against those
 * stored rectangles, so they only find labels after at least one draw. CreateContextMenuStrip
 * builds the shape's menu items by name, and ControlContextMenu later looks them up by those names
 * to enable or check them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SoulLinkMap
{
    /// <summary>
    /// リンク先や、背景画像を持ったことを表す楕円です
    /// </summary>
    [Serializable]
    public class BusinessFilerEllipse : GraphicsEllipse, IIncludeLinkToList, IDrawBackGroundImage
    {
        #region メンバ変数（IIncludeLinkToList）
        /// <summary>
        /// リンク先の一覧です
        /// </summary>
        protected LinkToList           _linkToList;

        /// <summary>
        /// リンク先のパスを表示するかどうか
        /// </summary>
        protected bool                  _displayLinkedItems;

        /// <summary>
        /// ディレクトリ名をフルパスで表示するかどうか
        /// </summary>
        protected bool                  _displayLongDirectoryName;
        #endregion

        #region メンバ変数（IDrawBackGroundImage）
        /// <summary>
        /// イメージを表示するかどうか
        /// </summary>
        protected bool                  _displayImage;

        /// <summary>
        /// 背景画像
        /// </summary>
        protected Image                 _image;
        
        /// <summary>
        /// 背景画像のパス
        /// </summary>
        protected string                _imagePath;

        /// <summary>
        /// イメージの配置方法
        /// </summary>
        protected ImageSizeModeList     _imageSizeMode;
        #endregion

        #region メンバ変数（グラフィックオブジェクトに持たせるもの）
        /// <summary>
        /// 描画されているLinkToの情報です
        /// </summary>
        protected DrawnLinkToList       _drawnLinkToList = new DrawnLinkToList();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 引数なしのコンストラクタです
        /// </summary>
        public BusinessFilerEllipse()
        {
        }

        /// <summary>
        /// デフォルトのコンストラクタです
        /// </summary>
        /// <param name="location">表示位置</param>
        /// <param name="width">図形の幅</param>
        /// <param name="height">図形の高さ</param>
        public BusinessFilerEllipse(System.Drawing.Point location, int width, int height) :
            base(location, width, height)
        {
            // New shapes start with an empty link list, link labels shown, directories shown by
            // full path, image shown and no image loaded. The default size mode is Zoom.
            _linkToList                 = new LinkToList();
            _displayLinkedItems         = true;
            _displayLongDirectoryName   = true;
            _displayImage               = true;
            _image                      = null;
            _imagePath                  = null;
            _imageSizeMode              = ImageSizeModeList.Zoom;
        }
        
        /// <summary>
        /// 自分自身の親要素を指定できるコンストラクタです
        /// </summary>
        /// <param name="parent">親要素</param>
        /// <param name="location">表示位置</param>
        /// <param name="width">図形の幅</param>
        /// <param name="height">図形の高さ</param>
        public BusinessFilerEllipse(IIncludeChildGraphics parent, Point location, int width, int height) :
            base (parent, location, width, height)
        {
            // Sets the same defaults as the location-only constructor. The parent is passed on to
            // the base class.
            _linkToList                 = new LinkToList();
            _displayLinkedItems         = true;
            _displayLongDirectoryName   = true;
            _displayImage               = true;
            _image                      = null;
            _imagePath                  = null;
            _imageSizeMode              = ImageSizeModeList.Zoom;
        }
        #endregion

        #region シリアライズ
        /// <summary>
        /// デシリアライズ用のコンストラクタです
        /// </summary>
        protected BusinessFilerEllipse(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            // The three link entries are read with no fallback, so a stream without any of them
            // makes GetValue throw and the object cannot be deserialized.
            _linkToList                 = (LinkToList)info.GetValue("_linkToList", typeof(LinkToList));
            _displayLinkedItems         = (bool)info.GetValue("_displayLinkedItems", typeof(bool));
            _displayLongDirectoryName   = (bool)info.GetValue("_displayLongDirectoryName", typeof(bool));

            // The image entries are read inside a try block. A stream that lacks any of them lands
            // in the catch, which resets all three image fields even if some were already read.
            try
            {
                // _displayImage and _imageSizeMode are read before ImagePath so that the ImagePath
                // setter's AutoSize check sees the stored values and not the field defaults.
                _displayImage           = (bool)info.GetValue("_displayImage", typeof(bool));
                _imageSizeMode          = (ImageSizeModeList)info.GetValue("_imageSizeMode", typeof(ImageSizeModeList));
                // Goes through the property setter rather than the field, so the image is loaded
                // again from disk here. If the file cannot be loaded, the setter catches the error
                // and clears both _image and _imagePath, and deserialization carries on without an
                // image.
                ImagePath               = (string)info.GetValue("_imagePath", typeof(string));
            }
            catch (Exception)
            {
                // Fallback values for streams without image data. Unlike the other constructors,
                // which default to Zoom, this path uses Normal as the size mode.
                _displayImage           = true;
                _imageSizeMode          = ImageSizeModeList.Normal;
                _imagePath              = null;
            }
        }

        /// <summary>
        /// シリアライズするデータを設定します
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The keys written here must match the names read in the deserialization constructor.
            // Only the image path is stored, not the Image object, which is reloaded from the path
            // when read back.
            base.GetObjectData(info, context);
            info.AddValue("_linkToList", _linkToList);
            info.AddValue("_displayLinkedItems", _displayLinkedItems);
            info.AddValue("_displayLongDirectoryName", _displayLongDirectoryName);
            info.AddValue("_displayImage", _displayImage);
            info.AddValue("_imageSizeMode", _imageSizeMode);
            info.AddValue("_imagePath", _imagePath);
        }
        #endregion

        #region プロパティ（IIncludeLinkToList）
        /// <summary>
        /// リンク先の一覧
        /// </summary>
        [Browsable(true), Category("リンク先"), Description("リンク先のアイテム一覧です"), ReadOnly(false)]
        public LinkToList LinkedItems
        {
            get {
                // Returns the live list rather than a copy, so callers add to and remove from this
                // shape's links directly.
                return _linkToList;
            }
        }

        /// <summary>
        /// リンク先のパスを表示するかどうか
        /// </summary>
        [Browsable(true), Category("リンク先"), Description("リンク先のパスを表示するかどうかを設定します"), DefaultValue(true), ReadOnly(false)]
        public bool DisplayLinkedItems
        {
            get {
                return _displayLinkedItems;
            }
            set {
                // Refresh runs only when the value actually changes.
                if (!value.Equals(_displayLinkedItems))
                {
                    _displayLinkedItems = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// ディレクトリ名をフルパスで表示するかどうか
        /// </summary>
        [Browsable(true), Category("リンク先"), Description("リンク先をフルパスで表示するかどうかを設定します"), DefaultValue(true), ReadOnly(false)]
        public bool DisplayLongDirectoryName
        {
            get {
                return _displayLongDirectoryName;
            }
            set {
                // Refresh runs only on a change. ControlContextMenu reads this value to set the
                // menu check mark.
                if (!value.Equals(_displayLongDirectoryName))
                {
                    _displayLongDirectoryName = value;
                    Refresh();
                }
            }
        }
        #endregion

        #region プロパティ（IDrawBackGroundImage）
        /// <summary>
        /// 背景画像を表示するかどうかを示す値
        /// </summary>
        [Browsable(true), Category("背景画像"), Description("背景画像を表示するかどうか"), DefaultValue(true), ReadOnly(false)]
        public bool DisplayImage
        {
            get {
                return _displayImage;
            }
            set {
                // Unlike the other flags, the code after this check runs even when the value is
                // unchanged.
                if(!value.Equals(_displayImage))
                {
                    _displayImage = value;
                }

                // The AutoSize resize does not depend on the new value, so it happens even when
                // the image is being hidden. For example, a 120x80 image in AutoSize mode resizes
                // the shape to 120x80 on any assignment to this property.
                if ((this._image != null) && (_imageSizeMode.Equals(ImageSizeModeList.AutoSize)))
                {
                    this.Width                  = this._image.Width;
                    this.Height                 = this._image.Height;
                }
                Refresh();
            }
        }
        
        /// <summary>
        /// 背景イメージ
        /// </summary>
        [Browsable(false), Category("背景画像"), Description("背景イメージ"), ReadOnly(true)]
        public Image Image
        {
            get {
                return _image;
            }
            set {
                // Compares with Object.Equals, and Refresh runs only when a different value is
                // assigned. Only _image changes here; _imagePath is left as it is, and the path is
                // what GetObjectData stores.
                if (!Object.Equals(value, _image))
                {
                   _image  = value;
                   Refresh();
                }
            }
        }
        
        /// <summary>
        /// 背景画像のパス
        /// </summary>
        [Browsable(true), Category("背景画像"), Description("背景画像パスを指定します"), DefaultValue(""), ReadOnly(false)]
        public string ImagePath
        {
            get {
                return _imagePath;
            }
            set {
                // Null or an empty string clears both the image and its path, then redraws.
                // OnClearImage_Click uses this path.
                if (String.IsNullOrEmpty(value))
                {
                    _image                      = null;
                    _imagePath                  = null;
                    Refresh();
                    return;
                }
                
                try
                {
                    // Image.FromFile throws for a missing file or an unreadable format. The catch
                    // below handles both by clearing the image and path.
                    this._image                 = Image.FromFile(value);
                    // The path is stored only after the load succeeds, so _imagePath never names a
                    // file that failed to load here.
                    this._imagePath             = value;
                    // Unlike the DisplayImage and ImageSizeMode setters, this AutoSize resize also
                    // requires the image to be shown.
                    if ((this._image != null) && (_imageSizeMode.Equals(ImageSizeModeList.AutoSize)) && (_displayImage))
                    {
                        this.Width              = this._image.Width;
                        this.Height             = this._image.Height;
                    }
                    Refresh();
                }
                catch (Exception)
                {
                    // On failure both fields are cleared with no Refresh and no error report, so a
                    // previously shown image stays on screen until the next redraw.
                    _image                      = null;
                    _imagePath                  = null;
                }
            }
        }

        /// <summary>
        /// 描画型式を取得、設定します
        /// </summary>
        [Browsable(true), Category("背景画像"), Description("イメージの配置方法を指定します"), ReadOnly(false)]
        public ImageSizeModeList ImageSizeMode
        {
            get {
                return _imageSizeMode;
            }
            set {
                // The code after this check runs even when the mode is unchanged.
                // OnImageSizeModeCheckedChanged relies on this to apply the resize and redraw.
                if (!value.Equals(_imageSizeMode))
                {
                    _imageSizeMode          = value;
                }

                // Switching to AutoSize snaps the shape to the image's pixel size. For example, a
                // 300x200 image makes the shape 300 wide and 200 high.
                if ((this._image != null) && (_imageSizeMode.Equals(ImageSizeModeList.AutoSize)))
                {
                    this.Width              = this._image.Width;
                    this.Height             = this._image.Height;
                }
                Refresh();
            }
        }

        private ImageSizeModeList ShouldSerializeImageSizeMode()
        {
            return ImageSizeModeList.Normal;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 値をコピーします
        /// </summary>
        /// <param name="target">変更対象</param>
        public void Assign(BusinessFilerEllipse target)
        {
            // Copies this shape's values into target, starting with the base-class state.
            base.Assign(target);
            // The target's list is emptied first, so after Assign its links are exactly this
            // shape's links, not a merge of the two.
            target._linkToList.Clear();
            target._linkToList.AddRange(_linkToList);
            target._displayLinkedItems  = _displayLinkedItems;
            target._displayLongDirectoryName = _displayLongDirectoryName;
            // The flags and mode are set on target before its ImagePath. The setter then reloads
            // the image from disk for target and, in AutoSize mode, resizes target to the image.
            target._displayImage        = _displayImage;
            target._imageSizeMode       = _imageSizeMode;
            // target's _drawnLinkToList is not copied. Its DrawCustom rebuilds the list through
            // Sync on the next draw.
            target.ImagePath            = _imagePath;
        }

        /// <summary>
        /// 自分自身のクローンを取得します
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The location constructor is used so that the clone has a non-null link list and the
            // defaults before Assign copies this shape's values over.
            BusinessFilerEllipse res    = new BusinessFilerEllipse(new Point(0, 0), 0, 0);
            Assign(res);
            return res;
        }
        #endregion

        #region コンテキストメニュー生成処理
        /// <summary>
        /// コンテキストメニューを作成する
        /// </summary>
        protected override void CreateContextMenuStrip()
        {
            // The base menu must exist first, because the items below are appended to
            // _contextMenu.
            base.CreateContextMenuStrip();

            // Separator names keep each item findable by key in _contextMenu.Items.
            _contextMenu.Items.Add(new ToolStripSeparator
            {
                Name                        = "Separator100",
            });

            // ファイル一覧の編集
            _contextMenu.Items.Add(new ToolStripMenuItem("リンク先を編集する(&Q)", null, OnEditLinkToList_Click, "OnEditLinkToList"));
                       
            // ディレクトリ名をフルパスで表示
            ToolStripMenuItem newMenuItem       = new ToolStripMenuItem("フォルダをフルパス表示(&F)");
            // ControlContextMenu looks this item up by this name to enable and check it.
            newMenuItem.Name                    = "OnDisplayLongDirectoryName";
            newMenuItem.CheckOnClick            = true;
            // Set before the handler is attached, so this initial value does not fire
            // CheckedChanged.
            newMenuItem.Checked                 = this.DisplayLongDirectoryName;
            newMenuItem.CheckedChanged          += delegate(object sender, EventArgs e)
            {
                // Re-fetches the item by name instead of using sender, then writes its check state
                // to the property. The property setter redraws.
                ToolStripMenuItem menuItem      = (ToolStripMenuItem)_contextMenu.Items["OnDisplayLongDirectoryName"];
                this.DisplayLongDirectoryName   = menuItem.Checked;
            };
            _contextMenu.Items.Add(newMenuItem);

            _contextMenu.Items.Add(new ToolStripSeparator
            {
                Name                        = "Separator101",
            });

            // 画像を挿入
            newMenuItem                         = new ToolStripMenuItem("画像を貼り付け(&G)");
            // The name is used for lookup only. The click opens a file dialog.
            newMenuItem.Name                    = "OnSetImage";
            newMenuItem.Click                   += OnSetImage_Click;
            _contextMenu.Items.Add(newMenuItem);

            newMenuItem                         = new ToolStripMenuItem("配置方法(&A)");
            // ControlContextMenu enables this parent item only when an image path is set.
            newMenuItem.Name                    = "OnSizeModeImage";
            _contextMenu.Items.Add(newMenuItem);

            // 副メニュー（描画型式）を登録する
            //
            ToolStripMenuItem subMenuItem;
            subMenuItem                         = new ToolStripMenuItem("AutoSize(&A)");
            subMenuItem.Name                    = "OnAutoSize";
            subMenuItem.ToolTipText             = "図形サイズは、格納しているイメージと同じ大きさになります";
            subMenuItem.CheckOnClick            = true;
            // Each size-mode item starts checked only when it matches the current mode, so at most
            // one of the five is checked.
            subMenuItem.Checked                 = _imageSizeMode.Equals(ImageSizeModeList.AutoSize);
            subMenuItem.CheckedChanged          += delegate(object sender, EventArgs e)
            { OnImageSizeModeCheckedChanged((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnAutoSize", true)[0], ImageSizeModeList.AutoSize); };
            newMenuItem.DropDown.Items.Add(subMenuItem);

            subMenuItem                         = new ToolStripMenuItem("CenterImage(&C)");
            subMenuItem.Name                    = "OnCenterImage";
            subMenuItem.ToolTipText             = "イメージは中央に表示されます";
            subMenuItem.CheckOnClick            = true;
            // Same pattern as AutoSize, for centering the image without scaling.
            subMenuItem.Checked                 = _imageSizeMode.Equals(ImageSizeModeList.CenterImage);
            subMenuItem.CheckedChanged          += delegate(object sender, EventArgs e)
            { OnImageSizeModeCheckedChanged((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnCenterImage", true)[0], ImageSizeModeList.CenterImage); };
            newMenuItem.DropDown.Items.Add(subMenuItem);

            subMenuItem                         = new ToolStripMenuItem("Normal(&N)");
            subMenuItem.Name                    = "OnNormal";
            subMenuItem.ToolTipText             = "左上隅に配置されます。イメージの方が大きい場合、イメージはクリップされます";
            subMenuItem.CheckOnClick            = true;
            // Same pattern, for drawing the image at the top-left corner unscaled.
            subMenuItem.Checked                 = _imageSizeMode.Equals(ImageSizeModeList.Normal);
            subMenuItem.CheckedChanged          += delegate(object sender, EventArgs e)
            { OnImageSizeModeCheckedChanged((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnNormal", true)[0], ImageSizeModeList.Normal); };
            newMenuItem.DropDown.Items.Add(subMenuItem);

            subMenuItem                         = new ToolStripMenuItem("StretchImage(&S)");
            subMenuItem.Name                    = "OnStretchImage";
            subMenuItem.ToolTipText             = "図形サイズに合うように調整されます";
            subMenuItem.CheckOnClick            = true;
            // Same pattern, for filling the whole shape rectangle.
            subMenuItem.Checked                 = _imageSizeMode.Equals(ImageSizeModeList.StretchImage);
            subMenuItem.CheckedChanged          += delegate(object sender, EventArgs e)
            { OnImageSizeModeCheckedChanged((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnStretchImage", true)[0], ImageSizeModeList.StretchImage); };
            newMenuItem.DropDown.Items.Add(subMenuItem);

            subMenuItem                         = new ToolStripMenuItem("Zoom(&Z)");
            subMenuItem.Name                    = "OnZoom";
            subMenuItem.ToolTipText             = "イメージのサイズは、サイズ比率を維持したままで拡大または縮小します";
            subMenuItem.CheckOnClick            = true;
            // Same pattern, for scaling while keeping the image's aspect ratio.
            subMenuItem.Checked                 = _imageSizeMode.Equals(ImageSizeModeList.Zoom);
            subMenuItem.CheckedChanged          += delegate(object sender, EventArgs e)
            { OnImageSizeModeCheckedChanged((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnZoom", true)[0], ImageSizeModeList.Zoom); };
            newMenuItem.DropDown.Items.Add(subMenuItem);

            newMenuItem                         = new ToolStripMenuItem("画像の比率に合わせる(&X)");
            // ControlContextMenu enables this item only when an image path is set. Its two child
            // items have no names because nothing looks them up.
            newMenuItem.Name                    = "OnFixRatioImage";
            _contextMenu.Items.Add(newMenuItem);

            // 副メニュー（幅を固定）を登録する
            //
            newMenuItem.DropDown.Items.Add(new ToolStripMenuItem("幅を固定(&W)", null, OnRatioImageWithFixWidth_Click));

            // 副メニュー（高さを固定）を登録する
            // 
            newMenuItem.DropDown.Items.Add(new ToolStripMenuItem("高さを固定(&H)", null, OnRatioImageWithFixHeight_Click));

            // 画像を解除
            newMenuItem                         = new ToolStripMenuItem("画像をクリア(&C)");
            // Enabled only when an image path is set. The click clears the image through the
            // ImagePath setter.
            newMenuItem.Name                    = "OnClearImage";
            newMenuItem.Click                   += OnClearImage_Click;
            _contextMenu.Items.Add(newMenuItem);
        }

        /// <summary>
        /// 画像を指定ボタンを押された時の処理
        /// </summary>
        protected void OnSetImage_Click(object sender, EventArgs e)
        {
            ImageCodecList imageCodec       = new ImageCodecList();
            // The result is checked for null or empty before use, so cancelling the dialog leaves
            // the current image unchanged.
            string fName                    = imageCodec.OpenFileDialog();

            if (!String.IsNullOrEmpty(fName))
            {
                // Goes through the setter, so a file that fails to load leaves the shape with no
                // image and no path.
                this.ImagePath              = fName;
            }
        }
        
        /// <summary>
        /// 画像をクリアボタンを押された時の処理
        /// </summary>
        protected void OnClearImage_Click(object sender, EventArgs e)
        {
            // The setter's null branch clears both the image and the path and redraws.
            this.ImagePath                  = null;
        }
        
        /// <summary>
        /// 幅を固定選択時の処理です
        /// </summary>
        protected void OnRatioImageWithFixWidth_Click(object sender, EventArgs e)
        {
            // Keeps the current width and derives the height from the image's aspect ratio. For
            // example, a 200x100 image in a shape 300 wide gives a height of 100*300/200 = 150.
            // The integer division truncates.
            if (_image != null)
            {
                Rectangle rect              = Bounds;
                int w                       = rect.Width;
                int h                       = (_image.Height * rect.Width) / _image.Width;
                this.Width                  = w;
                this.Height                 = h;
                // Sets the field directly rather than through the ImageSizeMode setter. There is
                // no Refresh or AutoSize resize here, and the size-mode menu check marks are not
                // changed.
                _imageSizeMode              = ImageSizeModeList.StretchImage;
            }
        }

        /// <summary>
        /// 高さを固定選択時の処理です
        /// </summary>
        protected void OnRatioImageWithFixHeight_Click(object sender, EventArgs e)
        {
            // Keeps the current height and derives the width from the aspect ratio. For example, a
            // 200x100 image in a shape 80 high gives a width of 200*80/100 = 160.
            if (_image != null)
            {
                Rectangle rect              = Bounds;
                int w                       = (_image.Width * rect.Height) / _image.Height;
                int h                       = Height;
                this.Width                  = w;
                this.Height                 = h;
                // Like the fixed-width handler, this bypasses the setter and leaves the menu check
                // marks as they are.
                _imageSizeMode              = ImageSizeModeList.StretchImage;
            }
        }

        /// <summary>
        /// 描画型式のチェック状態が変更された時の処理
        /// </summary>
        private void OnImageSizeModeCheckedChanged(ToolStripMenuItem sender, ImageSizeModeList imageSizeMode)
        {
            // Unchecks are ignored. Clicking the already checked item with CheckOnClick clears its
            // check but leaves the mode as it was.
            if (sender.Checked)
            {
                // The setter applies any AutoSize resize and redraws. The lines below then check
                // only the item that matches the new mode. Setting the other items to false fires
                // their CheckedChanged, but this method ignores unchecks, so the calls do not
                // loop.
                ImageSizeMode               = imageSizeMode;
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnAutoSize", true)[0]).Checked = _imageSizeMode.Equals(ImageSizeModeList.AutoSize);
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnCenterImage", true)[0]).Checked = _imageSizeMode.Equals(ImageSizeModeList.CenterImage);
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnNormal", true)[0]).Checked = _imageSizeMode.Equals(ImageSizeModeList.Normal);
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnStretchImage", true)[0]).Checked = _imageSizeMode.Equals(ImageSizeModeList.StretchImage);
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnZoom", true)[0]).Checked = _imageSizeMode.Equals(ImageSizeModeList.Zoom);
            }
        }

        /// <summary>
        /// リンク先一覧の編集ボタンを押された時の処理
        /// </summary>
        private void OnEditLinkToList_Click(object sender, EventArgs e)
        {
            // Wraps this shape in a one-element list, because the editor dialog takes a list of
            // shapes.
            BusinessFilerGraphicsBaseList list = new BusinessFilerGraphicsBaseList(new GraphicsBaseList() { this });

            using (GraphicsEditLinkToList objLink = new GraphicsEditLinkToList())
            {
                objLink.BodyList = list;
                // Opens modally. The using block disposes the dialog once it closes.
                objLink.ShowDialog();
            }
        }
        
        /// <summary>
        /// リンク先のパスを表示するかどうかを切り替えます
        /// </summary>
        private void menuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Flips the current value instead of reading the sender's check state.
            this.DisplayLinkedItems         = !DisplayLinkedItems;
        }
        #endregion

        #region メソッド（オーバーライド）
        /// <summary>
        /// コンテキストメニューの状態を調整する
        /// </summary>
        protected override void ControlContextMenu()
        {
            // Runs after the base adjustment. Every item looked up here is created by name in
            // CreateContextMenuStrip.
            base.ControlContextMenu();

            ToolStripMenuItem menuItem          = (ToolStripMenuItem)_contextMenu.Items["OnDisplayLongDirectoryName"];

            // Full-path display only affects directory links, so the option is enabled only when
            // at least one directory link exists.
            menuItem.Enabled                    = (_linkToList.DirectoryCount > 0);
            menuItem.Checked                    = DisplayLongDirectoryName;
            // These three items depend on _imagePath, not _image. An image set through the Image
            // property alone leaves them disabled.
            _contextMenu.Items["OnFixRatioImage"].Enabled       = (!String.IsNullOrEmpty(this._imagePath));
            _contextMenu.Items["OnSizeModeImage"].Enabled       = (!String.IsNullOrEmpty(this._imagePath));
            _contextMenu.Items["OnClearImage"].Enabled          = (!String.IsNullOrEmpty(this._imagePath));
        }

        /// <summary>
        /// 指定ポイント(X,Y)が描画オブジェクトの領域に含まれているか判断する(VISIBLE = OFFが最優先)
        /// </summary>
        /// <param name="iX">X位置</param>
        /// <param name="iY">Y位置</param>
        public override bool InGraphic(int iX, int iY)
        {
            // A hidden shape never hits, whatever the base class would say.
            if (!this.Visible)
            {
                return false;
            }

            // Returns the base result unchanged once the shape is visible.
            bool res                        = base.InGraphic(iX, iY);
            if (res)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 指定ポイント(X,Y)が描画オブジェクトの操作領域に含まれているか判断する
        /// </summary>
        /// <param name="iX">X位置</param>
        /// <param name="iY">Y位置</param>
        public override bool InActionArea(int iX, int iY)
        {
            // Widens the action area to include the link labels beside the shape, but only while
            // they are displayed.
            bool res                        = base.InActionArea(iX, iY);

            if (!res && _displayLinkedItems)
            {
                // Uses the rectangles stored by the last DrawCustom call, so before the first draw
                // no label is found.
                DrawnAreaRectangle<LinkTo> item = _drawnLinkToList.Find(new Point(iX, iY));
                res                         = (item != null);
            }

            return res;
        }

        /// <summary>
        /// マウスカーソルを修正する
        /// </summary>
        /// <param name="pt">マウスカーソルの位置</param>
        protected override void ChangeMouseCursor(Point pt)
        {
            // The cursor is left alone while the shape is hidden or being dragged.
            if(!this.Visible || this.Dragged)
            {
                return;
            }

            if (_displayLinkedItems)
            {
                // Over a drawn link label the hand cursor wins. Anywhere else the base class
                // chooses the cursor.
                DrawnAreaRectangle<LinkTo> item = _drawnLinkToList.Find(pt);
                if (item != null)
                {
                    this.Cursor                 = Cursors.Hand;
                    return;
                }
            }

            base.ChangeMouseCursor(pt);
        }

        /// <summary>
        /// マウスがこのグラフィックオブジェクトの上で押された時に処理されます
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e)
        {
            // Hidden shapes ignore clicks entirely, including the base handling.
            if (!this.Visible)
            {
                return;
            }

            if (_displayLinkedItems)
            {
                //  選択処理
                //
                _drawnLinkToList.ClearSelected();
                DrawnAreaRectangle<LinkTo> item = _drawnLinkToList.Find(new Point(e.X, e.Y));
                if (item != null)
                {
                    _drawnLinkToList.DoSelect(item);

                    // Redraws so the newly selected label is drawn in red.
                    Refresh();

                    if (e.Button == MouseButtons.Left)
                    {
                        LinkTo link         = item.Key;

                        if (link != null)
                        {
                            // A left click on a label runs its target path through the shared
                            // ExecSettings.
                            BusinessCommonResource.ExecSettings.Do(link.TargetPath);
                        }
                    }
                    else if ((e.Button == MouseButtons.Right) && (_displayLinkedItems))
                    {
                        // A right click on a label opens a separate popup built for this click,
                        // not the shape's own context menu.
                        ContextMenuStrip      stripMenu = new ContextMenuStrip();

                        ToolStripMenuItem  newMenuItem = new ToolStripMenuItem("マーク(&K)");
                        newMenuItem.CheckOnClick = true;
                        // Starts from the link's stored mark state. The Click handler below flips
                        // the model value itself.
                        newMenuItem.Checked   = item.Key.Marked;
                        newMenuItem.Click    += delegate(object sender, EventArgs args)
                        {
                            item.Key.Marked = !item.Key.Marked;
                            Refresh();
                        };
                        stripMenu.Items.Add(newMenuItem);

                        stripMenu.Items.Add(new ToolStripSeparator());

                        // リンク解除
                        newMenuItem = new ToolStripMenuItem("リンク解除(&D)");
                        newMenuItem.Click += delegate(object sender, EventArgs args)
                        {
                            // After removing the link, Sync drops its drawn entry at once, so hit
                            // tests cannot find the removed label before the next draw.
                            _linkToList.Remove(item.Key);
                            _drawnLinkToList.Sync(_linkToList.ValidList());
                            Refresh();
                        };
                        stripMenu.Items.Add(newMenuItem);

                        // Shown at the current screen cursor position, because Cursor.Position is
                        // in screen coordinates.
                        stripMenu.Show(Cursor.Position);
                    }
                    // Clicks that land on a label stop here, so the base class never sees them and
                    // does not select or drag the shape.
                    return;
                }
            }

            // Clicks outside any label fall through to the normal shape handling.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// マウスがこのグラフィックオブジェクトの上で動いた時に処理されます
        /// </summary>
        public override void OnMouseMove(MouseEventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }

            // Label hover tracking is skipped while dragging, but the base move handling below
            // still runs.
            if (!Dragged)
            {
                // 再描画判断
                bool bRefresh   = false;
                if (!bRefresh && _displayLinkedItems)
                {
                    // The previous hover target is saved before clearing, so the code can tell
                    // whether the hovered label changed.
                    DrawnAreaRectangle<LinkTo> currItem = _drawnLinkToList.SelectedItem;
                    _drawnLinkToList.ClearSelected();

                    DrawnAreaRectangle<LinkTo> item = this._drawnLinkToList.Find(new Point(e.X, e.Y));
                    if (item != null)
                    {
                        item.Selected           = true;
                    }
                    // Redraws only when the hovered label changed. Moving from label A to empty
                    // space gives currItem A and item null, which is true. Staying on A makes both
                    // Equals checks match, which is false. Moving over empty space with both null
                    // is also false.
                    bRefresh                    = ( ((currItem != null) && (!currItem.Equals(item))) || ((item != null) && (!item.Equals(currItem))) );
                }

                if (bRefresh)
                {
                    Refresh();
                }
            }

            // Called in every visible case, so the base class always sees the move.
            base.OnMouseMove(e);
        }
        #endregion

        #region 仮想関数（継承クラスからのみ利用可能）
        
        /// <summary>
        /// 背景画像を描画する
        /// </summary>
        protected override void FillFigure(Graphics g)
        {
            // The base fill is drawn first, and the image is painted on top of it.
            base.FillFigure(g);

            if(_displayImage && (this._image != null))
            {
                Point pt                        = Location;
                
                // The same rectangle defines the ellipse clip and, in Stretch and Zoom modes, the
                // image target.
                Rectangle rect                  = new Rectangle(pt.X, pt.Y, Width, Height);
                GraphicsPath path               = new GraphicsPath();
                path.AddEllipse(rect);

                Region rgn                      = new Region(path);
                // Clipping to the ellipse hides the image's corners outside the shape's outline.
                g.Clip                          = rgn;

                // Both modes draw the image unscaled at the top-left. In AutoSize mode the setters
                // have already sized the shape to the image.
                if (_imageSizeMode.Equals(ImageSizeModeList.AutoSize) || _imageSizeMode.Equals(ImageSizeModeList.Normal))
                {
                    g.DrawImage(_image, pt);
                }
                else if (_imageSizeMode.Equals(ImageSizeModeList.CenterImage))
                {
                    Point target                = pt;
                    // A negative offset means the image is larger than the shape. For example, a
                    // 100-wide shape and a 140-wide image give x = -20, and the clip hides the
                    // overflow.
                    int x                       = (Width - _image.Width) / 2;
                    int y                       = (Height - _image.Height) / 2;

                    target.Offset(x, y);
                    g.DrawImage(_image, target);
                }
                else if (_imageSizeMode.Equals(ImageSizeModeList.StretchImage))
                {
                    // Scales the image to the whole rectangle, ignoring its aspect ratio.
                    g.DrawImage(_image, rect);
                }
                else if (_imageSizeMode.Equals(ImageSizeModeList.Zoom))
                {
                    // とりあえず幅を考える
                    int w                       = rect.Width;
                    // First tries fitting the width. For example, a 200x100 rectangle and a
                    // 400x300 image give h = 300*200/400 = 150, which exceeds 100.
                    int h                       = (_image.Height * rect.Width) / _image.Width;

                    // If fitting the width makes the image too tall, the height is fitted instead.
                    // In the example this gives w = 400*100/300 = 133 and h = 100. The image stays
                    // anchored at the top-left and is not centered.
                    if (h > rect.Height)
                    {
                        // 幅を修正する
                        w                       = (_image.Width * rect.Height) / _image.Height;
                        h                       = rect.Height;
                    }

                    g.DrawImage(_image, new Rectangle(rect.Location, new Size(w, h)));
                }

                // Clears the ellipse clip so that later drawing is not cut off. This removes the
                // clip entirely rather than restoring any earlier clip.
                g.ResetClip();
            }
        }

        /// <summary>
        /// 自分の親コレクションから描画アイテムを選択して描画を行います
        /// </summary>
        protected override void DrawCustom(Graphics g)
        {
            //　選択項目とリンク先が一致しないものを自動的に除外する
            _drawnLinkToList.Sync(_linkToList.ValidList());

            //-------------------------
            // リンク先、属性値の描画
            //-------------------------
            Rectangle                   rectCustom;
            {
                // With no links at all the method returns before _beDrawnOnBoundsCustom is
                // assigned, so that field keeps whatever value it had before.
                int cLinkToList         = _linkToList.Count;
                if (cLinkToList.Equals(0))
                {
                    // それ以前に終了...
                    return;
                }

                rectCustom              = new Rectangle();
                // bFirst makes the first drawn label the start of rectCustom. Each later label is
                // unioned into it, so rectCustom ends up enclosing every header and label drawn.
                bool bFirst             = true;
                
                Rectangle                   rectBase;
                Rectangle                   boundSide;

                //
                // 描画位置を調整する
                //

                boundSide                   = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount, _beDrawnOnBoundsParentCount, _beDrawnOnBoundsChildCount, _beDrawnOnBoundsAttributes, _beDrawnOnBoundsSoulMateLink });

                // By default, drawing starts at the shape's top-right corner.
                Point pt                    = RightTopPoint;
                // An empty union means nothing else was drawn beside the shape. Otherwise the
                // links start 2 pixels below those side boxes, at their left edge.
                if (!boundSide.Equals(new Rectangle()))
                {
                    // 判断対象は、右側に囲みがある場合に判断させる
                    pt                      = new Point(boundSide.Left, boundSide.Bottom);
                    pt.Offset(0, 2);
                }
                else
                {
                    // With no side boxes, the links start half the outer frame width plus 4 pixels
                    // to the right of the corner.
                    pt.Offset(((this.OutsideFrameWidth / 2) + 4), 0);
                }
                                
                // The four fonts are created for each draw and disposed at the end of the using
                // block. The underline and strikeout faces mark selected and dead links.
                using (Font fontDisplayName = new Font("MS UI Gothic", 10),
                            fontDisplayNameFlag = new Font("MS UI Gothic", 10),
                            fontDisplayNameUnderline = new Font("MS UI Gothic", 10, FontStyle.Underline),
                            fontDisplayNameStrike = new Font("MS UI Gothic", 10, FontStyle.Strikeout))
                {
                    // When link display is off, nothing is drawn and rectCustom stays empty. The
                    // mouse handlers are also disabled by the same flag.
                    if (_displayLinkedItems)
                    {
                        LinkToList subList      = _linkToList.ValidUrlList();
                        if (subList.Count > 0)
                        {
                            // Draws the group header, then moves 2 pixels below it and indents the
                            // group's items by 10.
                            rectBase            = GraphicsUtil.DrawString(g, pt, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, "Url", fontDisplayName, Color.SeaShell, Color.DarkGreen);
                            rectCustom          = (bFirst ? rectBase : Rectangle.Union(rectCustom, rectBase));
                            bFirst              = false;
                            pt.Offset(0, rectBase.Height + 2);
                            pt.Offset(10, 0);

                            foreach (LinkTo item in subList)
                            {
                                // The entry is used without a null check, so this depends on the
                                // Sync call at the top of the method having created an entry for
                                // each valid link.
                                DrawnAreaRectangle<LinkTo> target2    = _drawnLinkToList.Find(item);
                                // The hovered or clicked label is drawn red. Other URL labels are
                                // blue and always underlined.
                                var color           = target2.Selected ? Color.Red : Color.Blue;

                                Font fontD          = fontDisplayNameUnderline;
                                // A dead link is struck through, whatever else applies.
                                if (item.IsDeadLink)
                                {
                                    fontD           = fontDisplayNameStrike;
                                }

                                // マーキング
                                Point ptTemp        = pt;
                                // Marked links get an 8x8 dot 3 pixels down, and the label is
                                // pushed right by 8 + 2 = 10 pixels. pt itself stays unshifted, so
                                // the next row is not indented.
                                if (target2.Key.Marked)
                                {
                                    Rectangle mark              = new Rectangle(new Point(pt.X, pt.Y + 3), new Size(8, 8));
                                    using (Pen pen              = new Pen(Color.Black))
                                    {
                                        using (SolidBrush sb    = new SolidBrush(target2.Key.MarkColor))
                                        {
                                            g.FillEllipse(sb, mark);
                                            g.DrawEllipse(pen, mark);
                                        }
                                    }
                                    ptTemp.Offset(mark.Width + 2, 0);
                                }

                                // リンク先の描画
                                rectBase            = GraphicsUtil.DrawString(g, ptTemp, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, item.DisplayName, fontD, Color.White, color);
                                // The label's rectangle is stored for the hit tests in
                                // InActionArea, ChangeMouseCursor and the mouse handlers.
                                target2.BeDrawnOnBounds
                                                    = rectBase;

                                rectCustom          = (bFirst ? rectBase : Rectangle.Union(rectCustom, rectBase));
                                bFirst              = false;
                                // The next row starts 4 pixels below this label.
                                pt.Offset(0, rectBase.Height + 4);
                            }
                            // Removes the 10-pixel indent and adds a 2-pixel gap before the next
                            // group's header.
                            pt.Offset(-10, 0);
                            pt.Offset(0, 2);
                        }
                    }
            
                    //  ディレクトリ
                    if (_displayLinkedItems)
                    {
                        // Same layout as the URL group, for directory links, with an orange-red
                        // header.
                        LinkToList subList      = _linkToList.ValidDirectoryList();
                        if (subList.Count > 0)
                        {
                            rectBase            = GraphicsUtil.DrawString(g, pt, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, "Dir", fontDisplayName, Color.SeaShell, Color.OrangeRed);
                            rectCustom          = (bFirst ? rectBase : Rectangle.Union(rectCustom, rectBase));
                            bFirst              = false;
                            pt.Offset(0, rectBase.Height + 2);
                            pt.Offset(10, 0);

                            foreach (LinkTo item in subList)
                            {
                                DrawnAreaRectangle<LinkTo> target2    = _drawnLinkToList.Find(item);
                                string displayName  = null;

                                // DisplayLongDirectoryName picks the full target path instead of
                                // the short display name. It applies only to this group.
                                if (_displayLongDirectoryName)
                                {
                                    displayName     = item.TargetPath;
                                }
                                else
                                {
                                    displayName     = item.DisplayName;
                                }
                                
                                // Directory labels are black unless selected, and they are
                                // underlined only when selected.
                                var color           = target2.Selected ? Color.Red : Color.Black;
                                
                                Font fontD          = target2.Selected ? fontDisplayNameUnderline : fontDisplayName;
                                if (item.IsDeadLink)
                                {
                                    // Strikeout replaces the selection underline for dead links.
                                    fontD           = fontDisplayNameStrike;
                                }
                                
                                // マーキング
                                Point ptTemp        = pt;
                                // Marker dot and 10-pixel shift, the same as in the URL group.
                                if (target2.Key.Marked)
                                {
                                    Rectangle mark              = new Rectangle(new Point(pt.X, pt.Y + 3), new Size(8, 8));
                                    using (Pen pen              = new Pen(Color.Black))
                                    {
                                        using (SolidBrush sb    = new SolidBrush(target2.Key.MarkColor))
                                        {
                                            g.FillEllipse(sb, mark);
                                            g.DrawEllipse(pen, mark);
                                        }
                                    }
                                    ptTemp.Offset(mark.Width + 2, 0);
                                }

                                // リンク先の描画
                                rectBase            = GraphicsUtil.DrawString(g, ptTemp, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, displayName, fontD, Color.White, color);
                                // Stored for hit testing, the same as in the URL group.
                                target2.BeDrawnOnBounds
                                                    = rectBase;

                                rectCustom          = (bFirst ? rectBase : Rectangle.Union(rectCustom, rectBase));
                                bFirst              = false;
                                pt.Offset(0, rectBase.Height + 4);
                            }
                            // Ends the directory group, the same as the URL group.
                            pt.Offset(-10, 0);
                            pt.Offset(0, 2);
                        }
                    }

                    //  ファイル
                    if (_displayLinkedItems)
                    {
                        // Same layout for file links, with a navy header. File labels use the
                        // short display name only.
                        LinkToList subList      = _linkToList.ValidFileList();
                        if (subList.Count > 0)
                        {
                            rectBase            = GraphicsUtil.DrawString(g, pt, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, "File", fontDisplayName, Color.SeaShell, Color.Navy);
                            rectCustom          = (bFirst ? rectBase : Rectangle.Union(rectCustom, rectBase));
                            bFirst              = false;
                            pt.Offset(0, rectBase.Height + 2);
                            pt.Offset(10, 0);

                            foreach (LinkTo item in subList)
                            {
                                DrawnAreaRectangle<LinkTo> target2    = _drawnLinkToList.Find(item);
                                // Black unless selected, the same as directories.
                                var color           = target2.Selected ? Color.Red : Color.Black;
                                
                                // Underline only while selected. Strikeout for dead links
                                // overrides it below.
                                Font fontD          = target2.Selected ? fontDisplayNameUnderline : fontDisplayName;
                                if (item.IsDeadLink)
                                {
                                    fontD           = fontDisplayNameStrike;
                                }

                                // マーキング
                                Point ptTemp        = pt;
                                // Marker dot and label shift, the same as the other groups.
                                if (target2.Key.Marked)
                                {
                                    Rectangle mark              = new Rectangle(new Point(pt.X, pt.Y + 3), new Size(8, 8));
                                    using (Pen pen              = new Pen(Color.Black))
                                    {
                                        using (SolidBrush sb    = new SolidBrush(target2.Key.MarkColor))
                                        {
                                            g.FillEllipse(sb, mark);
                                            g.DrawEllipse(pen, mark);
                                        }
                                    }
                                    ptTemp.Offset(mark.Width + 2, 0);
                                }

                                // リンク先の描画
                                rectBase            = GraphicsUtil.DrawString(g, ptTemp, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, item.DisplayName, fontD, Color.White, color);
                                // Stored for hit testing, the same as the other groups.
                                target2.BeDrawnOnBounds
                                                    = rectBase;

                                rectCustom          = (bFirst ? rectBase : Rectangle.Union(rectCustom, rectBase));
                                bFirst              = false;
                                pt.Offset(0, rectBase.Height + 4);
                            }
                            // Ends the file group, the same as the others.
                            pt.Offset(-10, 0);
                            pt.Offset(0, 2);
                        }
                    }

                    // 描画されたデータを保持する
                    _beDrawnOnBoundsCustom =        rectCustom;
                }
            }
        }
        #endregion
    }
}
