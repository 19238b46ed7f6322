/*
 * Horizontal line axis view that swaps in interval-hidden tick, tick label and group label views
 * for the standard ones. After layout it flags the views whose index falls off the configured
 * intervals. The hiding utility skips views that do not implement IIntervalHiddenView, so the
 * factory overrides decide which views can be thinned at all.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public class _IntervalHiddenHorizontalLineAxisView<TCoordinateSystemView> : _HorizontalLineAxisView<TCoordinateSystemView> where TCoordinateSystemView : class, ICoordinateSystemView
    {
        public _IntervalHiddenHorizontalLineAxisView(TCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) : base(coordinateSystemView, axisDefinition)
        {
        }

        protected override IAxisTickView _createTickView(double tick, _RotatedLine rotateLine, IStyle style)
        {
            return new _IntervalHiddenAxisTickView(this, tick, rotateLine, style);
        }

        protected override IAxisTickLabelView _createAxisTickLabelView(string label, double tick, DataValueType value, List<DataValueType> keys)
        {
            return new _IntervalHiddenLineAxisLabelView(this, label, tick, value, keys, this._axisLabelLayoutPolicy._wordWrapSeparators());
        }

        protected override IAxisHierarchicalLabelView _createGroupLabelView(string label, double value, List<DataValueType> keys)
        {
            return new _IntervalHiddenLineAxisGroupLabelView(this, label, (DataValueType)value, keys);
        }

        protected override void _afterLayout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The definition comes from _IntervalHiddenAxisDefinition, which implements this
            // interface and carries the three intervals.
            var axisDefinition = this._getDefinition() as IIntervalHiddenAxisDefinition;
            _IntervalHiddenUtility._hideAxisTicks(this._majorTickViews(), axisDefinition._majorTickInterval);
            _IntervalHiddenUtility._hideAxisTicks(this._minorTickViews(), axisDefinition._minorTickInterval);
            // Only tick labels are thinned by index here; group labels above them are hidden
            // through their children inside _hideAxisLabels.
            _IntervalHiddenUtility._hideAxisLabels(this._majorTickLabelViews(), axisDefinition._labelInterval);
            // Flags are set before the base step, so anything it does through _isVisible already
            // sees them.
            base._afterLayout(render, rectangle, context);
        }
    }
}
