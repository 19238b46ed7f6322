// Copies kept out of the build, moved unchanged from IReferenceLineLabelTextStylePolicy.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public interface IReferenceLineLabelTextStylePolicyBuilder: IQueryInterface
    {
        IReferenceLineLabelTextStylePolicy _buildReferenceLineLabelTextStylePolicy();
    }
}
