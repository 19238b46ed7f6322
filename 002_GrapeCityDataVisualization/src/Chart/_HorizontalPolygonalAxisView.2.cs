/*
 * Builds and lays out the per-category ring bands of a horizontal axis drawn in polar form.
 * _createCategoryValueViews makes one thin donut band per data tick that has a numeric scale
 * value. Each band is paired with the cartesian point views whose x-scale value equals that tick,
 * inside a _HorizontalRadialCategoryValueView. _layoutCategoryValueView later rebuilds each band's
 * shape from the current scale model.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HorizontalPolygonalAxisView : _PolygonalAxisView
    {
        public _HorizontalPolygonalAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition definition) : base(coordinateSystemView, definition)
        {
        }

        /// <summary>
        /// Under a cartesian coordinate system the identity hashes a fixed prefix plus this view's
        /// index in the horizontal axis list, so axes at different positions differ; other owners
        /// use the base identity.
        /// </summary>
        protected override string _createIdentityContent()
        {
            if (_owner is ICartesianCoordinateSystemView)
            {
                var index = ((ICartesianCoordinateSystemView)_owner)._getHorizontalAxisViews().indexOf(this).toString();
                return _Utility._hashCode("HorizontalAxisView" + index);
            }
            return base._createIdentityContent();
        }

        protected override List<ICategoryValueView> _createCategoryValueViews(IOrdinalAxisScale scale)
        {
            var result = new List<ICategoryValueView>();
            if (scale._dataTicks().Count <= 0) return result;

            var startAngle = _startAngle();

            double ticksCount = scale._dataTicks().Count;
            if (ticksCount <= 0) ticksCount = scale.niceMax() - scale.niceMin();

            // _innerRadius acts as a fraction of _radius: _radius 100, _innerRadius 0.4 and 5
            // ticks give (100 - 40) / 5 = 12, so bands reach 12 / 24 = 0.5 on each side of their
            // value.
            var deltaRadius = (_radius - _innerRadius * _radius) / ticksCount;

            foreach (var tick in scale._dataTicks())
            {
                var baseValue = scale.value(tick);

                if (baseValue.HasValue && !double.IsNaN(baseValue.Value))
                {
                    var value = baseValue.Value;
                    // Band edges are value ± deltaRadius / 24, clamped to [0, _radius]; with the
                    // numbers above a value of 60 spans 59.5 to 60.5, and 99.8 is capped at 100.
                    var radius = value + deltaRadius / 24 > this._radius ? this._radius : (value + deltaRadius / 24);
                    var innerRadius = value - deltaRadius / 24 > 0 ? (value - deltaRadius / 24) : 0;
                    var valueType = _itemValue(tick);
                    var list = new List<IPointView>();
                    if (_getCoordinateSystemView()._getPlotViews() != null && _getCoordinateSystemView()._getPlotViews().Length > 0)
                    {
                        foreach (var plotView in _getCoordinateSystemView()._getPlotViews())
                        {
                            // Visits every point view of every plot, keeping cartesian points
                            // whose x-scale value exactly equals the tick; a null x-scale value
                            // never matches.
                            plotView._traversePointView<ITraverseContext>((pointView, context) =>
                            {
                                if (pointView is ICartesianPointView)
                                {
                                    var point = pointView as ICartesianPointView;
                                    double? x = point._getCartesianSeriesView()._getCartesianGroupView()._getXScaleValue(point);
                                    double y = tick;
                                    if (x == y)
                                    {
                                        list.push(pointView);
                                    }
                                }
                            }, null);
                        }
                    }
                    var donutShape = new _DonutShape(DrawingFactory.buildPoint(_cx, _cy), radius, innerRadius, startAngle, _sweep);
                    var view = new _HorizontalRadialCategoryValueView(valueType, this, list, donutShape, value);
                    view._setTick(tick);
                    result.push(view);
                }
            }

            return result;
        }

        /// <summary>
        /// Repeats the band sizing of creation, but divides by the number of existing views rather
        /// than data ticks; views whose tick has no numeric scale value are skipped.
        /// </summary>
        protected override void _layoutCategoryValueView()
        {
            if (this.___categoryValueViews == null || this.___categoryValueViews.Count <= 0)
                return;

            var scale = _scaleModel;
            var deltaAngle = (this._radius - this._innerRadius * this._radius) / this.___categoryValueViews.Count;

            var startAngle = _startAngle();
            foreach (var categoryValueView in ___categoryValueViews)
            {
                var value = scale._value(categoryValueView._getTick());
                if (value.HasValue && !double.IsNaN(value.Value))
                {
                    double? radius = value + deltaAngle / 24 > this._radius ? this._radius : (value + deltaAngle / 24);
                    double? innerRadius = value - deltaAngle / 24 > 0 ? (value - deltaAngle / 24) : 0;
                    var donutShape = new _DonutShape(DrawingFactory.buildPoint(_cx, _cy), radius.Value, innerRadius.Value, startAngle, _sweep);
                    categoryValueView._layout(donutShape);
                }
            }
        }
    }
}
