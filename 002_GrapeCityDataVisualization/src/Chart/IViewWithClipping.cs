/*
 * View that exposes the region it is clipped to.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IViewWithClipping : IView
    {
        //此处的Region不包括后续应用的transform(render.Transform)
        IRegion _getClipping();
    }
}
