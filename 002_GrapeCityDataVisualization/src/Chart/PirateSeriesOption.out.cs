/*
 * Places the text label of a reference line and picks the style policy for that text. Both layout
 * classes follow the same steps. They read the label option captured in the constructor and
 * measure the label view to get its size. They then move a rectangle of that size next to the
 * line's two end points from _xs() and _ys(), according to the label position, and hand it to the
 * label view's _layout. _LineReferenceLineLabelLayout works with an axis-aligned line, choosing
 * its shape from the overlay axis and whether the plot swaps axes.
 * _RadialLineReferenceLineLabelLayout works relative to the group's centre point, using the
 * farther end point and its quadrant to pick an alignment. The builder collection returns the
 * first style policy a plugin builder produces, or a default.
 */
using dt = dq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart {
using Math = GrapeCity.DataVisualization.TypeScript.Math;

public class _LineReferenceLineLabelLayout : IReferenceLineLabelLayout {
    private readonly GrapeCity.DataVisualization.Options.IOverlayLabelOption _labelOption;
    private readonly IReferenceLineCartesianOverlayItemView _referenceLine;
    /// <summary>
    /// The label option is read once here; the axis, the swap flag, the stroke width and the line's
    /// coordinates are read again on every layout.
    /// </summary>
    public _LineReferenceLineLabelLayout(IReferenceLineCartesianOverlayItemView referenceLine) {
        this._labelOption = referenceLine._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().label;
        this._referenceLine = referenceLine;
    }

    /// <summary>
    /// Does nothing unless both coordinate lists have at least two entries, and then uses only
    /// indices 0 and 1.
    /// </summary>
    public void layout(IRender render, IRenderContext context) {
        double maxX = 0, maxY = 0;

        var referenceLine = this._referenceLine;
        var labelOption = this._labelOption;
        var axis = referenceLine._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().axis;
        var isSwapedAxes = referenceLine._getCartesianGroupView()._getCartesianPlotView()._isSwapedAxes();

        var labelView = referenceLine._labelView();
        var labelSize = labelView._measure(render, null)._size;
        var labelRect = DrawingFactory.buildRectangle(0, 0, labelSize.width, labelSize.height);

        var isHorizontal = axis == GrapeCity.DataVisualization.Options.AxisType.X;
        var position = labelOption.position;
        var strokeWidth = (double)referenceLine.getStrokeWidth().Value;

        var xs = referenceLine._xs();
        var ys = referenceLine._ys();

        if (xs != null && ys != null && xs.Count >= 2 && ys.Count >= 2) {
            // True when the overlay axis is X and axes are not swapped, or when the axis is not X
            // and they are swapped. This branch treats the line as running along x: it spans
            // xs[0]..xs[1] at height ys[1].
            if (isHorizontal == !isSwapedAxes) {
                var minX = Math.min(xs[0], xs[1]);
                maxX = Math.max(xs[0], xs[1]);
                switch (position) {
                    // Top positions end the label half a stroke before the line. With ys[1] = 100,
                    // stroke width 2 and label height 20, top = 100 - 1 - 20 = 79, so the label
                    // ends at 99, where the stroke begins. Left, Center and Right align the
                    // label's left edge, centre or right edge with minX, the midpoint or maxX.
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopLeft:
                        labelRect.left = minX;
                        labelRect.top = ys[1] - strokeWidth / 2 - labelRect.height;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopCenter:
                        labelRect.left = ((minX + maxX) / 2) - labelRect.width / 2;
                        labelRect.top = ys[1] - strokeWidth / 2 - labelRect.height;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopRight:
                        labelRect.left = maxX - labelRect.width;
                        labelRect.top = ys[1] - strokeWidth / 2 - labelRect.height;
                        break;
                    // Bottom positions start the label half a stroke past the line: top = 101 in
                    // the same example.
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.BottomLeft:
                        labelRect.left = minX;
                        labelRect.top = ys[1] + strokeWidth / 2;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.BottomCenter:
                        labelRect.left = ((minX + maxX) / 2) - labelRect.width / 2;
                        labelRect.top = ys[1] + strokeWidth / 2;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.BottomRight:
                        labelRect.left = maxX - labelRect.width;
                        labelRect.top = ys[1] + strokeWidth / 2;
                        break;
                    // Middle positions centre the label vertically on the line, so it overlaps the
                    // stroke.
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.MiddleLeft:
                        labelRect.left = minX;
                        labelRect.top = ys[1] - labelRect.height / 2;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.MiddleRight:
                        labelRect.left = maxX - labelRect.width;
                        labelRect.top = ys[1] - labelRect.height / 2;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.MiddleCenter:
                        labelRect.left = ((minX + maxX) / 2) - labelRect.width / 2;
                        labelRect.top = ys[1] - labelRect.height / 2;
                        break;
                }
            } else {
                // Here the line is treated as running along y at xs[0], spanning ys[0]..ys[1].
                // Left puts the label's right edge half a stroke before xs[0], Right puts its left
                // edge half a stroke after, and Center straddles xs[0]. Top aligns the label's top
                // with minY, Bottom its bottom with maxY, and Middle centres it between them.
                var minY = Math.min(ys[0], ys[1]);
                maxY = Math.max(ys[0], ys[1]);
                switch (position) {
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopLeft:
                        labelRect.left = xs[0] - labelRect.width - strokeWidth / 2;
                        labelRect.top = minY;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopCenter:
                        labelRect.left = xs[0] - labelRect.width / 2;
                        labelRect.top = minY;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopRight:
                        labelRect.left = xs[0] + strokeWidth / 2;
                        labelRect.top = minY;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.BottomLeft:
                        labelRect.left = xs[0] - labelRect.width - strokeWidth / 2;
                        labelRect.top = maxY - labelRect.height;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.BottomCenter:
                        labelRect.left = xs[0] - labelRect.width / 2;
                        labelRect.top = maxY - labelRect.height;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.BottomRight:
                        labelRect.left = xs[0] + strokeWidth / 2;
                        labelRect.top = maxY - labelRect.height;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.MiddleLeft:
                        labelRect.left = xs[0] - labelRect.width - strokeWidth / 2;
                        labelRect.top = (minY + maxY) / 2 - labelRect.height / 2;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.MiddleRight:
                        labelRect.left = xs[0] + strokeWidth / 2;
                        labelRect.top = (minY + maxY) / 2 - labelRect.height / 2;
                        break;
                    case GrapeCity.DataVisualization.Options.OverlayLabelPosition.MiddleCenter:
                        labelRect.left = xs[0] - labelRect.width / 2;
                        labelRect.top = (minY + maxY) / 2 - labelRect.height / 2;
                        break;
                }
            }
            // A position value the switch does not handle leaves the rectangle at (0, 0) with the
            // measured size.
            labelView._layout(render, labelRect, context);
        }
    }
}
}

