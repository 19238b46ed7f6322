/*
 * Places a radial Sankey coordinate system inside a given rectangle by choosing the center point
 * and radius of its circular plot area. The layout method scales the bounding box of a 100-pixel
 * sample arc to get an upper bound on the radius. It then binary-searches radii, laying out the
 * plot views at each try and taking the union of their shape bounds, until the result fits.
 * Afterwards it shifts the center, applies either a minimum inner size or a plots margin
 * rectangle, and recenters so the real bounds overflow evenly on opposite sides. The builder and
 * query-interface members hand out this same instance only for matching requests.
 */
using GrapeCity.DataVisualization.Options;


using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialCoordinateSystemLayoutPlugin : 
        _BaseCoordinateSystemViewLayoutPolicy<ISankeyRadialCoordinateSystemView>, ICoordinateSystemViewLayoutPolicy, ICoordinateSystemViewLayoutPolicyBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Priority is 0, and the type value is taken from the built-in layout policy builder
        /// collection's plugin type.
        /// </summary>
        public _SankeyRadialCoordinateSystemLayoutPlugin()
        {
            {
                this.name = ("_SankeyRadialCoordinateSystemLayoutPlugin");
                this.type = (_BuildInCoordinateSystemViewLayoutPolicyBuilderCollection._pluginType);
                this.priority = (0);
            };
        }

        /// <summary>
        /// Gives back the view cast to the radial Sankey interface, or null for any other kind of
        /// view.
        /// </summary>
        protected override ISankeyRadialCoordinateSystemView _convertCoordinateSystemView(
            ICoordinateSystemView view)
        {
            if (view is ISankeyRadialCoordinateSystemView)
            {
                return view as ISankeyRadialCoordinateSystemView;
            }

            return null;
        }
        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(
            ISankeyRadialCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
        {
            // The search starts from the middle of the available rectangle; the 100 below is only
            // a sample radius used to measure how the arc's bounding box scales.
            IPoint  center = DrawingFactory.buildPoint(rectangle.left + rectangle.width / 2, rectangle.top + rectangle.height / 2);
            double realRadius = 100;
            IRectangle plotAreaingRect = rectangle.clone();
            //Estimate the largest radius from the boundingRect of a sample radius.
            IRectangle sampleRect = this._getPlotAreaBoundingRect(coordinateSystemView, center, realRadius);
            // The arc's bounding box grows linearly with the radius, so the smaller fit ratio
            // gives the largest radius whose arc alone still fits; e.g. a 400x300 rectangle and a
            // 200x100 sample box give min(2, 3) * 100 = 200.
            double maxRealRadius = Math.min(plotAreaingRect.width / sampleRect.width, plotAreaingRect.height / sampleRect.height) * realRadius;
            double minRealRadius = 0;
            // The result is a two-item list holding the chosen radius and the bounds of the layout
            // at that radius.
            var judgement = this._getJudgementSafe(render, plotAreaingRect, context, center, minRealRadius, maxRealRadius, coordinateSystemView);
            realRadius = (double)judgement[0];
            var minPlotAreaRect = (IRectangle)judgement[1];
            // The bounds are null only when the search loop never ran, for instance when the upper
            // bound is negative or NaN, and then the unshifted center is used.
            if (minPlotAreaRect == null)
                return this._buildLayoutResult(center, realRadius);

            // Subtracts the fitted bounds' left and top coordinates from the center point.
            center = DrawingFactory.buildPoint(center.x - minPlotAreaRect.left, center.y - minPlotAreaRect.top);

            var innerMinSize = coordinateSystemView._getCoordinateSystemDefinition()._getPlotAreaOption().innerMinSize;
            var plotsMarginRectangle = context._plotsMarginRectangle;
            var distanceTo = center.x - realRadius;
            var distanceBottom = center.y - realRadius;
            var widthOfToRectangle = 2 * realRadius;
            var heightOfTopRectangle = 2 * realRadius;
            // A square of side 2 * radius around the center, used as the inner plot area
            // candidate.
            var tRectangle = DrawingFactory.buildRectangle(distanceTo, distanceBottom, widthOfToRectangle, heightOfTopRectangle);

            // A minimum inner size is honoured only when no plots margin rectangle is set;
            // _plotAreaCenterPosition then re-derives the radius from the enlarged square and
            // moves the center point in place.
            if (innerMinSize != null && plotsMarginRectangle == null)
            {
                tRectangle = this._getMinRealCompute(tRectangle, rectangle, innerMinSize);
                if (tRectangle != null)
                    realRadius = this._plotAreaCenterPosition(center, tRectangle);
            }

            // With a margin rectangle the square is fitted to the margin, and the views are laid
            // out again at the resulting radius. This path returns without the translation step
            // below.
            if (plotsMarginRectangle != null)
            {
                this._applyPlotsMarginRectangle(tRectangle, plotsMarginRectangle);
                realRadius = this._plotAreaCenterPosition(center, tRectangle);
                this._calcRealLayoutMinRectangle(render, plotAreaingRect, context, center, realRadius, coordinateSystemView);
                return this._buildLayoutResult(center, realRadius);
            }

            //Calculate the true plotArea boundingRect
            var trueplotAreaingRect = this._calcRealLayoutMinRectangle(render, plotAreaingRect, context, center, realRadius, coordinateSystemView);
            if (trueplotAreaingRect == null)
                return this._buildLayoutResult(center, realRadius);

            //Moving the plotAreaRect into the range of Drawing
            var leftOffset = trueplotAreaingRect.left - plotAreaingRect.left;
            var rightOffset = trueplotAreaingRect.right - plotAreaingRect.right;
            var topOffset = trueplotAreaingRect.top - plotAreaingRect.top;
            var bottomOffset = trueplotAreaingRect.bottom - plotAreaingRect.bottom;
            center = this._translatePlotArea(center, leftOffset, rightOffset, topOffset, bottomOffset);

            return this._buildLayoutResult(center, realRadius);
        }

        /// <summary>
        /// Left and top are only clamped inward to the margin. In both branches of each width or
        /// height step, the size is set so that the right or bottom edge meets the margin's edge,
        /// whether the rectangle overshot it or fell short.
        /// </summary>
        protected override void _applyPlotsMarginRectangle(IRectangle innerPlotAreaRectangle, IRectangle plotsMarginRectangle)
        {
            //Change the InnerPlotAreaRect to fit its size to the calculated plotsMarginRect.
            if (innerPlotAreaRectangle.left < plotsMarginRectangle.left)
                innerPlotAreaRectangle.left = plotsMarginRectangle.left;

            if (innerPlotAreaRectangle.right > plotsMarginRectangle.right)
                innerPlotAreaRectangle.width = plotsMarginRectangle.right - innerPlotAreaRectangle.left;
            else
                innerPlotAreaRectangle.width += plotsMarginRectangle.right - innerPlotAreaRectangle.right;

            if (innerPlotAreaRectangle.top < plotsMarginRectangle.top)
                innerPlotAreaRectangle.top = plotsMarginRectangle.top;

            if (innerPlotAreaRectangle.bottom > plotsMarginRectangle.bottom)
                innerPlotAreaRectangle.height = plotsMarginRectangle.bottom - innerPlotAreaRectangle.top;
            else
                innerPlotAreaRectangle.height += plotsMarginRectangle.bottom - innerPlotAreaRectangle.bottom;
        }
        /// <summary>
        /// This instance is returned only when the view has the radial Sankey interface and its
        /// definition reports the radial Sankey type string; otherwise null.
        /// </summary>
        public ICoordinateSystemViewLayoutPolicy _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view, IConfigPluginOption option)
        {
            string type = view._getCoordinateSystemDefinition()._getType();
            if ((view is ISankeyRadialCoordinateSystemView) && (type == _SankeyRadialCoordinateSystemDefinition._type))
            {
                return this;
            }
            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Two names are recognised; any other name yields null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ICoordinateSystemViewLayoutPlugin" || name == "_SankeyRadialCoordinateSystemLayoutPlugin")
                return this;
            return null;
        }
        #region private
        /// <summary>
        /// The result rectangle is the square that bounds the circle; the second constructor
        /// argument is passed as null.
        /// </summary>
        private ICoordinateSystemLayoutResult _buildLayoutResult(IPoint center, double realRadius)
        {
            return new _CoordinateSystemLayoutResult( DrawingFactory.buildRectangle( center.x - realRadius, center.y - realRadius, realRadius * 2, realRadius * 2 ), null );
        }

        /// <summary>
        /// The radius is half the shorter side, and the passed center point is changed in place,
        /// which callers rely on. For a 300x200 rectangle the radius is 100, x is set to left + 150
        /// and y to top + 100.
        /// </summary>
        private double _plotAreaCenterPosition(IPoint center, IRectangle rect)
        {
            var width = rect.right - rect.left;
            var height = rect.bottom - rect.top;
            var radius = Math.min(width, height) * 0.5;
            if (width > height)
            {
                center.x = rect.left + rect.width * 0.5;
                center.y = rect.top + radius;
            }
            else
            {
                center.x = rect.left + radius;
                center.y = rect.top + rect.height * 0.5;
            }
            return radius;
        }

        /// <summary>
        /// The extreme points of a ring sector lie at its start and end angles and at any multiple
        /// of 90 degrees between them. Each such angle is taken at both the outer and the inner
        /// radius, and the box around all those points is returned.
        /// </summary>
        private IRectangle _getPlotAreaBoundingRect(ISankeyRadialCoordinateSystemView coordinateSystemView, IPoint center, double radius)
        {
            var corners = new List<IPoint>();
            //Get the degrees of the starting point and the sweep of the plotArea.
            var sweepAngle = this._getSweepAngle(coordinateSystemView);
            var angleStartPos = this._getStartAngle(coordinateSystemView);
            //Get the quarter angles of the circle between start and end, which might be the border.
            var startAngle = Math.ceil(angleStartPos / (Math.PI / 2)) * (Math.PI / 2);
            // Quarter angles and the end angle are both passed through _Utility._toFixed, and the
            // indexOf checks below skip adding start or end when an equal value is already in the
            // list.
            var angleEndPos = _Utility._toFixed(angleStartPos + sweepAngle, 20, true);
            var biasAngle = new List<double>();

            while (startAngle < angleEndPos)
            {
                biasAngle.push(_Utility._toFixed(startAngle, 20, true));
                startAngle += Math.PI / 2;
            }

            if (biasAngle.indexOf(angleStartPos) < 0)
                biasAngle.push(angleStartPos);

            if (biasAngle.indexOf(angleEndPos) < 0)
                biasAngle.push(angleEndPos);
            // The inner radius is the outer one less the node ring's share, e.g. 0.2 of radius 100
            // leaves 80.
            var innerRadius = this._getDeltaR(radius, coordinateSystemView);
            foreach (var value in biasAngle)
            {
                var cos = Math.cos(value);
                var sin = Math.sin(value);
                var around = center.clone();
                around.x += radius * cos;
                around.y += radius * sin;
                corners.push(around);
                var between = center.clone();
                between.x += innerRadius * cos;
                between.y += innerRadius * sin;
                corners.push(between);
            }
            // NaN marks "not set yet", so the first corner sets all four extremes before min and
            // max take over.
            double left = double.NaN, top = double.NaN, right = double.NaN, bottom = double.NaN;
            foreach (var p in corners)
            {
                left = Functions.isNaN(left) ? p.x : Math.min(p.x, left);
                right = Functions.isNaN(right) ? p.x : Math.max(p.x, right);
                top = Functions.isNaN(top) ? p.y : Math.min(p.y, top);
                bottom = Functions.isNaN(bottom) ? p.y : Math.max(p.y, bottom);
            }
            return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
        }
        /// <summary>
        /// Converts the sweep option from degrees to radians.
        /// </summary>
        private double _getSweepAngle(ISankeyRadialCoordinateSystemView view)
        {
            return view._getSankeyPlotView()._getSankeyRadialPlotDefinition()._getSankeyPlotConfigOption().sweep * Math.PI / 180;
        }

        /// <summary>
        /// Adds 3pi/2 so that a start option of 0 points to the spot with the smallest y, where sin
        /// is -1.
        /// </summary>
        private double _getStartAngle(ISankeyRadialCoordinateSystemView view)
        {
            return view._getSankeyPlotView()._getSankeyRadialPlotDefinition()._getSankeyPlotConfigOption().startAngle * Math.PI / 180 + Math.PI * 3 / 2;
        }
        private double  _getDeltaR(double R, ISankeyRadialCoordinateSystemView coordinateSystemView)
        {
            ISankeyRadialPlotView DeltaR = coordinateSystemView._getSankeyPlotView();
            return (1 - DeltaR._getSankeyRadialPlotDefinition()._nodeHeightInPercentageOfRadius) * R;
       
        }

        /// <summary>
        /// Binary search over the radius in steps of 1. A layout wider or taller than the rectangle
        /// lowers the upper bound to middle - 1, and one smaller in both directions raises the
        /// lower bound to middle + 1. Otherwise it stops, which happens when one side matches
        /// exactly and neither overflows. With 0..200 the first tries are 100 and, if that fits,
        /// 150.5. The returned pair comes from the last radius tried.
        /// </summary>
        private List<object> _getJudgementSafe(IRender render, IRectangle plotAreaingRect, IRenderContext context, IPoint center, double minRealRadius, double maxRealRadius, ISankeyRadialCoordinateSystemView view)
        {
            double minSize = minRealRadius, maxSize = maxRealRadius, middle = minRealRadius;
            IRectangle minLayoutResult = null;
            // Overlap checking is turned off on the shared context during the trial layouts.
            context._checkOverlap = false;
            while (minSize <= maxSize)
            {
                middle = (maxSize - minSize) / 2 + minSize;

                minLayoutResult = this._calcRealLayoutMinRectangle(render, plotAreaingRect, context, center, middle, view);

                if (minLayoutResult.width > plotAreaingRect.width)
                {
                    maxSize = middle - 1;
                    continue;
                }
                if (minLayoutResult.height > plotAreaingRect.height)
                {
                    maxSize = middle - 1;
                    continue;
                }
               
                if (minLayoutResult.width < plotAreaingRect.width && minLayoutResult.height < plotAreaingRect.height)
                {
                    minSize = middle + 1;
                    continue;
                }
                break;
            }

            context._checkOverlap = false;
            return new List<object>() { middle, minLayoutResult };
        }
        /// <summary>
        /// This call has side effects: it sets center and radius on a polar layout model view and
        /// lays out every plot view inside the arc's bounding box. Each shape's extent is then
        /// merged into that box, so the result is never smaller than the arc box.
        /// </summary>
        private IRectangle _calcRealLayoutMinRectangle(IRender render, IRectangle plotAreaingRect, IRenderContext context, IPoint center, double realRadius, ISankeyRadialCoordinateSystemView coordinateSystemView)
        {
            double currentMinTop = default, currentMinBottom = default, currentMinLeft = default, currentMinRight = default;
            var layoutShapes = new List<_RectangleShape>();
            var minPlotAreaPlotAreaingRect = this._getPlotAreaBoundingRect(coordinateSystemView, center, realRadius);
            if (coordinateSystemView is IPolarCoordinateSystemLayoutModel)
            {
                (coordinateSystemView as IPolarCoordinateSystemLayoutModel)._setCenter(center);
                (coordinateSystemView as IPolarCoordinateSystemLayoutModel)._setRadius(realRadius);
            }
            var plotListView = coordinateSystemView._getPlotListView();
            plotListView._layout(render, minPlotAreaPlotAreaingRect, context);
            IRectangle result;
            // Taken out the actually layout shapes to get the actually area Rectangle.
            foreach (var plotView in plotListView._getPlotViews())
            {
                layoutShapes.push((plotView as ISankeyRadialPlotView)._getLayoutShapes().toArray());
            }

            result = minPlotAreaPlotAreaingRect.clone();

            foreach (var shape in layoutShapes)
            {
                // Taking min and max over all four corners also covers shapes whose corners are
                // not axis-aligned.
                currentMinBottom = Math.max(shape.leftTop.y, shape.rightTop.y, shape.rightBottom.y, shape.leftBottom.y);
                currentMinLeft = Math.min(shape.leftTop.x, shape.rightTop.x, shape.rightBottom.x, shape.leftBottom.x);
                currentMinTop = Math.min(shape.leftTop.y, shape.rightTop.y, shape.rightBottom.y, shape.leftBottom.y);
                currentMinRight = Math.max(shape.leftTop.x, shape.rightTop.x, shape.rightBottom.x, shape.leftBottom.x);
                result = _RectangleUtility._unionOfRectangles(new IRectangle[] { result, DrawingFactory.buildRectangle(currentMinLeft, currentMinTop, currentMinRight - currentMinLeft, currentMinBottom - currentMinTop) });

            }
            return result;
        }

        /// <summary>
        /// The minimum size is given as a fraction of the outer rectangle or in pixels. A smaller
        /// side grows equally on both ends: a width of 150 with a minimum of 0.4 of 500 gives a
        /// difference of 50, so left moves by 25 and width becomes 200. Unset or other value types
        /// leave that side as it is.
        /// </summary>
        private IRectangle _getMinRealCompute(IRectangle innerPlotAreaRectangle, IRectangle rectangle, ISizeOption innerMinSize)
        {
            // With no minimum size the rectangle comes back unchanged.
            if ((innerMinSize == null?1: 0) != 0)
                return innerPlotAreaRectangle;
            //Converting percentages to real sizes for inner minSize
            double? width, height;
            width = default(double?);
            height = default(double?);

            var innerMinHeight = innerMinSize.height;
            if (innerMinHeight != null)
            {
                switch (innerMinHeight.type)
                {
                    case GrapeCity.DataVisualization.Options.ValueOptionType.Percentage:height = innerMinHeight.value * rectangle.height;
                        break;
                    case GrapeCity.DataVisualization.Options.ValueOptionType.Pixel:height = innerMinHeight.value;
                        break;
                }
            }

            var innerMinWide = innerMinSize.width;
            if (innerMinWide != null)
            {
                switch (innerMinWide.type)
                {
                    case GrapeCity.DataVisualization.Options.ValueOptionType.Percentage:width = innerMinWide.value * rectangle.width;
                        break;
                    case GrapeCity.DataVisualization.Options.ValueOptionType.Pixel:width = innerMinWide.value;
                        break;
                }
            }
            //If minSize is set to a value, transform the current innerPlotArea.

            var judgeMinHeightValue = (height.HasValue ? 0: 1) == 0;
            var judgeMinWideValue = (width.HasValue ? 0: 1) == 0;
            double difference;
            if (judgeMinWideValue)
            {
                if (innerPlotAreaRectangle.width < width.Value)
                {
                    difference = width.Value - innerPlotAreaRectangle.width;
                    innerPlotAreaRectangle.left -= difference * 0.5;
                    innerPlotAreaRectangle.width += difference;
                }
            }
            if (judgeMinHeightValue)
            {
                if (innerPlotAreaRectangle.height < height.Value)
                {
                    double delt_value = height.Value - innerPlotAreaRectangle.height;
                    innerPlotAreaRectangle.top -= delt_value * 0.5;
                    innerPlotAreaRectangle.height += delt_value;
                }
            }
            return innerPlotAreaRectangle;
        }
        /// <summary>
        /// Moves the center by half the net overflow on each axis. Left 10 and right 30 give a net
        /// of 40; since 10 &gt; -30, x drops by 20, leaving the bounds at -10 and +10 on the two
        /// sides. The passed point is changed in place and also returned.
        /// </summary>
        private IPoint _translatePlotArea(IPoint center, double leftOffset, double rightOffset, double topOffset, double bottomOffset)
        {
            double delt_x, delt_y;
            delt_x = Math.abs(leftOffset + rightOffset);
            if (leftOffset > -rightOffset)
                center.x -= delt_x * 0.5;
            else
                center.x += delt_x * 0.5;
            delt_y = Math.abs(topOffset + bottomOffset);
            if (topOffset > -bottomOffset)
                center.y -= delt_y * 0.5;
            else
                center.y += delt_y * 0.5;
            return center;
        }
        #endregion
    }
}
