/*
 * Lays out a radial parallel plot by arranging its axes as spokes around one shared center before
 * the inherited layout runs. The axes are spaced at equal angles over a full circle, and every
 * axis gets the same square bounds. Axis views are created as _RadialParallelAxisView, so the
 * layout can treat them as IRadialParallelAxisView.
 */
#nullable disable

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseRadialParallelPlotView<TOwnerView, TDefinition, TData, TSeriesView> :
        _BaseParallelPlotView<TOwnerView, TDefinition, TData, TSeriesView>, IRadialParallelPlotView
        where TOwnerView : class, IPlotListLayoutView
        where TDefinition : class, IParallelPlotDefinition
        where TData : class, IParallelPlotData
        where TSeriesView : class, IParallelSeriesView
    {
        public _BaseRadialParallelPlotView(TOwnerView ownerView, TDefinition definition, TData plotData) : base(ownerView, definition, plotData)
        {
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var axisViews = this._getAxisViews().asArray<IRadialParallelAxisView>();

            var center = DrawingFactory.buildPoint(
                (rectangle.left + rectangle.right) / 2,
                (rectangle.top + rectangle.bottom) / 2
            );
            // The radius is half the shorter side so the circle fits. For example, a 200 by 100
            // rectangle gives radius 50 and a 100 by 100 square as bounds, centered in the
            // rectangle.
            var radius = Math.min(
                rectangle.width / 2.0d,
                rectangle.height / 2.0d
            );
            var bounds = DrawingFactory.buildRectangle(center.x - radius, center.y - radius, radius * 2, radius * 2);

            if (axisViews.Count > 0)
            {
                // The count check prevents division by zero. Four axes give a 90 degree step, so
                // the axes sit at 0, 90, 180 and 270 degrees.
                var iterator = 360.0d / axisViews.Count;

                var degree = 0.0d;

                foreach (var view in axisViews)
                {
                    // Center, radius and angle are set before _initScale and _layout, so those
                    // calls use this pass's geometry.
                    view._center = center;
                    view._radius = radius;
                    view._degree = degree;
                    view._initScale();
                    view._layout(render, bounds, context);
                    degree += iterator;
                }
            }

            // The base layout runs only after every axis has been positioned.
            base._layoutContent(render, rectangle, context);
        }

        protected override IParallelAxisView1 _createAxisView(IParallelCategoryValueModel categoryValue, GrapeCity.DataVisualization.Options.IAxisOption option, IDimension dimension)
        {
            return new _RadialParallelAxisView(this, option, categoryValue, dimension);
        }
    }
}
