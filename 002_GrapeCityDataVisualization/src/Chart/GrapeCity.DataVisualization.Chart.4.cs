namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// Both offsets are nullable, so null (not set) can be told apart from an explicit 0.
    /// </summary>
    public interface IXyCartesianPointModel : ICartesianPointModel, IPointModel, IViewModel, IModel, IQueryInterface {
        System.Nullable<double> xOffset {
            get;
            set;
        }
        System.Nullable<double> yOffset {
            get;
            set;
        }

    }
    public interface IXyCoordinateValueCartesianAnnotationOverlayItemView : ICartesianAnnotationOverlayItemView, IAnnotationOverlayItemView, IOverlayItemView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, ICartesianOverlayItemView {
        void _bindPointView(ICartesianPointView pointView);
        void _bindCoordinateValue(ICoordinateValue coordinateValue);
    }
    /// <summary>
    /// The getters return nullable values, so a location may lack either coordinate.
    /// </summary>
    public interface IXyLocation {
        System.Nullable<double> _getX();
        System.Nullable<double> _getY();
    }
    public interface IXyParallelPlotView : IParallelPlotView, IPlotView, IView, IQueryInterface, IIdentityView, IViewModel, IModel, IWithLabelViewTraversal, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, GrapeCity.DataVisualization.Options.IWithHoverStyleOption {
        ILineParallelAxisView _getAxisView(IParallelCategoryValueModel categoryValue);
    }
    /// <summary>
    /// Holds four separate lists for x values, y values, point views and indices. The x and y
    /// entries are nullable, so a missing coordinate can be stored as null.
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
        /// <summary>
        /// Unlike xs and ys, the entries here are non-nullable doubles.
        /// </summary>
        System.Collections.Generic.List<double> index {
            get;
            set;
        }

    }
    public interface IXyStyleValueEncodingDefinition : IValueEncodingDefinition, IIdentifierEncodingDefinition, IEncodingDefinition {
        IXFieldEncodingDefinition _getXFieldEncodingDefinition();
    }
    public interface IXyValueEncodingDefinition : IXyStyleValueEncodingDefinition, IValueEncodingDefinition, IIdentifierEncodingDefinition, IEncodingDefinition {
        IDataFieldDefinition _getDataFieldDefinition();
    }
    /// <summary>
    /// Takes no arguments, so the label text is computed each time it is invoked rather than
    /// stored.
    /// </summary>
    public delegate string LabelGetter();
    public enum LabelPosition {
        /// <summary>
        /// NotSet is 0, so a default-initialized LabelPosition reads as not set rather than as a
        /// concrete placement.
        /// </summary>
        NotSet = 0,
        Center = 1,
        Inside = 2,
        Outside = 3,
    }
    public enum LegendVisualType {
        Buildin = 0,
        Itemized = 1,
        Linear = 2,
    }
    public enum Orientation {
        Horizontal = 0,
        Vertical = 1,
    }
    public enum PathCommandType {
        MoveTo = 0,
        LineTo = 1,
        CurveTo = 2,
        QuadraticCurveTo = 3,
        Arc = 4,
        Close = 5,
    }
    public enum PositionLabelResultCode {
        Success = 0,
        NoSpace = 1,
        Overlap = 2,
    }
    public delegate bool PredicateCallback<T>(T value);
    public enum RegionType {
        RectangleRegion = 0,
        PathRegion = 1,
        EllipseRegion = 2,
        PolygonRegion = 3,
        IntersectionRegion = 4,
        UnionRegion = 5,
    }
    public delegate string StringGetter();
    public enum SymbolLayout {
        Zoom = 0,
        Stretch = 1,
    }
    /// <summary>
    /// Kinds are compared by their numeric value, so existing numbers must not change. Add new
    /// kinds only with unused numbers.
    /// </summary>
    public enum SyntaxTreeKind {
        Add = 0,
        Subtract = 1,
        Multiply = 2,
        Divide = 3,
        Modulo = 4,
        Conditional = 5,
        GreaterThan = 6,
        GreaterThanOrEqual = 7,
        LessThan = 8,
        LessThanOrEqual = 9,
        Equal = 10,
        NotEqual = 11,
        AndAlso = 12,
        OrElse = 13,
        Negate = 14,
        UnaryPlus = 15,
        Not = 16,
        True = 17,
        False = 18,
        Null = 19,
        Number = 20,
        String = 21,
        At = 22,
        ElementAccess = 23,
        PropertyAccess = 24,
        Parens = 25,
        Identifier = 26,
        /// <summary>
        /// The numbering is not contiguous: it jumps from 26 to 83. Code must not use these values
        /// as array indices or test them with a single range check.
        /// </summary>
        IsTrue = 83,
        IsFalse = 84,
    }
    public enum TextWritingMode {
        Horizontal = 0,
        Vertical = 1,
    }
    public enum _DataScaleFilteredType {
        FilterIn = 0,
        FilterOut = 1,
        Empty = 2,
    }
    public enum _LegendKind {
        /// <summary>
        /// Each member is a separate bit (1, 2, 4 … 32), so kinds can be OR-ed without collision.
        /// For example, PlotColor | PlotSize = 5 still tests true for both. A new member must take
        /// the next unused power of two (64).
        /// </summary>
        PlotColor = 1,
        PlotShape = 2,
        PlotSize = 4,
        OverlayColor = 8,
        BackgroundColor = 16,
        Lightness = 32,
    }
    public class _MirrorRadialCartesianCoordinateSystemDefinition : _BaseCoordinateSystemDefinition {
        /// <summary>
        /// This name must differ from every other coordinate system _type string, or the two
        /// definitions become indistinguishable by this value.
        /// </summary>
        public const string _type = "MirrorCartesianRadial";
    }
    public class _MirrorXyCartesianCoordinateSystemDefinition : _BaseCoordinateSystemDefinition {
        public const string _type = "MirrorCartesianXy";
    }
    /// <summary>
    /// The _type constants are compile-time constants, so their text is copied into any calling
    /// assembly. Changing a value requires rebuilding every consumer.
    /// </summary>
    public class _PolarCoordinateSystemDefinition : _BaseCoordinateSystemDefinition, IPolarCoordinateSystemDefinition, ICoordinateSystemDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption {
        public const string _type = "Polar";
    }
    public delegate void _PropertyChangedEventHandler(_NotifyPropertyChange sender, string propertyName);
    /// <summary>
    /// This declares its own _type, which hides the one inherited from
    /// _PolarCoordinateSystemDefinition. Which string is read therefore depends on the static type
    /// used to name it.
    /// </summary>
    public class _SankeyRadialCoordinateSystemDefinition : _PolarCoordinateSystemDefinition, ISankeyRadialCoordinateSystemDefinition, IPolarCoordinateSystemDefinition, ICoordinateSystemDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption {
        public const string _type = "SankeyRadial";
    }
    /// <summary>
    /// Unknow is 0, so it is the value a default or uninitialized token kind takes.
    /// </summary>
    public enum _TokenKind {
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
    /// <summary>
    /// The callback returns the value that becomes the parent for the next nested call. This lets a
    /// grouping be built while the tree is walked; level gives the depth of treeNode.
    /// </summary>
    public delegate N _TreeNodeGroupingTraverseCallback<N, T>(N parent, T treeNode, int level) where T : ITreeNode<T>;
    /// <summary>
    /// The constraint T : ITreeNode&lt;T&gt; ties the predicate to the node type being traversed;
    /// level is the node's depth.
    /// </summary>
    public delegate bool _TreeNodePredicateCallback<T>(T treeNode, int level) where T : ITreeNode<T>;
    public delegate void _TreeNodeTraverseCallback<T>(T treeNode, int level) where T : ITreeNode<T>;
    public class _XyCartesianCoordinateSystemDefinition : _BaseCoordinateSystemDefinition {
        public const string _type = "CartesianXy";
    }
}
namespace GrapeCity.DataVisualization.Options {
    public enum Aggregate {
        /// <summary>
        /// First is 0, so a non-nullable Aggregate that is never assigned acts as First. Options
        /// that wrap Aggregate in Nullable can tell "not set" apart from First.
        /// </summary>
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
    public enum AnimationMode {
        All = 0,
        Point = 1,
        Group = 2,
    }
    public enum AnnotationAlign {
        Center = 0,
        Left = 1,
        Right = 2,
        Middle = 3,
        Top = 4,
        Bottom = 5,
    }
    public enum AnnotationAttachment {
        DataPoint = 0,
        PlotCoordinate = 1,
        ClientCoordinate = 2,
    }
    public enum AnnotationPosition {
        Center = 0,
        Inside = 1,
        Outside = 2,
    }
    public enum AnnotationType {
        Rectangle = 0,
        Ellipse = 1,
        Line = 2,
        Image = 3,
        Text = 4,
        Polygon = 5,
        Path = 6,
    }
    public enum AxisMode {
        Cartesian = 0,
        Radial = 1,
        Polygonal = 2,
    }
    public enum AxisPosition {
        /// <summary>
        /// None is 0, so a default AxisPosition is None. IAxisOption wraps this type in Nullable
        /// for position and labels, keeping "unset" separate from None.
        /// </summary>
        None = 0,
        Near = 1,
        Far = 2,
    }
    public enum AxisType {
        X = 0,
        Y = 1,
    }
    public enum ClippingMode {
        None = 0,
        Fit = 1,
        Clip = 2,
    }
    public enum ColorOptionType {
        Linear = 0,
        Radial = 1,
        CssColor = 2,
        Pattern = 3,
    }
    public enum ConcatType {
        Start = 0,
        End = 1,
        GroupStart = 2,
        GroupEnd = 3,
        Custom = 4,
    }
    public enum ConnectingLineType {
        Always = 0,
        Auto = 1,
    }
    public enum DataLabelAngleType {
        ParallelToY = 0,
        PerpendicularToY = 1,
        Horizontal = 2,
    }
    public enum DataLabelAxisPlacement {
        Near = 0,
        Center = 1,
        Far = 2,
    }
    public enum DataLabelShapeType {
        Bubble = 0,
        Balloon = 1,
    }
    public enum DataType {
        /// <summary>
        /// Unknown is 0, so a default DataType reads as Unknown.
        /// </summary>
        Unknown = 0,
        Object = 1,
        String = 2,
        Number = 3,
        Boolean = 4,
        Date = 5,
        Array = 6,
    }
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
    public enum DetailLevel {
        Group = 0,
        Total = 1,
        Trellis = 2,
    }
    public enum ElementType {
        Control = 0,
        Header = 1,
        Footter = 2,
        PlotArea = 3,
        Legend = 4,
        /// <summary>
        /// 260 &amp; 0xFF = 4, which is Legend. The same holds for LegendTitle 516,
        /// LegendItemSymbol 772 and LegendItemLabel 1028.
        /// </summary>
        LegendItem = 260,
        LegendTitle = 516,
        LegendItemSymbol = 772,
        LegendItemLabel = 1028,
        PlotsPane = 5,
        Plot = 6,
        DataPoint = 7,
        /// <summary>
        /// 263 = 256 + 7, so it masks down to DataPoint.
        /// </summary>
        DataPointLabel = 263,
        Series = 8,
        Axis = 9,
        /// <summary>
        /// 265, 521 and 777 all mask to 9, which is Axis.
        /// </summary>
        AxisLabel = 265,
        AxisTitle = 521,
        AxisUnitLabel = 777,
        GridLine = 10,
        Trellis = 16,
        /// <summary>
        /// The Trellis sub-kinds step by 256 from 272 to 1552, and each masks to 16, which is
        /// Trellis.
        /// </summary>
        TrellisRowHeader = 272,
        TrellisColumnHeader = 528,
        TrellisRow = 784,
        TrellisColumn = 1040,
        TrellisCell = 1296,
        TrellisCorner = 1552,
        OverlayItem = 17,
        /// <summary>
        /// The overlay item sub-kinds step by 256 from 273 to 2321, and each masks to 17, which is
        /// OverlayItem.
        /// </summary>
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
        /// <summary>
        /// 277 and 533 mask to 21, which is DataScaleBar.
        /// </summary>
        DataScaleThumbHandler = 277,
        DataScaleScaleHandler = 533,
    }
    public enum ErrorBarDirection {
        Both = 0,
        Plus = 1,
        Minus = 2,
    }
    public enum ErrorBarErrorType {
        StandardDeviation = 0,
        StandardError = 1,
        Percentage = 2,
        Fixed = 3,
        Custom = 4,
    }
    public enum ErrorBarOrientation {
        Auto = 0,
        Horizontal = 1,
        Vertical = 2,
    }
    public enum FontWeight {
        Normal = 0,
        Bold = 1,
        Bolder = 2,
        Lighter = 3,
    }
    public enum FunnelType {
        Default = 0,
        EqualBar = 1,
        Bar = 2,
    }
    public enum BELROVANPosition {
        Outside = 0,
        Inside = 1,
        Auto = 2,
    }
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
    public enum GradientExtentKeyword {
        ClosestSide = 0,
        ClosestCorner = 1,
        FarthestSide = 2,
        FarthestCorner = 3,
    }
    public enum GradientFillDirection {
        Default = 0,
        Radius = 1,
        InnerRadius = 2,
    }
    public enum GradientPositionKeyword {
        Center = 0,
        Left = 1,
        Right = 2,
        Top = 3,
        Bottom = 4,
    }
    public enum GradientSideOrCorner {
        /// <summary>
        /// These values start at 65536, so they never coincide with GradientPositionKeyword's 0–4.
        /// Keep any new member at or above 65536 and don't renumber the existing ones.
        /// </summary>
        ToLeft = 65536,
        ToRight = 65537,
        ToTop = 65538,
        ToBottom = 65539,
        ToLeftTop = 65540,
        ToRightTop = 65541,
        ToLeftBottom = 65542,
        ToRightBottom = 65543,
    }
    public enum GradientUnits {
        ObjectBoundingBox = 0,
        UserSpaceOnUse = 1,
    }
    public enum Group {
        Cluster = 0,
        Stack = 1,
        Mirror = 2,
    }
    public enum HAlign {
        Left = 0,
        Center = 1,
        Right = 2,
    }
    /// <summary>
    /// Auto is the only member and has the value 0.
    /// </summary>
    public enum HeaderFooterWidthOptionType {
        Auto = 0,
    }
    public interface IAggregateOption : IOption {
        Aggregate op {
            get;
            set;
        }
        string @field {
            get;
            set;
        }
        string outputAs {
            get;
            set;
        }

    }
    /// <summary>
    /// aggregate and groupby are lists; null and empty lists are distinct values of these
    /// properties.
    /// </summary>
    public interface IAggregateTransformOption : ITransformOption, IOption {
        System.Collections.Generic.List<IAggregateOption> aggregate {
            get;
            set;
        }
        System.Collections.Generic.List<string> groupby {
            get;
            set;
        }
        IConcatOption concat {
            get;
            set;
        }

    }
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
        /// <summary>
        /// startDelay and endDelay are non-nullable and default to 0; duration is nullable, so null
        /// means not set.
        /// </summary>
        double startDelay {
            get;
            set;
        }
        double endDelay {
            get;
            set;
        }
        /// <summary>
        /// This defaults to false when not assigned.
        /// </summary>
        bool staggering {
            get;
            set;
        }

    }
    public interface IAnnotationOverlayOption : IOverlayOption, IOption {
        string offset {
            get;
            set;
        }
        IStyleOption style {
            get;
            set;
        }
        string label {
            get;
            set;
        }
        Placement placement {
            get;
            set;
        }
        AnnotationPosition position {
            get;
            set;
        }
        string pointPath {
            get;
            set;
        }

    }
    public interface IAxesCommonScaleArgumentsOption : IOption {
        /// <summary>
        /// This is read-only here, while IAxisOption.type can be set.
        /// </summary>
        AxisType type {
            get;
        }

    }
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
        /// Despite its name, this holds an AxisPosition, not a collection of labels.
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
        /// <summary>
        /// These are plain bools, so grids are off (false) unless assigned. There is no separate
        /// "unset" state as with the nullable options.
        /// </summary>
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
        /// This is a list of nullable angles, so entries may be null individually.
        /// </summary>
        System.Collections.Generic.List<System.Nullable<double>> labelAngle {
            get;
            set;
        }
        System.Nullable<bool> axisLine {
            get;
            set;
        }
        /// <summary>
        /// Null means no log base is set.
        /// </summary>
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
        /// <summary>
        /// This is a non-nullable TickMark, unlike majorTicks and minorTicks, so it always holds a
        /// value: the enum's 0 member when not assigned.
        /// </summary>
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
        /// <summary>
        /// This is non-nullable and defaults to 0.
        /// </summary>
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
    public interface IBackgroundColorEncodingOption : IEncodingOption, IOption {
        System.Nullable<Aggregate> aggregate {
            get;
            set;
        }
        ISortEncodingOption sort {
            get;
            set;
        }

    }
    public interface IBarGroupOption : IOption {
        string valueField {
            get;
            set;
        }
        /// <summary>
        /// DataValueType is non-nullable here, unlike the nullable options nearby.
        /// </summary>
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
    public interface IBarLineOverlayOption : IOverlayOption, IOption {
        IStyleOption style {
            get;
            set;
        }

    }
    public interface IBarOption : IOption {
        /// <summary>
        /// All of the size properties are nullable, so null is distinct from 0. funnelType is
        /// non-nullable and defaults to Default (0).
        /// </summary>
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
    public interface IBinOption : IOption {
        /// <summary>
        /// This is a plain list of doubles with no nullable entries.
        /// </summary>
        System.Collections.Generic.List<double> steps {
            get;
            set;
        }

    }
    public interface IBinTransformOption : ITransformOption, IOption {
        IBinOption bin {
            get;
            set;
        }
        string @field {
            get;
            set;
        }
        string outputAs {
            get;
            set;
        }

    }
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
    public interface IButtonStyleOption : IStyleOption, IOption {
        IColorOption backgroundColor {
            get;
            set;
        }

    }
    public interface ICalculateTransformOption : ITransformOption, IOption {
        string calculate {
            get;
            set;
        }
        string outputAs {
            get;
            set;
        }

    }
    public interface ICategoryEncodingOption : IEncodingOption, IOption {
        ISortEncodingOption sort {
            get;
            set;
        }
        /// <summary>
        /// This defaults to false when not assigned.
        /// </summary>
        bool excludeNulls {
            get;
            set;
        }
        IFilterEncodingOption filter {
            get;
            set;
        }
        System.Nullable<DateMode> dateMode {
            get;
            set;
        }
        /// <summary>
        /// This defaults to false when not assigned.
        /// </summary>
        bool onlySortBeforeGrouping {
            get;
            set;
        }

    }
    public interface IColorEncodingOption : IEncodingOption, IOption {
        System.Nullable<Aggregate> aggregate {
            get;
            set;
        }
        ISortEncodingOption sort {
            get;
            set;
        }
        System.Collections.Generic.List<ILegendItemEncodingOption> items {
            get;
            set;
        }

    }
    public interface IColorOption : IOption {
        /// <summary>
        /// This is read-only on the interface, so the type cannot be set through this contract.
        /// </summary>
        ColorOptionType type {
            get;
        }

    }
    public interface IColorRangeOption : IOption {
        /// <summary>
        /// This is nullable, so null is distinct from an upper bound of 0.
        /// </summary>
        System.Nullable<double> to {
            get;
            set;
        }
        IColorOption color {
            get;
            set;
        }

    }
    public interface IColorStopOption : IOption {
        string color {
            get;
            set;
        }
        /// <summary>
        /// This is nullable, so a stop can omit its position.
        /// </summary>
        System.Nullable<double> stop {
            get;
            set;
        }

    }
    public interface IConcatOption : IOption {
        ConcatType type {
            get;
            set;
        }
        /// <summary>
        /// These are integers alongside ConcatType, which has a Custom member.
        /// </summary>
        System.Collections.Generic.List<int> customArray {
            get;
            set;
        }

    }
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
        /// This is non-nullable, so it always holds a value.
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
    public interface IConfigPluginOption : IOption {
        string name {
            get;
            set;
        }
        string type {
            get;
            set;
        }
        /// <summary>
        /// This is typed as the base IOption, so the concrete argument type is not fixed by this
        /// contract.
        /// </summary>
        IOption arguments {
            get;
            set;
        }

    }
    public interface IContentEncodingOption : IEncodingOption, IOption {
        System.Nullable<Aggregate> aggregate {
            get;
            set;
        }
        string @alias {
            get;
            set;
        }

    }
    public interface ICoordinateSystemLayoutOption : IOption {
        IPaddingOption padding {
            get;
            set;
        }

    }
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
    public interface ICssColorOption : IColorOption, IOption {
        string color {
            get;
            set;
        }

    }
    public interface ICumulativeMovingAverageTrendlineOverlayOption : ITrendlineOverlayOption, IOverlayOption, IOption {
        /// <summary>
        /// This is nullable, so null is distinct from a period of 0.
        /// </summary>
        System.Nullable<double> period {
            get;
            set;
        }

    }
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
        /// <summary>
        /// This is non-nullable here, while IAxisOption.overlappingLabels is nullable.
        /// </summary>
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
    public interface IDetailEncodingOption : IEncodingOption, IOption {
        ISortEncodingOption sort {
            get;
            set;
        }
        /// <summary>
        /// Cluster is 0, so an unassigned group is Cluster.
        /// </summary>
        Group group {
            get;
            set;
        }
        bool excludeNulls {
            get;
            set;
        }
        bool onlySortBeforeGrouping {
            get;
            set;
        }

    }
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
    public interface IEllipseOverlayOption : IAnnotationOverlayOption, IOverlayOption, IOption {
        /// <summary>
        /// Width and height are non-nullable and default to 0, while angle is nullable.
        /// </summary>
        double width {
            get;
            set;
        }
        double height {
            get;
            set;
        }
        System.Nullable<double> angle {
            get;
            set;
        }

    }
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
    public interface IErrorBarOption : IOverlayOption, IOption {
        IStyleOption style {
            get;
            set;
        }
        string label {
            get;
            set;
        }
        /// <summary>
        /// This defaults to false when not assigned.
        /// </summary>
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
        /// <summary>
        /// This is nullable, so null is distinct from 0.
        /// </summary>
        System.Nullable<double> value {
            get;
            set;
        }
        /// <summary>
        /// This is a list of field names, unlike the single-string field in IEncodingOption.
        /// </summary>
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
        /// <summary>
        /// Each entry carries nullable positive and negative values, so either side can be left
        /// unset.
        /// </summary>
        System.Collections.Generic.List<IErrorValueOption> errorValues {
            get;
            set;
        }
        string errorField {
            get;
            set;
        }
        /// <summary>
        /// This is non-nullable here, unlike the nullable aggregate in the encoding options, so it
        /// defaults to First (0).
        /// </summary>
        Aggregate aggregate {
            get;
            set;
        }

    }
    public interface IErrorValueOption : IOption {
        /// <summary>
        /// Both values are nullable, so one direction can be given without the other.
        /// </summary>
        System.Nullable<double> positive {
            get;
            set;
        }
        System.Nullable<double> negative {
            get;
            set;
        }

    }
    public interface IExcelIntervalHiddenAxisPluginOption : IOption {
        /// <summary>
        /// All three intervals are non-nullable and default to 0.
        /// </summary>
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
    public interface IExponentialTrendlineOverlayOption : ITrendlineOverlayOption, IOverlayOption, IOption {
        /// <summary>
        /// This is nullable, so null is distinct from an intercept of 0.
        /// </summary>
        System.Nullable<double> intercept {
            get;
            set;
        }
        ITrendlineForecastOption forecast {
            get;
            set;
        }

    }
    /// <summary>
    /// This combines a filter with IFilterEncodingConfigOption, whose ignoreCase is nullable so
    /// that "not set" is distinct from false.
    /// </summary>
    public interface IFieldValueFilterEncodingOption : IFilterEncodingOption, IEncodingOption, IOption, IFilterEncodingConfigOption {
        DataValueType value {
            get;
            set;
        }

    }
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
        /// <summary>
        /// Unlike the other encodings, which take a single ISortEncodingOption, this takes a list
        /// of them.
        /// </summary>
        System.Collections.Generic.List<ISortEncodingOption> sort {
            get;
            set;
        }
        IFilterEncodingOption filter {
            get;
            set;
        }

    }
    public interface IFilterConditionsEncodingOption : IFilterEncodingOption, IEncodingOption, IOption {
        /// <summary>
        /// This nests further filters, and each may itself be a conditions filter.
        /// </summary>
        System.Collections.Generic.List<IFilterEncodingOption> conditions {
            get;
            set;
        }

    }
    public interface IFilterEncodingConfigOption : IOption {
        System.Nullable<bool> ignoreCase {
            get;
            set;
        }

    }
    public interface IFilterEncodingOption : IEncodingOption, IOption {
        string operate {
            get;
            set;
        }

    }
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
    public interface IFourierTrendlineOverlayOption : ITrendlineOverlayOption, IOverlayOption, IOption {
        /// <summary>
        /// period is nullable, but order is a plain int that defaults to 0 when not assigned.
        /// </summary>
        System.Nullable<int> period {
            get;
            set;
        }
        int order {
            get;
            set;
        }
        ITrendlineForecastOption forecast {
            get;
            set;
        }

    }
    public interface IGCESDataLabelOption : IDataLabelOption, IOption {
        /// <summary>
        /// These are non-nullable, so an unassigned placement is Near (0).
        /// </summary>
        DataLabelAxisPlacement xPlacement {
            get;
            set;
        }
        DataLabelAxisPlacement yPlacement {
            get;
            set;
        }
        /// <summary>
        /// Outside is 0, so an unassigned position is Outside.
        /// </summary>
        BELROVANPosition position {
            get;
            set;
        }
        DataLabelAngleType angle {
            get;
            set;
        }
        ConnectingLineType connectingLineType {
            get;
            set;
        }
        string offset {
            get;
            set;
        }
        IGCESShapeOption shape {
            get;
            set;
        }
        IStyleOption connectingLineStyle {
            get;
            set;
        }

    }
    public interface IGCESDonutFlippingDataLabelOption : IDataLabelOption, IOption {
        string offset {
            get;
            set;
        }
        Placement placement {
            get;
            set;
        }
        /// <summary>
        /// shape, angle and relativeAngle are nullable, so each can be left unset independently.
        /// </summary>
        System.Nullable<DataLabelShapeType> shape {
            get;
            set;
        }
        System.Nullable<double> angle {
            get;
            set;
        }
        System.Nullable<double> relativeAngle {
            get;
            set;
        }
        AnnotationPosition position {
            get;
            set;
        }
        IStyleOption connectingLineStyle {
            get;
            set;
        }

    }
}
