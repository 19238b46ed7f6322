/*
 * Orders Sankey views by chaining comparers. An optional comparer from the plot's hover behavior
 * policy comes first. A default comparer follows, which puts selected views after unselected ones
 * and otherwise orders by index, with flows before nodes. The first comparer that returns a
 * non-zero result decides the order.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class SankeyViewOrderComparer : IComparer<IView>
    {
        private readonly List<IComparer<IView>> comparers;

        public SankeyViewOrderComparer(ISankeyPlotDefinition plotDefinition)
        {
            this.comparers = new List<IComparer<IView>>();
            // When the hover comparer is present it takes precedence, so the default comparer only
            // breaks its ties.
            IComparer<IView> b = plotDefinition._hoverBehaviorPolicy._visualViewOrderComparer;
            if (b != null)
            {
                this.comparers.push(new IComparer<IView>[1]
                {
                    b
                });
            }
            this.comparers.push(new IComparer<IView>[1]
            {
                new SankeyDefaultViewOrderComparer()
            });
        }

        /// <summary>
        /// Returns 0 only when every comparer in the chain reports a tie.
        /// </summary>
        public double _compare(IView a, IView b)
        {
            double result = 0.0;
            foreach (IComparer<IView> item in this.comparers)
            {
                double num = item._compare(a, b);
                if (num != 0.0)
                {
                    result = num;
                    break;
                }
            }

            return result;
        }
    }

    internal class SankeyDefaultViewOrderComparer : IComparer<IView>
    {
        public double _compare(IView a, IView b)
        {
            int num = default;

            num = this.compareSelection(a, b);
            if (num != 0)
            {
                return num;
            }

            num = this.compareIndex(a, b);
            return num;
        }

        /// <summary>
        /// Selected views sort after unselected ones. A selected a against an unselected b gives 1,
        /// the reverse gives -1, and two views in the same state give 0.
        /// </summary>
        private int compareSelection(IView a, IView b)
        {
            if (this.isSelected(a))
            {
                return this.isSelected(b) ? 0 : 1;
            }
            else if (!this.isSelected(b))
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Two nodes, or two flows that are also point views, compare by index difference: indices
        /// 3 and 5 give -2. A node against any other view gives 1, and every other mixed pair gives
        /// -1, so flows sort before nodes.
        /// </summary>
        private int compareIndex(IView a, IView b)
        {
            if (a is ISankeyNodeView && b is ISankeyNodeView)
            {
                return (a as ISankeyNodeView)._getIndex() - (b as ISankeyNodeView)._getIndex();
            }

            if (a is IPointView && a is ISankeyFlowView && b is IPointView && b is ISankeyFlowView)
            {
                return (a as ISankeyFlowView)._getIndex() - (b as ISankeyFlowView)._getIndex();
            }

            if (a is ISankeyNodeView)
            {
                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Views that do not implement ISelectingView count as unselected.
        /// </summary>
        private bool isSelected(IView a)
        {
            if (a is ISelectingView)
            {
                return (a as ISelectingView)._isSelected();
            }

            return false;
        }
    }
}
