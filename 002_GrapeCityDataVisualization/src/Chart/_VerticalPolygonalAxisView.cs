/*
 * Builds and lays out the category value views of a vertical axis drawn radially. Each data tick
 * of the ordinal scale becomes a donut sector centred on the tick's scaled value, and it gets an
 * equal slice of the sweep. Each view also holds the cartesian point views whose x scale value
 * equals that tick. _createCategoryValueViews makes the views with their first sectors, and
 * _layoutCategoryValueView later rebuilds each sector from _scaleModel and passes it to the view.
 * For a cartesian owner, identity content is hashed from this axis's position among the owner's
 * vertical axes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _VerticalPolygonalAxisView : _PolygonalAxisView
    {
        public _VerticalPolygonalAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition definition) :
            base(coordinateSystemView, definition)
        {
        }

        protected override string _createIdentityContent()
        {
            if(_owner is ICartesianCoordinateSystemView)
            {
                // The hash input includes this axis's index among the owner's vertical axis views,
                // so vertical axes of one cartesian owner get different inputs.
                var vIndex = Extensions.toString((object)(_owner as ICartesianCoordinateSystemView)._getVerticalAxisViews().indexOf(this));
                return _Utility._hashCode("VERTICAL|" + vIndex);
            }
            else
            {
                return base._createIdentityContent();
            }
        }

        protected override List<ICategoryValueView> _createCategoryValueViews(IOrdinalAxisScale scale)
        {
            var result = new List<ICategoryValueView>();

            var valExtent = scale.niceMax() - scale.niceMin();
            // When niceMax equals niceMin, the extent falls back to the tick count, so 4 ticks
            // give an extent of 4; with no ticks, no views are made.
            if(valExtent <= 0)
            {
                if (scale._dataTicks().Count > 0)
                {
                    valExtent = scale._dataTicks().Count;
                }
                else
                {
                    return result;
                }
            }

            var radius = _radius;

            // _innerRadius is a fraction of _radius, so 0.5 with a radius of 100 gives an inner
            // radius of 50.
            var innerR = _innerRadius * _radius;
            var sweep = _sweep;
            // Each unit of scale extent gets an equal share of the sweep, so a sweep of 360 over
            // an extent of 6 gives 60 per category.
            var angleStep = sweep / valExtent;

            foreach (var tick in scale._dataTicks())
            {
                var val = scale.value(tick);

                if (val == null || Functions.isNaN(val))
                {
                    continue;
                }

                // The sector is centred on the tick's value, so a value of 120 with a step of 60
                // starts at 90 and ends at 150.
                var startAngle = val.Value - angleStep * 0.5;

                var itemVal = _itemValue(tick);
                List<IPointView> pointViews = new List<IPointView>();

                var plotViews = this._getCoordinateSystemView()._getPlotViews();

                if (plotViews != null && plotViews.Count > 0)
                {
                    foreach (var plotView in plotViews)
                    {
                        // Visits every point view of every plot and keeps only cartesian point
                        // views whose group x scale value equals this tick.
                        plotView._traversePointView<ITraverseContext>((argPointView, ctx) =>
                        {
                            var cartesianPointView = argPointView as ICartesianPointView;
                            if (cartesianPointView == null)
                            {
                                return;
                            }

                            var categoryIndex = tick;
                            var seriesCategoryIndex = cartesianPointView._getCartesianSeriesView()._getCartesianGroupView()._getXScaleValue(cartesianPointView);
                            if (seriesCategoryIndex == categoryIndex)
                            {
                                pointViews.push(cartesianPointView);
                            }
                        }, null);
                    }
                }

                var donutSector = new _DonutShape(DrawingFactory.buildPoint(_cx, _cy), radius, innerR, startAngle, angleStep);
                var tickView = new _VerticalRadialCategoryValueView(itemVal, this, pointViews, donutSector, val.Value);
                tickView._setTick(tick);

                result.push(tickView);
            }
            return result;
        }

        protected override void _layoutCategoryValueView()
        {
            if(___categoryValueViews == null || ___categoryValueViews.Count <= 0)
            {
                return;
            }
            var xScale = _scaleModel;
            var radius = _radius;
            var innerRadius = _innerRadius * _radius;
            var sweep = _sweep;
            // Here the step divides the sweep by the number of category views, not by the scale
            // extent used when the views were created.
            var angleStep = sweep / ___categoryValueViews.Count;

            foreach (var tickView in ___categoryValueViews)
            {
                // Ticks whose value is null or NaN are skipped and keep their previous sector.
                var val = xScale._value(tickView._getTick());
                if (val == null || Functions.isNaN(val))
                {
                    continue;
                }
                var startAngle = val.Value - angleStep * 0.5;
                var donutSector = new _DonutShape(DrawingFactory.buildPoint(_cx, _cy), radius, innerRadius, startAngle, angleStep);
                tickView._layout(donutSector);
            }
        }
    }
}
