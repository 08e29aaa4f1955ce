/*
 * Holds the program's display and behaviour settings (drawing depths, confirmation switches, grid,
 * rendering quality, fonts, colours and per-view simple display settings), with defaults taken
 * from the field initializers. Save writes the instance with SoapFormatter, which calls
 * GetObjectData. Load reads a file into a temporary instance through the protected deserialization
 * constructor and then copies it into this one with Assign, so code holding this instance sees the
 * new values. The instance owns its Font objects: setters and Assign dispose the font they
 * replace, and each font is persisted as its name, size and style flags rather than as an object.
 * Clone makes a default instance and fills it through the same Assign.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;

namespace SoulLinkMap
{
	/// <summary>
	/// Because the class is Serializable and implements ISerializable, SoapFormatter writes through
	/// GetObjectData and reads through the protected (SerializationInfo, StreamingContext)
	/// constructor instead of copying fields by reflection. A new field is persisted only if it is
	/// added to both of those methods, and it reaches Clone and Load results only if Assign copies
	/// it too.
	/// </summary>
	[Serializable()]
	public class BusinessSettings : ICloneable , System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// These five fields and _pixelOffsetMode have no initializer, so a new instance starts
		/// with false and the enum's zero value (PixelOffsetMode.Default) until a setter, Assign or
		/// deserialization changes them.
		/// </summary>
		protected bool _drawScreenWhenDragging;
		protected bool _keepKeywordSearchSettingsView;
		protected bool _displayGrid;
		protected bool _moveFitToGridSize;
		protected bool _drawFullScreenWhenDragging;
		protected System.Drawing.Drawing2D.PixelOffsetMode _pixelOffsetMode;

		/// <summary>
		/// The three depth counts default to 5, 5 and 2. Their setters store any int, including
		/// zero or negatives, because no range check is made in this class.
		/// </summary>
		protected int _overlookBodyParentDrawDepthCount = 5;
		protected int _overlookBodyChildDrawDepthCount = 5;
		protected int _overlookSoulChildDrawDepthCount = 2;

		protected int _mouseWheelScrollValue = 60;

		protected bool _confirmOnClose = true;
		protected bool _confirmDelete = true;
		protected int _canvasMargin = 30;
		protected bool _confirmConnectGraphcis = true;

		protected bool _confirmBackGroundImageWhenDragDrop = true;
		protected bool _overlookViewItemsLocked = true;
		protected bool _doCashGroupingDrawnPosition = true;
		/// <summary>
		/// Size is a struct, so Assign and the property getter hand out copies, and changing a
		/// returned Size does not change this setting.
		/// </summary>
		protected System.Drawing.Size _cashGroupingSize = new System.Drawing.Size(2400,1800);

		protected System.Drawing.Color _insideFrameColor = System.Drawing.Color.White;
		/// <summary>
		/// The gradient flag and gradient mode are persisted in the same optional group as
		/// _insideFrameColor in the deserialization constructor.
		/// </summary>
		protected bool _insideFrameColorIsLinearGradient = true;
		protected System.Drawing.Drawing2D.LinearGradientMode _insideFrameColorLinearGradientMode =
			System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
		protected System.Drawing.Color _overlookBodyBackColor = System.Drawing.Color.PowderBlue;
		protected System.Drawing.Color _overlookSoulBackColor = System.Drawing.Color.Violet;

		protected System.Drawing.Color _gridLineColor = System.Drawing.Color.Silver;
		protected int _gridSize = 30;
		protected int _gridEmphasisInterval = 5;
		protected bool _displayGridEmphasisInterval = true;

		protected System.Drawing.Drawing2D.InterpolationMode _interpolationMode =
			System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
		protected System.Drawing.Drawing2D.SmoothingMode _smoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
		protected System.Drawing.Text.TextRenderingHint _textRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

		/// <summary>
		/// Each of the five Font fields is owned by this instance. Its setter and Assign dispose
		/// the replaced font, so a Font taken from a getter must not be used after that property
		/// has been set to a different font on this instance.
		/// </summary>
		protected System.Drawing.Font _messageViewFont = GraphicsUtil.MakeFont("ＭＳ Ｐゴシック",11F);
		protected System.Drawing.Color _messageViewFontColor = System.Drawing.Color.Black;
		protected System.Drawing.Color _messageViewInsideFrameColor = System.Drawing.Color.White;

		protected System.Drawing.Font _overlookViewIdFont = GraphicsUtil.MakeFont("MS UI Gothic",11F);
		protected System.Drawing.Font _overlookViewIdCenterFont = GraphicsUtil.MakeFont("MS UI Gothic",22F,true);
		protected System.Drawing.Font _overlookViewMessageFont = GraphicsUtil.MakeFont("MS UI Gothic",9F);
		protected System.Drawing.Font _overlookViewMessageCenterFont = GraphicsUtil.MakeFont("MS UI Gothic",9F);

		/// <summary>
		/// The deserialization constructor repeats these three colour defaults in its catch block,
		/// so the two places must be changed together.
		/// </summary>
		protected System.Drawing.Color _wikipediaCategoryColor = System.Drawing.Color.FromArgb(255,200,247,200);
		protected System.Drawing.Color _wikipediaItemColor = System.Drawing.Color.FromArgb(255,255,255,221);
		protected System.Drawing.Color _wikipediaOuterLinkColor = System.Drawing.Color.FromArgb(255,255,221,226);

		/// <summary>
		/// The list starts empty here. The public constructor adds two entries, but the
		/// deserialization constructor does not run that body: its list comes from the stream, or
		/// stays empty when that entry cannot be read.
		/// </summary>
		protected ViewSettingsList _simpleDisplayViewSettingsList = new ViewSettingsList();

		/// <summary>
		/// The nullable char allows null as a real setting. GetObjectData writes null, and the
		/// deserialization constructor restores it as null instead of falling back to this default.
		/// </summary>
		protected char? _nodeAnalyzerNestChar = '　';

		protected System.Drawing.Color _soulCountForeColor = System.Drawing.Color.White;
		protected System.Drawing.Color _soulCountBackColor = System.Drawing.Color.Black;
		protected System.Drawing.Color _soulMateCountForeColor = System.Drawing.Color.White;
		/// <summary>
		/// All twelve count colours are restored in one try block without a reset in its catch. If
		/// a stream lacks one of them, that colour and every one read after it keep these
		/// initializer values.
		/// </summary>
		protected System.Drawing.Color _soulMateCountBackColor = System.Drawing.Color.FromArgb(72,148,148);
		protected System.Drawing.Color _parentCountForeColor = System.Drawing.Color.Black;
		protected System.Drawing.Color _parentCountBackColor = System.Drawing.Color.White;
		protected System.Drawing.Color _childCountForeColor = System.Drawing.Color.White;
		protected System.Drawing.Color _childCountBackColor = System.Drawing.Color.FromArgb(72,109,149);
		protected System.Drawing.Color _grandfatherForeColor = System.Drawing.Color.White;
		protected System.Drawing.Color _grandfatherBackColor = System.Drawing.Color.FromArgb(72,109,149);
		protected System.Drawing.Color _zOrderForeColor = System.Drawing.Color.White;
		protected System.Drawing.Color _zOrderBackColor = System.Drawing.Color.MidnightBlue;

		/// <summary>
		/// Like most setters here, this one writes the field only when the new value differs by
		/// Equals. No event or other side effect follows, so the check changes nothing beyond
		/// skipping an identical write.
		/// </summary>
		public int OverlookBodyParentDrawDepthCount
		{
			get { return _overlookBodyParentDrawDepthCount;}
			set
			{
				if(value.Equals(this._overlookBodyParentDrawDepthCount)==false)
				{
					this._overlookBodyParentDrawDepthCount=value;
				}
			}
		}
		public int OverlookBodyChildDrawDepthCount
		{
			get { return _overlookBodyChildDrawDepthCount;}
			set
			{
				if(value.Equals(this._overlookBodyChildDrawDepthCount)==false)
				{
					this._overlookBodyChildDrawDepthCount=value;
				}
			}
		}
		public int OverlookSoulChildDrawDepthCount
		{
			get { return _overlookSoulChildDrawDepthCount;}
			set
			{
				if(value.Equals(this._overlookSoulChildDrawDepthCount)==false)
				{
					this._overlookSoulChildDrawDepthCount=value;
				}
			}
		}
		public int MouseWheelScrollValue
		{
			get { return _mouseWheelScrollValue;}
			set
			{
				if(value.Equals(this._mouseWheelScrollValue)==false)
				{
					this._mouseWheelScrollValue=value;
				}
			}
		}
		public bool ConfirmOnClose
		{
			get { return _confirmOnClose;}
			set
			{
				if(value.Equals(this._confirmOnClose)==false)
				{
					this._confirmOnClose=value;
				}
			}
		}
		public bool ConfirmDelete
		{
			get { return _confirmDelete;}
			set
			{
				if(value.Equals(this._confirmDelete)==false)
				{
					this._confirmDelete=value;
				}
			}
		}
		public bool ConfirmConnectGraphcis
		{
			get { return _confirmConnectGraphcis;}
			set
			{
				if(value.Equals(this._confirmConnectGraphcis)==false)
				{
					this._confirmConnectGraphcis=value;
				}
			}
		}
		public int CanvasMargin
		{
			get { return _canvasMargin;}
			set
			{
				if(value.Equals(this._canvasMargin)==false)
				{
					this._canvasMargin=value;
				}
			}
		}
		public bool ConfirmBackGroundImageWhenDragDrop
		{
			get { return _confirmBackGroundImageWhenDragDrop;}
			set
			{
				if(value.Equals(this._confirmBackGroundImageWhenDragDrop)==false)
				{
					this._confirmBackGroundImageWhenDragDrop=value;
				}
			}
		}
		public bool DrawScreenWhenDragging
		{
			get { return _drawScreenWhenDragging;}
			set
			{
				if(value.Equals(this._drawScreenWhenDragging)==false)
				{
					this._drawScreenWhenDragging=value;
				}
			}
		}
		public bool KeepKeywordSearchSettingsView
		{
			get { return _keepKeywordSearchSettingsView;}
			set
			{
				if(value.Equals(this._keepKeywordSearchSettingsView)==false)
				{
					this._keepKeywordSearchSettingsView=value;
				}
			}
		}
		public bool OverlookViewItemsLocked
		{
			get { return _overlookViewItemsLocked;}
			set
			{
				if(value.Equals(this._overlookViewItemsLocked)==false)
				{
					this._overlookViewItemsLocked=value;
				}
			}
		}
		public bool DoCashGroupingDrawnPosition
		{
			get { return _doCashGroupingDrawnPosition;}
			set
			{
				if(value.Equals(this._doCashGroupingDrawnPosition)==false)
				{
					this._doCashGroupingDrawnPosition=value;
				}
			}
		}
		public System.Drawing.Size CashGroupingSize
		{
			get { return _cashGroupingSize;}
			set
			{
				if(value.Equals(this._cashGroupingSize)==false)
				{
					this._cashGroupingSize=value;
				}
			}
		}
		public System.Drawing.Color InsideFrameColor
		{
			get { return _insideFrameColor;}
			set
			{
				if(value.Equals(this._insideFrameColor)==false)
				{
					this._insideFrameColor=value;
				}
			}
		}
		/// <summary>
		/// Unlike most neighbouring setters, this one and the gradient mode setter assign without
		/// the Equals comparison, which gives the same stored result.
		/// </summary>
		public bool InsideFrameColorIsLinearGradient
		{
			get { return _insideFrameColorIsLinearGradient;}
			set {_insideFrameColorIsLinearGradient=value;}
		}
		public System.Drawing.Drawing2D.LinearGradientMode InsideFrameColorLinearGradientMode
		{
			get { return _insideFrameColorLinearGradientMode;}
			set {_insideFrameColorLinearGradientMode=value;}
		}
		public System.Drawing.Color OverlookBodyBackColor
		{
			get { return _overlookBodyBackColor;}
			set
			{
				if(value.Equals(this._overlookBodyBackColor)==false)
				{
					this._overlookBodyBackColor=value;
				}
			}
		}
		public System.Drawing.Color OverlookSoulBackColor
		{
			get { return _overlookSoulBackColor;}
			set
			{
				if(value.Equals(this._overlookSoulBackColor)==false)
				{
					this._overlookSoulBackColor=value;
				}
			}
		}

		public System.Drawing.Drawing2D.InterpolationMode InterpolationMode
		{
			get { return this._interpolationMode;}
			set
			{
				if(value.Equals(this._interpolationMode)==false)
				{
					this._interpolationMode=value;
				}
			}
		}
		public System.Drawing.Drawing2D.SmoothingMode SmoothingMode
		{
			get { return this._smoothingMode;}
			set
			{
				if(value.Equals(this._smoothingMode)==false)
				{
					this._smoothingMode=value;
				}
			}
		}
		public System.Drawing.Drawing2D.PixelOffsetMode PixelOffsetMode
		{
			get { return this._pixelOffsetMode;}
			set
			{
				if(value.Equals(this._pixelOffsetMode)==false)
				{
					this._pixelOffsetMode=value;
				}
			}
		}
		public System.Drawing.Text.TextRenderingHint TextRenderingHint
		{
			get { return this._textRenderingHint;}
			set
			{
				if(value.Equals(this._textRenderingHint)==false)
				{
					this._textRenderingHint=value;
				}
			}
		}
		public bool DisplayGrid
		{
			get { return _displayGrid;}
			set
			{
				if(value.Equals(this._displayGrid)==false)
				{
					this._displayGrid=value;
				}
			}
		}
		public System.Drawing.Color GridLineColor
		{
			get { return _gridLineColor;}
			set
			{
				if(value.Equals(this._gridLineColor)==false)
				{
					this._gridLineColor=value;
				}
			}
		}
		public int GridSize
		{
			get { return _gridSize;}
			set
			{
				// Negative values are ignored silently and the previous size is kept, while zero
				// is accepted. For example, from the default 30, setting -10 leaves 30, but
				// setting 0 stores 0.
				if(value<0){return;}

				if(value.Equals(this._gridSize)==false)
				{
					this._gridSize=value;
				}
			}
		}
		public int GridEmphasisInterval
		{
			get { return _gridEmphasisInterval;}
			set
			{
				// This uses the same rule as GridSize: a negative interval is dropped without
				// error, and zero or any positive value is stored.
				if(value<0){return;}

				if(value.Equals(this._gridEmphasisInterval)==false)
				{
					this._gridEmphasisInterval=value;
				}
			}
		}
		public bool DisplayGridEmphasisInterval
		{
			get { return _displayGridEmphasisInterval;}
			set
			{
				if(value.Equals(this._displayGridEmphasisInterval)==false)
				{
					this._displayGridEmphasisInterval=value;
				}
			}
		}
		public bool MoveFitToGridSize
		{
			get { return _moveFitToGridSize;}
			set
			{
				if(value.Equals(this._moveFitToGridSize)==false)
				{
					this._moveFitToGridSize=value;
				}
			}
		}
		public bool DrawFullScreenWhenDragging
		{
			get { return _drawFullScreenWhenDragging;}
			set
			{
				if(value.Equals(this._drawFullScreenWhenDragging)==false)
				{
					this._drawFullScreenWhenDragging=value;
				}
			}
		}
		public System.Drawing.Font MessageViewFont
		{
			get { return _messageViewFont;}
			set
			{
				// The old font is disposed only when it exists and differs from the new value by
				// Font.Equals, so assigning the font already held does not dispose the font in
				// use. In every case the new value is stored, and this instance then owns it.
				if((_messageViewFont!=null)&&(value.Equals(_messageViewFont)==false))
				{
					this._messageViewFont.Dispose();
				}
				this._messageViewFont=value;
			}
		}

		public virtual System.Drawing.Color MessageViewFontColor
		{
			get { return _messageViewFontColor;}
			set
			{
				if(value.Equals(this._messageViewFontColor)==false)
				{
					this._messageViewFontColor=value;
				}
			}
		}
		public System.Drawing.Color MessageViewInsideFrameColor
		{
			get { return _messageViewInsideFrameColor;}
			set
			{
				if(value.Equals(this._messageViewInsideFrameColor)==false)
				{
					this._messageViewInsideFrameColor=value;
				}
			}
		}
		public System.Drawing.Font OverlookViewIdFont
		{
			get { return _overlookViewIdFont;}
			set
			{
				// This follows the same disposal rule as MessageViewFont, and so do the other
				// three overlook font setters below.
				if((_overlookViewIdFont!=null)&&(value.Equals(_overlookViewIdFont)==false))
				{
					this._overlookViewIdFont.Dispose();
				}
				this._overlookViewIdFont=value;
			}
		}
		public System.Drawing.Font OverlookViewIdCenterFont
		{
			get { return _overlookViewIdCenterFont;}
			set
			{
				if((_overlookViewIdCenterFont!=null)&&(value.Equals(_overlookViewIdCenterFont)==false))
				{
					this._overlookViewIdCenterFont.Dispose();
				}
				this._overlookViewIdCenterFont=value;
			}
		}
		public System.Drawing.Font OverlookViewMessageFont
		{
			get { return _overlookViewMessageFont;}
			set
			{
				if((_overlookViewMessageFont!=null)&&(value.Equals(_overlookViewMessageFont)==false))
				{
					this._overlookViewMessageFont.Dispose();
				}
				this._overlookViewMessageFont=value;
			}
		}
		public System.Drawing.Font OverlookViewMessageCenterFont
		{
			get { return _overlookViewMessageCenterFont;}
			set
			{
				if((_overlookViewMessageCenterFont!=null)&&(value.Equals(_overlookViewMessageCenterFont)==false))
				{
					this._overlookViewMessageCenterFont.Dispose();
				}
				this._overlookViewMessageCenterFont=value;
			}
		}
		public System.Drawing.Color WikipediaCategoryColor
		{
			get { return _wikipediaCategoryColor;}
			set
			{
				if(value.Equals(this._wikipediaCategoryColor)==false)
				{
					this._wikipediaCategoryColor=value;
				}
			}
		}
		public System.Drawing.Color WikipediaItemColor
		{
			get { return _wikipediaItemColor;}
			set
			{
				if(value.Equals(this._wikipediaItemColor)==false)
				{
					this._wikipediaItemColor=value;
				}
			}
		}
		public System.Drawing.Color WikipediaOuterLinkColor
		{
			get { return _wikipediaOuterLinkColor;}
			set
			{
				if(value.Equals(this._wikipediaOuterLinkColor)==false)
				{
					this._wikipediaOuterLinkColor=value;
				}
			}
		}
		/// <summary>
		/// The setter stores the caller's list reference directly, with no copy, so later changes
		/// through either reference affect this instance's settings.
		/// </summary>
		public ViewSettingsList SimpleDisplayViewSettingsList
		{
			get { return _simpleDisplayViewSettingsList;}
			set { _simpleDisplayViewSettingsList = value; }
		}

		public char? NodeAnalyzerNestChar
		{
			get { return _nodeAnalyzerNestChar;}
			set { _nodeAnalyzerNestChar = value; }
		}
		public System.Drawing.Color SoulCountForeColor
		{
			get { return _soulCountForeColor;}
			set
			{
				if(value.Equals(this._soulCountForeColor)==false)
				{
					this._soulCountForeColor=value;
				}
			}
		}
		public System.Drawing.Color SoulCountBackColor
		{
			get { return _soulCountBackColor;}
			set
			{
				if(value.Equals(this._soulCountBackColor)==false)
				{
					this._soulCountBackColor=value;
				}
			}
		}
		public System.Drawing.Color SoulMateCountForeColor
		{
			get { return _soulMateCountForeColor;}
			set
			{
				if(value.Equals(this._soulMateCountForeColor)==false)
				{
					this._soulMateCountForeColor=value;
				}
			}
		}
		public System.Drawing.Color SoulMateCountBackColor
		{
			get { return _soulMateCountBackColor;}
			set
			{
				if(value.Equals(this._soulMateCountBackColor)==false)
				{
					this._soulMateCountBackColor=value;
				}
			}
		}
		public System.Drawing.Color ParentCountForeColor
		{
			get { return _parentCountForeColor;}
			set
			{
				if(value.Equals(this._parentCountForeColor)==false)
				{
					this._parentCountForeColor=value;
				}
			}
		}
		public System.Drawing.Color ParentCountBackColor
		{
			get { return _parentCountBackColor;}
			set
			{
				if(value.Equals(this._parentCountBackColor)==false)
				{
					this._parentCountBackColor=value;
				}
			}
		}
		public System.Drawing.Color ChildCountForeColor
		{
			get { return _childCountForeColor;}
			set
			{
				if(value.Equals(this._childCountForeColor)==false)
				{
					this._childCountForeColor=value;
				}
			}
		}
		public System.Drawing.Color ChildCountBackColor
		{
			get { return _childCountBackColor;}
			set
			{
				if(value.Equals(this._childCountBackColor)==false)
				{
					this._childCountBackColor=value;
				}
			}
		}
		public System.Drawing.Color GrandfatherForeColor
		{
			get { return _grandfatherForeColor;}
			set
			{
				if(value.Equals(this._grandfatherForeColor)==false)
				{
					this._grandfatherForeColor=value;
				}
			}
		}
		public System.Drawing.Color GrandfatherBackColor
		{
			get { return _grandfatherBackColor;}
			set
			{
				if(value.Equals(this._grandfatherBackColor)==false)
				{
					this._grandfatherBackColor=value;
				}
			}
		}
		public System.Drawing.Color ZOrderForeColor
		{
			get { return _zOrderForeColor;}
			set
			{
				if(value.Equals(this._zOrderForeColor)==false)
				{
					this._zOrderForeColor=value;
				}
			}
		}
		public System.Drawing.Color ZOrderBackColor
		{
			get { return _zOrderBackColor;}
			set
			{
				if(value.Equals(this._zOrderBackColor)==false)
				{
					this._zOrderBackColor=value;
				}
			}
		}
		/// <summary>
		/// After the field initializers run, the constructor seeds the simple display list with one
		/// ViewSettings for OverlookBody and one for OverlookSoul, each reset by
		/// SetDefaultSimpleMode. Clone depends on these entries: Assign finds them by view type and
		/// updates them instead of appending duplicates.
		/// </summary>
		public BusinessSettings()
		{
			ViewSettings vs=new ViewSettings( ViewType.OverlookBody);
			vs.SetDefaultSimpleMode();
			this._simpleDisplayViewSettingsList.Add(vs);

			vs=new ViewSettings( ViewType.OverlookSoul);
			vs.SetDefaultSimpleMode();
			this._simpleDisplayViewSettingsList.Add(vs);
		}

		/// <summary>
		/// Copies every setting from this instance into target. Value-type fields are assigned
		/// directly, fonts are cloned, and the view settings list is merged by view type. Target
		/// must be non-null and its five fonts must be non-null, because each of those fonts is
		/// disposed before it is replaced. Target's list object is kept rather than replaced.
		/// </summary>
		public virtual void Assign(BusinessSettings target)
		{
			target._overlookBodyParentDrawDepthCount=this._overlookBodyParentDrawDepthCount;
			target._overlookBodyChildDrawDepthCount=this._overlookBodyChildDrawDepthCount;
			target._overlookSoulChildDrawDepthCount=this._overlookSoulChildDrawDepthCount;
			target._mouseWheelScrollValue=this._mouseWheelScrollValue;
			target._confirmOnClose=this._confirmOnClose;
			target._confirmDelete=this._confirmDelete;
			target._canvasMargin=this._canvasMargin;
			target._confirmConnectGraphcis=this._confirmConnectGraphcis;
			target._confirmBackGroundImageWhenDragDrop=this._confirmBackGroundImageWhenDragDrop;
			target._drawScreenWhenDragging=this._drawScreenWhenDragging;
			target._keepKeywordSearchSettingsView=this._keepKeywordSearchSettingsView;
			target._overlookViewItemsLocked=this._overlookViewItemsLocked;
			target._doCashGroupingDrawnPosition=this._doCashGroupingDrawnPosition;
			target._cashGroupingSize=this._cashGroupingSize;
			target._insideFrameColor=this._insideFrameColor;
			target._insideFrameColorIsLinearGradient=this._insideFrameColorIsLinearGradient;
			target._insideFrameColorLinearGradientMode=this._insideFrameColorLinearGradientMode;
			target._overlookBodyBackColor=this._overlookBodyBackColor;
			target._overlookSoulBackColor=this._overlookSoulBackColor;
			target._interpolationMode=this._interpolationMode;
			target._smoothingMode=this._smoothingMode;
			target._pixelOffsetMode=this._pixelOffsetMode;
			target._textRenderingHint=this._textRenderingHint;
			target._displayGrid=this._displayGrid;
			target._gridLineColor=this._gridLineColor;
			target._gridSize=this._gridSize;
			target._gridEmphasisInterval=this._gridEmphasisInterval;
			target._displayGridEmphasisInterval=this._displayGridEmphasisInterval;
			target._moveFitToGridSize=this._moveFitToGridSize;
			target._drawFullScreenWhenDragging=this._drawFullScreenWhenDragging;
			// Target's current font is disposed and then replaced by a Clone of this instance's
			// font, so the two instances never share a Font. Disposing one side's font later
			// cannot break the other side.
			target._messageViewFont.Dispose();
			target._messageViewFont=(Font)this._messageViewFont.Clone();
			target._messageViewFontColor=this._messageViewFontColor;
			target._messageViewInsideFrameColor=this._messageViewInsideFrameColor;
			target._overlookViewIdFont.Dispose();
			target._overlookViewIdFont=(Font)this._overlookViewIdFont.Clone();
			target._overlookViewIdCenterFont.Dispose();
			target._overlookViewIdCenterFont=(Font)this._overlookViewIdCenterFont.Clone();
			target._overlookViewMessageFont.Dispose();
			target._overlookViewMessageFont=(Font)this._overlookViewMessageFont.Clone();
			target._overlookViewMessageCenterFont.Dispose();
			target._overlookViewMessageCenterFont=(Font)this._overlookViewMessageCenterFont.Clone();
			target._wikipediaCategoryColor=this._wikipediaCategoryColor;
			target._wikipediaItemColor=this._wikipediaItemColor;
			target._wikipediaOuterLinkColor=this._wikipediaOuterLinkColor;
			target._soulCountForeColor=this._soulCountForeColor;
			target._soulCountBackColor=this._soulCountBackColor;
			target._soulMateCountForeColor=this._soulMateCountForeColor;
			target._soulMateCountBackColor=this._soulMateCountBackColor;
			target._parentCountForeColor=this._parentCountForeColor;
			target._parentCountBackColor=this._parentCountBackColor;
			target._childCountForeColor=this._childCountForeColor;
			target._childCountBackColor=this._childCountBackColor;
			target._grandfatherForeColor=this._grandfatherForeColor;
			target._grandfatherBackColor=this._grandfatherBackColor;
			target._zOrderForeColor=this._zOrderForeColor;
			target._zOrderBackColor=this._zOrderBackColor;

			// This merges by view type. In the usual case both lists hold OverlookBody and
			// OverlookSoul, so each target entry is passed to the matching source entry's Assign
			// and nothing is added. A view type that target lacks gets a cloned source entry
			// appended. Target entries whose type is absent from the source are left in place.
			foreach(ViewSettings vs1 in this._simpleDisplayViewSettingsList)
			{
				ViewSettings vs2=target._simpleDisplayViewSettingsList.Find(vs1.ViewType);
				if(vs2==null)
				{
					target._simpleDisplayViewSettingsList.Add((ViewSettings)vs1.Clone());
				}
				else
				{
					vs1.Assign(vs2);
				}
			}
			// A char? is a value type, so target gets its own copy, and a null here sets target to
			// null as well.
			target._nodeAnalyzerNestChar=this._nodeAnalyzerNestChar;
		}

		/// <summary>
		/// Builds a default instance and then lets Assign overwrite it. Along the way Assign
		/// disposes the new instance's initializer fonts and updates its two seeded view settings.
		/// The result holds its own cloned fonts and shares no Font with this instance. It returns
		/// object to satisfy ICloneable, so callers must cast.
		/// </summary>
		public virtual object Clone()
		{
			BusinessSettings  newObj=new BusinessSettings();
			this.Assign(newObj);

			return newObj;
		}
		/// <summary>
		/// FileMode.Create makes a new file or truncates an existing one. SoapFormatter then calls
		/// GetObjectData to gather the values. Errors from opening the file or from serializing are
		/// not caught, so they reach the caller.
		/// </summary>
		public void Save(string filename)
		{
			SoapFormatter sf=new SoapFormatter();
			using(FileStream fs=new FileStream(filename,FileMode.Create))
			{
				sf.Serialize(fs,this);
			}
		}
		/// <summary>
		/// When the file does not exist, nothing happens and the current values remain. The
		/// FileStream is opened outside the try, so a failure to open the file propagates to the
		/// caller. A failure while deserializing, casting or assigning is caught and discarded.
		/// </summary>
		public void Load(string filename)
		{
			if(File.Exists(filename))
			{
				SoapFormatter sf=new SoapFormatter();
				using(FileStream fs=new FileStream(filename,FileMode.Open))
				{
					try
					{
						// The file is read into a separate instance and then copied into this one,
						// so references to this object held elsewhere stay valid and see the
						// loaded values. Assign also gives this instance cloned fonts instead of
						// the temporary instance's fonts.
						BusinessSettings bs=(BusinessSettings)sf.Deserialize(fs);

						bs.Assign(this);
					}
					catch(Exception)
					{
					}
				}
			}
		}


		/// <summary>
		/// Field initializers run for this constructor because it does not chain to this(), so any
		/// field not read from the stream keeps its declared default. The public constructor's
		/// body, which seeds the view list, does not run. The keys read before the first try are
		/// required: a missing key throws and the whole read fails, which Load then catches. The
		/// later groups are wrapped in try blocks so that streams lacking them still load.
		/// </summary>
		protected BusinessSettings(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
		{
			_overlookBodyParentDrawDepthCount=(int)info.GetValue("_overlookBodyParentDrawDepthCount",typeof(int));
			_overlookBodyChildDrawDepthCount=(int)info.GetValue("_overlookBodyChildDrawDepthCount",typeof(int));
			_overlookSoulChildDrawDepthCount=(int)info.GetValue("_overlookSoulChildDrawDepthCount",typeof(int));
			_mouseWheelScrollValue=(int)info.GetValue("_mouseWheelScrollValue",typeof(int));
			_confirmOnClose=(bool)info.GetValue("_confirmOnClose",typeof(bool));
			_confirmDelete=(bool)info.GetValue("_confirmDelete",typeof(bool));
			_canvasMargin=(int)info.GetValue("_canvasMargin",typeof(int));
			_confirmConnectGraphcis=(bool)info.GetValue("_confirmConnectGraphcis",typeof(bool));
			_confirmBackGroundImageWhenDragDrop=(bool)info.GetValue("_confirmBackGroundImageWhenDragDrop",typeof(bool));
			_drawScreenWhenDragging=(bool)info.GetValue("_drawScreenWhenDragging",typeof(bool));
			_keepKeywordSearchSettingsView=(bool)info.GetValue("_keepKeywordSearchSettingsView",typeof(bool));
			_overlookViewItemsLocked=(bool)info.GetValue("_overlookViewItemsLocked",typeof(bool));
			_doCashGroupingDrawnPosition=(bool)info.GetValue("_doCashGroupingDrawnPosition",typeof(bool));
			_cashGroupingSize=(Size)info.GetValue("_cashGroupingSize",typeof(Size));
			// This group is optional, and a partial read keeps what was already assigned. For
			// example, a stream holding _insideFrameColor but not the gradient flag keeps the
			// loaded colour, while the flag and gradient mode stay at their initializer defaults.
			try
			{
				_insideFrameColor=(Color)info.GetValue("_insideFrameColor",typeof(Color));
				_insideFrameColorIsLinearGradient=(bool)info.GetValue("_insideFrameColorIsLinearGradient",typeof(bool));
				_insideFrameColorLinearGradientMode=(System.Drawing.Drawing2D.LinearGradientMode)info.GetValue("_insideFrameColorLinearGradientMode",typeof(System.Drawing.Drawing2D.LinearGradientMode));
			}
			catch(Exception){}
			_overlookBodyBackColor=(Color)info.GetValue("_overlookBodyBackColor",typeof(Color));
			_overlookSoulBackColor=(Color)info.GetValue("_overlookSoulBackColor",typeof(Color));
			_displayGrid=(bool)info.GetValue("_displayGrid",typeof(bool));
			_gridLineColor=(Color)info.GetValue("_gridLineColor",typeof(Color));
			_gridSize=(int)info.GetValue("_gridSize",typeof(int));
			_gridEmphasisInterval=(int)info.GetValue("_gridEmphasisInterval",typeof(int));
			_displayGridEmphasisInterval=(bool)info.GetValue("_displayGridEmphasisInterval",typeof(bool));
			_moveFitToGridSize=(bool)info.GetValue("_moveFitToGridSize",typeof(bool));
			_drawFullScreenWhenDragging=(bool)info.GetValue("_drawFullScreenWhenDragging",typeof(bool));
			_interpolationMode=(System.Drawing.Drawing2D.InterpolationMode)info.GetValue("_interpolationMode",typeof(System.Drawing.Drawing2D.InterpolationMode));
			_smoothingMode=(System.Drawing.Drawing2D.SmoothingMode)info.GetValue("_smoothingMode",typeof(System.Drawing.Drawing2D.SmoothingMode));
			_pixelOffsetMode=(System.Drawing.Drawing2D.PixelOffsetMode)info.GetValue("_pixelOffsetMode",typeof(System.Drawing.Drawing2D.PixelOffsetMode));
			_textRenderingHint=(System.Drawing.Text.TextRenderingHint)info.GetValue("_textRenderingHint",typeof(System.Drawing.Text.TextRenderingHint));

			// The font is rebuilt from its six stored parts through GraphicsUtil.MakeFont, and
			// both message colours are read in the same try. If any of these eight entries is
			// missing, the catch resets all three values. For example, a stream with all six font
			// parts but no _messageViewFontColor ends with the default font, Black and White.
			try
			{
				string name=(string)info.GetValue("_messageViewFont.Name",typeof(string));
				float size=(float)info.GetValue("_messageViewFont.Size",typeof(float));
				bool bold=(bool)info.GetValue("_messageViewFont.Bold",typeof(bool));
				bool italic=(bool)info.GetValue("_messageViewFont.Italic",typeof(bool));
				bool strikeout=(bool)info.GetValue("_messageViewFont.Strikeout",typeof(bool));
				bool underline=(bool)info.GetValue("_messageViewFont.Underline",typeof(bool));
				_messageViewFont=GraphicsUtil.MakeFont(name,size,bold,italic,strikeout,underline);
				_messageViewFontColor=(Color)info.GetValue("_messageViewFontColor",typeof(Color));
				_messageViewInsideFrameColor=(Color)info.GetValue("_messageViewInsideFrameColor",typeof(Color));
			}
			catch(Exception)
			{
				// These fallback values repeat the field initializers for the same three fields,
				// so a change to one set must be made in the other as well.
				_messageViewFont=GraphicsUtil.MakeFont("ＭＳ Ｐゴシック",11F);
				_messageViewFontColor=Color.Black;
				_messageViewInsideFrameColor=Color.White;
			}
			// The four overlook fonts are read one after another in a single try. A missing entry
			// for any of them sends all four to the defaults in the catch, including fonts that
			// were already built from the stream.
			try
			{
				string oftName;
				float oftSize;
				bool oftBold;
				bool oftItalic;
				bool oftStrikeout;
				bool oftUnderline;
				oftName=(string)info.GetValue("_overlookViewIdFont.Name",typeof(string));
				oftSize=(float)info.GetValue("_overlookViewIdFont.Size",typeof(float));
				oftBold=(bool)info.GetValue("_overlookViewIdFont.Bold",typeof(bool));
				oftItalic=(bool)info.GetValue("_overlookViewIdFont.Italic",typeof(bool));
				oftStrikeout=(bool)info.GetValue("_overlookViewIdFont.Strikeout",typeof(bool));
				oftUnderline=(bool)info.GetValue("_overlookViewIdFont.Underline",typeof(bool));
				this._overlookViewIdFont=GraphicsUtil.MakeFont(oftName,oftSize,oftBold,oftItalic,oftStrikeout,oftUnderline);
				oftName=(string)info.GetValue("_overlookViewIdCenterFont.Name",typeof(string));
				oftSize=(float)info.GetValue("_overlookViewIdCenterFont.Size",typeof(float));
				oftBold=(bool)info.GetValue("_overlookViewIdCenterFont.Bold",typeof(bool));
				oftItalic=(bool)info.GetValue("_overlookViewIdCenterFont.Italic",typeof(bool));
				oftStrikeout=(bool)info.GetValue("_overlookViewIdCenterFont.Strikeout",typeof(bool));
				oftUnderline=(bool)info.GetValue("_overlookViewIdCenterFont.Underline",typeof(bool));
				this._overlookViewIdCenterFont=GraphicsUtil.MakeFont(oftName,oftSize,oftBold,oftItalic,oftStrikeout,oftUnderline);
				oftName=(string)info.GetValue("_overlookViewMessageFont.Name",typeof(string));
				oftSize=(float)info.GetValue("_overlookViewMessageFont.Size",typeof(float));
				oftBold=(bool)info.GetValue("_overlookViewMessageFont.Bold",typeof(bool));
				oftItalic=(bool)info.GetValue("_overlookViewMessageFont.Italic",typeof(bool));
				oftStrikeout=(bool)info.GetValue("_overlookViewMessageFont.Strikeout",typeof(bool));
				oftUnderline=(bool)info.GetValue("_overlookViewMessageFont.Underline",typeof(bool));
				this._overlookViewMessageFont=GraphicsUtil.MakeFont(oftName,oftSize,oftBold,oftItalic,oftStrikeout,oftUnderline);
				oftName=(string)info.GetValue("_overlookViewMessageCenterFont.Name",typeof(string));
				oftSize=(float)info.GetValue("_overlookViewMessageCenterFont.Size",typeof(float));
				oftBold=(bool)info.GetValue("_overlookViewMessageCenterFont.Bold",typeof(bool));
				oftItalic=(bool)info.GetValue("_overlookViewMessageCenterFont.Italic",typeof(bool));
				oftStrikeout=(bool)info.GetValue("_overlookViewMessageCenterFont.Strikeout",typeof(bool));
				oftUnderline=(bool)info.GetValue("_overlookViewMessageCenterFont.Underline",typeof(bool));
				this._overlookViewMessageCenterFont=GraphicsUtil.MakeFont(oftName,oftSize,oftBold,oftItalic,oftStrikeout,oftUnderline);
			}
			catch(Exception)
			{
				_overlookViewIdFont=GraphicsUtil.MakeFont("MS UI Gothic",11F);
				_overlookViewIdCenterFont=GraphicsUtil.MakeFont("MS UI Gothic",22F,true);
				_overlookViewMessageFont=GraphicsUtil.MakeFont("MS UI Gothic",9F);
				_overlookViewMessageCenterFont=GraphicsUtil.MakeFont("MS UI Gothic",9F);
			}
			try
			{
				this._wikipediaCategoryColor=(Color)info.GetValue("_wikipediaCategoryColor",typeof(Color));
				this._wikipediaItemColor=(Color)info.GetValue("_wikipediaItemColor",typeof(Color));
				this._wikipediaOuterLinkColor=(Color)info.GetValue("_wikipediaOuterLinkColor",typeof(Color));
				}
			catch(Exception)
			{
				_wikipediaCategoryColor=Color.FromArgb(255,200,247,200);
				_wikipediaItemColor=Color.FromArgb(255,255,255,221);
				_wikipediaOuterLinkColor=Color.FromArgb(255,255,221,226);
			}
			// If this entry cannot be read, the list stays the empty one created by the field
			// initializer, because the public constructor's two default entries are never added on
			// this path.
			try
			{
				_simpleDisplayViewSettingsList=(ViewSettingsList)info.GetValue("_simpleDisplayViewSettingsList",typeof(ViewSettingsList));
			}
			catch(Exception){}
			try
			{
				// The value written by GetObjectData is a boxed char or null, and it is read back
				// as a string. A non-null value's first character becomes the setting, and null
				// restores null. If the read fails, the catch leaves the initializer default in
				// place.
				string s=(string)info.GetValue("_nodeAnalyzerNestChar",typeof(string));
				if(s==null)
				{
					_nodeAnalyzerNestChar=null;
				}
				else
				{
					_nodeAnalyzerNestChar=s[0];
				}
			}
			catch(Exception){}
			// Unlike the font and link colour groups, this catch assigns nothing. Colours read
			// before a missing key keep their loaded values, and the rest keep their initializers.
			try
			{
				_soulCountForeColor=(Color)info.GetValue("_soulCountForeColor",typeof(Color));
				_soulCountBackColor=(Color)info.GetValue("_soulCountBackColor",typeof(Color));
				_soulMateCountForeColor=(Color)info.GetValue("_soulMateCountForeColor",typeof(Color));
				_soulMateCountBackColor=(Color)info.GetValue("_soulMateCountBackColor",typeof(Color));
				_parentCountForeColor=(Color)info.GetValue("_parentCountForeColor",typeof(Color));
				_parentCountBackColor=(Color)info.GetValue("_parentCountBackColor",typeof(Color));
				_childCountForeColor=(Color)info.GetValue("_childCountForeColor",typeof(Color));
				_childCountBackColor=(Color)info.GetValue("_childCountBackColor",typeof(Color));
				_grandfatherForeColor=(Color)info.GetValue("_grandfatherForeColor",typeof(Color));
				_grandfatherBackColor=(Color)info.GetValue("_grandfatherBackColor",typeof(Color));
				_zOrderForeColor=(Color)info.GetValue("_zOrderForeColor",typeof(Color));
				_zOrderBackColor=(Color)info.GetValue("_zOrderBackColor",typeof(Color));
			}
			catch(Exception){}
		}

		/// <summary>
		/// The attribute demands SerializationFormatter permission from callers. Every key written
		/// here must match the key the deserialization constructor reads, character for character;
		/// otherwise the value is lost or, in the required first group, the whole load fails.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("_overlookBodyParentDrawDepthCount",_overlookBodyParentDrawDepthCount);
			info.AddValue("_overlookBodyChildDrawDepthCount",_overlookBodyChildDrawDepthCount);
			info.AddValue("_overlookSoulChildDrawDepthCount",_overlookSoulChildDrawDepthCount);
			info.AddValue("_mouseWheelScrollValue",_mouseWheelScrollValue);
			info.AddValue("_confirmOnClose",_confirmOnClose);
			info.AddValue("_confirmDelete",_confirmDelete);
			info.AddValue("_canvasMargin",_canvasMargin);
			info.AddValue("_confirmConnectGraphcis",_confirmConnectGraphcis);
			info.AddValue("_confirmBackGroundImageWhenDragDrop",_confirmBackGroundImageWhenDragDrop);
			info.AddValue("_drawScreenWhenDragging",_drawScreenWhenDragging);
			info.AddValue("_keepKeywordSearchSettingsView",_keepKeywordSearchSettingsView);
			info.AddValue("_overlookViewItemsLocked",_overlookViewItemsLocked);
			info.AddValue("_doCashGroupingDrawnPosition",_doCashGroupingDrawnPosition);
			info.AddValue("_cashGroupingSize",this._cashGroupingSize);
			info.AddValue("_insideFrameColor",_insideFrameColor);
			info.AddValue("_insideFrameColorIsLinearGradient",_insideFrameColorIsLinearGradient);
			info.AddValue("_insideFrameColorLinearGradientMode",_insideFrameColorLinearGradientMode);
			info.AddValue("_overlookBodyBackColor",this._overlookBodyBackColor);
			info.AddValue("_overlookSoulBackColor",this._overlookSoulBackColor);
			info.AddValue("_displayGrid",this._displayGrid);
			info.AddValue("_gridLineColor",this._gridLineColor);
			info.AddValue("_gridSize",this._gridSize);
			info.AddValue("_gridEmphasisInterval",this._gridEmphasisInterval);
			info.AddValue("_displayGridEmphasisInterval",this._displayGridEmphasisInterval);
			info.AddValue("_moveFitToGridSize",this._moveFitToGridSize);
			info.AddValue("_drawFullScreenWhenDragging",this._drawFullScreenWhenDragging);
			info.AddValue("_interpolationMode",this._interpolationMode);
			info.AddValue("_smoothingMode",this._smoothingMode);
			info.AddValue("_pixelOffsetMode",this._pixelOffsetMode);
			info.AddValue("_textRenderingHint",this._textRenderingHint);
			// Each font is written as six plain values (name, size and four style flags) instead
			// of as a Font object, matching the MakeFont calls in the deserialization constructor.
			// Any other Font property is not saved, so it is not restored either.
			info.AddValue("_messageViewFont.Name",this._messageViewFont.Name);
			info.AddValue("_messageViewFont.Size",this._messageViewFont.Size);
			info.AddValue("_messageViewFont.Bold",this._messageViewFont.Bold);
			info.AddValue("_messageViewFont.Italic",this._messageViewFont.Italic);
			info.AddValue("_messageViewFont.Strikeout",this._messageViewFont.Strikeout);
			info.AddValue("_messageViewFont.Underline",this._messageViewFont.Underline);
			info.AddValue("_messageViewFontColor",this._messageViewFontColor);
			info.AddValue("_messageViewInsideFrameColor",this._messageViewInsideFrameColor);

			info.AddValue("_overlookViewIdFont.Name",this._overlookViewIdFont.Name);
			info.AddValue("_overlookViewIdFont.Size",this._overlookViewIdFont.Size);
			info.AddValue("_overlookViewIdFont.Bold",this._overlookViewIdFont.Bold);
			info.AddValue("_overlookViewIdFont.Italic",this._overlookViewIdFont.Italic);
			info.AddValue("_overlookViewIdFont.Strikeout",this._overlookViewIdFont.Strikeout);
			info.AddValue("_overlookViewIdFont.Underline",this._overlookViewIdFont.Underline);
			info.AddValue("_overlookViewIdCenterFont.Name",this._overlookViewIdCenterFont.Name);
			info.AddValue("_overlookViewIdCenterFont.Size",this._overlookViewIdCenterFont.Size);
			info.AddValue("_overlookViewIdCenterFont.Bold",this._overlookViewIdCenterFont.Bold);
			info.AddValue("_overlookViewIdCenterFont.Italic",this._overlookViewIdCenterFont.Italic);
			info.AddValue("_overlookViewIdCenterFont.Strikeout",this._overlookViewIdCenterFont.Strikeout);
			info.AddValue("_overlookViewIdCenterFont.Underline",this._overlookViewIdCenterFont.Underline);
			info.AddValue("_overlookViewMessageFont.Name",this._overlookViewMessageFont.Name);
			info.AddValue("_overlookViewMessageFont.Size",this._overlookViewMessageFont.Size);
			info.AddValue("_overlookViewMessageFont.Bold",this._overlookViewMessageFont.Bold);
			info.AddValue("_overlookViewMessageFont.Italic",this._overlookViewMessageFont.Italic);
			info.AddValue("_overlookViewMessageFont.Strikeout",this._overlookViewMessageFont.Strikeout);
			info.AddValue("_overlookViewMessageFont.Underline",this._overlookViewMessageFont.Underline);
			info.AddValue("_overlookViewMessageCenterFont.Name",this._overlookViewMessageCenterFont.Name);
			info.AddValue("_overlookViewMessageCenterFont.Size",this._overlookViewMessageCenterFont.Size);
			info.AddValue("_overlookViewMessageCenterFont.Bold",this._overlookViewMessageCenterFont.Bold);
			info.AddValue("_overlookViewMessageCenterFont.Italic",this._overlookViewMessageCenterFont.Italic);
			info.AddValue("_overlookViewMessageCenterFont.Strikeout",this._overlookViewMessageCenterFont.Strikeout);
			info.AddValue("_overlookViewMessageCenterFont.Underline",this._overlookViewMessageCenterFont.Underline);

			info.AddValue("_wikipediaCategoryColor",this._wikipediaCategoryColor);
			info.AddValue("_wikipediaItemColor",this._wikipediaItemColor);
			info.AddValue("_wikipediaOuterLinkColor",this._wikipediaOuterLinkColor);
			// The whole view settings list is written under a single key. The deserialization
			// constructor reads it back as one ViewSettingsList, and that replaces the
			// initializer's list when the read succeeds.
			info.AddValue("_simpleDisplayViewSettingsList",this._simpleDisplayViewSettingsList);
			// The char? goes through AddValue's object overload, so it is boxed as a char, or as
			// null when it has no value. The constructor reads it back as a string and takes the
			// first character.
			info.AddValue("_nodeAnalyzerNestChar",this._nodeAnalyzerNestChar);
			info.AddValue("_soulCountForeColor",this._soulCountForeColor);
			info.AddValue("_soulCountBackColor",this._soulCountBackColor);
			info.AddValue("_soulMateCountForeColor",this._soulMateCountForeColor);
			info.AddValue("_soulMateCountBackColor",this._soulMateCountBackColor);
			info.AddValue("_parentCountForeColor",this._parentCountForeColor);
			info.AddValue("_parentCountBackColor",this._parentCountBackColor);
			info.AddValue("_childCountForeColor",this._childCountForeColor);
			info.AddValue("_childCountBackColor",this._childCountBackColor);
			info.AddValue("_grandfatherForeColor",this._grandfatherForeColor);
			info.AddValue("_grandfatherBackColor",this._grandfatherBackColor);
			info.AddValue("_zOrderForeColor",this._zOrderForeColor);
			info.AddValue("_zOrderBackColor",this._zOrderBackColor);
		}
	}
}
