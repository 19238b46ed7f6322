/*
 * Delegate that builds a header view for an owner view from a header option.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public delegate IHeaderView IHeaderViewBuilderCallback(IDvView ownerView, IHeaderOption option);
}
