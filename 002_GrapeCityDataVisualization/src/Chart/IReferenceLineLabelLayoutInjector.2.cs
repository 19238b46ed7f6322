/*
 * Injects a label layout into a reference line item view, given the list of config plugin options.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceLineLabelLayoutInjector:
        IQueryInterface
    {
        void inject(IReferenceLineCartesianOverlayItemView owner, List<IConfigPluginOption> pluginOptions);
    }
}
