// Copies kept out of the build, moved unchanged from XyCoordinateSystem.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

  public class _XyCoordinateSystemDefinition : _BaseCoordinateSystemDefinition
  {
    public const string _type = "Xy";
    public _XyCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition
      , HAlign? hAlign, VAlign? vAlign) : base(layoutDefinition, _type, hAlign, vAlign, _XyCoordinateSystemViewBuilder._instance)
    {
    }
  }
}
