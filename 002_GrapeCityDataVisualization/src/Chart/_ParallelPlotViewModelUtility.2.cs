/*
 * Narrows a view model to a parallel series or point model, yielding null unless queryInterface
 * reports that interface by its name.
 */
using GrapeCity.DataVisualization.Infra;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelPlotViewModelUtility
    {
        public static IParallelSeriesModel _toParallelSeriesModel(IViewModel model)
        {
            // Null results here even if the object implements the interface.
            if (model.queryInterface(nameof(IParallelSeriesModel)) == null) return null;
            return model as IParallelSeriesModel;
        }
        public static IParallelPointModel _toParallelPointModel(IViewModel model)
        {
            if (model.queryInterface(nameof(IParallelPointModel)) == null) return null;
            return model as IParallelPointModel;
        }
    }
}
