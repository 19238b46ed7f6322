/*
 * Legend view for linear color legend data. Its content view wraps a _ColorLegendAxisView built
 * from the data model's linear color, ticks and format. Label traversal visits the base class
 * labels first and then each axis tick as a label view.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LinearLegendView : _BaseLegendView<ILinearLegendDataModel>
    {
        public _LinearLegendView(IPlotAreaView plotAreaView, ILinearLegendDataModel data) : base(plotAreaView, data)
        {
        }

        public bool _hasTittle()
        {
            return this._getTitle().Length > 0;
        }

        protected override ILegendContentView _createContentView()
        {
            int num;
            // The number passed to _linearColor depends only on orientation; both values are used
            // as given.
            if (this._orientation() == Orientation.Horizontal)
            {
                num = 0x19;
            }
            else
            {
                num = 0x17;
            }

            var axisView =
                new _ColorLegendAxisView(this, this._data._linearColor(num), this._data._ticks(), this._data._format());
            return new _LinearLegendContentView(this, axisView);
        }

        protected override void _renderLegendContent(IRender render, IRenderContext context)
        {
            this._contentView()._render(render, context);
        }

        public override void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback,
            TContext context)
        {
            base._traverseLabelView<TContext>(callback, context);
            // A callback can set _cancel on the context to stop traversal; it is checked after the
            // base labels and again after each tick. A null context never stops early.
            if ((context != null) && context._cancel)
            {
                return;
            }

            // This cast chain depends on _createContentView having made a _LinearLegendContentView
            // that holds a _ColorLegendAxisView.
            var axisView =
                (this._contentView() as _LinearLegendContentView)._getLegendAxisView() as _ColorLegendAxisView;
            foreach (var tick in axisView._getTicks())
            {
                callback.Invoke(tick, context);
                if ((context != null) && context._cancel)
                {
                    return;
                }
            }
        }
    }
}
