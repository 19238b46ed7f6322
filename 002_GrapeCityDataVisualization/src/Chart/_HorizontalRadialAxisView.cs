/*
 * Creates and positions donut-shaped category bands for an ordinal radial axis, one per data tick
 * the scale can place, each tied to the cartesian points sitting on that tick. Creation reads
 * ticks and the nice range from the passed scale and gathers points by traversing all plot views
 * of the coordinate system. Layout runs over the already created views and recomputes each donut
 * from the saved tick through _scaleModel. The center (_cx, _cy), _radius, _innerRadius, _sweep
 * and start angle come from the base class and must be current before these methods are called.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _HorizontalRadialAxisView : _RadialAxisView
    {
        public _HorizontalRadialAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition definition)
          : base(coordinateSystemView, definition)
        {
        }

        /// <summary>
        /// Inside a cartesian coordinate system the identity hashes "HRAV" with this axis's
        /// position among the horizontal axis views, so the identity depends on axis order; any
        /// other owner falls back to the base identity.
        /// </summary>
        protected override string _createIdentityContent()
        {
            if (this._owner is ICartesianCoordinateSystemView)
            {
                string content = Extensions.toString(ArrayExtension.indexOf<IAxisView>((this._owner as ICartesianCoordinateSystemView)._getHorizontalAxisViews(), this));
                return _Utility._hashCode("HRAV" + content);
            }
            return base._createIdentityContent();
        }

        protected override List<ICategoryValueView> _createCategoryValueViews(IOrdinalAxisScale scale)
        {
            // One start angle is used for every band; each donut starts there and covers _sweep.
            double angle = this._startAngle();
            List<ICategoryValueView> categoryValueViews = new List<ICategoryValueView>();
            if (scale._dataTicks().Count <= 0)
                return categoryValueViews;
            // Despite its name this is the nice range (niceMax minus niceMin); when it is zero or
            // negative no views are made and the division below never happens.
            double max_value = scale.niceMax() - scale.niceMin();
            double startAngle = angle;
            if (max_value <= 0.0)
                return categoryValueViews;
            // The band width splits the space between the inner and outer radius over the range,
            // treating _innerRadius as a ratio: _radius 200, _innerRadius 0.5 and range 5 give 100
            // / 5 = 20.
            double bandWidth = (this._radius - this._innerRadius * this._radius) / max_value;
            foreach (double tick in scale._dataTicks())
            {
                double? scaledValue = scale.value(new double?(tick));
                // A tick whose scaled value is null or NaN is skipped and produces no view.
                if (scaledValue.HasValue && !System.Double.IsNaN(scaledValue.Value))
                {
                    double value = scaledValue.Value;
                    // Clamping keeps the band inside the circle's radius and above zero: value 195
                    // with band 20 gives outer 200 rather than 205, and value 8 gives inner 0
                    // rather than -2.
                    double? outerValue = new double?(value + bandWidth / 2.0 > this._radius ? this._radius : value + bandWidth / 2.0);
                    double? innerValue = new double?(value - bandWidth / 2.0 > 0.0 ? value - bandWidth / 2.0 : 0.0);
                    GrapeCity.DataVisualization.Options.DataValueType dataValueType = this._itemValue(tick);
                    List<IPointView> points = new List<IPointView>();
                    IReadOnlyList<IPlotView> plotViews = this._getCoordinateSystemView()._getPlotViews();
                    if (plotViews != null && plotViews.Count > 0)
                    {
                        // Matches by exact equality of the point's x-scale value with the tick;
                        // points that are not cartesian, or whose value is null, are not
                        // collected.
                        ITraverseCallbackWithContext<IPointView, ITraverseContext> callback = (pointView, context) => 
                        {
                            double? xScaleValue;
                            if (pointView is ICartesianPointView)
                            {
                                ICartesianPointView cartesianPointView = pointView as ICartesianPointView;
                                xScaleValue = (pointView as ICartesianPointView)._getCartesianSeriesView()._getCartesianGroupView()._getXScaleValue(cartesianPointView);
                                if (xScaleValue.GetValueOrDefault() == tick & xScaleValue.HasValue)
                                    points.Add(pointView);
                            }
                        };
                        // The same callback runs over each plot view, so one category view can
                        // gather points from several plots.
                        foreach (IPlotView plotView in plotViews)
                            plotView._traversePointView<ITraverseContext>(callback, null);
                    }
                    IPoint center = DrawingFactory.buildPoint(this._cx, this._cy);
                    double outerRadius = outerValue.Value;
                    double innerRadius = innerValue.Value;
                    double donutStartAngle = startAngle;
                    _DonutShape donutShape = new _DonutShape(center, outerRadius, innerRadius, donutStartAngle, this._sweep);
                    // Both the scaled value and, via _setTick, the original tick are stored; the
                    // tick is what layout uses to re-place the band.
                    _HorizontalRadialCategoryValueView radialCategoryValueView = new _HorizontalRadialCategoryValueView(dataValueType, this, points, donutShape, value);
                    radialCategoryValueView._setTick(tick);
                    ArrayExtension.push<ICategoryValueView>(categoryValueViews, new ICategoryValueView[] { radialCategoryValueView });
                }
            }
            return categoryValueViews;
        }

        /// <summary>
        /// Re-places every category view created earlier; with none it returns at once.
        /// </summary>
        protected override void _layoutCategoryValueView()
        {
            if (this.___categoryValueViews == null || this.___categoryValueViews.Count <= 0)
                return;
            IAxisScaleModel scaleModel = this._scaleModel;
            double angle = this._startAngle();
            // Here the width is the radial space divided by the view count rather than by the
            // scale range, e.g. 100 / 4 views = 25.
            double max_value = (this._radius - this._innerRadius * this._radius) / this.___categoryValueViews.Count;
            foreach (ICategoryValueView categoryValueView in this.___categoryValueViews)
            {
                // Mapping the saved tick through the current _scaleModel lets bands follow scale
                // changes; null or NaN results leave that view's shape untouched.
                double? tickValue = scaleModel._value(new double?(categoryValueView._getTick()));
                if (tickValue.HasValue && !System.Double.IsNaN(tickValue.Value))
                {
                    double value = tickValue.Value;
                    double? outerRadius = new double?(value + max_value / 2.0 > this._radius ? this._radius : value + max_value / 2.0);
                    double? innerRadius = new double?(value - max_value / 2.0 > 0.0 ? value - max_value / 2.0 : 0.0);
                    double startAngle = angle;
                    // The radii pass through _Utility._toNonNullNumber with 0 as the fallback.
                    _DonutShape donutShape = new _DonutShape(DrawingFactory.buildPoint(this._cx, this._cy), _Utility._toNonNullNumber(outerRadius, 0.0), _Utility._toNonNullNumber(innerRadius, 0.0), startAngle, this._sweep);
                    categoryValueView._layout(donutShape);
                }
            }
        }
    }
}
