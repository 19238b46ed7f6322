/*
 * Builds XY Cartesian coordinate-system definitions. The builder returns a new
 * _XyCartesianCoordinateSystemDefinition only when the requested type equals the XY type constant,
 * and null otherwise. queryInterface returns this instance for the builder and plugin interface
 * names, and null for any other name.
 */
namespace GrapeCity.DataVisualization.Chart{
  public class _XyCartesianCoordinateSystemDefinitionPlugin : ICoordinateSystemDefinitionBuilder {
    public static readonly _XyCartesianCoordinateSystemDefinitionPlugin _defaultPlugin =
      new _XyCartesianCoordinateSystemDefinitionPlugin();

    public string name { get; private set; }

    public string type { get; private set; }

    public double priority { get; private set; }

    public _XyCartesianCoordinateSystemDefinitionPlugin() {
      name = "XyCartesianCoordinateSystemDefinitionPlugin";
      type = "XyCartesianCoordinateSystemDefinitionPlugin";
      priority = 1;
    }

    public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(
      IPlotListLayoutDefinition layoutDefinition,
      string type,
      GrapeCity.DataVisualization.Options.HAlign? hAlign,
      GrapeCity.DataVisualization.Options.VAlign? vAlign
    ){
      // A null result means this builder declines the type. The layout definition and alignments
      // pass through unchanged, with null as the final argument.
      return type == _XyHlocStockValueEncodingDefinition._XYCoordinateSystem
        ? new _XyCartesianCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign, null)
        : null;
    }

    public IQueryInterface queryInterface(string name) {
      switch (name) {
        case "_ICoordinateSystemDefinitionBuilder":
        case "_IPlugin":
          return this;
      }
      return null;
    }
  }
}
