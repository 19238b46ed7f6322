/*
 * Applies interval hiding to axis views. An item stays visible only when its index is a multiple
 * of the interval, and the other items that implement IIntervalHiddenView are flagged hidden. For
 * labels, tick labels are thinned first; then hierarchical labels are walked upward level by
 * level, so a group label is hidden when its first child in a run is hidden. Flags are only ever
 * set to true and are never cleared.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    public class _IntervalHiddenUtility
    {
        public static void _hideAxisTicks(List<IAxisTickView> ticks, double interval)
        {
            for (var i = 0; i < ticks.Count; i += 1)
            {
                // The index is taken modulo a double. With interval 3, indexes 0, 3 and 6 stay
                // while 1, 2, 4 and 5 are hidden, and interval 1 hides nothing. Interval 0 gives
                // NaN, which never equals 0, so every item is hidden, index 0 included.
                if (i % interval != 0)
                {
                    var tickView = ticks.@get(i);
                    if (tickView is IIntervalHiddenView)
                    {
                        (tickView as IIntervalHiddenView)._intervalHidden = true;
                    }
                }
            }
        }

        public static void _hideAxisLabels(List<IAxisTickLabelView> tickLabels, double interval)
        {
            _hideTickLabels(tickLabels, interval);
            var hlabels = new List<IAxisHierarchicalLabelView>();
            // Only tick labels that are also hierarchical labels start the upward walk.
            foreach (var i in tickLabels)
            {
                if (i is IAxisHierarchicalLabelView)
                {
                    hlabels.push(i as IAxisHierarchicalLabelView);
                }
            }

            _hideGroupLabels(hlabels);
        }

        private static void _hideTickLabels(List<IAxisTickLabelView> tickLabels, double interval)
        {
            for (var i = 0; i < tickLabels.Count; i += 1)
            {
                if (i % interval != 0)
                {
                    var tickView = tickLabels.@get(i);
                    if (tickView is IIntervalHiddenView)
                    {
                        (tickView as IIntervalHiddenView)._intervalHidden = true;
                    }
                }
            }
        }

        /// <summary>
        /// Recursive walk from one level of labels to the level of their parents.
        /// </summary>
        private static void _hideGroupLabels(List<IAxisHierarchicalLabelView> labels)
        {
            if (labels.Count == 0)
            {
                return;
            }
            var parents = new List<IAxisHierarchicalLabelView>();
            IAxisHierarchicalLabelView lastParent = null;
            // Consecutive labels that share a parent count once. Only the first child in each run
            // decides the parent's flag: a hidden first child under P hides P, but a visible first
            // child followed by a hidden one leaves P visible.
            foreach (var i in labels)
            {
                var parent = i._getParent();
                // A null parent marks the top level. A parent that reappears after a different one
                // is added again.
                if (parent != null && parent != lastParent)
                {
                    if (parent is IIntervalHiddenView)
                    {
                        if (i is IIntervalHiddenView)
                        {
                            if ((i as IIntervalHiddenView)._intervalHidden)
                            {
                                (parent as IIntervalHiddenView)._intervalHidden = true;
                            }
                        }
                    }
                    parents.push(parent);
                    lastParent = parent;
                }
            }
            // Goes one level up; recursion ends when a level yields no parents.
            _hideGroupLabels(parents);
        }
    }
}
