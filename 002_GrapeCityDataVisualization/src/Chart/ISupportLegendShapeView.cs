/*
 * View whose legend shape name can be read and set.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISupportLegendShapeView:IView
    {
        string _getLegendShape();
        void _setLegendShape(string shape);
    }
}
