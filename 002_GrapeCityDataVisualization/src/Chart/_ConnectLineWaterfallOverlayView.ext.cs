/*
 * Overlay view for bar cartesian plots that holds the waterfall connector-line item views.
 * _buildOverlayItemViews runs the base build first and then creates one
 * _ConnectLineWaterfallOverlayItemView per group view, passing itself as owner. Those item views
 * take their base line style from the default style defined here.
 */
using GrapeCity.DataVisualization.Infra;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ConnectLineWaterfallOverlayView<TOwnerView,TOption,TDefinition> : _BaseCartesianOverlayView<TOwnerView,TOption,TDefinition>,IConnectLineWaterfallOverlayView
        where TOwnerView : class,IBarCartesianPlotView
        where TOption : class,Options.IWaterfallConnectLineOverlayOption 
        where TDefinition : class, IOverlayDefinition,Options.IWithOption<TOption>
    {
        public _ConnectLineWaterfallOverlayView(TOwnerView ownerView, TDefinition definition)
            : base(ownerView, definition)
        {
        }

        protected virtual void _createOverlayItemView(
            ICartesianOverlayGroupView overlayGroupView)
        {
            var itemView = new _ConnectLineWaterfallOverlayItemView<TOption, TDefinition, _ConnectLineWaterfallOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);

            this._itemViews().push(itemView);
        }

        protected override IStyle _createDefaultStyle()
        {
            // The shared default stroke colour at width 1; the item view applies the option's
            // connectorLineStyle over it.
            return _StyleUtility._buildStrokeStyle(strokeColor: _Constants.defaultStrokeColor, lineWidth: 1);
        }

        public override void _buildOverlayItemViews()
        {
            base._buildOverlayItemViews();

            foreach (var overlayGroupView in this._getGroupViews())
            {
                this._createOverlayItemView(overlayGroupView);
            }
        }

        /// <summary>
        /// No data step here; connector lines are derived at draw time from the bar point views.
        /// </summary>
        public override void useData()
        {

        }
    }
}
