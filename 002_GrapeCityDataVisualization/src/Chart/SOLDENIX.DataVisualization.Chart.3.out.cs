// Copies kept out of the build, moved unchanged from SOLDENIX.DataVisualization.Chart.3.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Declares, as interfaces with no bodies, the chart contracts for line and path geometry, axis
    /// scale policies, gradient and palette colors, overlays, legends, parallel-coordinate plots
    /// and text measurement. Many of them extend IQueryInterface. Several pair a builder with what
    /// it returns: IPathCommandBuilder yields the IPathCommand subtypes that an IPath holds and
    /// IPathBuilder assembles, IOverlayRangeBuilder yields an IOverlayRangePolicy whose
    /// getOverlayRange returns an IOverlayRange, and IOverlayDetailKeyPolicyBuilder yields an
    /// IOverlayDetailKeyPolicy. The line, lines and path render elements share the same settable,
    /// nullable stroke settings. The parallel-plot interfaces reach one another through plot data,
    /// series data, series view and category-value accessors.
    /// </summary>
    public interface ILineCoordinateValues : IQueryInterface
    {
        ICoordinateValue _start();
        ICoordinateValue _end();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineOverlayItemModel : IOverlayItemModel, IViewModel, IModel, IQueryInterface
    {
        /// <summary>
        /// The line overlay's endpoints are strings here, while ILineCoordinateValues returns them
        /// as ICoordinateValue objects.
        /// </summary>
        string start { get; }
        string end { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineRenderEngineElement : IRenderEngineElement
    {
        /// <summary>
        /// The endpoint coordinates have getters only, but the stroke settings below can also be
        /// set, so styling can change after the element exists without moving the line.
        /// </summary>
        double x1 { get; }
        double y1 { get; }
        double x2 { get; }
        double y2 { get; }
        /// <summary>
        /// Opacity, width and scalingStroke are nullable, so each one can be left unset separately
        /// from the stroke color.
        /// </summary>
        double? strokeOpacity { get; set; }
        IColor stroke { get; set; }
        double? strokeWidth { get; set; }
        string strokeDasharray { get; set; }
        bool? scalingStroke { get; set; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineSeriesGraphicShapeView<TLocation> : ISeriesGraphicShapeView where TLocation : class, IXyLocation
    {
        /// <summary>
        /// The shape arrives as a list of curve segments typed by the same TLocation, so the
        /// location type must satisfy the class and IXyLocation constraint above.
        /// </summary>
        void _renderSeriesGraphicShape(IRender render, IRenderContext context, List<ILineAspectSeriesCurveSegment<TLocation>> seriesShape);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineStringMetricsResult : ICloneable<ILineStringMetricsResult>
    {
        string text { get; }
        /// <summary>
        /// Each result carries its own text together with its measured size, so one line of a
        /// multi-line measurement can be laid out without measuring it again.
        /// </summary>
        ISize size { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineToPathCommand : IPathCommand, ICloneable<IPathCommand>, IEquatable<IPathCommand>
    {
        /// <summary>
        /// This holds only an end point. Telling it apart from IMoveToPathCommand, which has the
        /// same x and y shape, depends on the PathCommandType that IPathCommand exposes.
        /// </summary>
        double x { get; }
        double y { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineTransformInfo : ITransformInfo, IEquatable<ITransformInfo>, ICloneable<ITransformInfo>
    {
        /// <summary>
        /// Start and end are read separately, but _updateLocation below replaces both in one call.
        /// </summary>
        IPoint _getStart();
        IPoint _getEnd();
        void _updateLocation(IPoint start, IPoint end);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILinearAxisScalePolicy : IAxisScalePolicy, IQueryInterface
    {
        /// <summary>
        /// Every bound parameter is nullable. customMin and customMax default to null and the
        /// useActual flags default to false, so a call with only min and max still compiles.
        /// </summary>
        IDataDomain calculateMinMax(double? min, double? max, double? customMin = default, double? customMax = default, bool useActualMin = false, bool useActualMax = false);
        IDataDomain adjustMinMaxByOrigin(double min, double max, double origin);
        /// <summary>
        /// Unlike the logarithmic policy, the nice bounds here return a plain double and so never
        /// report null.
        /// </summary>
        double calculateNiceMax(double max, double majorUnit);
        double calculateNiceMin(double min, double majorUnit);
        /// <summary>
        /// The unit is computed from a range and a desired tick count, not from min and max as the
        /// ordinal policy does.
        /// </summary>
        double calculateMajorUnit(double range, double tickNumber);
        /// <summary>
        /// min and max are nullable, but unit and precision must always be given.
        /// </summary>
        List<double> calculateTicks(double? min, double? max, double unit, double precision);
        IDataDomain calculateValueRange(double min, double max);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILinearGradientColor : IColor, IEquatable<IColor>
    {
        /// <summary>
        /// gradientUnits, the two endpoints and the degree are read-only, so a changed gradient
        /// needs a new color object.
        /// </summary>
        GrapeCity.DataVisualization.Options.GradientUnits gradientUnits { get; }
        double x1 { get; }
        double y1 { get; }
        double x2 { get; }
        double y2 { get; }
        /// <summary>
        /// The color stops come back as a mutable List, so the interface itself does not stop
        /// callers from changing it.
        /// </summary>
        List<IColorStop> colorStops { get; }
        double degree { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILinearGradientColorScale
    {
        /// <summary>
        /// _reversed is the only settable property. Domain and range change only through the
        /// _update methods below.
        /// </summary>
        bool _reversed { get; set; }
        double _getMinimum();
        double _getMaximum();
        List<IColorStop> _getRange();
        /// <summary>
        /// The update accepts null bounds, but _getMinimum and _getMaximum return a plain double,
        /// so an implementation has to turn an unset bound into a number when asked.
        /// </summary>
        void _updateDomain(double? minimum, double? maximum);
        void _updateRange(List<IColorStop> value);
        /// <summary>
        /// A single value maps to one IColorStop, while _calculateColorStopsOfRange returns the
        /// stops between two values.
        /// </summary>
        IColorStop _scaleValue(double value);
        List<IColorStop> _calculateColorStopsOfRange(double start, double end);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILinearLegendDataModel : ILegendDataModel, IQueryInterface
    {
        ILinearGradientColorScale _linearScale();
        IValueColorProvider _getColorProvider();
        /// <summary>
        /// Colors can be looked up per point view, alongside the color provider and the linear
        /// scale used to build the gradient legend.
        /// </summary>
        IColor _getColorByPoint(IPointView pointView);
        List<double> _ticks();
        /// <summary>
        /// The gradient's angle is passed in rather than stored, so one legend model can produce
        /// gradients at different angles.
        /// </summary>
        ILinearGradientColor _linearColor(double degree);
        string _format();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILinearLightnessLegendDataModel : ILegendDataModel, IQueryInterface
    {
        /// <summary>
        /// The result is nullable, so a point can have no lightness value.
        /// </summary>
        double? _getLightnessByPoint(IPointView pointView);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILinearRegression<T> where T : class, IEquation
    {
        T equation();
        /// <summary>
        /// The fit reports its equation, typed by the class and IEquation constraint on T, and an
        /// _RSquare value separately.
        /// </summary>
        _RSquare rSquare();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILinearSizeLegendDataModel : ILegendDataModel, IQueryInterface
    {
        /// <summary>
        /// Like the lightness legend, this returns a nullable value per point view.
        /// </summary>
        double? _getSizeByPoint(IPointView pointView);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILinesRenderEngineElement : IRenderEngineElement
    {
        /// <summary>
        /// Points are stored as two separate coordinate lists, not as a list of point objects.
        /// </summary>
        List<double> xs { get; }
        List<double> ys { get; }
        double? strokeOpacity { get; set; }
        IColor stroke { get; set; }
        double? strokeWidth { get; set; }
        string strokeDasharray { get; set; }
        bool? scalingStroke { get; set; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILiteralExpressionSyntaxTree : IExpressionSyntaxTree
    {
        /// <summary>
        /// The literal is typed as object, so the interface puts no limit on the literal's runtime
        /// type.
        /// </summary>
        object _value { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILoadDataSource : IQueryInterface
    {
        /// <summary>
        /// Every data source arrives at once as one dictionary, not one source at a time.
        /// </summary>
        void _loadDataSources(IDataSourceDictionary dataSources);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILogAxisScalePolicy : IAxisScalePolicy, IQueryInterface
    {
        /// <summary>
        /// Unlike the linear policy, this has no useActualMin or useActualMax flags.
        /// </summary>
        IDataDomain calculateMinMax(double? min, double? max, double? customMin = default, double? customMax = default);
        IDataDomain adjustMinMaxByOrigin(double min, double max, double origin);
        /// <summary>
        /// Both nice bounds take the logarithm base and return a nullable double, so callers must
        /// handle a null result.
        /// </summary>
        double? calculateNiceMax(double max, double logBase);
        double? calculateNiceMin(double min, double logBase);
        /// <summary>
        /// Major and minor ticks are generated from explicit min, max, base and unit, with no
        /// precision argument.
        /// </summary>
        List<double> generateMajorTicks(double min, double max, double logBase, double majorUnit);
        List<double> generateMinorTicks(double min, double max, double logBase, double minorUnit);
        IDataDomain calculateValueRange(double min, double max);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IMargin
    {
        /// <summary>
        /// All four sides can be set, unlike IPadding, which exposes only getter methods.
        /// </summary>
        double left { get; set; }
        double top { get; set; }
        double right { get; set; }
        double bottom { get; set; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IMatrix : ICloneable<IMatrix>
    {
        /// <summary>
        /// The matrix is exposed as a flat list of numbers. reset, transform, translate, rotate,
        /// scale, skew and shear return void, so each of them works on this instance.
        /// </summary>
        List<double> values { get; }
        void reset();
        /// <summary>
        /// Only invert and transformPoint return results. Here the result is a separate IMatrix.
        /// </summary>
        IMatrix invert();
        void transform(IMatrix matrix);
        /// <summary>
        /// offsetY is nullable and defaults to null, so a one-argument call compiles. scale handles
        /// scaleY the same way.
        /// </summary>
        void translate(double offsetX, double? offsetY = default);
        /// <summary>
        /// The rotation center is optional and defaults to null.
        /// </summary>
        void rotate(double angle, IPoint center = null);
        void scale(double scaleX, double? scaleY = default);
        void skew(double skewX, double skewY);
        void skewX(double angle);
        void skewY(double angle);
        void shear(double shearX, double shearY);
        /// <summary>
        /// An existing IPoint can be passed as output; it defaults to null.
        /// </summary>
        IPoint transformPoint(double x, double y, IPoint output = null);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IMatrixTransformInfo : ITransformInfo, IEquatable<ITransformInfo>, ICloneable<ITransformInfo>
    {
        /// <summary>
        /// Rotation and the two scales have getters and setters, while the skews can only be read.
        /// </summary>
        double _getRotation();
        void _setRotation(double value);
        double _getScaleX();
        void _setScaleX(double value);
        double _getScaleY();
        void _setScaleY(double value);
        double _getSkewX();
        double _getSkewY();
        /// <summary>
        /// init takes no arguments, so it draws on nothing but the instance's own state.
        /// </summary>
        void init();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IMeasureMultiLineStringRenderApi : IRenderApi
    {
        /// <summary>
        /// The wrap policy is exposed with the measuring call, so callers can see which policy
        /// splits the lines.
        /// </summary>
        IStringWrapPolicy wordWrapPolicy { get; }
        /// <summary>
        /// Besides the render engine and the text, the call needs a width limit, an overflow mode
        /// and the separator strings allowed for breaking. The result carries the total size and
        /// the size of each line.
        /// </summary>
        IMultiLineStringMetricsResult measureMultiLineString(IRenderEngine renderEngine, string s, double limit, GrapeCity.DataVisualization.Options.TextOverflow overflow, List<string> separators);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IMeasureSingleLineStringRenderApi : IRenderApi
    {
        /// <summary>
        /// The single-line form takes only the engine and the string and returns just a size, with
        /// no per-line breakdown.
        /// </summary>
        ISize measureSingleLineString(IRenderEngine renderEngine, string s);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IMergedLegendDataModel : ILegendDataModel, IQueryInterface
    {
        /// <summary>
        /// The merged legend keeps a list of the definitions it combines.
        /// </summary>
        List<ILegendDefinition> _definitions { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IModelProxy : IQueryInterface
    {
        /// <summary>
        /// Values are read and written by path string. onlyCheckProxy defaults to false.
        /// </summary>
        _PropertyValueResult get(string path, bool onlyCheckProxy = false);
        /// <summary>
        /// The value is typed as object, so the interface does not check its type against the path.
        /// </summary>
        void set(string path, object value);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IMoveToPathCommand : IPathCommand, ICloneable<IPathCommand>, IEquatable<IPathCommand>
    {
        double x { get; }
        double y { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IMultiDataFieldQueryGroupingDefinition : IQueryGroupingDefinition
    {
        /// <summary>
        /// Grouping can use several field definitions, held as a list.
        /// </summary>
        List<IDataFieldDefinition> _groupingFieldDefinitions { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IMultiLineStringMetricsResult
    {
        ISize size { get; }
        List<ILineStringMetricsResult> lineMetricsResults { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface INativeColor
    {
        /// <summary>
        /// Alpha can be set directly as a double.
        /// </summary>
        double _alpha { get; set; }
        /// <summary>
        /// The color is returned as a CSS string.
        /// </summary>
        string _toCss();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface INativeDataLabelLayoutBuilder : IQueryInterface
    {
        /// <summary>
        /// The layout policy is built from a whole plot view, not from separate labels.
        /// </summary>
        IPlotDataLabelViewListLayoutPolicy _buildDataLabelLayout(IPlotView plotView);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface INotifyPropertyChanged
    {
        void _onPropertyChanged(string propertyName);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface INumberRangeValue : IValue, IQueryInterface
    {
        /// <summary>
        /// value returns the same interface type, and lower and upper are nullable while distance
        /// is not.
        /// </summary>
        INumberRangeValue value { get; }
        double distance { get; }
        double? lower { get; }
        double? upper { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface INumberStackValue : INumberValue, IValue, IQueryInterface
    {
        /// <summary>
        /// previous is nullable and sits beside the value inherited from INumberValue, so a stacked
        /// value can have nothing before it.
        /// </summary>
        double? previous { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface INumberValue : IQueryInterface, IValue
    {
        double? value { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOptionStrictMode : GrapeCity.DataVisualization.Options.IOption
    {
        bool? _strictMode { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOrdinalAxisScale : IAxisScale
    {
        /// <summary>
        /// The ordinal scale exposes its data ticks as doubles.
        /// </summary>
        List<double> _dataTicks();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOrdinalAxisScalePolicy : IAxisScalePolicy, IQueryInterface
    {
        IDataDomain calculateMinMax(double? min, double? max, double? customMin = default, double? customMax = default);
        IDataDomain adjustMinMaxByOrigin(double min, double max, double origin);
        /// <summary>
        /// The ordinal unit comes from min and max, not from a range and tick count.
        /// </summary>
        double calculateMajorUnit(double min, double max);
        List<double> generateMajorTicks(double min, double max, double majorUnit);
        List<double> generateMinorTicks(double min, double max, double majorUnit, double minorUnit);
        /// <summary>
        /// Labels get a unit of their own, separate from the major and minor tick units.
        /// </summary>
        List<double> generateLabels(double min, double max, double labelUnit);
        IDataDomain calculateValueRange(double min, double max);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlapLabelView : ILabelView, IView, IQueryInterface
    {
        /// <summary>
        /// The overlap flag is nullable, so a label can also have no overlap state.
        /// </summary>
        bool? _getOverlap();
        void _setOverlap(bool? value);
        IRectangleShape _getRotatedRectangle();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayDefinitionBuilder : IQueryInterface
    {
        /// <summary>
        /// Building takes the plot definition, the overlay option and the plugin option together.
        /// </summary>
        IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IOption option, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayDetailKeyPolicy : IQueryInterface
    {
        /// <summary>
        /// The check is made against a list of DataValueType keys for one IDetailValue.
        /// </summary>
        bool _containsDetailKey(List<GrapeCity.DataVisualization.Options.DataValueType> detailKeyCollection, IDetailValue detailValue);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayDetailKeyPolicyBuilder : IQueryInterface
    {
        IOverlayDetailKeyPolicy _buildOverlayDetailKeyPolicy();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayItemModel : IViewModel, IModel, IQueryInterface
    {
        IStyle style { get; }
        IOverlayModel overlay { get; }
        /// <summary>
        /// hover is the only settable member here. style and overlay can only be read.
        /// </summary>
        bool hover { get; set; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayLegendDataModelBuilder : IQueryInterface
    {
        ILegendDataModel _buildOverlayLegendDataModel(IPlotDefinition plotDefinition);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayLegendDefinition : ILegendDefinition, IDefinition, IWithPluginObjectBuilder
    {
        ILegendSymbolViewBuilder _legendSymbolViewBuilder { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayLegendItemDataModel : ILegendItemDataModel, IStyleLegendItem, IColorLegendItem, IQueryInterface
    {
        ILegendSymbolStyleBuilder _getLegendSymbolStyleBuilder();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayLegendItemsBuilder
    {
        /// <summary>
        /// Items are built from the itemized overlay legend, its legend definition and the overlay
        /// view together.
        /// </summary>
        List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayModel : IViewModel, IModel, IQueryInterface
    {
        GrapeCity.DataVisualization.Options.IOption option { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayRange
    {
        /// <summary>
        /// Every bound is nullable, so a range can leave any side open.
        /// </summary>
        double? minX { get; }
        double? maxX { get; }
        double? minY { get; }
        double? maxY { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayRangeBuilder : IQueryInterface
    {
        IOverlayRangePolicy buildRangePolicy();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayRangePolicy
    {
        /// <summary>
        /// All four arguments are optional and default to null, so getOverlayRange() with no
        /// arguments is a valid call.
        /// </summary>
        IOverlayRange getOverlayRange(double? startX = default, double? endX = default, double? startY = default, double? endY = default);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayTrendlineExpressionPlugin : IQueryInterface
    {
        /// <summary>
        /// The expression label is built for a trendline overlay item view from a list of
        /// expressions and the trendline text option.
        /// </summary>
        IExpressionsLabelView buildTrendlineExpression(ITrendlineCartesianOverlayItemView ownerView, List<Expression> expressions, GrapeCity.DataVisualization.Options.ITrendlineTextOption option);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPadding
    {
        /// <summary>
        /// Each side is read through its own method, and nothing here sets it.
        /// </summary>
        double _getLeft();
        double _getTop();
        double _getRight();
        double _getBottom();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPaddingAxisScale : IAxisScale
    {
        /// <summary>
        /// Domain and range padding are each a list of doubles, read and replaced through paired
        /// get and set methods.
        /// </summary>
        List<double> _getDomainPadding();
        void _setDomainPadding(List<double> value);
        List<double> _getRangePadding();
        void _setRangePadding(List<double> value);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPaletteColorProvider
    {
        List<GrapeCity.DataVisualization.Options.IColorOption> _colorOptions { get; }
        IColor _defaultColor();
        /// <summary>
        /// The palette index is a double, not an int.
        /// </summary>
        IColor _colorWithIndex(double index);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelAxisLabelView : IView, IQueryInterface, ILabelView
    {
        string _title();
        double _tick();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelAxisView1 : IView, IQueryInterface
    {
        IParallelCategoryValueModel _getCategoryValue();
        IDimension _getDimension();
        /// <summary>
        /// A data value is mapped to a screen point only after the scale exists. The interface
        /// lists _initScale and _layout, but it does not enforce an order.
        /// </summary>
        IPoint _toLocation(GrapeCity.DataVisualization.Options.DataValueType value);
        void _initScale();
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelCategoryValueModel
    {
        GrapeCity.DataVisualization.Options.DataValueType _getValue();
        string _getLabel();
        IDataFieldDefinition _getValueDataFieldDefinition();
        /// <summary>
        /// The category's position is an int that can be changed through _updateIndex.
        /// </summary>
        int _getIndex();
        void _updateIndex(int index);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelEncodingsDefinition : IEncodingsDefinition
    {
        ISingleFieldCategoryEncodingDefinition _parallelCategoryEncodingDefinition { get; }
        /// <summary>
        /// Here the value and detail definitions come as read-only lists, while the encodings
        /// context below exposes settable mutable lists.
        /// </summary>
        IReadOnlyList<IValueEncodingDefinition> _parallelValueEncodingDefinitions { get; }
        IReadOnlyList<ISingleFieldDetailEncodingDefinition> _parallelDetailEncodingDefinitions { get; }
        ISingleFieldCategoryEncodingDefinition _getCategoryEncodingDefinition();
        ISingleFieldDetailEncodingDefinition _getSingleFieldDetailDefinition();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelEncodingsDefinitionContext : IEncodingsDefinitionContext
    {
        ISingleFieldCategoryEncodingDefinition _categoryEncodingDefinition { get; set; }
        /// <summary>
        /// The category definition and both lists can be replaced whole.
        /// </summary>
        List<IValueEncodingDefinition> _valueEncodingDefinitions { get; set; }
        List<ISingleFieldDetailEncodingDefinition> _detailEncodingDefinitions { get; set; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelPlotData : IPlotData, IQueryInterface
    {
        /// <summary>
        /// Series and category values are both returned as read-only lists.
        /// </summary>
        IReadOnlyList<IParallelSeriesData> _getSeriesList();
        IReadOnlyList<IParallelCategoryValueModel> _getCategoryValues();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelPlotModel : IPlotModel, IViewModel, IModel, IQueryInterface
    {
        List<IParallelSeriesModel> seriesList { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelPointModel : IPointModel, IViewModel, IModel, IQueryInterface
    {
        GrapeCity.DataVisualization.Options.DataValueType dimension { get; }
        double? value { get; }
        GrapeCity.DataVisualization.Options.DataValueType detail { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelSeriesData : ISeriesData, IGrouping<GrapeCity.DataVisualization.Options.DataValueType>
    {
        List<IParallelPointData> _getParallelPoints();
        /// <summary>
        /// _isNulls is a plain bool. The gradient color scale on the series can be read and
        /// replaced.
        /// </summary>
        bool _isNulls();
        IParallelPlotData _getParallelPlot();
        IDetailValue _getDetailValue();
        ILinearGradientColorScale _getGradientColorScale();
        void _setGradientColorScale(ILinearGradientColorScale value);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelSeriesView : ISeriesView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IViewWithHasSelection, IWithShowSymbol, IWithSwapAxes
    {
        IParallelSeriesData _getParallelSeriesDataModel();
        IParallelPlotView _getParallelPlotView();
        /// <summary>
        /// The view can reach its series data, its plot view and its point views.
        /// </summary>
        IReadOnlyList<IParallelPointView> _getParallelPointViews();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParenthesizedExpressionSyntaxTree : IExpressionSyntaxTree
    {
        /// <summary>
        /// The parenthesized tree wraps one inner expression tree.
        /// </summary>
        IExpressionSyntaxTree _expression { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPath : IEquatable<IPath>
    {
        /// <summary>
        /// A path exposes both its expression string and its parsed list of commands.
        /// </summary>
        string expression { get; }
        List<IPathCommand> commands { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathBoundRectangleBuilder
    {
        IRectangle _buildPathBoundRectangle(IPath path);
        /// <summary>
        /// The matrix variant takes a list of matrices with the path.
        /// </summary>
        IRectangle _buildPathBoundRectangleByMatrix(IPath path, List<IMatrix> matrixList);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathBuilder
    {
        IPath _buildPathFromExpression(string expression);
        /// <summary>
        /// commands defaults to null, so _buildPath() can be called without a command list.
        /// </summary>
        IPath _buildPath(List<IPathCommand> commands = null);
        /// <summary>
        /// A rectangle is given as four separate corner points, so a shape with corners that are
        /// not aligned to the axes can also be passed.
        /// </summary>
        IPath _buildRectangle(IPoint leftTop, IPoint rightTop, IPoint rightBottom, IPoint leftBottom);
        IPath _buildArc(double cx, double cy, double radius, double startAngle, double sweepAngle);
        /// <summary>
        /// The donut segment adds an inner radius to the arc arguments of center, radius, start
        /// angle and sweep angle.
        /// </summary>
        IPath _buildDonutSegment(double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathCommand : ICloneable<IPathCommand>, IEquatable<IPathCommand>
    {
        PathCommandType type { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathCommandBuilder
    {
        List<IPathCommand> _buildPathCommands(string expression);
        /// <summary>
        /// isRelative comes with the current point. In SVG path data, relative coordinates are
        /// offsets from that point: a relative (5, 0) from (10, 20) names (15, 20).
        /// </summary>
        IMoveToPathCommand _buildMoveToPathCommand(double x, double y, bool isRelative = false, double currentX = 0d, double currentY = 0d);
        ILineToPathCommand _buildLineToPathCommand(double x, double y, bool isRelative = false, double currentX = 0d, double currentY = 0d);
        /// <summary>
        /// A horizontal line supplies only x, yet the result is an ILineToPathCommand with both x
        /// and y, so currentY is required and comes before the optional arguments.
        /// </summary>
        ILineToPathCommand _buildHorizontalLineToPathCommand(double x, double currentY, bool isRelative = false, double currentX = 0d);
        /// <summary>
        /// The vertical form mirrors the horizontal one: y is given, and currentX is required to
        /// complete the point.
        /// </summary>
        ILineToPathCommand _buildVerticalLineToPathCommand(double y, double currentX, bool isRelative = false, double currentY = 0d);
        ICurveToPathCommand _buildCurveToPathCommand(double cx1, double cy1, double cx2, double cy2, double ex, double ey, bool isRelative = false, double currentX = 0d, double currentY = 0d);
        /// <summary>
        /// A smooth curve has no first control point, so lastCommand and the current point are
        /// required rather than optional.
        /// </summary>
        ICurveToPathCommand _buildSmoothCurveToPathCommand(double cx2, double cy2, double ex, double ey, IPathCommand lastCommand, double currentX, double currentY, bool isRelative = false);
        IQuadraticCurveToPathCommand _buildQuadraticCurveToPathCommand(double cx, double cy, double ex, double ey, bool isRelative = false, double currentX = 0d, double currentY = 0d);
        /// <summary>
        /// The smooth quadratic form likewise needs the previous command, and it takes only an end
        /// point.
        /// </summary>
        IQuadraticCurveToPathCommand _buildSmoothQuadraticCurveToPathCommand(double ex, double ey, IPathCommand lastCommand, double currentX, double currentY, bool isRelative = false);
        /// <summary>
        /// largeArc and sweep are ints. Like SVG arc flags, they are passed with radii, rotation
        /// and an end point.
        /// </summary>
        ISvgArcPathCommand _buildSvgArcToPathCommand(double rx, double ry, double rotation, int largeArc, int sweep, double ex, double ey, bool isRelative = false, double currentX = 0d, double currentY = 0d);
        /// <summary>
        /// The canvas arc is given by center, radii, start angle and sweep angle, and it has no
        /// relative form or current point.
        /// </summary>
        ICanvasArcPathCommand _buildCanvasArcToPathCommand(double rx, double ry, double rotation, double cx, double cy, double startAngle, double sweepAngle, int counterclockwise);
        /// <summary>
        /// Closing takes no arguments.
        /// </summary>
        IClosePathCommand _buildClosePathCommand();
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathRenderEngineElement : IRenderEngineElement
    {
        /// <summary>
        /// The path, fill rule, line cap and line join are read-only. Fill and stroke can be set.
        /// </summary>
        IPath path { get; }
        GrapeCity.DataVisualization.Options.PathFillType fillType { get; }
        GrapeCity.DataVisualization.Options.LineCap lineCap { get; }
        GrapeCity.DataVisualization.Options.LineJoin lineJoin { get; }
        double? fillOpacity { get; set; }
        IColor fill { get; set; }
        double? strokeOpacity { get; set; }
        IColor stroke { get; set; }
        double? strokeWidth { get; set; }
        string strokeDasharray { get; set; }
        bool? scalingStroke { get; set; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathSymbol : ISymbol
    {
        /// <summary>
        /// The symbol's shape is described by a single IPath.
        /// </summary>
        IPath path { get; }
    }
}
