// Copies kept out of the build, moved unchanged from GrapeCity.DataVisualization.Chart.4.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A position given as two optional coordinates. Either getter can return null, so a point may
    /// lack X, Y or both.
    /// </summary>
    public interface IXyLocation {
        System.Nullable<double> _getX();
        System.Nullable<double> _getY();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Bundles four settable lists. xs and ys hold nullable doubles, so an entry in either can be
    /// empty, while index holds plain doubles and points holds cartesian point views. Nothing in
    /// the interface ties the lengths of the lists to each other.
    /// </summary>
    public interface IXyPoints {
        System.Collections.Generic.List<System.Nullable<double>> xs {
            get;
            set;
        }
        System.Collections.Generic.List<System.Nullable<double>> ys {
            get;
            set;
        }
        System.Collections.Generic.List<ICartesianPointView> points {
            get;
            set;
        }
        System.Collections.Generic.List<double> index {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A parameterless callback that returns a label string. Delegate types are not convertible to
    /// one another, so an instance of this type cannot be assigned to a StringGetter without
    /// wrapping, even though the signature matches.
    /// </summary>
    public delegate string LabelGetter();
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Two layout directions. Horizontal is 0, so default(Orientation) is Horizontal.
    /// </summary>
    public enum Orientation {
        Horizontal = 0,
        Vertical = 1,
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Six path command kinds, numbered 0 to 5 in steps of one. MoveTo is 0 and is therefore the
    /// default value of the type.
    /// </summary>
    public enum PathCommandType {
        MoveTo = 0,
        LineTo = 1,
        CurveTo = 2,
        QuadraticCurveTo = 3,
        Arc = 4,
        Close = 5,
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Generic test callback that takes one value of T and returns true or false.
    /// </summary>
    public delegate bool PredicateCallback<T>(T value);
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Six region kinds, numbered 0 to 5. RectangleRegion is 0 and is therefore the default.
    /// </summary>
    public enum RegionType {
        RectangleRegion = 0,
        PathRegion = 1,
        EllipseRegion = 2,
        PolygonRegion = 3,
        IntersectionRegion = 4,
        UnionRegion = 5,
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Another parameterless string callback. Being a separate delegate type, it cannot be used in
    /// place of LabelGetter without wrapping.
    /// </summary>
    public delegate string StringGetter();
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Zoom is 0 and Stretch is 1, so an uninitialised SymbolLayout reads as Zoom.
    /// </summary>
    public enum SymbolLayout {
        Zoom = 0,
        Stretch = 1,
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Same values as Orientation, but a separate enum type, so converting between the two needs an
    /// explicit cast.
    /// </summary>
    public enum TextWritingMode {
        Horizontal = 0,
        Vertical = 1,
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Three filter states. Empty is 2, so a zero-initialised value reads as FilterIn, not Empty.
    /// </summary>
    public enum _DataScaleFilteredType {
        FilterIn = 0,
        FilterOut = 1,
        Empty = 2,
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Every member is a distinct power of two from 1 to 32, so members combine with bitwise OR and
    /// can be tested with AND. For example, PlotColor | PlotSize is 5, and 5 &amp; PlotShape is 0.
    /// No member is 0, so default(_LegendKind) matches no named kind.
    /// </summary>
    public enum _LegendKind {
        PlotColor = 1,
        PlotShape = 2,
        PlotSize = 4,
        OverlayColor = 8,
        BackgroundColor = 16,
        Lightness = 32,
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Coordinate system definition that adds only a type-name constant. A const is static, so it
    /// is read through the class name, as _MirrorRadialCartesianCoordinateSystemDefinition._type,
    /// and not through an instance.
    /// </summary>
    public class _MirrorRadialCartesianCoordinateSystemDefinition : _BaseCoordinateSystemDefinition {
        public const string _type = "MirrorCartesianRadial";
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Same pattern as the mirror radial definition, with the constant set to MirrorCartesianXy.
    /// </summary>
    public class _MirrorXyCartesianCoordinateSystemDefinition : _BaseCoordinateSystemDefinition {
        public const string _type = "MirrorCartesianXy";
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Polar definition that adds four interfaces to the base definition and declares the type
    /// constant Polar.
    /// </summary>
    public class _PolarCoordinateSystemDefinition : _BaseCoordinateSystemDefinition, IPolarCoordinateSystemDefinition, ICoordinateSystemDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption {
        /// <summary>
        /// The derived _SankeyRadialCoordinateSystemDefinition declares its own _type, which hides
        /// this one, so the value read depends on which class name the access goes through.
        /// </summary>
        public const string _type = "Polar";
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Change callback that receives the _NotifyPropertyChange object that raised it and the name
    /// of the changed property as a string.
    /// </summary>
    public delegate void _PropertyChangedEventHandler(_NotifyPropertyChange sender, string propertyName);
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Inherits everything from the polar definition and adds
    /// ISankeyRadialCoordinateSystemDefinition. Only the _type value differs.
    /// </summary>
    public class _SankeyRadialCoordinateSystemDefinition : _PolarCoordinateSystemDefinition, ISankeyRadialCoordinateSystemDefinition, IPolarCoordinateSystemDefinition, ICoordinateSystemDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption {
        /// <summary>
        /// Hides the base constant. _PolarCoordinateSystemDefinition._type still reads Polar, and
        /// this class's _type reads SankeyRadial.
        /// </summary>
        public const string _type = "SankeyRadial";
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Thirty token kinds, numbered 0 to 29 in steps of one. They cover literals, identifiers,
    /// brackets, and single- and double-character operators such as LessThanEqual and
    /// AmpersandAmpersand.
    /// </summary>
    public enum _TokenKind {
        /// <summary>
        /// Unknow is 0, so an uninitialised token kind reads as Unknow, not EOF.
        /// </summary>
        Unknow = 0,
        EOF = 1,
        True = 2,
        False = 3,
        Null = 4,
        NumberLiteral = 5,
        StringLiteral = 6,
        Identifier = 7,
        At = 8,
        OpenParen = 9,
        CloseParen = 10,
        OpenBracket = 11,
        CloseBracket = 12,
        Dot = 13,
        LessThan = 14,
        GreaterThan = 15,
        LessThanEqual = 16,
        GreaterThanEqual = 17,
        EqualsEqual = 18,
        ExclamationEqual = 19,
        Plus = 20,
        Minus = 21,
        Asterisk = 22,
        Slash = 23,
        Percent = 24,
        Exclamation = 25,
        AmpersandAmpersand = 26,
        BarBar = 27,
        Question = 28,
        Colon = 29,
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Receives a parent value of type N, the current node and its level, and returns an N. T must
    /// implement ITreeNode over itself.
    /// </summary>
    public delegate N _TreeNodeGroupingTraverseCallback<N, T>(N parent, T treeNode, int level) where T : ITreeNode<T>;
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Node test that takes the node and its level and returns a bool. It has the same
    /// ITreeNode&lt;T&gt; constraint as the other tree callbacks.
    /// </summary>
    public delegate bool _TreeNodePredicateCallback<T>(T treeNode, int level) where T : ITreeNode<T>;
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Visitor that takes a node and its level and returns nothing.
    /// </summary>
    public delegate void _TreeNodeTraverseCallback<T>(T treeNode, int level) where T : ITreeNode<T>;
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Cartesian XY definition whose only member is the constant CartesianXy.
    /// </summary>
    public class _XyCartesianCoordinateSystemDefinition : _BaseCoordinateSystemDefinition {
        public const string _type = "CartesianXy";
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Buildin is 0, so default(LegendVisualType) is Buildin.
    /// </summary>
    public enum LegendVisualType {
        Buildin = 0,
        Itemized = 1,
        Linear = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Thirteen aggregate operators, numbered 0 to 12. First is 0, so default(Aggregate) is First;
    /// this is what a non-nullable property such as IErrorBarOption.aggregate holds when it is
    /// zero-initialised.
    /// </summary>
    public enum Aggregate {
        First = 0,
        Sum = 1,
        Count = 2,
        Average = 3,
        Max = 4,
        Min = 5,
        Range = 6,
        StandardDeviation = 7,
        Variance = 8,
        PopulationStandardDeviation = 9,
        PopulationVariance = 10,
        CountOfAll = 11,
        CountDistinct = 12,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Linear and Swing come first, followed by ten curve families, each listed in In, Out, InOut
    /// order, for 32 values from 0 to 31. For example, EaseInCubic is 5, EaseOutCubic is 6 and
    /// EaseInOutCubic is 7.
    /// </summary>
    public enum AnimationEasing {
        Linear = 0,
        Swing = 1,
        EaseInQuad = 2,
        EaseOutQuad = 3,
        EaseInOutQuad = 4,
        EaseInCubic = 5,
        EaseOutCubic = 6,
        EaseInOutCubic = 7,
        EaseInQuart = 8,
        EaseOutQuart = 9,
        EaseInOutQuart = 10,
        EaseInQuint = 11,
        EaseOutQuint = 12,
        EaseInOutQuint = 13,
        EaseInSine = 14,
        EaseOutSine = 15,
        EaseInOutSine = 16,
        EaseInExpo = 17,
        EaseOutExpo = 18,
        EaseInOutExpo = 19,
        EaseInCirc = 20,
        EaseOutCirc = 21,
        EaseInOutCirc = 22,
        EaseInBack = 23,
        EaseOutBack = 24,
        EaseInOutBack = 25,
        EaseInBounce = 26,
        EaseOutBounce = 27,
        EaseInOutBounce = 28,
        EaseInElastic = 29,
        EaseOutElastic = 30,
        EaseInOutElastic = 31,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// All is 0, so default(AnimationMode) is All.
    /// </summary>
    public enum AnimationMode {
        All = 0,
        Point = 1,
        Group = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Horizontal and vertical alignment words share one enum: Center 0, Left 1, Right 2, Middle 3,
    /// Top 4, Bottom 5.
    /// </summary>
    public enum AnnotationAlign {
        Center = 0,
        Left = 1,
        Right = 2,
        Middle = 3,
        Top = 4,
        Bottom = 5,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// DataPoint is 0, so it is the default attachment.
    /// </summary>
    public enum AnnotationAttachment {
        DataPoint = 0,
        PlotCoordinate = 1,
        ClientCoordinate = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    public enum AnnotationPosition {
        Center = 0,
        Inside = 1,
        Outside = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Seven annotation shapes, numbered 0 to 6, with Rectangle as the default.
    /// </summary>
    public enum AnnotationType {
        Rectangle = 0,
        Ellipse = 1,
        Line = 2,
        Image = 3,
        Text = 4,
        Polygon = 5,
        Path = 6,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Three modes: Cartesian 0, Radial 1, Polygonal 2.
    /// </summary>
    public enum AxisMode {
        Cartesian = 0,
        Radial = 1,
        Polygonal = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// None is a real member with value 0. IAxisOption wraps this enum in Nullable, so its position
    /// and labels can each be null as well as None, which are two distinct states.
    /// </summary>
    public enum AxisPosition {
        None = 0,
        Near = 1,
        Far = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// X is 0 and Y is 1.
    /// </summary>
    public enum AxisType {
        X = 0,
        Y = 1,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// None is 0, so default(ClippingMode) is None.
    /// </summary>
    public enum ClippingMode {
        None = 0,
        Fit = 1,
        Clip = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// IColorOption exposes one of these through a read-only type property.
    /// </summary>
    public enum ColorOptionType {
        Linear = 0,
        Radial = 1,
        CssColor = 2,
        Pattern = 3,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Five positions, numbered 0 to 4. IConcatOption holds one of them next to a customArray list
    /// of ints.
    /// </summary>
    public enum ConcatType {
        Start = 0,
        End = 1,
        GroupStart = 2,
        GroupEnd = 3,
        Custom = 4,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Always is 0 and Auto is 1, so a zero-initialised value reads as Always.
    /// </summary>
    public enum ConnectingLineType {
        Always = 0,
        Auto = 1,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// ParallelToY is 0 and is therefore the default angle type.
    /// </summary>
    public enum DataLabelAngleType {
        ParallelToY = 0,
        PerpendicularToY = 1,
        Horizontal = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    public enum DataLabelAxisPlacement {
        Near = 0,
        Center = 1,
        Far = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    public enum DataLabelShapeType {
        Bubble = 0,
        Balloon = 1,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Seven data types, numbered 0 to 6. Unknown is 0, so default(DataType) is Unknown.
    /// </summary>
    public enum DataType {
        Unknown = 0,
        Object = 1,
        String = 2,
        Number = 3,
        Boolean = 4,
        Date = 5,
        Array = 6,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Units run from MilliSecond 0 to Year 7 in order of increasing time span, so comparing the
    /// numeric values orders the units by size.
    /// </summary>
    public enum DateMode {
        MilliSecond = 0,
        Second = 1,
        Minute = 2,
        Hour = 3,
        Day = 4,
        Week = 5,
        Month = 6,
        Year = 7,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Group is 0, so default(DetailLevel) is Group.
    /// </summary>
    public enum DetailLevel {
        Group = 0,
        Total = 1,
        Trellis = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Top-level elements use small values from 0 to 21. Each sub-element value is its parent's
    /// value plus a multiple of 256, so value &amp; 255 gives the parent. For example,
    /// DataPointLabel 263 is DataPoint 7 plus 256, and AxisTitle 521 is Axis 9 plus 512.
    /// </summary>
    public enum ElementType {
        Control = 0,
        Header = 1,
        Footter = 2,
        PlotArea = 3,
        Legend = 4,
        /// <summary>
        /// LegendItem 260, LegendTitle 516, LegendItemSymbol 772 and LegendItemLabel 1028 are
        /// Legend's 4 plus 256, 512, 768 and 1024.
        /// </summary>
        LegendItem = 260,
        LegendTitle = 516,
        LegendItemSymbol = 772,
        LegendItemLabel = 1028,
        PlotsPane = 5,
        Plot = 6,
        DataPoint = 7,
        DataPointLabel = 263,
        Series = 8,
        Axis = 9,
        AxisLabel = 265,
        AxisTitle = 521,
        AxisUnitLabel = 777,
        GridLine = 10,
        /// <summary>
        /// Trellis is 16, and its six parts from 272 to 1552 add 256 to 1536 to it in steps of 256.
        /// </summary>
        Trellis = 16,
        TrellisRowHeader = 272,
        TrellisColumnHeader = 528,
        TrellisRow = 784,
        TrellisColumn = 1040,
        TrellisCell = 1296,
        TrellisCorner = 1552,
        /// <summary>
        /// OverlayItem is 17, and the nine overlay item kinds from 273 to 2321 are 17 plus 256
        /// through 2304 in steps of 256.
        /// </summary>
        OverlayItem = 17,
        TextOverlayItem = 273,
        RectangleOverlayItem = 529,
        EllipseOverlayItem = 785,
        ImageOverlayItem = 1041,
        LineOverlayItem = 1297,
        NeedleOverlayItem = 1553,
        TrendLineOverlayItem = 1809,
        ReferenceLineOverlayItem = 2065,
        ErrorBarOverlayItem = 2321,
        Overlay = 18,
        Node = 19,
        Flow = 20,
        DataScaleBar = 21,
        DataScaleThumbHandler = 277,
        /// <summary>
        /// DataScaleThumbHandler 277 and DataScaleScaleHandler 533 are DataScaleBar's 21 plus 256
        /// and 512.
        /// </summary>
        DataScaleScaleHandler = 533,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Both is 0, so default(ErrorBarDirection) is Both.
    /// </summary>
    public enum ErrorBarDirection {
        Both = 0,
        Plus = 1,
        Minus = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Five error types, numbered 0 to 4, with StandardDeviation as the default.
    /// </summary>
    public enum ErrorBarErrorType {
        StandardDeviation = 0,
        StandardError = 1,
        Percentage = 2,
        Fixed = 3,
        Custom = 4,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Auto is 0, so an uninitialised orientation reads as Auto.
    /// </summary>
    public enum ErrorBarOrientation {
        Auto = 0,
        Horizontal = 1,
        Vertical = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Normal is 0, so default(FontWeight) is Normal.
    /// </summary>
    public enum FontWeight {
        Normal = 0,
        Bold = 1,
        Bolder = 2,
        Lighter = 3,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Default 0, EqualBar 1, Bar 2. IBarOption.funnelType is not nullable, so it always holds one
    /// of these.
    /// </summary>
    public enum FunnelType {
        Default = 0,
        EqualBar = 1,
        Bar = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Outside 0, Inside 1, Auto 2, so a zero-initialised value reads as Outside, not Auto.
    /// </summary>
    public enum BELROVANPosition {
        Outside = 0,
        Inside = 1,
        Auto = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// The nine names match the GeoJSON object type names, numbered 0 to 8 with Point first.
    /// </summary>
    public enum GeoType {
        Point = 0,
        MultiPoint = 1,
        LineString = 2,
        MultiLineString = 3,
        Polygon = 4,
        MultiPolygon = 5,
        GeometryCollection = 6,
        Feature = 7,
        FeatureCollection = 8,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Names match the four CSS radial-gradient extent keywords, with ClosestSide as 0.
    /// </summary>
    public enum GradientExtentKeyword {
        ClosestSide = 0,
        ClosestCorner = 1,
        FarthestSide = 2,
        FarthestCorner = 3,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    public enum GradientFillDirection {
        Default = 0,
        Radius = 1,
        InnerRadius = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Center is 0, followed by Left, Right, Top and Bottom.
    /// </summary>
    public enum GradientPositionKeyword {
        Center = 0,
        Left = 1,
        Right = 2,
        Top = 3,
        Bottom = 4,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Values run from 65536 to 65543, one apart, which keeps them outside the small 0-based ranges
    /// of the other gradient enums here.
    /// </summary>
    public enum GradientSideOrCorner {
        ToLeft = 65536,
        ToRight = 65537,
        ToTop = 65538,
        ToBottom = 65539,
        ToLeftTop = 65540,
        ToRightTop = 65541,
        ToLeftBottom = 65542,
        ToRightBottom = 65543,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Names match the two SVG gradientUnits values, with ObjectBoundingBox as 0.
    /// </summary>
    public enum GradientUnits {
        ObjectBoundingBox = 0,
        UserSpaceOnUse = 1,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Cluster 0, Stack 1, Mirror 2.
    /// </summary>
    public enum Group {
        Cluster = 0,
        Stack = 1,
        Mirror = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Left is 0. IFooterOption.hAlign uses this enum directly, while IAxisOption.labelAlignment
    /// wraps it in Nullable.
    /// </summary>
    public enum HAlign {
        Left = 0,
        Center = 1,
        Right = 2,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// The only member is Auto, with value 0, so default(HeaderFooterWidthOptionType) is Auto.
    /// </summary>
    public enum HeaderFooterWidthOptionType {
        Auto = 0,
    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// One aggregation step. op is a plain Aggregate, unlike the nullable aggregate of
    /// IContentEncodingOption, so it always holds an operator.
    /// </summary>
    public interface IAggregateOption : IOption {
        Aggregate op {
            get;
            set;
        }
        /// <summary>
        /// The @ prefix only lets field be used as an identifier; the member's name is field.
        /// </summary>
        string @field {
            get;
            set;
        }
        string outputAs {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// duration is nullable while startDelay and endDelay are plain doubles, so only duration can
    /// be left without a value.
    /// </summary>
    public interface IAnimationOption : IOption {
        AnimationMode mode {
            get;
            set;
        }
        System.Nullable<double> duration {
            get;
            set;
        }
        AnimationEasing easing {
            get;
            set;
        }
        double startDelay {
            get;
            set;
        }
        double endDelay {
            get;
            set;
        }
        bool staggering {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Exposes only a read-only axis type, X or Y.
    /// </summary>
    public interface IAxesCommonScaleArgumentsOption : IOption {
        AxisType type {
            get;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// majorGrid, minorGrid and axisPadding are plain value types, and groupGrid is a plain
    /// TickMark while majorTicks and minorTicks are nullable, so those four always hold a value.
    /// </summary>
    public interface IAxisOption : IOption {
        AxisType type {
            get;
            set;
        }
        System.Collections.Generic.List<string> plots {
            get;
            set;
        }
        string title {
            get;
            set;
        }
        System.Nullable<AxisPosition> position {
            get;
            set;
        }
        IPlotConfigTooltipOption tooltip {
            get;
            set;
        }
        System.Collections.Generic.List<ITrackerOption> trackers {
            get;
            set;
        }
        System.Nullable<OverlappingLabels> overlappingLabels {
            get;
            set;
        }
        /// <summary>
        /// labels has the same nullable AxisPosition type as position.
        /// </summary>
        System.Nullable<AxisPosition> labels {
            get;
            set;
        }
        IValueOption min {
            get;
            set;
        }
        IValueOption max {
            get;
            set;
        }
        IFormatOption format {
            get;
            set;
        }
        IValueScaleOption scale {
            get;
            set;
        }
        System.Nullable<bool> percentage {
            get;
            set;
        }
        IStyleOption style {
            get;
            set;
        }
        ITextStyleOption textStyle {
            get;
            set;
        }
        ITextStyleOption hoverStyle {
            get;
            set;
        }
        ILabelStyleOption labelStyle {
            get;
            set;
        }
        ILabelStyleOption titleStyle {
            get;
            set;
        }
        IAxisUnitOption majorUnit {
            get;
            set;
        }
        IAxisUnitOption minorUnit {
            get;
            set;
        }
        System.Nullable<DateMode> dateMode {
            get;
            set;
        }
        System.Nullable<TickMark> majorTicks {
            get;
            set;
        }
        System.Nullable<TickMark> minorTicks {
            get;
            set;
        }
        System.Nullable<double> majorTickSize {
            get;
            set;
        }
        System.Nullable<double> minorTickSize {
            get;
            set;
        }
        IStyleOption majorTickStyle {
            get;
            set;
        }
        IStyleOption minorTickStyle {
            get;
            set;
        }
        bool majorGrid {
            get;
            set;
        }
        bool minorGrid {
            get;
            set;
        }
        IStyleOption majorGridStyle {
            get;
            set;
        }
        IStyleOption minorGridStyle {
            get;
            set;
        }
        IStyleOption lineStyle {
            get;
            set;
        }
        System.Nullable<double> origin {
            get;
            set;
        }
        System.Nullable<bool> reversed {
            get;
            set;
        }
        /// <summary>
        /// A list whose entries can each be null.
        /// </summary>
        System.Collections.Generic.List<System.Nullable<double>> labelAngle {
            get;
            set;
        }
        System.Nullable<bool> axisLine {
            get;
            set;
        }
        System.Nullable<double> logBase {
            get;
            set;
        }
        System.Nullable<HAlign> labelAlignment {
            get;
            set;
        }
        IValueOption width {
            get;
            set;
        }
        IValueOption height {
            get;
            set;
        }
        IValueOption maxWidth {
            get;
            set;
        }
        IValueOption maxHeight {
            get;
            set;
        }
        System.Nullable<double> viewSize {
            get;
            set;
        }
        System.Nullable<bool> scrollbarVisible {
            get;
            set;
        }
        TickMark groupGrid {
            get;
            set;
        }
        IStyleOption groupGridStyle {
            get;
            set;
        }
        System.Nullable<bool> useActualMax {
            get;
            set;
        }
        System.Nullable<bool> useActualMin {
            get;
            set;
        }
        System.Collections.Generic.List<IRuleOption> rules {
            get;
            set;
        }
        IUnitLabelOption unitLabel {
            get;
            set;
        }
        double axisPadding {
            get;
            set;
        }
        System.Collections.Generic.List<string> labelTemplate {
            get;
            set;
        }
        System.Collections.Generic.List<IConfigPluginOption> plugins {
            get;
            set;
        }
        string name {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Both the unit value and its date mode are nullable, so either can be left without a value.
    /// </summary>
    public interface IAxisUnitOption : IOption {
        System.Nullable<double> value {
            get;
            set;
        }
        System.Nullable<DateMode> dateMode {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// key is typed DataValueType, while valueField and cluster are strings.
    /// </summary>
    public interface IBarGroupOption : IOption {
        string valueField {
            get;
            set;
        }
        DataValueType key {
            get;
            set;
        }
        System.Nullable<double> width {
            get;
            set;
        }
        string cluster {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// bottomWidth, topWidth, neckHeight, width and overlap are nullable, but funnelType is not, so
    /// it holds a FunnelType even when it is zero-initialised (FunnelType.Default).
    /// </summary>
    public interface IBarOption : IOption {
        System.Nullable<double> bottomWidth {
            get;
            set;
        }
        System.Nullable<double> topWidth {
            get;
            set;
        }
        System.Nullable<double> neckHeight {
            get;
            set;
        }
        System.Nullable<double> width {
            get;
            set;
        }
        System.Nullable<double> overlap {
            get;
            set;
        }
        IBorderRadiusOption borderRadius {
            get;
            set;
        }
        FunnelType funnelType {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// steps is a list of plain doubles, so no entry can be null.
    /// </summary>
    public interface IBinOption : IOption {
        System.Collections.Generic.List<double> steps {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Because it also implements ITransformOption, an instance can be added directly to the
    /// IDvOption.transform list.
    /// </summary>
    public interface IBinTransformOption : ITransformOption, IOption {
        IBinOption bin {
            get;
            set;
        }
        /// <summary>
        /// @ prefix as elsewhere; the member name is field.
        /// </summary>
        string @field {
            get;
            set;
        }
        string outputAs {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Two sets of corner radii, horizontal and vertical, with four corners each, for eight values
    /// in all.
    /// </summary>
    public interface IBorderRadiusOption : IOption {
        IBorderRadiusValueOption horizontalRadius {
            get;
            set;
        }
        IBorderRadiusValueOption verticalRadius {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Corners are listed clockwise from the top left, the same order CSS border-radius uses.
    /// </summary>
    public interface IBorderRadiusValueOption : IOption {
        IValueOption topLeft {
            get;
            set;
        }
        IValueOption topRight {
            get;
            set;
        }
        IValueOption bottomRight {
            get;
            set;
        }
        IValueOption bottomLeft {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    public interface IColorOption : IOption {
        ColorOptionType type {
            get;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Pairs a nullable to value with a color option.
    /// </summary>
    public interface IColorRangeOption : IOption {
        System.Nullable<double> to {
            get;
            set;
        }
        IColorOption color {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// color is a string and stop is nullable.
    /// </summary>
    public interface IColorStopOption : IOption {
        string color {
            get;
            set;
        }
        System.Nullable<double> stop {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// A ConcatType plus a list of ints.
    /// </summary>
    public interface IConcatOption : IOption {
        ConcatType type {
            get;
            set;
        }
        System.Collections.Generic.List<int> customArray {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Root configuration. bar carries the IBarOption from which a funnel type can be read.
    /// </summary>
    public interface IConfigOption : IOption {
        IHeaderOption header {
            get;
            set;
        }
        IFooterOption footer {
            get;
            set;
        }
        System.Collections.Generic.List<IPaletteItemOption> palette {
            get;
            set;
        }
        System.Collections.Generic.List<ISymbolItemOption> shapes {
            get;
            set;
        }
        System.Collections.Generic.List<IPlotAreaOption> plotAreas {
            get;
            set;
        }
        IPlotAreaLayoutOption plotAreaLayout {
            get;
            set;
        }
        IStyleOption dvStyle {
            get;
            set;
        }
        IGlobalLegendOption legend {
            get;
            set;
        }
        /// <summary>
        /// Plain enum, not nullable.
        /// </summary>
        SelectionMode selectionMode {
            get;
            set;
        }
        ISelectionStyleOption selectedStyle {
            get;
            set;
        }
        ISelectionStyleOption unselectedStyle {
            get;
            set;
        }
        ITextStyleOption selectedTextStyle {
            get;
            set;
        }
        ITextStyleOption unselectedTextStyle {
            get;
            set;
        }
        IStyleOption style {
            get;
            set;
        }
        ITextStyleOption textStyle {
            get;
            set;
        }
        IBarOption bar {
            get;
            set;
        }
        IPaddingOption padding {
            get;
            set;
        }
        System.Collections.Generic.List<IConfigPluginOption> plugins {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// arguments is typed as the base IOption, so any option interface can be passed as plugin
    /// arguments.
    /// </summary>
    public interface IConfigPluginOption : IOption {
        string name {
            get;
            set;
        }
        string type {
            get;
            set;
        }
        IOption arguments {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Adds a nullable aggregate and an alias to the field and label inherited from
    /// IEncodingOption.
    /// </summary>
    public interface IContentEncodingOption : IEncodingOption, IOption {
        System.Nullable<Aggregate> aggregate {
            get;
            set;
        }
        /// <summary>
        /// The @ prefix only lets alias be used as an identifier.
        /// </summary>
        string @alias {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    public interface ICoordinateSystemLayoutOption : IOption {
        IPaddingOption padding {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    public interface ICoordinateSystemOption : IOption {
        System.Collections.Generic.List<string> plots {
            get;
            set;
        }
        string layoutMode {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// overlappingLabels is a plain enum here, but nullable in IAxisOption.
    /// </summary>
    public interface IDataLabelOption : IOption {
        string scope {
            get;
            set;
        }
        string template {
            get;
            set;
        }
        IFormatOption format {
            get;
            set;
        }
        OverlappingLabels overlappingLabels {
            get;
            set;
        }
        IStyleOption style {
            get;
            set;
        }
        ITextStyleOption textStyle {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// values is a list of object, so entries of any type, including null, fit.
    /// </summary>
    public interface IDataOption : IOption {
        string name {
            get;
            set;
        }
        string type {
            get;
            set;
        }
        System.Collections.Generic.List<object> values {
            get;
            set;
        }
        System.Collections.Generic.List<string> dateFormats {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Extends IStyleOption with nested background, symbol and line styles, plus shape, size,
    /// radius and quadrangle settings.
    /// </summary>
    public interface IDataPointStyleOption : IStyleOption, IOption {
        IStyleOption backgroundStyle {
            get;
            set;
        }
        IStyleOption symbolStyle {
            get;
            set;
        }
        string symbolShape {
            get;
            set;
        }
        System.Nullable<double> symbolSize {
            get;
            set;
        }
        IBorderRadiusOption borderRadius {
            get;
            set;
        }
        IQuadrangleStyleOption quadrangleStyle {
            get;
            set;
        }
        IStyleOption lineStyle {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Top-level option with four parts: plot list, config, data list and transform list.
    /// </summary>
    public interface IDvOption : IOption {
        System.Collections.Generic.List<IPlotOption> plots {
            get;
            set;
        }
        IConfigOption config {
            get;
            set;
        }
        System.Collections.Generic.List<IDataOption> data {
            get;
            set;
        }
        System.Collections.Generic.List<ITransformOption> transform {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    public interface IEncodingOption : IOption {
        string @field {
            get;
            set;
        }
        string label {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// field here is a list of strings, unlike the single string field on IEncodingOption.
    /// aggregate is a plain Aggregate.
    /// </summary>
    public interface IErrorBarOption : IOverlayOption, IOption {
        IStyleOption style {
            get;
            set;
        }
        string label {
            get;
            set;
        }
        bool endCap {
            get;
            set;
        }
        ErrorBarErrorType errorType {
            get;
            set;
        }
        ErrorBarDirection direction {
            get;
            set;
        }
        ErrorBarOrientation orientation {
            get;
            set;
        }
        System.Nullable<double> value {
            get;
            set;
        }
        System.Collections.Generic.List<string> @field {
            get;
            set;
        }
        DetailLevel detailLevel {
            get;
            set;
        }
        System.Collections.Generic.List<DataValueType> detailKey {
            get;
            set;
        }
        System.Collections.Generic.List<IErrorValueOption> errorValues {
            get;
            set;
        }
        string errorField {
            get;
            set;
        }
        Aggregate aggregate {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Both amounts are nullable, so each side can be left without a value.
    /// </summary>
    public interface IErrorValueOption : IOption {
        System.Nullable<double> positive {
            get;
            set;
        }
        System.Nullable<double> negative {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// All three intervals are plain doubles, so each always holds a number.
    /// </summary>
    public interface IExcelIntervalHiddenAxisPluginOption : IOption {
        double majorTickInterval {
            get;
            set;
        }
        double minorTickInterval {
            get;
            set;
        }
        double labelInterval {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// excludeNulls is a plain bool while aggregate is nullable.
    /// </summary>
    public interface IFieldsValueEncodingOption : IValueEncodingOption, IOption {
        string @field {
            get;
            set;
        }
        string label {
            get;
            set;
        }
        System.Nullable<Aggregate> aggregate {
            get;
            set;
        }
        bool excludeNulls {
            get;
            set;
        }
        System.Collections.Generic.List<ISortEncodingOption> sort {
            get;
            set;
        }
        IFilterEncodingOption filter {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// ignoreCase is nullable, so it has three states: true, false and null.
    /// </summary>
    public interface IFilterEncodingConfigOption : IOption {
        System.Nullable<bool> ignoreCase {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// hAlign and vAlign are plain enums; height, maxHeight and width are value options.
    /// </summary>
    public interface IFooterOption : IOption {
        string title {
            get;
            set;
        }
        IValueOption height {
            get;
            set;
        }
        IValueOption maxHeight {
            get;
            set;
        }
        IPaddingOption padding {
            get;
            set;
        }
        HAlign hAlign {
            get;
            set;
        }
        VAlign vAlign {
            get;
            set;
        }
        IStyleOption style {
            get;
            set;
        }
        ITextStyleOption textStyle {
            get;
            set;
        }
        IValueOption width {
            get;
            set;
        }

    }
}

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Both type and value are plain strings.
    /// </summary>
    public interface IFormatOption : IOption {
        string type {
            get;
            set;
        }
        string value {
            get;
            set;
        }

    }
}
