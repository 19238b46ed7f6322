/*
 * Lays out a parallel plot's axes radially: every axis gets the same center, a radius fitting the
 * layout rectangle, and an angle spaced evenly around the full circle before the base layout runs.
 * Axis views produced here are radial ones, created through the overridden factory method, so the
 * cast in layout matches them.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _RadialParallelPlotView<TOwnerView, TSeriesView, TPlotDefinition, TPlotDataModel>
        : _BaseParallelPlotView<TOwnerView, TPlotDefinition, TPlotDataModel, TSeriesView>, IRadialParallelPlotView
        where TOwnerView : class, IPlotListLayoutView
        where TSeriesView : class, IParallelSeriesView
        where TPlotDefinition : class, IParallelPlotDefinition
        where TPlotDataModel : class, IParallelPlotData
    {

        public _RadialParallelPlotView(
            TOwnerView layoutView,
            TPlotDefinition definition,
            TPlotDataModel plotData)
            : base(layoutView, definition, plotData)
        { 
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var axisViews = _getAxisViews().asArray<IRadialParallelAxisView>();

            var center = DrawingFactory.buildPoint((rectangle.left + rectangle.right) / 2, (rectangle.top + rectangle.bottom) / 2);
            // Half the shorter side keeps the circle inside the rectangle; a 400 by 300 area gives
            // radius 150.
            var radius = System.Math.Min(rectangle.width / 2, rectangle.height / 2);
            var startDegree = 0.0;
            // With four axes this is 90, placing them at 0, 90, 180 and 270 degrees; with none it
            // divides by zero to infinity but is unused.
            var unitDegree = 360.0 / axisViews.Count;

            if (axisViews.Count > 0)
            {
                // One square bounding the circle is shared by every axis.
                var axisRect = DrawingFactory.buildRectangle(center.x - radius, center.y - radius, radius * 2, radius * 2);

                foreach (var axisView in axisViews)
                {
                    // Center, radius and angle are assigned before the scale is initialised and
                    // the axis laid out.
                    axisView._center = center;
                    axisView._radius = radius;
                    axisView._degree = startDegree;
                    axisView._initScale();
                    axisView._layout(render, axisRect, context);
                    startDegree += unitDegree;
                }
            }

            // The base layout runs only after every axis has been positioned.
            base._layoutContent(render, rectangle, context);
        }

        /// <summary>
        /// Each axis view is created with this plot view as its owner.
        /// </summary>
        protected override IParallelAxisView1 _createAxisView(IParallelCategoryValueModel categoryValue, IAxisOption option, IDimension dimension)
        {
            return new _RadialParallelAxisView(
                this,
                option,
                categoryValue,
                dimension);
        }
    }
}
