/*
 * Orders chart views for Sankey hover handling by chaining comparers. The hover behavior takes an
 * optional comparer from the plot definition's hover policy, then always appends the default
 * comparer, and asks each in turn until one gives a nonzero result. The default comparer puts
 * selected views after unselected ones, then orders by node or flow index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    internal class _SankeyBaseHoverBehavior : IComparer<IView>
    {
        /// <summary>
        /// Consulted in insertion order, so the policy comparer, when present, takes precedence
        /// over the default one.
        /// </summary>
        private readonly List<IComparer<IView>> _visualViewOrderComparer;

        public _SankeyBaseHoverBehavior(ISankeyPlotDefinition sankeyPlotDefinition)
        {
            this._visualViewOrderComparer = new List<IComparer<IView>>();

            IComparer<IView> baseComparer = sankeyPlotDefinition._hoverBehaviorPolicy._visualViewOrderComparer;

            if (baseComparer != null)
            {
                this._visualViewOrderComparer.push(new IComparer<IView>[] { baseComparer });
            }

            this._visualViewOrderComparer.push(new IComparer<IView>[] { new _DefaultVisualViewOrderComparer() });
        }

        /// <summary>
        /// Returns the first nonzero result; 0 only when every comparer in the chain ties.
        /// </summary>
        public double _compare(IView a, IView b)
        {
            foreach (IComparer<IView> d in this._visualViewOrderComparer)
            {
                double b2 = d._compare(a, b);
                if (b2 != 0.0)
                {
                    return b2;
                }
            }
            return 0.0;
        }
    }
}


namespace GrapeCity.DataVisualization.Chart
{
    internal class _DefaultVisualViewOrderComparer : IComparer<IView>
    {
        public double _compare(IView a, IView b)
        {
            int base0 = 0;
            base0 = this._compareSelected(a, b);
            if (base0 != 0)
            {
                return base0;
            }
            base0 = this._compareLevelIndex(a, b);

            // return order value
            return base0;
        }
        /// <summary>
        /// Positive when only a is selected and negative when only b is, so selected views sort
        /// last; 0 when both or neither are selected.
        /// </summary>
        private int _compareSelected(IView a, IView b)
        {
            if (this._isSelectedView(a))
            {
                return this._isSelectedView(b) ? 0 : 1;
            }
            else if (this._isSelectedView(b))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Two nodes, or two views that are both point and flow views, compare by index difference:
        /// indexes 3 and 5 give -2, placing a first. In any other pairing a node a returns 1 and
        /// any other a returns -1.
        /// </summary>
        private int _compareLevelIndex(IView a, IView b)
        {
            if (a is ISankeyNodeView && b is ISankeyNodeView)
            {
                return ((ISankeyNodeView)a)._getIndex() - ((ISankeyNodeView)b)._getIndex();
            }
            else if (a is IPointView && a is ISankeyFlowView
            && b is IPointView && b is ISankeyFlowView)
            {
                return ((ISankeyFlowView)a)._getIndex() - ((ISankeyFlowView)b)._getIndex();
            }
            else if (a is ISankeyNodeView)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Views that do not implement ISelectingView count as unselected.
        /// </summary>
        private bool _isSelectedView(IView a)
        {
            if (a is ISelectingView)
            {
                return ((ISelectingView)a)._isSelected();
            }
            return false;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
}

namespace GrapeCity.DataVisualization.Chart
{
}
