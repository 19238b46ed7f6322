/*
 * Callback type that builds a plot area view from three inputs: an owner view, an identity, and a
 * definition whose type is bound to IPlotAreaDefinition.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public delegate IPlotAreaView IPlotAreaViewBuilderCallback<TDefinition>(IDvView ownerView, TDefinition definition, string identity) where TDefinition : IPlotAreaDefinition;
}
