/*
 * Builds an editable snapshot of shared properties across a set of figures and writes edits back
 * to them. GraphicsPropertyFieldList's constructor reads a fixed set of property names from each
 * figure by reflection. It keeps one GraphicsPropertyField per name, holding the first figure's
 * value, and flags that field Mixed when a later figure holds a different value. Callers then
 * change values through GraphicsPropertyField.Value, which marks a field dirty only when the value
 * really changes. Assign pushes the dirty, non-null fields into every figure and then clears all
 * dirty flags, while AssignStyle pushes every non-null Style field whatever its dirty state and
 * leaves the flags alone.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Reflection;

namespace SoulLinkMap
{
    /// <summary>
    /// One named property value shared by the figures being edited, with two flags. Mixed says the
    /// source figures held differing values, and IsDirty says the value was changed since the flags
    /// were last cleared. PropertyType decides whether AssignStyle copies the field.
    /// </summary>
    public class GraphicsPropertyField
    {
        protected string _key;
        /// <summary>
        /// Holds the first figure's value for this key; Font values stored by the list constructor
        /// are clones, not the figure's own instance.
        /// </summary>
        protected object _value;
        /// <summary>
        /// Style or State; the list constructor picks it per property name, and AssignStyle copies
        /// only Style fields.
        /// </summary>
        protected GraphicsPropertyType _propertyType;
        /// <summary>
        /// Starts false; set by the Value setter on a real change and cleared only through the
        /// IsDirty setter or the list's ClearIsDirtyProperty.
        /// </summary>
        protected bool _isDirty;
        /// <summary>
        /// Set true by the list constructor when two figures disagree; only the Mixed setter can
        /// reset it.
        /// </summary>
        protected bool _mixed;

        /// <summary>
        /// Stores the value as given without marking the field dirty, so a newly built field is not
        /// written back by Assign until its Value changes or SetIsDirtyProperty runs.
        /// </summary>
        public GraphicsPropertyField(string key, object value, GraphicsPropertyType propertyType)
        {
            _key = key;
            _value = value;
            _propertyType = propertyType;
        }

        public string Key
        {
            get { return _key; }
        }
        public object Value
        {
            get { return _value; }
            // Replaces the value and sets IsDirty only when the new value differs from the current
            // one; assigning an equal value leaves both untouched, and nothing here ever clears
            // IsDirty.
            set
            {
                // Null counts as a change only when a value is currently held; null over null is
                // ignored.
                if (value == null)
                {
                    if (_value == null)
                    {
                        // No Change
                    }
                    else
                    {
                        _value = value;
                        // The field now holds null, which Assign and AssignStyle both skip, so
                        // this dirty flag alone writes nothing back to the figures.
                        _isDirty = true;
                    }
                }
                else
                {
                    // Colors are compared by their ARGB integer rather than by Color.Equals, so
                    // assigning Color.FromArgb(255, 0, 0) over Color.Red counts as no change even
                    // though the two Color values carry different names.
                    if (value.GetType() == typeof(Color))
                    {
                        if (_value == null || !((Color)_value).ToArgb().Equals(((Color)value).ToArgb()))
                        {
                            _value = value;
                            _isDirty = true;
                        }
                    }
                    else
                    {
                        // Other types use object.Equals, so boxed ints, bools and enums compare by
                        // value: setting 3 over 3 leaves the field clean. A Font compares by its
                        // properties, not by reference.
                        if (_value == null || !_value.Equals(value))
                        {
                            _value = value;
                            _isDirty = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only Style fields are copied by AssignStyle, while Assign copies a field of either type
        /// once it is dirty.
        /// </summary>
        public GraphicsPropertyType PropertyType
        {
            set { _propertyType = value; }
            get { return _propertyType; }
        }
        public bool Mixed
        {
            set { _mixed = value; }
            get { return _mixed; }
        }
        /// <summary>
        /// Public setter so the list can clear or force the flag on every field at once.
        /// </summary>
        public bool IsDirty
        {
            set { _isDirty = value; }
            get { return _isDirty; }
        }
    }

    /// <summary>
    /// A list of fields keyed by property name, built from a selection of figures. Lookups go
    /// through Find(string), which returns the first match, so each key should appear once; the
    /// constructor keeps this by adding a key only when Find misses.
    /// </summary>
    public class GraphicsPropertyFieldList : List<GraphicsPropertyField>
    {
        /// <summary>
        /// Empty list, for callers that add fields themselves.
        /// </summary>
        public GraphicsPropertyFieldList() : base() { }
        /// <summary>
        /// Probes a fixed set of property names on each figure. The first figure exposing a name
        /// creates the field with its value, and each later figure with a differing value sets
        /// Mixed without changing the stored value. Example: OutsideFrameWidth values 1, 1, 2 give
        /// one field holding 1 with Mixed true. A name that no figure exposes produces no field,
        /// and an empty figure list produces an empty field list.
        /// </summary>
        public GraphicsPropertyFieldList(GraphicsBaseList list)
        {      
            Type type;
            PropertyInfo pi;

            // Figures are read in list order, so the earliest figure that has a property supplies
            // its stored value. A figure lacking a property neither adds that field nor marks it
            // Mixed.
            foreach (IGraphicsBase figure in list)
            {
                // Uses the runtime type, so properties declared only on concrete figure classes
                // are found, not just members of IGraphicsBase.
                type = figure.GetType();

                // GetProperty(name) matches public properties only and returns null when the name
                // is absent, which is what each block tests before reading.
                pi = type.GetProperty("IDFont");
                if (pi != null)
                {
                    Font d = (Font)pi.GetValue(figure, null);
                    // Cloned so the field holds a separate Font object from the one the figure
                    // holds.
                    d = (Font)d.Clone();
                    // Resolves to the list's own string overload: the first figure with this
                    // property misses and adds a field, and later ones hit and compare.
                    GraphicsPropertyField field = Find("IDFont");
                    if (field != null)
                    {
                        Font d0 = (Font)field.Value;
                        // Compares the new clone against the stored clone by value, so a differing
                        // family, size or style marks the field Mixed.
                        if (!d0.Equals((Font)d))
                        {
                            // Mixed is only ever set here, never reset, so one disagreeing figure
                            // anywhere in the selection is enough.
                            field.Mixed = true;
                        }

                    }
                    else
                    {
                        // The fonts and colors of the ID and message text are all tagged Style, so
                        // AssignStyle copies them.
                        Add(new GraphicsPropertyField("IDFont", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("IDColor");
                if (pi != null)
                {
                    // Unboxing casts like this one need the figure's property to be exactly this
                    // type; a same-named property of another type throws InvalidCastException.
                    Color d = (Color)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("IDColor");
                    if (field != null)
                    {
                        Color d0 = (Color)field.Value;
                        // Unlike the Value setter, this uses Color.Equals, which also compares how
                        // the color was created, so a named color and an equal ARGB color count as
                        // different here and set Mixed.
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("IDColor", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("MessageFont");
                if (pi != null)
                {
                    Font d = (Font)pi.GetValue(figure, null);
                    d = (Font)d.Clone();
                    GraphicsPropertyField field = Find("MessageFont");
                    if (field != null)
                    {
                        Font d0 = (Font)field.Value;
                        if (!d0.Equals((Font)d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("MessageFont", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("MessageColor");
                if (pi != null)
                {
                    Color d = (Color)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("MessageColor");
                    if (field != null)
                    {
                        Color d0 = (Color)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("MessageColor", d, GraphicsPropertyType.Style));
                    }
                }

                // The inside frame color, its gradient flag and its gradient mode are three
                // independent fields, and each can be Mixed on its own.
                pi = type.GetProperty("InsideFrameColor");
                if (pi != null)
                {
                    Color d = (Color)pi.GetValue(figure, null);

                    GraphicsPropertyField field = Find("InsideFrameColor");
                    if (field != null)
                    {
                        Color d0 = (Color)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("InsideFrameColor", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("InsideFrameColorIsLinearGradient");
                if (pi != null)
                {
                    // Booleans compare directly; one true and one false among the figures marks
                    // the field Mixed.
                    bool d = (bool)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("InsideFrameColorIsLinearGradient");
                    if (field != null)
                    {
                        bool d0 = (bool)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("InsideFrameColorIsLinearGradient", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("InsideFrameColorLinearGradientMode");
                if (pi != null)
                {
                    // Enums are compared through Equals after unboxing, so only the same member
                    // matches.
                    LinearGradientMode d = (LinearGradientMode)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("InsideFrameColorLinearGradientMode");
                    if (field != null)
                    {
                        LinearGradientMode d0 = (LinearGradientMode)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("InsideFrameColorLinearGradientMode", d, GraphicsPropertyType.Style));
                    }
                }

                // The normal and selected frame settings (color, width, dash style) are separate
                // fields, so one set can be Mixed while the other is not.
                pi = type.GetProperty("OutsideFrameColor");
                if (pi != null)
                {
                    Color d = (Color)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("OutsideFrameColor");
                    if (field != null)
                    {
                        Color d0 = (Color)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("OutsideFrameColor", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("OutsideFrameWidth");
                if (pi != null)
                {
                    // Widths are taken as the figure holds them, with no range check, so zero or
                    // negative values become the field value unchanged.
                    int d = (int)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("OutsideFrameWidth");
                    if (field != null)
                    {
                        int d0 = (int)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("OutsideFrameWidth", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("OutsideFrameDashStyle");
                if (pi != null)
                {
                    DashStyle d = (DashStyle)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("OutsideFrameDashStyle");
                    if (field != null)
                    {
                        DashStyle d0 = (DashStyle)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("OutsideFrameDashStyle", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("OutsideFrameSelectedColor");
                if (pi != null)
                {
                    Color d = (Color)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("OutsideFrameSelectedColor");
                    if (field != null)
                    {
                        Color d0 = (Color)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("OutsideFrameSelectedColor", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("OutsideFrameSelectedWidth");
                if (pi != null)
                {
                    int d = (int)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("OutsideFrameSelectedWidth");
                    if (field != null)
                    {
                        int d0 = (int)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("OutsideFrameSelectedWidth", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("OutsideFrameSelectedDashStyle");
                if (pi != null)
                {
                    DashStyle d = (DashStyle)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("OutsideFrameSelectedDashStyle");
                    if (field != null)
                    {
                        DashStyle d0 = (DashStyle)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("OutsideFrameSelectedDashStyle", d, GraphicsPropertyType.Style));
                    }
                }


                // The cap styles and cap sizes are tagged State, unlike the other frame settings,
                // so AssignStyle leaves them untouched and only a dirty Assign writes them back.
                pi = type.GetProperty("OutsideFrameStartCap");
                if (pi != null)
                {
                    LineCapStyle d = (LineCapStyle)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("OutsideFrameStartCap");
                    if (field != null)
                    {
                        LineCapStyle d0 = (LineCapStyle)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("OutsideFrameStartCap", d, GraphicsPropertyType.State));
                    }
                }

                pi = type.GetProperty("OutsideFrameEndCap");
                if (pi != null)
                {
                    LineCapStyle d = (LineCapStyle)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("OutsideFrameEndCap");
                    if (field != null)
                    {
                        LineCapStyle d0 = (LineCapStyle)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("OutsideFrameEndCap", d, GraphicsPropertyType.State));
                    }
                }

                pi = type.GetProperty("OutsideFrameStartCapSize");
                if (pi != null)
                {
                    int d = (int)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("OutsideFrameStartCapSize");
                    if (field != null)
                    {
                        int d0 = (int)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("OutsideFrameStartCapSize", d, GraphicsPropertyType.State));
                    }
                }

                pi = type.GetProperty("OutsideFrameEndCapSize");
                if (pi != null)
                {
                    int d = (int)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("OutsideFrameEndCapSize");
                    if (field != null)
                    {
                        int d0 = (int)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("OutsideFrameEndCapSize", d, GraphicsPropertyType.State));
                    }
                }


                pi = type.GetProperty("MessageAlignment");
                if (pi != null)
                {
                    StringAlignment d = (StringAlignment)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("MessageAlignment");
                    if (field != null)
                    {
                        StringAlignment d0 = (StringAlignment)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("MessageAlignment", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("MessageLineAlignment");
                if (pi != null)
                {
                    StringAlignment d = (StringAlignment)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("MessageLineAlignment");
                    if (field != null)
                    {
                        StringAlignment d0 = (StringAlignment)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("MessageLineAlignment", d, GraphicsPropertyType.Style));
                    }
                }

                // Point compares X and Y by value; the offset is State, so AssignStyle does not
                // copy it.
                pi = type.GetProperty("MessageOffsetPoint");
                if (pi != null)
                {
                    Point d = (Point)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("MessageOffsetPoint");
                    if (field != null)
                    {
                        Point d0 = (Point)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("MessageOffsetPoint", d, GraphicsPropertyType.State));
                    }
                }

                // StringFormatFlags is a flags enum, so any difference in the combined bits counts
                // as a different value.
                pi = type.GetProperty("MessageFormatFlags");
                if (pi != null)
                {
                    StringFormatFlags d = (StringFormatFlags)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("MessageFormatFlags");
                    if (field != null)
                    {
                        StringFormatFlags d0 = (StringFormatFlags)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("MessageFormatFlags", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("MessageTrimming");
                if (pi != null)
                {
                    StringTrimming d = (StringTrimming)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("MessageTrimming");
                    if (field != null)
                    {
                        StringTrimming d0 = (StringTrimming)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("MessageTrimming", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("MessageOverArea");
                if (pi != null)
                {
                    bool d = (bool)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("MessageOverArea");
                    if (field != null)
                    {
                        bool d0 = (bool)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("MessageOverArea", d, GraphicsPropertyType.Style));
                    }
                }


                // Marked is State while MarkType, MarkColor and MarkRange are Style, so
                // AssignStyle copies the three mark settings but not the Marked flag itself.
                pi = type.GetProperty("Marked");
                if (pi != null)
                {
                    bool d = (bool)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("Marked");
                    if (field != null)
                    {
                        bool d0 = (bool)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("Marked", d, GraphicsPropertyType.State));
                    }
                }

                pi = type.GetProperty("MarkType");
                if (pi != null)
                {
                    MarkType d = (MarkType)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("MarkType");
                    if (field != null)
                    {
                        MarkType d0 = (MarkType)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("MarkType", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("MarkColor");
                if (pi != null)
                {
                    Color d = (Color)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("MarkColor");
                    if (field != null)
                    {
                        Color d0 = (Color)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("MarkColor", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("MarkRange");
                if (pi != null)
                {
                    int d = (int)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("MarkRange");
                    if (field != null)
                    {
                        int d0 = (int)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("MarkRange", d, GraphicsPropertyType.Style));
                    }
                }

                pi = type.GetProperty("CornerRadius");
                if (pi != null)
                {
                    int d = (int)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("CornerRadius");
                    if (field != null)
                    {
                        int d0 = (int)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("CornerRadius", d, GraphicsPropertyType.Style));
                    }
                }

                // This field and every one after it are State, so only Assign with dirty fields
                // changes them on figures.
                pi = type.GetProperty("FillArea");
                if (pi != null)
                {
                    bool d = (bool)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("FillArea");
                    if (field != null)
                    {
                        bool d0 = (bool)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("FillArea", d, GraphicsPropertyType.State));
                    }
                }

                pi = type.GetProperty("DoDrawChildGraphicsFigure");
                if (pi != null)
                {
                    bool d = (bool)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("DoDrawChildGraphicsFigure");
                    if (field != null)
                    {
                        bool d0 = (bool)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("DoDrawChildGraphicsFigure", d, GraphicsPropertyType.State));
                    }
                }

                // DrawDepth is an int stored without checks; figures at different depths make the
                // field Mixed.
                pi = type.GetProperty("DrawDepth");
                if (pi != null)
                {
                    int d = (int)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("DrawDepth");
                    if (field != null)
                    {
                        int d0 = (int)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("DrawDepth", d, GraphicsPropertyType.State));
                    }
                }

                pi = type.GetProperty("Enabled");
                if (pi != null)
                {
                    bool d = (bool)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("Enabled");
                    if (field != null)
                    {
                        bool d0 = (bool)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("Enabled", d, GraphicsPropertyType.State));
                    }
                }

                pi = type.GetProperty("Visible");
                if (pi != null)
                {
                    bool d = (bool)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("Visible");
                    if (field != null)
                    {
                        bool d0 = (bool)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("Visible", d, GraphicsPropertyType.State));
                    }
                }

                pi = type.GetProperty("MovingStyle");
                if (pi != null)
                {
                    MovingStyle d = (MovingStyle)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("MovingStyle");
                    if (field != null)
                    {
                        MovingStyle d0 = (MovingStyle)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("MovingStyle", d, GraphicsPropertyType.State));
                    }
                }

                // Rectangle compares location and size by value, so any differing bound marks the
                // field Mixed.
                pi = type.GetProperty("BoundsCanMove");
                if (pi != null)
                {
                    Rectangle d = (Rectangle)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("BoundsCanMove");
                    if (field != null)
                    {
                        Rectangle d0 = (Rectangle)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("BoundsCanMove", d, GraphicsPropertyType.State));
                    }
                }

                pi = type.GetProperty("CanDragFourSide");
                if (pi != null)
                {
                    bool d = (bool)pi.GetValue(figure, null);
                    GraphicsPropertyField field = Find("CanDragFourSide");
                    if (field != null)
                    {
                        bool d0 = (bool)field.Value;
                        if (!d0.Equals(d))
                        {
                            field.Mixed = true;
                        }
                    }
                    else
                    {
                        Add(new GraphicsPropertyField("CanDragFourSide", d, GraphicsPropertyType.State));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first field whose key matches exactly (ordinal, case-sensitive), or null
        /// when none does. Passing a lambda makes the call resolve to List.Find(Predicate) rather
        /// than back to this overload.
        /// </summary>
        public GraphicsPropertyField Find(string key)
        {
            return this.Find(target => { return target.Key.Equals(key); });
        }

        /// <summary>
        /// Writes each non-null dirty field into the same-named property of every figure, then
        /// calls Refresh on each figure. Fields are matched by name only, so a figure without the
        /// property is skipped, and Mixed plays no part: a dirty Mixed field writes one value to
        /// all figures.
        /// </summary>
        public void Assign(GraphicsBaseList list)
        {
            Type type;
            PropertyInfo pi;

            foreach (IGraphicsBase figure in list)
            {
                foreach (GraphicsPropertyField field in this)
                {
                    // A field set to null stays dirty but is never written.
                    if (field.Value != null && field.IsDirty)
                    {
                        type = figure.GetType();
                        pi = type.GetProperty(field.Key);
                        if (pi != null)
                        {
                            object d = field.Value;
                            // ICloneable values such as Font are cloned for each figure, so each
                            // figure receives its own copy.
                            if (field.Value is ICloneable)
                            {
                                d = (field.Value as ICloneable).Clone();
                            }
                            // PropertyInfo.SetValue throws if the property has no setter or cannot
                            // take the value's type.
                            pi.SetValue(figure, d, null);
                        }
                    }
                }

                // Refresh runs once per figure after all its fields are set, whether or not any
                // field applied to it.
                figure.Refresh();
            }
            // Flags are cleared only after every figure is updated; clearing them inside the loop
            // would leave the figures after the first without the changes.
            ClearIsDirtyProperty();
        }

        /// <summary>
        /// Copies every non-null Style field to every figure whatever its IsDirty state, refreshing
        /// each figure. State fields are never copied, and dirty flags are left as they were, so a
        /// later Assign still writes pending edits.
        /// </summary>
        public void AssignStyle(GraphicsBaseList list)
        {
            Type type;
            PropertyInfo pi;

            foreach (IGraphicsBase figure in list)
            {
                foreach (GraphicsPropertyField field in this)
                {
                    if (field.Value != null && field.PropertyType == GraphicsPropertyType.Style)
                    {
                        type = figure.GetType();
                        pi = type.GetProperty(field.Key);
                        if (pi != null)
                        {
                            object d = field.Value;
                            if (field.Value is ICloneable)
                            {
                                d = (field.Value as ICloneable).Clone();
                            }
                            pi.SetValue(figure, d, null);
                        }
                    }
                }

                figure.Refresh();
            }
        }

        /// <summary>
        /// True when at least one field is dirty; false for an empty list.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return this.Exists(target => target.IsDirty);

            }
        }

        public void ClearIsDirtyProperty()
        {
            this.ForEach(target => target.IsDirty = false);
        }

        /// <summary>
        /// Marks every field dirty so that the next Assign writes all non-null fields, not just the
        /// edited ones.
        /// </summary>
        public void SetIsDirtyProperty()
        {
            this.ForEach(target => target.IsDirty = true);
        }
    }
}
