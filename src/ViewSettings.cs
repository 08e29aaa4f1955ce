/*
 * Holds per-view display settings: one view type plus twelve on/off flags that choose which marks,
 * counts, attributes, links, message, linked items and image are shown. A new instance starts with
 * every flag on, and the view-type constructor may then turn some off. Copies are made by Assign,
 * which Clone uses, and persistence goes through ISerializable using the field names as keys. The
 * rest of the file defines fixed lists that pair Japanese labels with GDI+ interpolation,
 * smoothing, pixel-offset and text-rendering values.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace SoulLinkMap
{
/// <summary>
/// Serializable by hand through ISerializable, so any new field must be added to Assign, the
/// serialization constructor and GetObjectData, or it will be lost on copy or round trip.
/// </summary>
[Serializable]
public class ViewSettings : ICloneable, ISerializable
{
	/// <summary>
	/// Selects the kind of view these flags apply to; only the view-type constructor branches on
	/// it.
	/// </summary>
	protected ViewType _viewType;

	/// <summary>
	/// Every flag starts true from its initializer, and that value is what the parameterless
	/// constructor leaves in place.
	/// </summary>
	protected bool _displayMark = true;
	protected bool _displaySoulCount = true;
	protected bool _displaySoulMateCount = true;
	protected bool _displayParentCount = true;
	protected bool _displayChildCount = true;
	protected bool _displayAttributes = true;
	protected bool _displayParentSoulLink = true;
	protected bool _displayChildSoulLink = true;
	protected bool _displaySoulMateLink = true;
	protected bool _displayMessage = true;
	protected bool _displayLinkedItems = true;
	protected bool _displayImage = true;
	
	/// <summary>
	/// Field initializers run before this body, so every flag is already true here; the switch only
	/// turns the child count off for the two overlook types, and any other type keeps all twelve
	/// flags on.
	/// </summary>
	public ViewSettings(ViewType viewType)
	{
		this._viewType = viewType;
		switch (viewType)
		{
			// ボディ鳥瞰は宿星に子がいない
			case ViewType.OverlookBody:
				this._displayChildCount = false;
				break;
				
			// 宿星鳥瞰は宿星に子がいない
			case ViewType.OverlookSoul:
				this._displayChildCount = false;
				break;
		}
	}
	
	/// <summary>
	/// The setter only stores the value and does not reapply the constructor's per-type defaults,
	/// so changing the type later leaves DisplayChildCount as it was.
	/// </summary>
	public ViewType ViewType
	{
		get { return this._viewType; }
		set { this._viewType = value; }
	}
	
	public bool DisplayMark
	{
		get { return this._displayMark; }
		set { this._displayMark = value; }
	}
	
	public bool DisplaySoulCount
	{
		get { return this._displaySoulCount; }
		set { this._displaySoulCount = value; }
	}
	
	public bool DisplaySoulMateCount
	{
		get { return this._displaySoulMateCount; }
		set { this._displaySoulMateCount = value; }
	}
	
	public bool DisplayParentCount
	{
		get { return this._displayParentCount; }
		set { this._displayParentCount = value; }
	}
	
	public bool DisplayChildCount
	{
		get { return this._displayChildCount; }
		set { this._displayChildCount = value; }
	}
	
	public bool DisplayAttributes
	{
		get { return this._displayAttributes; }
		set { this._displayAttributes = value; }
	}
	
	public bool DisplayParentSoulLink
	{
		get { return this._displayParentSoulLink; }
		set { this._displayParentSoulLink = value; }
	}
	
	public bool DisplayChildSoulLink
	{
		get { return this._displayChildSoulLink; }
		set { this._displayChildSoulLink = value; }
	}
	
	public bool DisplaySoulMateLink
	{
		get { return this._displaySoulMateLink; }
		set { this._displaySoulMateLink = value; }
	}
	
	public bool DisplayMessage
	{
		get { return this._displayMessage; }
		set { this._displayMessage = value; }
	}
	
	public bool DisplayLinkedItems
	{
		get { return this._displayLinkedItems; }
		set { this._displayLinkedItems = value; }
	}
	
	public bool DisplayImage
	{
		get { return this._displayImage; }
		set { this._displayImage = value; }
	}
	
	/// <summary>
	/// Turns on only the mark, soul count and soul mate count, turns the other nine flags off, and
	/// leaves the view type unchanged.
	/// </summary>
	public void SetDefaultSimpleMode()
	{
		this._displayMark = true;
		this._displaySoulCount = true;
		this._displaySoulMateCount = true;
		this._displayParentCount = false;
		this._displayChildCount = false;
		this._displayAttributes = false;
		this._displayParentSoulLink = false;
		this._displayChildSoulLink = false;
		this._displaySoulMateLink = false;
		this._displayMessage = false;
		this._displayLinkedItems = false;
		this._displayImage = false;
	}
	
	/// <summary>
	/// Copies from this instance into target rather than the reverse, writing target's protected
	/// fields directly; target must not be null. It is virtual so a derived class can copy its own
	/// state as well.
	/// </summary>
	public virtual void Assign(ViewSettings target)
	{
		target._viewType = this._viewType;
		target._displayMark = this._displayMark;
		target._displaySoulCount = this._displaySoulCount;
		target._displaySoulMateCount = this._displaySoulMateCount;
		target._displayParentCount = this._displayParentCount;
		target._displayChildCount = this._displayChildCount;
		target._displayAttributes = this._displayAttributes;
		target._displayParentSoulLink = this._displayParentSoulLink;
		target._displayChildSoulLink = this._displayChildSoulLink;
		target._displaySoulMateLink = this._displaySoulMateLink;
		target._displayMessage = this._displayMessage;
		target._displayLinkedItems = this._displayLinkedItems;
		target._displayImage = this._displayImage;
	}
	
	/// <summary>
	/// Builds an empty instance with the parameterless constructor and then lets Assign overwrite
	/// every field, so the copy does not depend on the defaults that constructor leaves behind.
	/// </summary>
	public virtual object Clone()
	{
		// The object is always created as a plain ViewSettings, whatever the runtime type of this
		// instance.
		ViewSettings cloneObject = new ViewSettings();
		this.Assign(cloneObject);
		
		return cloneObject;
	}
	
	#region 直列化／非直列化 ==============================

	/// <summary>
	/// Leaves the view type at its enum default and every flag true. It is used by Clone and is
	/// needed wherever an instance must be created without a view type.
	/// </summary>
	public ViewSettings()
	{
	}
	
	/// <summary>
	/// Called by the formatter to rebuild an instance; every key read here must match a key written
	/// in GetObjectData, and a missing key makes GetValue throw SerializationException.
	/// </summary>
	protected ViewSettings(SerializationInfo info, StreamingContext context)
	{
		// The stored value is cast back to the enum, so data saved under a different ViewType
		// definition may come back as a different member or an unnamed value.
		this._viewType = (ViewType)info.GetValue("_viewType", typeof(ViewType));
		this._displayMark = (bool)info.GetValue("_displayMark", typeof(bool));
		this._displaySoulCount = (bool)info.GetValue("_displaySoulCount", typeof(bool));
		this._displaySoulMateCount = (bool)info.GetValue("_displaySoulMateCount", typeof(bool));
		this._displayParentCount = (bool)info.GetValue("_displayParentCount", typeof(bool));
		this._displayChildCount = (bool)info.GetValue("_displayChildCount", typeof(bool));
		this._displayAttributes = (bool)info.GetValue("_displayAttributes", typeof(bool));
		this._displayParentSoulLink = (bool)info.GetValue("_displayParentSoulLink", typeof(bool));
		this._displayChildSoulLink = (bool)info.GetValue("_displayChildSoulLink", typeof(bool));
		this._displaySoulMateLink = (bool)info.GetValue("_displaySoulMateLink", typeof(bool));
		this._displayMessage = (bool)info.GetValue("_displayMessage", typeof(bool));
		this._displayLinkedItems = (bool)info.GetValue("_displayLinkedItems", typeof(bool));
		this._displayImage = (bool)info.GetValue("_displayImage", typeof(bool));
	}

	/// <summary>
	/// Writes all thirteen fields under their own field names, in the same set the serialization
	/// constructor reads back; the permission attribute demands the serialization-formatter right
	/// from callers.
	/// </summary>
	[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("_viewType", this._viewType);
		info.AddValue("_displayMark", this._displayMark);
		info.AddValue("_displaySoulCount", this._displaySoulCount);
		info.AddValue("_displaySoulMateCount", this._displaySoulMateCount);
		info.AddValue("_displayParentCount", this._displayParentCount);
		info.AddValue("_displayChildCount", this._displayChildCount);
		info.AddValue("_displayAttributes", this._displayAttributes);
		info.AddValue("_displayParentSoulLink", this._displayParentSoulLink);
		info.AddValue("_displayChildSoulLink", this._displayChildSoulLink);
		info.AddValue("_displaySoulMateLink", this._displaySoulMateLink);
		info.AddValue("_displayMessage", this._displayMessage);
		info.AddValue("_displayLinkedItems", this._displayLinkedItems);
		info.AddValue("_displayImage", this._displayImage);
	}
	
	#endregion 直列化／非直列化 ================================
}

// 補間モードリスト
public class KeyValuePairOfInterpolationModeList : List<KeyValuePair<string, InterpolationMode>>
{
	/// <summary>
	/// Filled in the constructor, so every new instance already holds all eight entries in this
	/// fixed order, with each label paired to one InterpolationMode.
	/// </summary>
	public KeyValuePairOfInterpolationModeList()
	{
		this.Add(new KeyValuePair<string, InterpolationMode>("既定の補間モード", InterpolationMode.Default));
		this.Add(new KeyValuePair<string, InterpolationMode>("低品質補間", InterpolationMode.Low));
		this.Add(new KeyValuePair<string, InterpolationMode>("高品質補間", InterpolationMode.High));
		this.Add(new KeyValuePair<string, InterpolationMode>("最近傍補間", InterpolationMode.NearestNeighbor));
		this.Add(new KeyValuePair<string, InterpolationMode>("双一次補間", InterpolationMode.Bilinear));
		this.Add(new KeyValuePair<string, InterpolationMode>("双三次補間", InterpolationMode.Bicubic));
		this.Add(new KeyValuePair<string, InterpolationMode>("高品質双一次補間", InterpolationMode.HighQualityBilinear));
		this.Add(new KeyValuePair<string, InterpolationMode>("高品質双三次補間", InterpolationMode.HighQualityBicubic));
	}
}

/// <summary>
/// Each new instance holds six label and SmoothingMode pairs in the order added here.
/// </summary>
public class KeyValuePairOfSmoothingModeList : List<KeyValuePair<string, SmoothingMode>>
{
	public KeyValuePairOfSmoothingModeList()
	{
		this.Add(new KeyValuePair<string, SmoothingMode>("既定のモード", System.Drawing.Drawing2D.SmoothingMode.Default));
		this.Add(new KeyValuePair<string, SmoothingMode>("アンチエイリアスしない", System.Drawing.Drawing2D.SmoothingMode.None));
		this.Add(new KeyValuePair<string, SmoothingMode>("無効なモード", System.Drawing.Drawing2D.SmoothingMode.Default));
		this.Add(new KeyValuePair<string, SmoothingMode>("高速で低品質", System.Drawing.Drawing2D.SmoothingMode.HighSpeed));
		this.Add(new KeyValuePair<string, SmoothingMode>("高品質で低速", System.Drawing.Drawing2D.SmoothingMode.HighQuality));
		this.Add(new KeyValuePair<string, SmoothingMode>("アンチエイリアス処理", System.Drawing.Drawing2D.SmoothingMode.AntiAlias));
	}
}

/// <summary>
/// Each new instance holds six label and PixelOffsetMode pairs in the order added here.
/// </summary>
public class KeyValuePairOfPixelOffsetModeList : List<KeyValuePair<string, PixelOffsetMode>>
{
	public KeyValuePairOfPixelOffsetModeList()
	{
		this.Add(new KeyValuePair<string, PixelOffsetMode>("既定のモード", System.Drawing.Drawing2D.PixelOffsetMode.Default));
		this.Add(new KeyValuePair<string, PixelOffsetMode>("オフセットしない", System.Drawing.Drawing2D.PixelOffsetMode.None));
		this.Add(new KeyValuePair<string, PixelOffsetMode>("無効なモード", System.Drawing.Drawing2D.PixelOffsetMode.Default));
		this.Add(new KeyValuePair<string, PixelOffsetMode>("高速で低品質", System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed));
		this.Add(new KeyValuePair<string, PixelOffsetMode>("高速アンチエイリアス", System.Drawing.Drawing2D.PixelOffsetMode.Half));
		this.Add(new KeyValuePair<string, PixelOffsetMode>("高品質で低速", System.Drawing.Drawing2D.PixelOffsetMode.HighQuality));
	}
}

/// <summary>
/// Each new instance holds six label and TextRenderingHint pairs, from the system default up to
/// ClearType with grid fitting. The same value may not appear twice here, unlike in some of the
/// lists above.
/// </summary>
public class KeyValuePairOfTextRenderingHintList : List<KeyValuePair<string, TextRenderingHint>>
{
	public KeyValuePairOfTextRenderingHintList()
	{
		this.Add(new KeyValuePair<string, TextRenderingHint>("既定のモード", System.Drawing.Text.TextRenderingHint.SystemDefault));
		this.Add(new KeyValuePair<string, TextRenderingHint>("グリフビットマップ", System.Drawing.Text.TextRenderingHint.SingleBitPerPixel));
		this.Add(new KeyValuePair<string, TextRenderingHint>("高品質グリフビットマップ", System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit));
		this.Add(new KeyValuePair<string, TextRenderingHint>("アンチエイリアス", System.Drawing.Text.TextRenderingHint.AntiAlias));
		this.Add(new KeyValuePair<string, TextRenderingHint>("高品質アンチエイリアス", System.Drawing.Text.TextRenderingHint.AntiAliasGridFit));
		this.Add(new KeyValuePair<string, TextRenderingHint>("最高の品質設定(ClearType)", System.Drawing.Text.TextRenderingHint.ClearTypeGridFit));
	}
}
}
