/*
 * Definition of a coordinate system with alignment, plot and axis definitions, a type string and a
 * factory for its view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICoordinateSystemDefinition :
        IDefinition, IWithPluginObjectBuilder, IWithDvConfigOption, IWithPlotAreaOption
    {
        /// <summary>
        /// Both alignments are nullable, so no alignment can be set.
        /// </summary>
        HAlign? _hAlign { get; }
        VAlign? _vAlign { get; }
        List<IPlotDefinition> _plotDefinitions { get; }

        List<IAxisDefinition> _axisDefinitions { get; }

        string _getType();
        /// <summary>
        /// The view is created with an owner layout view passed in.
        /// </summary>
        ICoordinateSystemView _createView(ILayoutView ownerView);
    }
}
