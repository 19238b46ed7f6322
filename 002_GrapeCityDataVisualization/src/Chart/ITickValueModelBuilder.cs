/*
 * Builds a tick value model from a tick number and can apply conditional formatting.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITickValueModelBuilder
    {
        ITickValueModel _buildTickValue(double tick);
        void applyConditionalFormat();
    }
}
