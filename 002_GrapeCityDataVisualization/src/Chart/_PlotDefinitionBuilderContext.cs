/*
 * Holds the coordinate system definitions passed to a plot definition builder; the list is set
 * only by the constructor, because the property setter is private, and is read through the public
 * getter.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart {
  class _PlotDefinitionBuilderContext : IPlotDefinitionBuildContext {
    private List<ICoordinateSystemDefinition> _CoordinateSystemDefinitions;

    public _PlotDefinitionBuilderContext(List<ICoordinateSystemDefinition> _coordinateSystemDefinitions) {
      this._coordinateSystemDefinitions = _coordinateSystemDefinitions;
    }

    public List<ICoordinateSystemDefinition> _coordinateSystemDefinitions {
      get {
        return this._CoordinateSystemDefinitions;
      }
      private set {
        this._CoordinateSystemDefinitions = value;
      }
      }
  }
}
