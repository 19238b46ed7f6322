/*
 * View of one Cartesian point. It reaches its data and series view and keeps x position, display
 * values, filter state and out-of-range flags. It also renders its background and reports its
 * outline, border radius and trackers.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPointView : IPointView, IScalableView, IWithSwapAxes, IWithAxisMode
    {
        ICartesianPointData _getCartesianPointDataModel();

        ICartesianSeriesView _getCartesianSeriesView();

        int _index();
        /// <summary>
        /// The x position is read and written through a getter and setter pair, so layout can
        /// update it after creation.
        /// </summary>
        double _getXPos();
        void _setXPos(double value);

        List<IOverlayItemView> _overlayItemViews();

        bool _reversed();

        /// <summary>
        /// Settable flag for a value outside the axes range, and its null state is not used; the
        /// filtered type below is nullable.
        /// </summary>
        bool valueIsOutOfAxesRange { get; set; }
        _DataScaleFilteredType? _dataScaleFilteredType { get; set; }

        List<ITracker> _tracker();

        IGraphicsShape _getBackgroundShape();

        void _renderBackground(IRender render, IRenderContext context);

        bool _isPositive();

        IRectangle _getOutlineRectangle();

        IBorderRadiusOption _getStyleBorderRadius();

        void _resetLayout();

        /// <summary>
        /// Previous and current display values are set separately, both nullable, so null can be
        /// set for either.
        /// </summary>
        void _setPreviousDisplayValue(double? value);
        void _setDisplayValue(double? value);
        double? _value();
        double? _getXValueIndex();
        DataValueType _getXValue();
        void _setXDimensionValue(IDimensionValue dimensionValue);
        bool _isRangePointView();
        INumberStackValue _getDisplayValue();
        /// <summary>
        /// The flag selects between displayed y values and the plain ones; each list entry may be
        /// null.
        /// </summary>
        List<double?> _getYValues(bool isDisplayed);
        /// <summary>
        /// Sets whether the point is filtered from a single bool.
        /// </summary>
        void _setFilter(bool filtered);

        
    }
}
