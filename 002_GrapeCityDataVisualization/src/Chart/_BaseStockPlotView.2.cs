/*
 * Provides the shared plot behaviour for stock charts built on the cartesian plot view. It
 * defaults point data labels to hiding overlaps, reads and clamps the configured bar width, and
 * picks the x padding from the axis scale kind. It also grows the outline rectangle to cover every
 * visible stock point that overlaps the plot area, visiting all series of every group.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseStockPlotView<TOwnerView> : _BaseCartesianPlotView<TOwnerView, ICartesianGroupView, ICartesianSeriesView, ICartesianPointView>, IStockPlotView where TOwnerView : IPlotListLayoutView
    {
        public _BaseStockPlotView(TOwnerView layoutView, ICartesianPlotDefinition definition, ICartesianPlotData plotData) : base(layoutView, definition, plotData)
        {
        }

        #region ILabelContainer2View

        /// <summary>
        /// The hide default is written into the option object itself, so later reads of that same
        /// option also see Hide.
        /// </summary>
        protected override IDataLabelContainerView _createDataLabelContainerView(IDataLabelDefinition definition)
        {
            var option = _getDataLabelOptionForPointView();

            // Reference equality: only adjusts the option when the definition holds the very
            // object used for point views.
            if (option != null && option == definition._getDataLabelOption())
            {
                if (option.overlappingLabels == default(OverlappingLabels))
                    option.overlappingLabels = OverlappingLabels.Hide;
            }

            return base._createDataLabelContainerView(definition);
        }

        #endregion

        #region ILabelContainer2Model

        public bool radial => false;

        #endregion

        #region other

        /// <summary>
        /// A missing or NaN width gives 8; any other value is clamped to the range 0 to 1, so 1.5
        /// gives 1 and -0.2 gives 0.
        /// </summary>
        public double _barWidth()
        {
            double? width = _definition._getDvConfigOption().bar?.width;
            if (width == null || double.IsNaN(width.Value))
                return 8;

            if (width.Value > 1)
            {
                width = 1;
            }

            if (width.Value < 0)
            {
                width = 0;
            }

            return width.Value;
        }

        protected override double _xPadding()
        {
            // An ordinal x scale gets a fixed half-unit padding; other scales derive it from the
            // smallest distance between points.
            if (_xAxisView() != null && _xAxisView()._scaleModel._scale is IOrdinalAxisScale)
                return 0.5;

            return _getXPaddingByMinDistance();
        }

        #endregion

        /// <summary>
        /// Starts from the given outline and widens it with each visible stock point outline that
        /// intersects the plot rectangle; points not implementing IStockPointView are skipped.
        /// </summary>
        protected override IRectangle _getModifiedOutlineRectangle(IRectangle outlineRect)
        {
            IRectangle plotRect = _rectangle();

            _TraverseContextForRectangle context = new _TraverseContextForRectangle(outlineRect);

            // Writes into the captured context rather than the traverseContext argument, which is
            // why null can be passed to the traversal below.
            void unionVisibleOutlines(ICartesianSeriesView seriesView, ITraverseContext traverseContext)
            {
                foreach (var point in seriesView._getCartesianPointViews())
                {
                    if (point is IStockPointView)
                    {
                        var stockPointView = (IStockPointView) point;
                        if (stockPointView._isVisible())
                        {
                            var rect = stockPointView._getOutlineRectangle();
                            if (rect.intersectsWith(plotRect))
                            {
                                context._rectangle = _RectangleUtility._unionOfRectangles(context._rectangle, rect);
                            }
                        }
                    }
                }
            }

            ITraverseCallbackWithContext<ICartesianSeriesView, ITraverseContext> callback = unionVisibleOutlines;

            foreach (var groupView in _getGroupViews())
            {
                groupView._traverseCartesianSeriesView<ITraverseContext>(callback, null);
            }

            return context._rectangle;
        }
    }
}
