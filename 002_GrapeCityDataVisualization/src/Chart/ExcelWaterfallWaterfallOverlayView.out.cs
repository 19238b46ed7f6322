// Copies kept out of the build, moved unchanged from ExcelWaterfallWaterfallOverlayView.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Waterfall connect-line overlay view whose only change from _ConnectLineWaterfallOverlayView
    /// is the item view class it creates; the owner must be a bar cartesian plot view, and the
    /// definition must carry an option of type TOption.
    /// </summary>
    public class _ExcelConnectLineWaterfallOverlayView<TOwnerView, TOption, TDefinition> : _ConnectLineWaterfallOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, IBarCartesianPlotView
        where TOption : class, IWaterfallConnectLineOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// Hands both arguments straight to the base constructor and adds no state of its own.
        /// </summary>
        public _ExcelConnectLineWaterfallOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition)
        {
        }

        protected override void _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView)
        {
            // Appends one _ExcelConnectLineWaterfallOverlayItemView per overlay group view to
            // _itemViews(), passing this view both as the owner type argument and as the first
            // constructor argument.
            this._itemViews().push(new _ExcelConnectLineWaterfallOverlayItemView<TOption, TDefinition, _ExcelConnectLineWaterfallOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView));
        }
    }
}
