/*
 * Places one data point's symbol on a polar (radial) chart and builds its crosshair trackers and
 * data label. Layout maps the point's category and value through the x and y axis scale models,
 * swaps them when the axes are swapped, and turns the radius/angle pair into a square symbol
 * rectangle around the polar origin. Only points whose two scaled values both exist and are not
 * NaN become visible and are registered with the plot view. Trackers repeat the same scale lookup
 * and draw either an arc or a spoke through the point, using the category axis's radius, inner
 * radius, start angle and sweep.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PolarSymbolCartesianPointView<TOwnerView> : _BaseSymbolCartesianPointView<TOwnerView> where TOwnerView : class, ICartesianSeriesView, IWithDefinition<ICartesianPlotDefinition>
    {
        public _PolarSymbolCartesianPointView(TOwnerView plotView, ICartesianPointData data, int index) : base(plotView, data, index)
        {
        }

        /// <summary>
        /// Each call builds a new manager holding one radial attachment agent.
        /// </summary>
        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(new _AttachmentAgent[]
            {
                new _CartesianRadialSymbolPointViewPointAttachmentAgent(this)
            });
        }

        /// <summary>
        /// Only CrossX and CrossY trackers are built; any other tracker type yields null.
        /// </summary>
        protected override ITracker _getTrackerWithOption(ITrackerOption option)
        {
            return _tryBuildTracker(option);
        }

        private ITracker _tryBuildTracker(ITrackerOption trackOption)
        {
            var option = trackOption;

            IPoint end = null;
            IPoint start = null;

            var cartesianGroupView = _getCartesianGroupView();
            var categoryAxis = cartesianGroupView._xAxisView() as IRadialAxisView;
            var valueAxis = cartesianGroupView._yAxisView() as IRadialAxisView;

            var angelAndLengthForValueAndVal2 = cartesianGroupView._getXScaleValue(this);
            var valueY = cartesianGroupView._getYScaleValue(this);
            var baseX = categoryAxis._scaleModel._value(angelAndLengthForValueAndVal2);
            var baseY = valueAxis._scaleModel._value(valueY.upperY);
            // A null scaled value becomes 0 here, so a tracker is still built; the category-scaled
            // result is kept as length and the value-scaled one as angle.
            var length = _Utility._toNonNullNumber(baseX, 0d);
            var angle = _Utility._toNonNullNumber(baseY, 0d);
            var startAngle = categoryAxis._startAngle();
            var sweep = categoryAxis._sweep;
            var center = cartesianGroupView._getCartesianPlotView()._getCenter();
            // CrossX tracker: swapped axes give an arc through the point's angle value;
            // otherwise it is a spoke along the point's angle, from the inner radius out to the
            // outer radius.
            if (option.type == TrackerType.CrossX)
            {
                if (_getSwapAxes())
                {
                    return new _RadialTrackLine(option, center.x, center.y, angle, startAngle, sweep, _shape() as _RectangleShape);
                }
                else
                {
                    // The spoke starts at the inner radius, a fraction of the full radius: with
                    // _radius 200 and _innerRadius 0.25 it runs from 50 to 200 units out from the
                    // center.
                    start = _buildPoint(categoryAxis._innerRadius * categoryAxis._radius, center, angle);
                    end = _buildPoint(categoryAxis._radius, center, angle);
                    return new _TrackStraightLine(option, start, end, _shape() as _RectangleShape);
                }
            }
            else if (option.type == TrackerType.CrossY)
            {
                if (_getSwapAxes())
                {
                    // With swapped axes the category-scaled value is used as the spoke's angle,
                    // mirroring the unswapped CrossX case.
                    start = _buildPoint(categoryAxis._innerRadius * categoryAxis._radius, center, length);
                    end = _buildPoint(categoryAxis._radius, center, length);
                    return new _TrackStraightLine(option, start, end, _shape() as _RectangleShape);
                }
                else
                {
                    // This arc is built like the swapped CrossX arc, but from the category-scaled
                    // value.
                    return new _RadialTrackLine(option, center.x, center.y, length, startAngle, sweep, _shape() as _RectangleShape);
                }
            }
            return null;
        }

        /// <summary>
        /// Converts a polar pair to plot coordinates, x = center.x + cos(angle)·num and y =
        /// center.y + sin(angle)·num; center (100, 100), angle 0 and num 50 give (150, 100).
        /// </summary>
        private IPoint _buildPoint(double num, IPoint center, double angle)
        {
            var x = (center.x + (TypeScript.Math.cos(angle) * num));
            var y = (center.y + (TypeScript.Math.sin(angle) * num));
            var result = DrawingFactory.buildPoint(x, y);
            return result;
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
            // A point is placed only when both scaled values exist and are not NaN; otherwise it
            // is hidden and not added to the plot's visual views.
            if (baseX.HasValue && !double.IsNaN(baseX.Value) && baseY.HasValue && !double.IsNaN(baseY.Value))
            {
                // After the optional swap, baseX is the radius and baseY the angle for the cos/sin
                // step below.
                if (_getSwapAxes())
                {
                    var temp = baseX;
                    baseX = baseY;
                    baseY = temp;
                }
                var legendSize = _getLegendSize();
                var styleSymbolSize = _getStyleSymbolSize();
                // A legend size, when given, scales the style size: style 10 with legend 1.5 gives
                // 15, and with no legend size it stays 10.
                var size = !legendSize.HasValue ? styleSymbolSize : (styleSymbolSize * legendSize.Value);
                // The group view's _cx/_cy is the polar origin; the rectangle is then centered on
                // the result, so size 15 at (150, 100) starts at (142.5, 92.5).
                var x = (TypeScript.Math.cos(baseY) * baseX.Value) + cartesianGroupView._cx();
                var y = (TypeScript.Math.sin(baseY) * baseX.Value) + cartesianGroupView._cy();
                _setRect(DrawingFactory.buildRectangle(x - (size / 2), y - (size / 2), size, size));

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

        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            // The background shape comes from the shared default radial background policy.
            return _RadialCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            // Polygonal axis mode gets the polygonal label view and any other mode the radial one;
            // in both cases no label content means null is returned.
            if (_getAxisMode() == AxisMode.Polygonal)
            {
                var dataLabelContent = _dataLabel();
                if (dataLabelContent != null)
                {
                    return new _SymbolPolygonalCartesianPointDataLabelView<_PolarSymbolCartesianPointView<TOwnerView>, IPlotConfigTextOption>(this, dataLabelContent, option);
                }
                return null;
            }
            else
            {
                var dataLabelContent = _dataLabel();
                if (dataLabelContent != null)
                {
                    return new _SymbolRadialCartesianPointDataLabelView<_PolarSymbolCartesianPointView<TOwnerView>, IPlotConfigTextOption>(this, dataLabelContent, option);
                }
                return null;
            }
        }
    }
}
