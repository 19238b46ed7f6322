/*
 * Creates the text style policy for one given data label view.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataLabelTextStylePolicyBuilder : IQueryInterface
    {
        IDataLabelTextStylePolicy _buildDataLabelTextStylePolicy(IDataLabelView dataLabel);
    }
}
