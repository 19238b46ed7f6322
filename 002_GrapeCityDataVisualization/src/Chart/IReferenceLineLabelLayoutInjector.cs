/*
 * Injects label layout into a reference line item view based on the supplied plugin options.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceLineLabelLayoutInjector : IQueryInterface
    {
        void inject(IReferenceLineCartesianOverlayItemView owner, List<IConfigPluginOption> pluginOptions);
    }
}
