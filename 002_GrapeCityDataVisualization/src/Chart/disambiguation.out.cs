// Copies kept out of the build, moved unchanged from disambiguation.cs: the built copies stand in other files.
using System;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// layout takes a rectangle and a swap flag and returns a rectangle; the caller decides the
    /// flag, and the interface does not say whether the returned rectangle is the same object or a
    /// new one.
    /// </summary>
    public interface IBarRectangleDataPointViewLayout : IQueryInterface
    {
        IRectangle layout(IRectangle rectangle, bool swap);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// The option arrives as a nullable double while the result is a plain double, so every
    /// implementation must produce a number even when no bar width option was given, using the plot
    /// model as its other input.
    /// </summary>
    public interface IBarWidthOptionPolicy
    {
        double buildBarWidthOption(IPlotModel plotModel, System.Nullable<double> barWidthOption);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Builder for the policy above; reached as an IQueryInterface, so callers get a policy object
    /// first and then ask it for the width.
    /// </summary>
    public interface IBarWidthOptionPolicyBuilder : IQueryInterface
    {
        IBarWidthOptionPolicy buildBarWidthOptionPolicy();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// A hierarchical point that is also a tree node of its own type, so its children are further
    /// IBaseHierarchicalPointData, and a grouping keyed by DataValueType. _value and
    /// _getSummaryValue are both nullable and are separate members, and _depth, _path and _root
    /// place the node within its tree.
    /// </summary>
    public interface IBaseHierarchicalPointData : IPointData, IQueryInterface, ITreeNode<IBaseHierarchicalPointData>, IGrouping<GrapeCity.DataVisualization.Options.DataValueType>
    {
        IRootHierarchicalPointData _root();
        int _depth();
        System.Nullable<double> _value();
        System.Nullable<double> _getSummaryValue();
        System.Collections.Generic.List<string> _path();
        string _valueDefinition();
        string _name();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// The two getters take a start and an end value and return points or locations for that range.
    /// The merge methods take either ready points or two separate lists of x and y data values.
    /// </summary>
    public interface IBaseLine
    {
        System.Collections.Generic.List<IPoint> _getDataPointsOnBaseLine(double start, double end);
        System.Collections.Generic.List<IXyLocation> _getLocationsOnBaseLine(double start, double end);
        void _mergeBaseLinePoints(System.Collections.Generic.List<IPoint> points);
        void _mergeDataValuesToBaseLine(System.Collections.Generic.List<double> xDataValues, System.Collections.Generic.List<double> yDataValues);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Both operands are IExpressionSyntaxTree themselves, so either side can be another binary
    /// tree and expressions nest to any depth; both are read-only here.
    /// </summary>
    public interface IBinaryExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _leftOperand { get; }
        IExpressionSyntaxTree _rightOperand { get; }

    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Reads and writes a value of type T on an object passed as a plain object, so one binding can
    /// be applied to many targets; the target's type is not checked by the signature.
    /// </summary>
    public interface IBinding<T>
    {
        T _getValue(object obj);
        void _setValue(object obj, T value);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Declares the same _getBoundingRectangle signature as IBoxBounded below; a class implementing
    /// both can satisfy both with one public method.
    /// </summary>
    public interface IBoundingRectangle
    {
        IRectangle _getBoundingRectangle();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IBoxBounded : IQueryInterface
    {
        IRectangle _getBoundingRectangle();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IBoxSymbol : ISymbol
    {
        IRectangleShape box { get; }

    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// evaluate returns object, so callers must cast the result to the type they expect.
    /// </summary>
    public interface ICalculationEngine
    {
        object evaluate(string name, string expression);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// The engine is built from a type string and a proxy, which lets the engine resolve identities
    /// through the proxy methods declared next.
    /// </summary>
    public interface ICalculationEngineBuilder : IQueryInterface
    {
        ICalculationEngine buildCalculationEngine(string type, ICalculationEngineProxy proxy);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// isIdentityExpression tests whether an expression string is an identity, and getIdentityValue
    /// returns the value for an identity string as object.
    /// </summary>
    public interface ICalculationEngineProxy
    {
        bool isIdentityExpression(string expression);
        object getIdentityValue(string identity);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Takes no arguments and returns nothing; any matching method or lambda can be passed.
    /// </summary>
    public delegate void ICallback();
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Gets and sets the category definition as ICartesianHierarchicalCategoryEncodingDefinition
    /// and value definitions as a list, plus a list of single-field detail definitions; the first
    /// two are declared with new.
    /// </summary>
    public interface ICartesianEncodingsDefinitionContext : IEncodingsDefinitionContext
    {
        new ICartesianHierarchicalCategoryEncodingDefinition _categoryEncodingDefinition { get; set; }
        new System.Collections.Generic.List<IValueEncodingDefinition> _valueEncodingDefinitions { get; set; }
        System.Collections.Generic.List<ISingleFieldDetailEncodingDefinition> _detailEncodingDefinitions { get; set; }

    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Gives the plot data this group belongs to, its series both as a full list and as a filtered
    /// list, its point data, and the x and y dimensions with their definitions and data slices.
    /// </summary>
    public interface ICartesianGroupData : IQueryInterface
    {
        ICartesianPlotData _getCartesianPlotData();
        System.Collections.Generic.List<ICartesianSeriesData> _getCartesianSeriesListData();
        System.Collections.Generic.List<ICartesianSeriesData> _getCartesianFilteredSeriesListData();
        System.Collections.Generic.List<ICartesianPointData> _getCartesianPointsData();
        IDimension _x();
        new IDimension _y();
        new IEncodingDefinition _xEncodingDefinition();
        new IValueEncodingDefinition _yValueDefinition();
        IDataSlices _dataSlices { get; }

    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Traversal is generic over a context constrained to ITraverseContext, so callers pass typed
    /// state through each visited series view without boxing it. Scale values differ by axis: x
    /// gives a nullable double while y gives a _YValueRange. _clippingPointViews takes four
    /// nullable bounds, so any of them may be left open.
    /// </summary>
    public interface ICartesianGroupView : IView, IQueryInterface
    {
        ICartesianGroupData _getCartesianGroupDataModel();
        ICartesianPlotView _getCartesianPlotView();
        int _getCartesianSeriesViewCount();
        void _traverseCartesianSeriesView<TContext>(ITraverseCallbackWithContext<ICartesianSeriesView, TContext> callback, TContext context) where TContext : ITraverseContext;
        bool _hasSelectedPointView();
        System.Collections.Generic.List<ICartesianSeriesView> _getCartesianSeriesViews();
        IPoint _getDataPointAxisValue(System.Nullable<double> dataPointXValue, System.Nullable<double> dataPointYValue);
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
        System.Nullable<double> _getXOffset();
        new System.Nullable<double> _getYOffset();
        bool _reversed();
        double _cx();
        double _cy();
        bool _isPercentage();
        bool _isStack();
        new IAxisView _xAxisView();
        new IAxisView _yAxisView();
        void _attachCoordinateSystem(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IAxisOption> axisOptions);
        _YValueRange _getYScaleValue(ICartesianPointView pointView);
        System.Nullable<double> _getXScaleValue(ICartesianPointView pointView);
        void _initAxis();
        void _clippingPointViews(System.Nullable<double> xMin, System.Nullable<double> xMax, System.Nullable<double> yMin, System.Nullable<double> yMax);
        new IAxisView _horizontalAxisView();
        new IAxisView _verticalAxisView();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Adds a line style to the legend symbol builder, built from the symbol view and the render
    /// context.
    /// </summary>
    public interface ICartesianLineLegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        IStyle _buildLegendSymbolLineStyle(ILegendSymbolView legendSymbolView, IRenderContext context);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface ICartesianOverlayGroupView : IView, IQueryInterface
    {
        ICartesianGroupView _getCartesianGroupView();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Builds a background shape from a single cartesian point view.
    /// </summary>
    public interface ICartesianPointBackgroundLayoutPolicy
    {
        IGraphicsShape _layoutBackground(ICartesianPointView pointView);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Series data points back to its group data through _getCartesianGroupData, and carries an
    /// integer index and a flag from _isNulls.
    /// </summary>
    public interface ICartesianSeriesData : ISeriesData
    {
        ICartesianGroupData _getCartesianGroupData();
        System.Collections.Generic.List<ICartesianPointData> _getCartesianPointsData();
        IDetailValue _detailValue();
        GrapeCity.DataVisualization.Options.DataValueType _detail();
        int _index();
        bool _isNulls();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// All members are read-only; the sort definition and the data slice sort definition are two
    /// separate properties, so categories and data slices can be ordered separately.
    /// </summary>
    public interface ICategoryEncodingDefinition : IEncodingDefinition
    {
        bool _excludeNulls { get; }
        IFilterDefinition _filterDefinition { get; }
        ISortDefinition _sortDefinition { get; }
        ISortDefinition _dataSliceSortDefinition { get; }

    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Pairs a category value with the list of point models that have that value.
    /// </summary>
    public interface ICategoryValueModel : IQueryInterface
    {
        GrapeCity.DataVisualization.Options.DataValueType value { get; }
        System.Collections.Generic.List<IPointModel> points { get; }

    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Unlike ICloneable below, which copies itself, this takes the object to copy as an argument
    /// and returns the copy.
    /// </summary>
    public interface ICloneMaker<T>
    {
        T _cloneOf(T other);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// This generic interface is a separate type from the non-generic System.ICloneable, so the two
    /// names do not clash.
    /// </summary>
    public interface ICloneable<T>
    {
        T clone();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Builds a string key from the bar plot, the series data and the axis mode.
    /// </summary>
    public interface IClusterKeyBuilder : IQueryInterface
    {
        string _buildClusterKey(IBarCartesianPlotView plot, ICartesianSeriesData dataSeries, GrapeCity.DataVisualization.Options.AxisMode axisMode);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IColor : IEquatable<IColor>
    {
        GrapeCity.DataVisualization.Chart.ColorType type { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Returns a color iterator for a given plot area view.
    /// </summary>
    public interface IColorLegend : IQueryInterface
    {
        IColorIterator _getColorIterator(IPlotAreaView plotAreaView);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// A color string with a numeric stop, both settable, and comparable by IEquatable.
    /// </summary>
    public interface IColorStop : IEquatable<IColorStop>
    {
        string color { get; set; }
        double stop { get; set; }

    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// _compare returns a double, not an int, so this is not
    /// System.Collections.Generic.IComparer&lt;T&gt; and cannot be passed where that interface is
    /// expected.
    /// </summary>
    public interface IComparer<T>
    {
        double _compare(T a, T b);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// isValidPosition tests a radial bar data label view against the validation information passed
    /// with it.
    /// </summary>
    public interface ICondition
    {
        bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation);
    }
}
