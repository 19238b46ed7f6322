/*
 * Radial axis whose categories become angular sectors of a ring. When a Cartesian coordinate
 * system owns it, its identity is a hash of "vertical" plus its index among the owner's vertical
 * axes. _shape returns a donut band beside the ring for annotations. _createCategoryValueViews
 * builds one sector view per data tick, each carrying the Cartesian points whose X scale value
 * equals that tick. _layoutCategoryValueView later rebuilds every sector's shape from the scale
 * model.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _VerticalCircleAxisView : _RadialAxisView
    {
        public _VerticalCircleAxisView(ICoordinateSystemView coordinateSystemView,IAxisDefinition definition) : base(coordinateSystemView,definition) { }
        protected override string _createIdentityContent() {
            if (this._owner is ICartesianCoordinateSystemView) {
                var value = ArrayExtension.indexOf<IAxisView>((this._owner as ICartesianCoordinateSystemView)._getVerticalAxisViews(), this);
                return _Utility._hashCode("vertical" + GrapeCity.DataVisualization.TypeScript.Extensions.toString(value));
            }
            return base._createIdentityContent();
        }
        public override IShape _shape() {
            // With labels off the band is 1 unit thick. Otherwise it is as thick as the larger of
            // the annotation width and height.
            double annopadding = 1;
            if (this._labels() != AxisPosition.None) {
                annopadding = Math.max(this._annoSize.width, this._annoSize.height);
            }
            double ir = this._radius;
            double or = this._radius + annopadding;
            // At Far the band ends at the inner radius and grows inward, clamped at the centre.
            // Example: radius 100, _innerRadius 0.3 and annopadding 40 give or 30 and ir -10,
            // which is clamped to 0.
            if (this._position() == AxisPosition.Far) {
                or = this._innerRadius * this._radius;
                ir = or - annopadding;
                if (ir < 0)
                    ir = 0;
            }
            double sweep = this._sweep;
            IShape shape = new _DonutShape(DrawingFactory.buildPoint(this._cx, this._cy),
                or,
                ir,
                this._startAngle(),
                sweep);
            return shape;
        }
        protected override List<ICategoryValueView> _createCategoryValueViews(IOrdinalAxisScale scale) {
            var result = new List<ICategoryValueView>();
            // The number of sectors is the width of the nice range, so niceMin 0 and niceMax 5
            // split the sweep into 5. A non-positive width falls back to the number of data ticks.
            // With no ticks, an empty list is returned.
            double count = scale.niceMax() - scale.niceMin();
            if (count <= 0) {
                if (scale._dataTicks().Count > 0) {
                    count = scale._dataTicks().Count;
                } else {
                    return result;
                }
            }
            double stepAngle = this._sweep / count;
            double radius = this._radius;
            double ir;
            // At Far both radii equal _radius. Otherwise each sector fills the ring from
            // _innerRadius * _radius out to _radius.
            if (this._position() == AxisPosition.Far) {
                ir = this._radius;
            } else {
                ir = this._innerRadius * this._radius;
            }
            foreach (double category in scale._dataTicks()) {
                double? v = scale.value(category);
                // Ticks whose scale value is null or NaN get no view.
                if (v != null) {
                    if (!Functions.isNaN(v)) {
                        double value = v.Value;
                        // Each sector is centred on its category angle. For example, value 1.0
                        // with stepAngle 0.5 spans 0.75 to 1.25.
                        double startAngle = value - stepAngle / 2;
                        var pointViews = new List<IPointView>();
                        var coordinateSystemView = this._getCoordinateSystemView();
                        var plots = coordinateSystemView._getPlotViews();
                        var type = this._itemValue(category);
                        if (plots != null && plots.Count > 0) {
                            foreach (var plot in plots) {
                                // Walks every point of every plot and keeps the Cartesian ones
                                // whose X scale value equals this category. Non-Cartesian points
                                // are skipped.
                                plot._traversePointView<ITraverseContext>((IPointView point, ITraverseContext traverseContext) => {
                                    if (point is ICartesianPointView) {
                                        var cart = point as ICartesianPointView;
                                        double? x = cart._getCartesianSeriesView()._getCartesianGroupView()._getXScaleValue(cart);
                                        if (x == category) {
                                            pointViews.Add(point);
                                        }
                                    }

                                }, null);
                            }
                        }

                        var tickView = new _VerticalRadialCategoryValueView(type, this, pointViews, new _DonutShape(
                            DrawingFactory.buildPoint(this._cx, this._cy),
                            radius,
                            ir,
                            startAngle,
                            stepAngle), value);
                        tickView._setTick(category);
                        result.Add(tickView);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Rebuilds each existing sector's shape from _scaleModel. The step angle here comes from
        /// the number of views rather than the scale range. The inner edge is always _innerRadius *
        /// _radius, whatever the position. Views whose value is null or NaN keep their old layout.
        /// </summary>
        protected override void _layoutCategoryValueView() {
            if (this.___categoryValueViews != null) {
                if (this.___categoryValueViews.Count > 0) {
                    var scaleModel = this._scaleModel;
                    int count = this.___categoryValueViews.Count;
                    double stepAngle = this._sweep / count;
                    double radius = this._radius;
                    double ir = this._innerRadius * radius;
                    foreach (var tickView in this.___categoryValueViews) {
                        double? v = scaleModel._value(tickView._getTick());
                        if (v != null) {
                            if (!Functions.isNaN(v)) {
                                double value = v.Value;
                                double startAngle = value - stepAngle / 2;
                                var shape = new _DonutShape(DrawingFactory.buildPoint(this._cx, this._cy),
                                    radius,
                                    ir,
                                    startAngle,
                                    stepAngle);
                                tickView._layout(shape);
                            }
                        }
                    }
                }
            }
        }
    }
}
