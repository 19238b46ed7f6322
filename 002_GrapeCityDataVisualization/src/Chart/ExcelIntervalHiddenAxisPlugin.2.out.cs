// Copies kept out of the build, moved unchanged from ExcelIntervalHiddenAxisPlugin.2.cs: the built copies stand in other files.
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart.Internal.Scripts;
using GrapeCity.DataVisualization.Chart.Internal.Scripts.AxisViews;
using GrapeCity.DataVisualization.Chart.Internal.Scripts.CoordinateSystem;
using GrapeCity.DataVisualization.Chart.Internal.Scripts.DataModel;
using GrapeCity.DataVisualization.Chart.Internal.Scripts.Datasource;
using GrapeCity.DataVisualization.Chart.Internal.Scripts.Definition;
using GrapeCity.DataVisualization.Chart.Internal.Scripts.Localization;
using GrapeCity.DataVisualization.Chart.Internal.Scripts.PluginSystem;
using GrapeCity.DataVisualization.Chart.Internal.Scripts.PluginSystem.PluginInterfaces;
using GrapeCity.DataVisualization.Chart.Internal.Scripts.Render;
using GrapeCity.DataVisualization.Chart.Internal.Scripts.StringFormat;
using GrapeCity.DataVisualization.Chart.Internal.Scripts.View;
using GrapeCity.DataVisualization.Chart.Internal.Scripts.ViewContexts;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using JsonHelper = GrapeCity.DataVisualization.Options.JsonHelper;
using JsonNumberHelper = GrapeCity.DataVisualization.Options.JsonNumberHelper;
using JsonNumberPercentageHelper = GrapeCity.DataVisualization.Options.JsonNumberPercentageHelper;
using JsonBooleanHelper = GrapeCity.DataVisualization.Options.JsonBooleanHelper;
using JsonFormatHelper = GrapeCity.DataVisualization.Options.JsonFormatHelper;
using JsonPaletteHelper = GrapeCity.DataVisualization.Options.JsonPaletteHelper;
using JsonFontHelper = GrapeCity.DataVisualization.Options.JsonFontHelper;
using JsonBorderHelper = GrapeCity.DataVisualization.Options.JsonBorderHelper;
using JsonStringEscapesHelper = GrapeCity.DataVisualization.Options.JsonStringEscapesHelper;
using Internal = GrapeCity.DataVisualization.Chart.Internal.Scripts;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Static helpers that mark axis ticks and labels as interval-hidden by their position in a
    /// list, then carry the hidden state up through hierarchical group labels. They only ever set
    /// the flag to true; nothing here clears it, and views that do not implement
    /// IIntervalHiddenView are skipped.
    /// </summary>
    public class _IntervalHiddenUtility
    {
        /// <summary>
        /// Keeps every interval-th tick counted from index 0 and flags the rest: with interval 3,
        /// indices 0, 3 and 6 stay while 1, 2, 4 and 5 are hidden. The remainder is taken in double
        /// arithmetic, so interval 1 hides nothing and interval 2.5 keeps indices 0 and 5. Interval
        /// 0 gives NaN for every index, which compares unequal to zero, so all ticks are hidden,
        /// index 0 included.
        /// </summary>
        public static void _hideAxisTicks(List<IAxisTickView> ticks, double interval)
        {
            for (int index = 0; index < ticks.Count; ++index)
            {
                if (index % interval != 0)
                {
                    IAxisTickView tick = ArrayExtension.get(ticks, index);
                    if (tick is IIntervalHiddenView)
                        (tick as IIntervalHiddenView)._intervalHidden = true;
                }
            }
        }
        /// <summary>
        /// Leaf labels are hidden first so that their flags are in place before the group pass
        /// reads them; only labels that are hierarchical take part in that pass.
        /// </summary>
        public static void _hideAxisLabels(List<IAxisTickLabelView> tickLabels, double interval)
        {
            _hideAxisLabels_Helper(tickLabels, interval);
            List<IAxisHierarchicalLabelView> groupLabels = new List<IAxisHierarchicalLabelView>();
            foreach (IAxisTickLabelView tickLabel in tickLabels)
            {
                if (tickLabel is IAxisHierarchicalLabelView)
                    ArrayExtension.push(groupLabels, tickLabel as IAxisHierarchicalLabelView);
            }
            _hideAxisGroupLabels(groupLabels);
        }
        /// <summary>
        /// Applies the same index rule as _hideAxisTicks, here to tick labels.
        /// </summary>
        private static void _hideAxisLabels_Helper(List<IAxisTickLabelView> tickLabels, double interval)
        {
            for (int index = 0; index < tickLabels.Count; ++index)
            {
                if (index % interval != 0)
                {
                    IAxisTickLabelView labelView = ArrayExtension.get(tickLabels, index);
                    if (labelView is IIntervalHiddenView)
                        (labelView as IIntervalHiddenView)._intervalHidden = true;
                }
            }
        }
        /// <summary>
        /// Walks one level of group labels at a time and recurses on the parents it collected,
        /// stopping when a level has none. Parents are gathered in order, and a parent is skipped
        /// only when it equals the previous one, so a parent that comes back after another parent
        /// is added twice. Only the first child of each run decides: with children a and b under P,
        /// P is hidden if a is hidden even when b is shown, and P stays shown if a is shown and b
        /// is hidden.
        /// </summary>
        private static void _hideAxisGroupLabels(List<IAxisHierarchicalLabelView> group)
        {
            if (group.Count == 0)
                return;
            List<IAxisHierarchicalLabelView> parent = new List<IAxisHierarchicalLabelView>();
            IAxisHierarchicalLabelView prev = null;
            foreach (IAxisHierarchicalLabelView g in group)
            {
                IAxisHierarchicalLabelView p = g._getParent();
                // Interface references compare by reference here, so two distinct parent objects
                // are never merged.
                if (p != null && p != prev)
                {
                    if (p is IIntervalHiddenView)
                    {
                        if (g is IIntervalHiddenView && (g as IIntervalHiddenView)._intervalHidden)
                        {
                            (p as IIntervalHiddenView)._intervalHidden = true;
                        }
                    }
                    ArrayExtension.push(parent, p);
                    prev = p;
                }
            }
            _hideAxisGroupLabels(parent);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Horizontal line axis that builds interval-hidden variants of its tick, tick label and group
    /// label views and, after layout, thins them by the intervals in its definition.
    /// </summary>
    public class _IntervalHiddenHorizontalLineAxisView<TCoordinateSystemView> : _HorizontalLineAxisView<TCoordinateSystemView> where TCoordinateSystemView : ICoordinateSystemView
    {
        public _IntervalHiddenHorizontalLineAxisView(TCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) : base(coordinateSystemView, axisDefinition)
        {
        }
        protected override IAxisTickView _createTickView(double tick, _RotatedLine rotateLine, IStyle style)
        {
            return (new _IntervalHiddenAxisTickView(this, tick, rotateLine, style));
        }
        protected override IAxisTickLabelView _createAxisTickLabelView(string label, double tick, DataValueType value, List<DataValueType> keys)
        {
            return new _IntervalHiddenLineAxisLabelView(this, label, tick, value, keys, this._axisLabelLayoutPolicy._wordWrapSeparators());
        }
        protected override IAxisHierarchicalLabelView _createGroupLabelView(string label, double value, List<DataValueType> keys)
        {
            return (new _IntervalHiddenLineAxisGroupLabelView(this, label, (DataValueType)(value), keys, null));
        }
        /// <summary>
        /// Needs the axis definition to implement IIntervalHiddenAxisDefinition; otherwise the
        /// as-cast yields null and reading its intervals throws. The flags are set before the base
        /// step runs, so that step already sees which ticks and labels are hidden.
        /// </summary>
        protected override void _afterLayout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            IIntervalHiddenAxisDefinition definition = _getDefinition() as IIntervalHiddenAxisDefinition;
            _IntervalHiddenUtility._hideAxisTicks(this._majorTickViews(), definition._majorTickInterval);
            _IntervalHiddenUtility._hideAxisTicks(this._minorTickViews(), definition._minorTickInterval);
            // Only major tick labels are thinned by the label interval; minor ticks use their own
            // interval, and no minor labels are handled here.
            _IntervalHiddenUtility._hideAxisLabels(this._majorTickLabelViews(), definition._labelInterval);
            base._afterLayout(render, rectangle, context);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Vertical counterpart of the horizontal interval-hidden axis, differing only in its base
    /// class.
    /// </summary>
    public class _IntervalHiddenVerticalLineAxisView<TCoordinateSystemView> : _VerticalLineAxisView<TCoordinateSystemView> where TCoordinateSystemView : ICoordinateSystemView
    {
        public _IntervalHiddenVerticalLineAxisView(TCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) : base(coordinateSystemView, axisDefinition)
        {
        }
        protected override IAxisTickView _createTickView(double tick, _RotatedLine rotateLine, IStyle style)
        {
            return (new _IntervalHiddenAxisTickView(this, tick, rotateLine, style));
        }
        protected override IAxisTickLabelView _createAxisTickLabelView(string label, double tick, DataValueType value, List<DataValueType> keys)
        {
            return new _IntervalHiddenLineAxisLabelView(this, label, tick, value, keys, this._axisLabelLayoutPolicy._wordWrapSeparators());
        }
        protected override IAxisHierarchicalLabelView _createGroupLabelView(string label, double value, List<DataValueType> keys)
        {
            return (new _IntervalHiddenLineAxisGroupLabelView(this, label, (DataValueType)(value), keys, null));
        }
        protected override void _afterLayout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            IIntervalHiddenAxisDefinition definition = _getDefinition() as IIntervalHiddenAxisDefinition;
            _IntervalHiddenUtility._hideAxisTicks(_majorTickViews(), definition._majorTickInterval);
            _IntervalHiddenUtility._hideAxisTicks(_minorTickViews(), definition._minorTickInterval);
            _IntervalHiddenUtility._hideAxisLabels(_majorTickLabelViews(), definition._labelInterval);
            base._afterLayout(render, rectangle, context);
        }
    }
}
