/*
 * An overlay view that builds one line annotation item per cartesian group view when its option
 * gives both a start and an end. _buildOverlayItemViews first runs the base build. It then calls
 * the virtual _createOverlayItemView for each group, which seeds the item's stored start and end
 * from the option strings after _parseExcelExpression. Subclasses override that factory to change
 * the item type while keeping this loop.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Hit;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _LineAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, ILineOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _LineAnnotationCartesianOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition) {
        }

        protected virtual IAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView) {
            var overlayItemView = new _LineAnnotationCartesianOverlayItemView<TOption, TDefinition, _LineAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
            if (overlayItemView != null) {
                var options = _getOption();
                // These become the item's fallback endpoints; an inner property on the item still
                // takes precedence when it parses.
                overlayItemView._setStart(overlayItemView._parseExcelExpression(options.start));
                overlayItemView._setEnd(overlayItemView._parseExcelExpression(options.end));
            }
            return overlayItemView;
        }

        public override void _buildOverlayItemViews() {
            base._buildOverlayItemViews();
            foreach (var overlayGroupView in _getGroupViews()) {
                var options = _getOption();
                // A missing start or end ends the loop instead of skipping one group, so no
                // further items are added on this build.
                if (options.start == null || options.end == null) {
                    break;
                }
                var overlayItemView = _createOverlayItemView(overlayGroupView);
                // Pushing here grows the list whose count line items hash into their identity.
                _getAnnotationOverlayItemViews().push(overlayItemView);
            }
        }
    }
}
