/*
 * View of one Cartesian group. It links the group data to the plot view and series views, lays out
 * and clips point views, and maps point values onto its x and y axis views.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianGroupView : IView, IQueryInterface, IViewWithHasSelection, IWithSwapAxes, IWithAxisMode
    {
        ICartesianGroupData _getCartesianGroupDataModel();
        ICartesianPlotView _getCartesianPlotView();
        int _getPointViewCount();
        int _getSeriesViewCount();
        /// <summary>
        /// TContext must be a reference type implementing ITraverseContext, so a callback can carry
        /// and change shared state across series.
        /// </summary>
        void _traverseCartesianSeriesView<TContext>(ITraverseCallbackWithContext<ICartesianSeriesView, TContext> callback, TContext context) where TContext : class, ITraverseContext;
        IReadOnlyList<ICartesianSeriesView> _getCartesianSeriesViews();
        /// <summary>
        /// Both coordinates are nullable, so a missing x or y value can be passed in as null.
        /// </summary>
        IPoint _getDataPointAxisValue(double? dataPointXValue, double? dataPointYValue);
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
        double? _getXOffset();
        double? _getYOffset();
        bool _reversed();
        double _cx();
        double _cy();
        bool _isPercentage();
        bool _isStack();
        IAxisView _xAxisView();
        IAxisView _yAxisView();

        void _attachCoordinateSystem(List<IAxisOption> axisOptions);

        /// <summary>
        /// The Y result is a range type while the X result is a single nullable double, which
        /// leaves room for points that span two y values.
        /// </summary>
        _YValueRange _getYScaleValue(ICartesianPointView pointView);
        double? _getXScaleValue(ICartesianPointView pointView);
        void _initAxis();
        /// <summary>
        /// Each bound is nullable, so a null bound can be passed for one side on its own.
        /// </summary>
        void _clippingPointViews(double? xMin, double? xMax, double? yMin, double? yMax);
        IAxisView _horizontalAxisView();
        IAxisView _verticalAxisView();

    }
}
