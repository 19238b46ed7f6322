/*
 * Central view contract for a Cartesian plot. It gives access to the plot definition and data, the
 * group and point views and the axis views. It also covers padding, offsets, baseline and axis
 * direction, null and NaN display, and polar-style values (center, inner radius, start angle,
 * sweep). Clipping, outline and string formatting are reached from here too.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 笛卡尔坐标系plot的view接口
    /// </summary>
    public interface ICartesianPlotView : IPlotView, IWithLabelViewTraversal, IWithDataPointStyleOption, 
        IWithSelectedStyleOption, IWithUnselectedStyleOption, IWithHoverStyleOption,
        IWithSwapAxes,IWithAxisMode,IWithShowSymbol
    {
        /// <summary>
        /// A mutable list of model views, exposed as a property rather than a getter method.
        /// </summary>
        List<IModelView> _visualViews { get; }

        ICartesianPlotDefinition _getCartesianPlotDefinition();
        ICartesianPlotData _getCartesianPlotDataModel();
        int _getPointViewCount();
        int _getSeriesViewCount();
        /// <summary>
        /// Walks the group views with a caller-supplied context object of reference type, so the
        /// callback can collect results into it.
        /// </summary>
        void _traverseCartesianGroupView<TContext>(ITraverseCallbackWithContext<ICartesianGroupView, TContext> callback, TContext context) where TContext : class, ITraverseContext;

        List<ICartesianPointView> _getCartesianPointViews();

        double? _getXOffset();
        double? _getYOffset();

        double _xMinPadding();
        double _xMaxPadding();

        bool _reversed();

        /// <summary>
        /// Nullable, so no minimum distance can be returned as null, for instance when there are
        /// too few dimension values to compare.
        /// </summary>
        double? _minDistanceInDimensionValues();
        double _getBaseLineValue();
        double _xAxisDirection(double value);
        /// <summary>
        /// The value is optional and defaults to null; the returned direction is a double rather
        /// than a bool.
        /// </summary>
        double _yAxisDirection(double? value = default);
        /// <summary>
        /// The value is optional and defaults to null, like the y-axis direction above.
        /// </summary>
        bool _yPositive(double? value = default);

        List<_RectangleShape> _getLayoutShapes();

        /// <summary>
        /// Nulls and NaNs are handled by separate settings, each of the ShowNulls type.
        /// </summary>
        ShowNulls _showNulls();
        ShowNulls _showNaNs();

        /// <summary>
        /// Inner radius, sweep and start angle are plain doubles with no null case.
        /// </summary>
        double _innerRadius();
        double _sweep();
        double _startAngle();

        IPoint _getCenter();
        /// <summary>
        /// Center has a separate setter method; _cx and _cy below return the coordinates as
        /// doubles.
        /// </summary>
        void _setCenter(IPoint value);
        double _cx();
        double _cy();

        void _initAxis();

        /// <summary>
        /// Unlike _initAxis, this takes a render, so scale setup can depend on what the render
        /// measures.
        /// </summary>
        void _initAxisScale(IRender render);
        IRegion _getClippingRegion();

        IRectangle _getOutlineRectangle();

        bool _isPercentage();
        bool _isStack();
        IStringFormatting _stringFormatting();

        IAxisView _xAxisView();
        IAxisView _yAxisView();

        IAxisView _horizontalAxisView();
        IAxisView _verticalAxisView();

        ICartesianCoordinateSystemView _cartesianCoordinateSystemView();

        IQueryInterface _pointViewLayouter { get; }
    }
}
