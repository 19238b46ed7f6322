/*
 * Converts a view model to plot-area interfaces only when queryInterface answers the matching
 * name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotAreaViewModelUtility
    {
        public static IPlotAreaModel _toPlotAreaModel(IViewModel model)
        {
            // Null when the model does not answer the name, or when it answers but does not
            // implement the interface.
            if (model.queryInterface("IPlotAreaModel") == null)
            {
                return null;
            }
            return model as IPlotAreaModel;
        }

        public static IPlotAreaView _toPlotAreaView(IViewModel model)
        {
            if (model.queryInterface("IPlotAreaView") == null)
            {
                return null;
            }
            return model as IPlotAreaView;
        }
    }
}
