/*
 * Coordinate system definition tagged with the type string "MirrorCartesianXy". It registers as a
 * Cartesian system and supplies a _SwingLineCartesianCoordinateSystemViewBuilder to build its
 * view.
 */
using System.Linq.Expressions;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SwingCoordinateSystemDefinition : _BaseCoordinateSystemDefinition
    {
        public const string _type = "MirrorCartesianXy";

        public _SwingCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, HAlign? hAlign, VAlign? vAlign) : base(layoutDefinition, CoordinateSystemType._Cartesian, hAlign, vAlign, new _SwingLineCartesianCoordinateSystemViewBuilder())
        { 
            
        }
    }
}
