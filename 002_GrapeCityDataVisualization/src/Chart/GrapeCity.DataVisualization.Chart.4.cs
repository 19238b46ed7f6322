/*
 * Declares contracts and enumerations for chart point models, overlay and plot views, encoding
 * definitions and expression syntax kinds, plus, in the options namespace, property-bag interfaces
 * that describe chart configuration. Nothing here holds an implementation: implementers supply the
 * state behind each get/set property and the behavior behind each method. Each interface restates
 * its full chain of base interfaces, so one cast reaches every inherited member. Options mark "not
 * given" in one of two ways: with Nullable value-type properties, or with reference-typed
 * properties such as strings, lists and nested options, which can hold null.
 */
namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// A Cartesian point model whose two offsets are nullable, so an implementer can tell an offset
    /// left unset (null) apart from an explicit 0.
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
    /// <summary>
    /// An annotation overlay item view that is given its target by two bind calls, one taking a
    /// point view and one a coordinate value; the interface itself fixes no order between them.
    /// </summary>
    public interface IXyCoordinateValueCartesianAnnotationOverlayItemView : ICartesianAnnotationOverlayItemView, IAnnotationOverlayItemView, IOverlayItemView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, ICartesianOverlayItemView {
        void _bindPointView(ICartesianPointView pointView);
        void _bindCoordinateValue(ICoordinateValue coordinateValue);
    }
    /// <summary>
    /// A parallel plot view that resolves the line axis view belonging to a given parallel category
    /// value model.
    /// </summary>
    public interface IXyParallelPlotView : IParallelPlotView, IPlotView, IView, IQueryInterface, IIdentityView, IViewModel, IModel, IWithLabelViewTraversal, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, GrapeCity.DataVisualization.Options.IWithHoverStyleOption {
        ILineParallelAxisView _getAxisView(IParallelCategoryValueModel categoryValue);
    }
    /// <summary>
    /// Requires implementers to hand out the X field encoding definition.
    /// </summary>
    public interface IXyStyleValueEncodingDefinition : IValueEncodingDefinition, IIdentifierEncodingDefinition, IEncodingDefinition {
        IXFieldEncodingDefinition _getXFieldEncodingDefinition();
    }
    /// <summary>
    /// Because it extends the style variant, an implementer must provide both the X field
    /// definition and the data field definition.
    /// </summary>
    public interface IXyValueEncodingDefinition : IXyStyleValueEncodingDefinition, IValueEncodingDefinition, IIdentifierEncodingDefinition, IEncodingDefinition {
        IDataFieldDefinition _getDataFieldDefinition();
    }
    /// <summary>
    /// NotSet is 0, the default for any enum field, so an uninitialized LabelPosition reads as
    /// NotSet rather than as a real placement.
    /// </summary>
    public enum LabelPosition {
        NotSet = 0,
        Center = 1,
        Inside = 2,
        Outside = 3,
    }
    /// <summary>
    /// Success is 0, the enum default; the non-zero codes name distinct reasons a label could not
    /// be positioned.
    /// </summary>
    public enum PositionLabelResultCode {
        Success = 0,
        NoSpace = 1,
        Overlap = 2,
    }
    /// <summary>
    /// Values run without gaps from 0 to 26, then jump to 83 and 84 for IsTrue and IsFalse, so code
    /// that casts integers to this enum or iterates over its range must not assume the numbering is
    /// contiguous.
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
        IsTrue = 83,
        IsFalse = 84,
    }
}
namespace GrapeCity.DataVisualization.Options {
    /// <summary>
    /// Combines a list of aggregate options, a list of group-by field names and a nested concat
    /// option; all three are reference types and may be null.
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
    /// <summary>
    /// Offset and pointPath are plain strings, so any parsing of their contents happens in
    /// implementing code, not in this contract.
    /// </summary>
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
    /// <summary>
    /// Aggregate is nullable, so null means no aggregate was chosen.
    /// </summary>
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
    public interface IBarLineOverlayOption : IOverlayOption, IOption {
        IStyleOption style {
            get;
            set;
        }

    }
    /// <summary>
    /// Adds a background color option on top of the general style option.
    /// </summary>
    public interface IButtonStyleOption : IStyleOption, IOption {
        IColorOption backgroundColor {
            get;
            set;
        }

    }
    /// <summary>
    /// Pairs a calculation string with the name under which its result is output.
    /// </summary>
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
    /// <summary>
    /// DateMode is nullable while excludeNulls and onlySortBeforeGrouping are plain bools, which
    /// default to false.
    /// </summary>
    public interface ICategoryEncodingOption : IEncodingOption, IOption {
        ISortEncodingOption sort {
            get;
            set;
        }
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
    /// <summary>
    /// Carries the color as a raw string.
    /// </summary>
    public interface ICssColorOption : IColorOption, IOption {
        string color {
            get;
            set;
        }

    }
    /// <summary>
    /// Period is nullable, so null means no period was specified.
    /// </summary>
    public interface ICumulativeMovingAverageTrendlineOverlayOption : ITrendlineOverlayOption, IOverlayOption, IOption {
        System.Nullable<double> period {
            get;
            set;
        }

    }
    /// <summary>
    /// Adds a Group value and two bool flags to the usual sort option.
    /// </summary>
    public interface IDetailEncodingOption : IEncodingOption, IOption {
        ISortEncodingOption sort {
            get;
            set;
        }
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
    /// <summary>
    /// Width and height are required doubles, while angle is nullable, so null means no angle was
    /// given.
    /// </summary>
    public interface IEllipseOverlayOption : IAnnotationOverlayOption, IOverlayOption, IOption {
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
    public interface IExponentialTrendlineOverlayOption : ITrendlineOverlayOption, IOverlayOption, IOption {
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
    /// Holds the value to compare against as a DataValueType.
    /// </summary>
    public interface IFieldValueFilterEncodingOption : IFilterEncodingOption, IEncodingOption, IOption, IFilterEncodingConfigOption {
        DataValueType value {
            get;
            set;
        }

    }
    /// <summary>
    /// Since this interface itself extends IFilterEncodingOption, the conditions list may contain
    /// further condition groups, allowing filters to nest to any depth.
    /// </summary>
    public interface IFilterConditionsEncodingOption : IFilterEncodingOption, IEncodingOption, IOption {
        System.Collections.Generic.List<IFilterEncodingOption> conditions {
            get;
            set;
        }

    }
    /// <summary>
    /// The operator is held as a string.
    /// </summary>
    public interface IFilterEncodingOption : IEncodingOption, IOption {
        string operate {
            get;
            set;
        }

    }
    /// <summary>
    /// Period is a nullable int, so it can be left unset, whereas order is a non-nullable int that
    /// always carries a value and defaults to 0.
    /// </summary>
    public interface IFourierTrendlineOverlayOption : ITrendlineOverlayOption, IOverlayOption, IOption {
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
    /// <summary>
    /// Groups placement along each axis, position, angle type, connecting-line type and style, an
    /// offset string and a shape option for one data label.
    /// </summary>
    public interface IGCESDataLabelOption : IDataLabelOption, IOption {
        DataLabelAxisPlacement xPlacement {
            get;
            set;
        }
        DataLabelAxisPlacement yPlacement {
            get;
            set;
        }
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
    /// <summary>
    /// Shape, angle and relativeAngle are nullable, so each can be left unset independently of the
    /// required placement and position.
    /// </summary>
    public interface IGCESDonutFlippingDataLabelOption : IDataLabelOption, IOption {
        string offset {
            get;
            set;
        }
        Placement placement {
            get;
            set;
        }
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
