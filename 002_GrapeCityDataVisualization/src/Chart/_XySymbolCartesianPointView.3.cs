/*
 * Places one data point's symbol on a rectangular x/y chart and builds its trackers, data label
 * and visibility test. Layout maps the point's category and value through the two axis scale
 * models, swaps them when the axes are swapped, and centers a square symbol rectangle on the
 * result. Tracker building later reads that rectangle back through _getRect. Only points whose two
 * scaled values both exist and are not NaN are made visible and registered with the plot view.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XySymbolCartesianPointView<TOwnerView> : _BaseSymbolCartesianPointView<TOwnerView> where TOwnerView : class, ICartesianSeriesView, IWithDefinition<ICartesianPlotDefinition>
    {
        public _XySymbolCartesianPointView(TOwnerView plotView, ICartesianPointData data, int index) : base(plotView, data, index)
        {
        }

        /// <summary>
        /// Each call builds a new manager with an auto-point agent and a rectangle agent.
        /// </summary>
        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(new _AttachmentAgent[]
            {
                new _CartesianSymbolPointViewAutoPointAttachmentAgent(this),
                new _CartesianSymbolPointViewRectangleAttachmentAgent(this)
            });
        }

        protected override ITracker _getTrackerWithOption(ITrackerOption option)
        {
            return _tryBuildTracker(option);
        }

        private ITracker _tryBuildTracker(ITrackerOption trackOption)
        {
            var option = trackOption;
            var rect = _getRect();
            // With no rectangle there is no center to draw through, so no tracker is returned,
            // even for types the base class would handle.
            if (rect == null)
            {
                return null;
            }

            var bounds = rect.clone();
            var center = bounds.center;

            // CrossY tracker: a line through the symbol's center spanning the whole plot. It is
            // vertical when the axes are swapped and horizontal otherwise. Other tracker types
            // fall back to the base class.
            if (option.type == TrackerType.CrossY)
            {
                // The line's span comes from the x axis view's plot rect: with swapped axes and
                // center (120, 80) in a plot whose top is 0 and bottom is 400, it runs from (120,
                // 0) to (120, 400).
                var axisView = _getCartesianGroupView()._xAxisView() as ILineAxisView;
                // Both branches below replace these placeholder points.
                IPoint start = DrawingFactory.buildPoint(0, 0);
                IPoint end = DrawingFactory.buildPoint(0, 0);
                if (_getSwapAxes())
                {
                    start = DrawingFactory.buildPoint(center.x, axisView._plotRect().top);
                    end = DrawingFactory.buildPoint(center.x, axisView._plotRect().bottom);
                }
                else
                {
                    start = DrawingFactory.buildPoint(axisView._plotRect().left, center.y);
                    end = DrawingFactory.buildPoint(axisView._plotRect().right, center.y);
                }

                return new _CartesianTrackLine(option, start, end, bounds);
            }

            return base._getTrackerWithOption(option);
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return _XySymbolCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            var cartesianGroupView = _getCartesianGroupView();
            var categoryScale = cartesianGroupView._xAxisView();
            var valueScale = cartesianGroupView._yAxisView();

            var valueAndVal2 = cartesianGroupView._getXScaleValue(this);
            var valueY = cartesianGroupView._getYScaleValue(this);
            var baseX = categoryScale._scaleModel._value(valueAndVal2);
            var baseY = valueScale._scaleModel._value(valueY.upperY);

            // A point is laid out only when both scaled values exist and are not NaN, so the
            // (double) casts below always have a value.
            if (baseX.HasValue && !double.IsNaN(baseX.Value) && baseY.HasValue && !double.IsNaN(baseY.Value))
            {
                // After the swap the value-scaled result becomes the x coordinate and the
                // category-scaled one the y coordinate.
                if (_getSwapAxes())
                {
                    var temp = baseX;
                    baseX = baseY;
                    baseY = temp;
                }
                var legendSize = _getLegendSize();
                var styleSymbolSize = _getStyleSymbolSize();
                // A legend size, when present, multiplies the style size; without one the style
                // size is used alone.
                var size = !legendSize.HasValue ? styleSymbolSize : (styleSymbolSize * legendSize.Value);
                // The scaled values are used directly as the symbol's center: baseX 120, baseY 80
                // and size 10 give a 10 by 10 rectangle at (115, 75).
                _setRect(DrawingFactory.buildRectangle((double)baseX - (size / 2), (double)baseY - (size / 2), size, size));

                _visible = true;
                var modelViews = cartesianGroupView._getCartesianPlotView()._visualViews;
                // Visible points are appended to the plot view's shared _visualViews list.
                modelViews.push(this);
            }
            else
            {
                _visible = false;
            }
        }

        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            // Without label content no label view is created and null is returned.
            var dataLabelContent = _dataLabel();
            if (dataLabelContent != null)
            {
                return new _SymbolXyCartesianPointDataLabelView<_XySymbolCartesianPointView<TOwnerView>, IPlotConfigTextOption>(this, dataLabelContent, option);
            }

            return null;
        }

        public override bool _isVisible()
        {
            // valueIsOutOfAxesRange hides the point whatever the base visibility check says.
            if (valueIsOutOfAxesRange)
            {
                return false;
            }
            else
            {
                return base._isVisible();
            }
        }
    }
}