namespace GrapeCity.DataVisualization.Chart {
using Math = GrapeCity.DataVisualization.TypeScript.Math;

public class _RadialLineReferenceLineLabelLayout : IReferenceLineLabelLayout {
    private readonly GrapeCity.DataVisualization.Options.IOverlayLabelOption _labelOption;
    private readonly IReferenceLineCartesianOverlayItemView _referenceLine;
    public _RadialLineReferenceLineLabelLayout(IReferenceLineCartesianOverlayItemView referenceLine) {
        this._labelOption = referenceLine._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().label;
        this._referenceLine = referenceLine;
    }

    /// <summary>
    /// The label is anchored at the inner end point, the outer end point or their midpoint, with an
    /// alignment string that _setLabelPosition turns into an offset.
    /// </summary>
    public void layout(IRender render, IRenderContext context) {
        double ratioX, ratioY, radius;
        string alignment;

        var referenceLine = this._referenceLine;
        var groupView = referenceLine._getCartesianGroupView();
        var labelView = referenceLine._labelView();
        var labelSize = labelView._measure(render, null)._size;
        var labelRect = DrawingFactory.buildRectangle(0, 0, labelSize.width, labelSize.height);
        var position = this._labelOption.position;

        var xs = referenceLine._xs();
        var ys = referenceLine._ys();

        if (xs != null && ys != null && xs.Count >= 2 && ys.Count >= 2) {
            var horizontalAxis = groupView._horizontalAxisView();
            var centerX = groupView._cx();
            var centerY = groupView._cy();

            // radius is the horizontal axis scale's value at its maximum; the outer point's
            // offsets are divided by it below.
            var maximumValue = horizontalAxis._scaleModel._value(horizontalAxis._scaleModel._maximum);
            radius = (double)maximumValue.Value;

            IPoint innerPoint = DrawingFactory.buildPoint(0, 0);
            IPoint outerPoint = DrawingFactory.buildPoint(0, 0);
                    // Compares squared distances from the centre; the farther end point becomes
                    // outerPoint. On a tie, xs[1], ys[1] is taken as outer.
                    if (Math.pow(Math.abs(ys[0] - centerY), 2) + Math.pow(Math.abs(xs[0] - centerX), 2) > Math.pow(Math.abs(ys[1] - centerY), 2) + Math.pow(Math.abs(xs[1] - centerX), 2)) {
                        outerPoint.x = xs[0];
                        outerPoint.y = ys[0];
                        innerPoint.x = xs[1];
                        innerPoint.y = ys[1];
                    } else {
                        outerPoint.x = xs[1];
                        outerPoint.y = ys[1];
                        innerPoint.x = xs[0];
                        innerPoint.y = ys[0];
                    }

            // These are the outer point's offsets from the centre as fractions of radius. Example:
            // offset (30, -40) with radius 50 gives ratioX 0.6 and ratioY 0.8.
            ratioX = Math.abs((outerPoint.x - centerX) / radius);
            ratioY = Math.abs((outerPoint.y - centerY) / radius);
            alignment = "";

            // Middle positions are treated as TopCenter for the rest of the method.
            if (position == GrapeCity.DataVisualization.Options.OverlayLabelPosition.MiddleLeft
                || position == GrapeCity.DataVisualization.Options.OverlayLabelPosition.MiddleRight
                || position == GrapeCity.DataVisualization.Options.OverlayLabelPosition.MiddleCenter) {
                position = GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopCenter;
            }

            // An outer point with a zero x or y offset from the centre gets quadrant 0. That
            // matches no case and leaves alignment empty unless the size check below replaces it.
            var quadrant = this._quadrant(centerX, centerY, outerPoint);
            switch (quadrant) {
                case 1:
                case 3:
                    if (this._isTopPosition(position)) {
                        alignment = "middle";
                    } else {
                       alignment = "start";
                    }
                    break;
                case 2:
                case 4:
                    if (this._isTopPosition(position)) {
                        alignment = "middle";
                    } else {
                        alignment = "end";
                    }
                    break;
            }

            // For a positive radius, radius * ratioX and radius * ratioY are just the outer
            // point's |dx| and |dy|. When |dx| is under 3/4 of the label width or |dy| under its
            // height, the quadrant choice is replaced. TopRight or BottomCenter get "middle" if
            // |dx| is below the full label width; otherwise Top positions get "middle" and the
            // rest "start". Example: a 40 × 12 label with |dx| 25 triggers the check (25 < 30),
            // and TopRight then gets "middle" (25 < 40).
            if (radius * ratioX < labelSize.width * (3.0 / 4) || radius * ratioY < labelSize.height) {
                if ((position == GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopRight || position == GrapeCity.DataVisualization.Options.OverlayLabelPosition.BottomCenter)
                    && radius * ratioX < labelSize.width) {
                    alignment = "middle";
                }
                else {
                    if (this._isTopPosition(position)) {
                        alignment = "middle";
                    } else {
                        alignment = "start";
                    }
                }
            }

            // Center positions anchor at the midpoint of the two ends, Left at the inner end and
            // Right at the outer end, whether Top or Bottom.
            switch (position) {
                case GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopCenter:
                case GrapeCity.DataVisualization.Options.OverlayLabelPosition.BottomCenter:
                    this._setLabelPosition((innerPoint.x + outerPoint.x) / 2, (innerPoint.y + outerPoint.y) / 2, alignment, labelRect, ratioX, ratioY);
                    break;
                case GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopLeft:
                case GrapeCity.DataVisualization.Options.OverlayLabelPosition.BottomLeft:
                    this._setLabelPosition(innerPoint.x, innerPoint.y, alignment, labelRect, ratioX, ratioY);
                    break;
                case GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopRight:
                case GrapeCity.DataVisualization.Options.OverlayLabelPosition.BottomRight:
                    this._setLabelPosition(outerPoint.x, outerPoint.y, alignment, labelRect, ratioX, ratioY);
                    break;
            }

            labelView._layout(render, labelRect, context);
        }
    }

