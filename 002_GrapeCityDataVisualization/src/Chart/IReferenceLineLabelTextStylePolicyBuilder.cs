/*
 * Queryable builder that creates the text style policy for reference line labels.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceLineLabelTextStylePolicyBuilder:
        IQueryInterface
    {
        IReferenceLineLabelTextStylePolicy _buildReferenceLineLabelTextStylePolicy();
    }
}
