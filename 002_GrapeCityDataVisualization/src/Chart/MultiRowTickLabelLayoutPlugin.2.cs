using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    
}