    /// <summary>
    /// Only the three Top values count; layout has already mapped Middle values to TopCenter.
    /// </summary>
    private bool _isTopPosition(GrapeCity.DataVisualization.Options.OverlayLabelPosition position) {
        return position == GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopLeft
            || position == GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopCenter
            || position == GrapeCity.DataVisualization.Options.OverlayLabelPosition.TopRight;
    }

    /// <summary>
    /// Classifies the point by the signs of its offsets from the centre, calling a negative y
    /// offset top. Any zero offset falls through every test and returns 0.
    /// </summary>
    private int _quadrant(double centerX, double centerY, IPoint point) {
        if (point.y - centerY < 0 && point.x - centerX > 0) {
            return 1; //Top right
        }

        if (point.y - centerY < 0) {
            if (point.x - centerX < 0) {
                return 2; //Top left
            }
        }

        if (point.y - centerY > 0 && point.x - centerX < 0) {
            return 3; // Bottom left
        }

        if (point.y - centerY > 0 && point.x - centerX > 0) {
            return 4; //Bottom right
        }

        return 0;
    }

    /// <summary>
    /// Sets rect's left and top from the anchor (x, y); the local strokeWidth holds half the stroke
    /// width. Offsets that clear the stroke use ratioY along x and ratioX along y. So for an outer
    /// point straight right of the centre (ratioX 1, ratioY 0), the "start" branch moves the label
    /// half a stroke along y and not along x.
    /// </summary>
    private void _setLabelPosition(double x, double y, string alignment, IRectangle rect, double ratioX, double ratioY) {
        var strokeWidth = (double)this._referenceLine.getStrokeWidth().Value / 2;
        // Branches whose strings come from dt.j place the label as follows: here, before the
        // anchor on both axes; further down, after on x and before on y, before on x and after on
        // y, centred on x and half a stroke after on y, and centred on both. An alignment matching
        // no branch leaves rect unchanged.
        if (alignment == dt.j("", 60042)) {
            rect.left = x - rect.width - ratioY * strokeWidth;
            rect.top = y - rect.height - ratioX * strokeWidth;
        } else if (alignment == "start") {
            rect.left = x + ratioY * strokeWidth;
            rect.top = y + ratioX * strokeWidth;
        } else if (alignment == dt.j("", 62056)) {
            rect.left = x + ratioY * strokeWidth;
            rect.top = y - rect.height - ratioX * strokeWidth;
        } else if (alignment == dt.j("", 63445)) {
            rect.left = x - rect.width - ratioY * strokeWidth;
            rect.top = y + ratioX * strokeWidth;
        } else if (alignment == "middle") {
            rect.left = x - rect.width / 2;
            rect.top = y - rect.height - strokeWidth;
        } else if (alignment == dt.j("", 62381)) {
            rect.left = x - rect.width / 2;
            rect.top = y + strokeWidth;
        } else if (alignment == dt.j("", 59552)) {
            rect.left = x - rect.width / 2;
            rect.top = y - rect.height / 2;
        }
    }
}
}

