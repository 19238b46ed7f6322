/*
 * Lists the plot names in a coordinate system along with its layout mode string.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public interface ICoordinateSystemOption : IOption
    {
        List<string> plots { get; set; }        
        string layoutMode { get; set; }
    }
}
