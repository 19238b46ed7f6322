/*
 * Positions a chart symbol on a rectangular x/y plot, draws its category crosshair, builds its
 * data label, and decides whether it is shown. _layoutContent scales the point's values, swaps
 * them when the axes are swapped, and centres a symbol-sized square there. It also registers the
 * view with the plot. The tracker and the data label are both anchored to that laid-out rectangle,
 * so layout has to run first for either to appear.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XySymbolCartesianPointView<TOwnerView> : _BaseSymbolCartesianPointView<TOwnerView> where TOwnerView : class, ICartesianSeriesView, IWithDefinition<ICartesianPlotDefinition>
    {
        public _XySymbolCartesianPointView(TOwnerView plotView, ICartesianPointData data, int index) : base(plotView, data, index)
        {
        }

        /// <summary>
        /// Two agents are supplied, an automatic point agent and a rectangle agent.
        /// </summary>
        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(new _AttachmentAgent[]
            {
                new _CartesianSymbolPointViewAutoPointAttachmentAgent(this),
                new _CartesianSymbolPointViewRectangleAttachmentAgent(this),
            });
        }

        protected override ITracker _getTrackerWithOption(Options.ITrackerOption option)
        {
            // Without a laid-out rectangle there is nothing to anchor a line to, so no tracker is
            // produced.
            if (this._getRect() == null)
                return null;

            IRectangle rect = this._getRect().clone();
            // Only the Category tracker is built here, and every other tracker type is left to the
            // base class.
            switch (option.type)
            {
                case Options._TrackerType.Category:
                    // The line spans the x axis view's plot rectangle and passes through the
                    // symbol's centre.
                    var lineAxisView = this._getCartesianGroupView()._xAxisView() as ILineAxisView;
                    IPoint center = rect.center;
                    IPoint start = DrawingFactory.buildPoint(0, 0);
                    IPoint end = DrawingFactory.buildPoint(0, 0);
                    // With swapped axes the categories run vertically, so the line is vertical at
                    // center.x from plot top to bottom. Otherwise it is horizontal at center.y
                    // from left to right. Both branches replace the (0,0) placeholders.
                    if (this._getSwapAxes())
                    {
                        start = DrawingFactory.buildPoint(center.x, lineAxisView._plotRect().top);
                        end = DrawingFactory.buildPoint(center.x, lineAxisView._plotRect().bottom);
                    }
                    else
                    {
                        start = DrawingFactory.buildPoint(lineAxisView._plotRect().left, center.y);
                        end = DrawingFactory.buildPoint(lineAxisView._plotRect().right, center.y);
                    }
                    return new _CartesianTrackLine(option, start, end, rect);
                default:
                    return base._getTrackerWithOption(option);
            }
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return _XySymbolCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            var cartesianGroupView = this._getCartesianGroupView();
            var yAxisView = cartesianGroupView._yAxisView();
            var xAxisView = cartesianGroupView._xAxisView();
            var xValue = cartesianGroupView._getXScaleValue(this);
            var yValueRange = cartesianGroupView._getYScaleValue(this);
            var x = xAxisView._scaleModel._value(xValue);
            var y = yAxisView._scaleModel._value(yValueRange.upperY);
            // If either scaled value is null or NaN, the point is marked invisible and keeps its
            // previous rectangle.
            if (x.HasValue && !double.IsNaN(x.Value) && y.HasValue && !double.IsNaN(y.Value))
            {
                var legendSize = this._getLegendSize();
                var symbolSize = this._getStyleSymbolSize();
                // Size 8 with legend size 2 gives a 16-pixel square.
                var controlSize = legendSize != null ? symbolSize * (double)legendSize : symbolSize;

                if (this._getSwapAxes())
                {
                    var tmp = x;
                    x = y;
                    y = tmp;
                }
                // The scaled values are used directly as screen coordinates. For x 100, y 50 and
                // size 16, the rectangle is (92, 42, 16, 16).
                this._setRect(DrawingFactory.buildRectangle((double)x - controlSize / 2, (double)y - controlSize / 2, controlSize, controlSize));
                cartesianGroupView._getCartesianPlotView()._visualViews.push(this);
                this._visible = true;
                return;
            }
            this._visible = false;
        }

        public override IDataLabelView _createDataLabelView(Options.IPlotConfigTextOption option)
        {
            // No label content means no label view.
            var dataLabelContent = this._dataLabel();
            if (dataLabelContent != null)
                return new _SymbolXyCartesianPointDataLabelView<_XySymbolCartesianPointView<TOwnerView>, Options.IPlotConfigTextOption>(this, dataLabelContent, option);
            return null;
        }

        public override bool _isVisible()
        {
            // Only an explicit true hides the point. Any other value leaves the decision to the
            // base visibility.
            if (this.valueIsOutOfAxesRange == true)
                return false;

            return base._isVisible();
        }
    }
}