namespace GrapeCity.DataVisualization.Chart {
public class _BuildInReferenceLineLabelTextStylePolicyBuilderCollection : _BuildInObjectCollection<IReferenceLineLabelTextStylePolicyBuilder> {
    private static _BuildInReferenceLineLabelTextStylePolicyBuilderCollection _defaultCollection;
    public const string _pluginType = "ReferenceLineLabelTextStylePolicyBuilder";

    /// <summary>
    /// Synchronized makes concurrent first calls wait on a lock, so only one shared collection is
    /// created; it starts with an empty list of built-in builders.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static _BuildInReferenceLineLabelTextStylePolicyBuilderCollection _defaultBuildInReferenceLineLabelTextStylePolicyBuilders() {
        if (_BuildInReferenceLineLabelTextStylePolicyBuilderCollection._defaultCollection == null) {
            _BuildInReferenceLineLabelTextStylePolicyBuilderCollection._defaultCollection = new _BuildInReferenceLineLabelTextStylePolicyBuilderCollection(new List<IReferenceLineLabelTextStylePolicyBuilder>(), "DefaultReferenceLineLabelTextStylePolicyBuilder");
        }

        return _BuildInReferenceLineLabelTextStylePolicyBuilderCollection._defaultCollection;
    }
    public _BuildInReferenceLineLabelTextStylePolicyBuilderCollection(List<IReferenceLineLabelTextStylePolicyBuilder> objects, string type) : base(objects, type) {
    }

    /// <summary>
    /// Plugins that do not implement the builder interface convert to null.
    /// </summary>
    protected override IReferenceLineLabelTextStylePolicyBuilder _convert(IPlugin plugin) {
        if (plugin is IReferenceLineLabelTextStylePolicyBuilder) {
            return plugin as IReferenceLineLabelTextStylePolicyBuilder;
        }
        return null;
    }

    /// <summary>
    /// Walks the builders from _objects for these plugin options in order and returns the first
    /// non-null policy. With no builders, or when each returns null, it returns the shared default
    /// policy.
    /// </summary>
    public IReferenceLineLabelTextStylePolicy _referenceLineLabelTextStylePolicy(List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection) {
        foreach (var item in this._objects(pluginOptions, pluginCollection)) {
            var policy = item.item._buildReferenceLineLabelTextStylePolicy();
            if (policy != null) {
                return policy;
            }
        }

        return DefaultReferenceLineLabelTextStylePolicy._defaultReferenceLineLabelTextStylePolicy;
    }
}
}
