using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Zoom behaviour; null flags leave mouse wheel and double-click zoom unset.
    /// </summary>
    public interface IZoomConfigOption : IOption
    {
        /// zoom mode.
        string zoomMode { get; set; }

        /// Whether to allow zoom by mouse wheel.
        System.Nullable<bool> enableMouseWheel { get; set; }

        /// Whether to allow zoom by mouse double click.
        System.Nullable<bool> enableMouseDoubleClick { get; set; }

        IZoomButtonOption zoomButtons { get; set; }

    }
    /// <summary>
    /// Legend placement; None hides the legend and Floating does not dock it to an edge.
    /// </summary>
    public enum LegendPosition {
        /// <summary>
        /// Left.
        /// </summary>
        Left = 0,
        /// <summary>
        /// Top.
        /// </summary>
        Top = 1,
        /// <summary>
        /// Right.
        /// </summary>
        Right = 2,
        /// <summary>
        /// Bottom.
        /// </summary>
        Bottom = 3,
        /// <summary>
        /// None.
        /// </summary>
        None = 4,
        /// <summary>
        /// Floating.
        /// </summary>
        Floating = 5,
    }

    /// The Legend Type.
    public enum LegendType {
        /// <summary>
        /// color.
        /// </summary>
        Color = 0,
        /// <summary>
        /// size.
        /// </summary>
        Size = 1,
        /// <summary>
        /// symbol type.
        /// </summary>
        Shape = 2,
        /// <summary>
        /// overlay.
        /// </summary>
        Overlay = 3,
        /// <summary>
        /// backgound color.
        /// </summary>
        BackgroundColor = 4,
        /// <summary>
        /// lightness.
        /// </summary>
        Lightness = 5,
    }

    /// Line aspect type.
    public enum LineAspect {
        /// <summary>
        /// Straight lines.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Curve interpolation method used in the MS Excel, same as the Bezier curve.
        /// </summary>
        Spline = 1,
        /// <summary>
        /// From left to right of the 90 degree angle.
        /// </summary>
        StepLeft = 2,
        /// <summary>
        /// From the bottom to the top of the 90 degree angle.
        /// </summary>
        StepRight = 3,
        /// <summary>
        /// The middle position of the left step between the 90 degree angle.
        /// </summary>
        StepCenter = 4,
        /// <summary>
        /// Bezier curve.
        /// </summary>
        BezierCurve = 5,
    }

    /// Specify where the stroke lines end.
    public enum LineCap {
        /// <summary>
        /// Strokes end at each point with a square shape.
        /// </summary>
        Butt = 0,
        /// <summary>
        /// Strokes end at each point with a round shape.
        /// </summary>
        Round = 1,
        /// <summary>
        /// Strokes end at each point with a square shape that has been projected beyond the end
    /// point - a rectangle with length `width * 2` and width `width / 2`, centered on the end point.
        /// </summary>
        Square = 2,
    }

    /// Specifies the process for joins where two segments meet.
    public enum LineJoin {
        /// <summary>
        /// Joins are mitered, meaning that the lines meet to form an angle instead of
        /// cutting each other up.
        /// </summary>
        Miter = 0,
        /// <summary>
        /// Joins are beveled, meaning that the lines will converge just before the end, the 
        /// triangle created by the end of the line is then filled.
        /// </summary>
        Bevel = 1,
        /// <summary>
        /// Joins are rounded at a circular radius of half the stroke width of the line where
        /// it joins.
        /// </summary>
        Round = 2,
    }

    /// specifies the line anchor position relative to horizontal and vertical axes..
    public enum LinePlacement {
        /// <summary>
        /// Default is "Start".
        /// </summary>
        Start = 0,
        /// <summary>
        /// End of a line.
        /// </summary>
        End = 1,
        /// <summary>
        /// Center of the line.
        /// </summary>
        Center = 2,
    }

    /// The line position.
    public enum LinePosition {
        /// <summary>
        /// The line position is determined by the domain of the axis.
        /// </summary>
        Auto = 0,
        /// <summary>
        /// The line position is determined by the radius of the plot view.
        /// </summary>
        Center = 1,
    }

    /// The data order type.
    public enum OrderType {
        /// <summary>
        /// ascending.
        /// </summary>
        Ascending = 0,
        /// <summary>
        /// Descending.
        /// </summary>
        Descending = 1,
        /// <summary>
        /// default.
        /// </summary>
        None = 2,
    }

    /// Overlapping labels.
    public enum OverlappingLabels {
        /// <summary>
        /// Auto adjust the position of the labels to avoid crowding.
        /// </summary>
        Auto = 0,
        /// <summary>
        /// Show all the labels.
        /// </summary>
        Show = 1,
        /// <summary>
        /// Hide all overlapped labels. If there are overlapped labels, none of them
        /// will be visible.
        /// </summary>
        Hide = 2,
        /// <summary>
        /// Hide all the labels in the plot view. If there is any one of the labels overlapped,
        /// all labels in this plot view will be hidden. The label in the other plot view
        /// will not be affected.
        /// </summary>
        HideAll = 3,
        /// <summary>
        /// Only work for bar, manipulates axis labels so that they al fit, using
        /// word-wrap, height, and skipping first/last item.
        /// </summary>
        Smart = 4,
        /// <summary>
        /// Labels on top; the data label views that support it hide overlaps
        /// as for Hide.
        /// </summary>
        OnTop = 5,
    }

    /// The overlay display type.
    public enum OverlayDisplay {
        /// <summary>
        /// in the front of plot view.
        /// </summary>
        Front = 0,
        /// <summary>
        /// at the back of plot view.
        /// </summary>
        Back = 1,
        /// <summary>
        /// in the front of plot view, but overlapped by the mark.
        /// </summary>
        FrontOfPlot = 2,
        /// <summary>
        /// at the back of plot view, but overlapped by the background.
        /// </summary>
        BackOfPlot = 3,
    }

    /// The position type of the overlay label.
    public enum OverlayLabelDisplay {
        /// <summary>
        /// Display in Legend.
        /// </summary>
        Legend = 0,
        /// <summary>
        /// Display in Plot.
        /// </summary>
        Plot = 1,
        /// <summary>
        /// Display in Legend and Plot.
        /// </summary>
        Both = 2,
        /// <summary>
        /// Not display.
        /// </summary>
        None = 3,
    }

    /// the position of the label on the plot view.
    public enum OverlayLabelPosition {
        /// <summary>
        /// The value aligns to the left and is at the top of the plot view.
        /// </summary>
        TopLeft = 0,
        /// <summary>
        /// The value aligns to the center and is at the top of the plot view.
        /// </summary>
        TopCenter = 1,
        /// <summary>
        /// The value aligns to the right and is at the top of the plot view.
        /// </summary>
        TopRight = 2,
        /// <summary>
        /// The value aligns to the left and is at the bottom of the plot view.
        /// </summary>
        BottomLeft = 3,
        /// <summary>
        /// The value aligns to the center and is at the bottom of the plot view.
        /// </summary>
        BottomCenter = 4,
        /// <summary>
        /// The value aligns to the right and is at the bottom of the plot view.
        /// </summary>
        BottomRight = 5,
        /// <summary>
        /// The value aligns to the about left and is at middle of the plot view.
        /// </summary>
        MiddleLeft = 6,
        /// <summary>
        /// The value aligns to the right and is at middle of the plot view.
        /// </summary>
        MiddleRight = 7,
        /// <summary>
        /// The value aligns to the center and is at middle of the plot view.
        /// </summary>
        MiddleCenter = 8,
    }

    /// The default palette preset.
    public enum Palette {
        /// <summary>
        /// Preset colour palettes; the numbers are stored values, so keep existing ones unchanged.
        /// </summary>
        Standard = 0,
        Cocoa = 1,
        Coral = 2,
        Dark = 3,
        HighContrast = 4,
        Light = 5,
        Midnight = 6,
        Modern = 7,
        Organic = 8,
        Slate = 9,
        Zen = 10,
        Cyborg = 11,
        Superhero = 12,
        Flatly = 13,
        Darkly = 14,
        Cerulan = 15,
        /// <summary>
        /// Office Color (Office 2007 - 2013).
        /// </summary>
        Office = 16,
        /// <summary>
        /// Office Color (Office 2010).
        /// </summary>
        Office2010 = 17,
        Grayscale = 18,
        BlueWarm = 19,
        Blue = 20,
        Blue2 = 21,
        BlueGreen = 22,
        Green = 23,
        GreenYellow = 24,
        Yellow = 25,
        YellowOrange = 26,
        Orange = 27,
        OrangeRed = 28,
        RedOrange = 29,
        Red = 30,
        RedViolet = 31,
        Violet = 32,
        Violet2 = 33,
        Median = 34,
        Paper = 35,
        Marquee = 36,
        Slipstream = 37,
        Aspect = 38,
    }

    /// palette item type.
    public enum PaletteItemType {
        /// <summary>
        /// index type.
        /// </summary>
        Index = 0,
        /// <summary>
        /// data type.
        /// </summary>
        Data = 1,
    }

    /// the rule to determine if a point is on the inside of geometry.
    public enum PathFillType {
        /// <summary>
        /// Determine whether the point is inside the geometry by calculating the number
        /// of times the ray intersects geometry.
        /// 
        /// 1. start in point: number of intersections as 1;
        /// 
        /// 2. count 1 for each edge segment that intersects the ray in a clockwise direction;
        /// 
        /// 3. minus 1 for each edge segment that intersects the ray in an anti-clockwise
        /// direction;
        /// 
        /// 4 if the total == 0: point is not contained, otherwise contained.
        /// </summary>
        Nonzero = 0,
        /// <summary>
        /// Determines whether the point is inside the geometry by calculating the number
        /// of times a ray from the point intersects the graph.
        /// 
        /// if it's a odd number, then the point is inside the geometry, if it's an
        /// even number, the point is outside.
        /// </summary>
        Evenodd = 1,
    }

    /// <summary>
    /// Choice of whether percentile interpolation includes the endpoints of the data.
    /// </summary>
    public enum PercentileType {
        /// <summary>
        /// Compute interpolated percentile value, excluding both endpoints of the
        /// input data.
        /// </summary>
        Exclusive = 0,
        /// <summary>
        /// Compute interpolated percentile value, inclusive both endpoints of the input
        /// data.
        /// </summary>
        Inclusive = 1,
    }

    /// The Overlay display location.
    public enum Placement {
        /// <summary>
        /// automatic.
        /// </summary>
        Auto = 0,
        /// <summary>
        /// left.
        /// </summary>
        Left = 1,
        /// <summary>
        /// top.
        /// </summary>
        Top = 2,
        /// <summary>
        /// right.
        /// </summary>
        Right = 3,
        /// <summary>
        /// bottom.
        /// </summary>
        Bottom = 4,
    }

    /// axis tick mark style.
    public enum Position {
        /// <summary>
        /// Left.
        /// </summary>
        Left = 0,
        /// <summary>
        /// Top.
        /// </summary>
        Top = 1,
        /// <summary>
        /// Right.
        /// </summary>
        Right = 2,
        /// <summary>
        /// Bottom.
        /// </summary>
        Bottom = 3,
        /// <summary>
        /// None.
        /// </summary>
        None = 4,
    }

    /// projection type.
    public enum ProjectionType {
        /// <summary>
        /// Map projection choices for geographic plots.
        /// </summary>
        Meractor = 0,
        Albers = 1,
        AlbersUsa = 2,
    }

    /// The different aggregation functions types available for reference lines.
    public enum ReferenceLineAggregate {
        /// <summary>
        /// Sum summary.
        /// </summary>
        Sum = 1,
        /// <summary>
        /// Count summary.
        /// </summary>
        Count = 2,
        /// <summary>
        /// Average summary.
        /// </summary>
        Average = 3,
        /// <summary>
        /// Max summary.
        /// </summary>
        Max = 4,
        /// <summary>
        /// Min summary.
        /// </summary>
        Min = 5,
        /// <summary>
        /// Media.
        /// </summary>
        Median = 6,
        /// <summary>
        /// Percentile.
        /// </summary>
        Percentile = 7,
    }

    /// specifies the render method.
    public enum RenderMethod {
        /// <summary>
        /// SVG.htm, Suitable for most cases.
        /// </summary>
        SVG = 0,
        /// <summary>
        /// Canvas, Larger data sets have higher performance and can be used for large
        /// data set applications, but some optional features are not supported.
        /// </summary>
        Canvas = 1,
    }

    /// Color mode of links.
    public enum SankeyColorMode {
        /// <summary>
        /// How a Sankey link is coloured, from its source, its target or a gradient between them.
        /// </summary>
        None = 0,
        Source = 1,
        Target = 2,
        Gradient = 3,
    }

    /// specifies the selection mode.
    public enum SelectionMode {
        /// <summary>
        /// Which unit a click selects, from a single point up to legend items or nodes.
        /// </summary>
        None = 0,
        Point = 1,
        Points = 2,
        Group = 3,
        Color = 4,
        Shape = 5,
        Size = 6,
        LegendSingle = 7,
        LegendMultiple = 8,
        Category = 9,
        Custom = 10,
        Trellis = 11,
        Node = 12,
    }

    /// <summary>
    /// Basic geometric shapes the engine can draw.
    /// </summary>
    public enum ShapeType {
        Rectangle = 0,
        Donut = 1,
        Line = 2,
        Polygon = 3,
        PolygonalLine = 4,
        Arc = 5,
    }

    /// The na value option.
    public enum ShowNulls {
        /// <summary>
        /// he gap does not draw a mark.
        /// </summary>
        Gaps = 0,
        /// <summary>
        /// the na value is draw as 0.
        /// </summary>
        Zeros = 1,
        /// <summary>
        /// the na value is connected.
        /// </summary>
        Connected = 2,
        /// <summary>
        /// the points of a category series are added in the x axis order.
        /// </summary>
        XAxisOrder = 3,
    }

    /// <summary>
    /// Legend placement variant; 5 is TopRight here, unlike Floating in LegendPosition.
    /// </summary>
    public enum SjsLegendPosition {
        /// <summary>
        /// Left.
        /// </summary>
        Left = 0,
        /// <summary>
        /// Top.
        /// </summary>
        Top = 1,
        /// <summary>
        /// Right.
        /// </summary>
        Right = 2,
        /// <summary>
        /// Bottom.
        /// </summary>
        Bottom = 3,
        /// <summary>
        /// None.
        /// </summary>
        None = 4,
        /// <summary>
        /// Project the title coordinates to the screen and then find the nearest legend
        /// to the right.
        /// </summary>
        TopRight = 5,
    }

    /// <summary>
    /// Reversed is its own value, separate from Ascending and Descending.
    /// </summary>
    public enum SortOrder {
        None = 0,
        Reversed = 1,
        Ascending = 2,
        Descending = 3,
    }

    /// specifies the align of the bars.
    public enum SwapBarHAlign {
        /// <summary>
        /// Adapted, auto left or right or middle.
        /// </summary>
        Auto = 0,
        /// <summary>
        /// Left.
        /// </summary>
        Left = 1,
        /// <summary>
        /// Center.
        /// </summary>
        Center = 2,
        /// <summary>
        /// Right.
        /// </summary>
        Right = 3,
    }

    /// The symbol item type.
    public enum SymbolItemType {
        /// <summary>
        /// index type.
        /// </summary>
        Index = 0,
        /// <summary>
        /// data type.
        /// </summary>
        Data = 1,
    }

    /// The text decoration.
    public enum TextDecoration {
        /// <summary>
        /// No text decoration.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// the text overlined by straight line above the text.
        /// </summary>
        Overline = 1,
        /// <summary>
        /// the text is crossed out using a straight line drawn through the middle
        /// of the text.
        /// </summary>
        LineThrough = 2,
        /// <summary>
        /// the text underlined using a straight line drawn below the text baseline.
        /// </summary>
        Underline = 4,
    }

    /// specifies how the overflow text are handled
    public enum TextOverflow {
        /// <summary>
        /// clip overflow text.
        /// </summary>
        Clip = 0,
        /// <summary>
        /// Ellipsis characters all can show in the width.
        /// </summary>
        Ellipsis = 1,
        /// <summary>
        /// auto wrap to the next line.
        /// </summary>
        Wrap = 2,
    }

    /// The position of the text.
    public enum TextPosition {
        /// <summary>
        /// Specified by the Mark type itself. The different types of Mark have different
        /// default location options.
        /// </summary>
        Auto = 0,
        /// <summary>
        /// Outside the mark.
        /// </summary>
        Outside = 1,
        /// <summary>
        /// In the center of the mark.
        /// </summary>
        Center = 2,
        /// <summary>
        /// Inside the mark.
        /// </summary>
        Inside = 3,
        /// <summary>
        /// Text placement chosen by the engine.
        /// </summary>
        Smart = 4,
    }

    /// axis tick mark style.
    public enum TickMark {
        /// <summary>
        /// No line mark.
        /// </summary>
        None = 0,
        /// <summary>
        /// The line mark located outside of the plotview are. The location of line mark
        /// is determined by the position of axis.
        /// </summary>
        Outside = 1,
        /// <summary>
        /// The line mark is located inside the plotview area.The location is determined
        /// by the position of axis.
        /// </summary>
        Inside = 2,
        /// <summary>
        /// The line mark is located on the middle of the line. The location is determined
        /// by the position of axis.
        /// </summary>
        Cross = 3,
    }

    /// The title position.
    public enum TitlePosition {
        /// <summary>
        /// At the start of the axis.
        /// </summary>
        Start = 0,
        /// <summary>
        /// At the end of the axis.
        /// </summary>
        End = 1,
    }

    /// The method about how to find data points.
    public enum TrackerType {
        /// <summary>
        /// In the range of two reference lines of X-axis, find the data points by comparing
        /// the Y coordinate of the data point with the mouse Y coordinate.
        /// </summary>
        CrossX = 0,
        /// <summary>
        /// In the range of two reference lines of Y-axis, find the data points by comparing
        /// the X coordinate of the data point with the mouse X coordinate.
        /// </summary>
        CrossY = 1,
        /// <summary>
        /// Find the data points in the range of the vertical lines of the mouse X coordinate
        /// and horizontal lines of the mouse Y coordinate, these which can be regarded
        /// as a rectangle area.
        /// </summary>
        Area = 2,
        /// <summary>
        /// A line at the axis value of an axis tracker.
        /// </summary>
        Line = 3,
    }

    /// The Transform type.
    public enum TransformType {
        /// <summary>
        /// Aggregate transform.
        /// </summary>
        Aggregate = 0,
        /// <summary>
        /// Bin transform.
        /// </summary>
        Bin = 1,
        /// <summary>
        /// Calculate transform.
        /// </summary>
        Calculate = 2,
        /// <summary>
        /// Unpivot transform.
        /// </summary>
        Unpivot = 3,
    }

    /// The align of the domain axis line.
    public enum VAlign {
        /// <summary>
        /// Top.
        /// </summary>
        Top = 0,
        /// <summary>
        /// Middle.
        /// </summary>
        Middle = 1,
        /// <summary>
        /// Bottom.
        /// </summary>
        Bottom = 2,
    }

    /// value option type.
    public enum ValueOptionType {
        /// <summary>
        /// Units in which an IValueOption value is read.
        /// </summary>
        Number = 0,
        Date = 1,
        Percentage = 2,
        Pixel = 3,
        Enum = 4,
        Available = 5,
        Auto = 6,
        Scale = 7,
        Star = 8,
    }

    /// type of value scale.
    public enum ValueScaleType {
        /// <summary>
        /// category axes are used for unordered (qualitative) values.
        /// </summary>
        Ordinal = 0,
        /// <summary>
        /// value axis and category axis are linear scales.
        /// </summary>
        Linear = 1,
        /// <summary>
        /// value axis and category axis are log scales.
        /// </summary>
        Logarithmic = 2,
        /// <summary>
        /// a quantitative scale for axes of date and time.
        /// </summary>
        Date = 3,
    }
}
