/*
 * Tells hover handling whether to change the order of visual views and which comparer orders them;
 * a builder creates the policy from a plot definition.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHoverBehaviorPolicy
    {
        IComparer<IView> _visualViewOrderComparer { get; }

        bool _changeVisualViewOrder { get; }
    }

    public interface IHoverBehaviorPolicyBuilder : IQueryInterface
    {
        IHoverBehaviorPolicy _buildHoverBehaviorPolicy(IPlotDefinition plotDefinition);
    }
}
