/*
 * Gradient legend view that builds its content from a colour axis chosen by orientation, using the
 * data model's ticks and format. Label traversal walks the base labels and then the axis ticks,
 * stopping early when the context is cancelled.
 */
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
	/// 渐变图例
	/// </summary>
    public class _LinearLegendView : _LegendView<ILinearLegendDataModel>
    {
        public _LinearLegendView(IPlotAreaView plotAreaView, ILinearLegendDataModel data) : base(plotAreaView, data)
        {
        }

        /// <summary>
        /// False for a null or empty title.
        /// </summary>
        public bool _hasTittle()
        {
            if (title == null)
            {
                return false;
            }

            return title.Length > 0;
        }

        protected override ILegendContentView _createContentView()
        {
            // Vertical orientation selects _linearColor(2); any other orientation selects
            // _linearColor(0).
            var @switch = _orientation() == Orientation.Vertical ? 1 : 0;
            var specifiedLinearColor = _data._linearColor(@switch == 1 ? 2 : 0);
            var legendAxisView = new _ColorLegendAxisView(this, specifiedLinearColor, _data._ticks(), _data._format());
            return new _LinearLegendContentView(this, legendAxisView);
        }

        protected override void _renderLegendContent(IRender render, IRenderContext context)
        {
            this._contentView()._render(render, context);
        }

        public override void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context)
        {
            base._traverseLabelView(callback, context);

            // A callback can set _cancel to stop the walk before the ticks are visited.
            if (context != null && context._cancel)
            {
                return;
            }

            // The casts hold because _createContentView always builds a _LinearLegendContentView
            // around a _ColorLegendAxisView.
            foreach (var tick in ((_ColorLegendAxisView)(((_LinearLegendContentView)_contentView())._getLegendAxisView()))._getTicks())
            {
                callback(tick, context);

                if (context != null && context._cancel)
                {
                    return;
                }
            }
        }
    }
}
