/*
 * Orders views for hover handling in a parallel plot by chaining comparers. An optional
 * plot-supplied order runs first, and selection state breaks its ties. _SelectingViewComparer puts
 * selected views after unselected ones and treats any pair that is not both ISelectingView as
 * equal.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    class _SelectingViewXyVisualViewOrderComparer : IComparer<IView>
    {
        private readonly List<IComparer<IView>> _selectorList;

        /// <summary>
        /// The plot's comparer is read once here, so a later change to the hover policy is not seen
        /// by this instance. When no plot comparer is set, only the selection comparison runs.
        /// </summary>
        public _SelectingViewXyVisualViewOrderComparer(IParallelPlotDefinition plotDefinition)
        {
            this._selectorList = new List<IComparer<IView>>();

            var plotOrderComparer = plotDefinition._hoverBehaviorPolicy._visualViewOrderComparer;
            if (plotOrderComparer != null)
            {
                this._selectorList.push(plotOrderComparer);
            }

            this._selectorList.push(_SelectingViewComparer.singleton);
        }

        /// <summary>
        /// Returns the first nonzero result in list order, or 0 when every comparer ties.
        /// </summary>
        public double _compare(IView a, IView b)
        {
            double result = 0;

            foreach (var selector in this._selectorList)
            {
                result = selector._compare(a, b);

                if (result != 0)
                {
                    break;
                }
            }

            return result;
        }
    }

    class _SelectingViewComparer : IComparer<IView>
    {
        public double _compare(IView a, IView b)
        {
            if (a is ISelectingView && b is ISelectingView)
            {
                return this._compare((ISelectingView)a, (ISelectingView)b);
            }

            return 0;
        }

        /// <summary>
        /// For example, a selected and b not gives 1, so a sorts after b in ascending order. Two
        /// views with the same selection state give 0.
        /// </summary>
        private int _compare(ISelectingView a, ISelectingView b)
        {
            if (a._isSelected() && !b._isSelected())
            {
                return 1;
            }

            if (!a._isSelected() && b._isSelected())
            {
                return -1;
            }

            return 0;
        }

        public static readonly _SelectingViewComparer singleton = new _SelectingViewComparer();
    }
}
