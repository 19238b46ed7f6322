/*
 * Declares the delegate that builds a footer view for a chart view from a footer option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public delegate IFooterView IFooterViewBuilderCallback(IDvView ownerView, IFooterOption option);
}
