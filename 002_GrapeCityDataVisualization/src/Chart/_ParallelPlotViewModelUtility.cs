/*
 * Narrows an IViewModel to the parallel series or point interface, giving null rather than
 * throwing when the model does not implement it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelPlotViewModelUtility
    {
        public static IParallelSeriesModel _toParallelSeriesModel(IViewModel model)
        {
            // A null model also fails this test, so null input returns null.
            if (!(model is IParallelSeriesModel))
            {
                return null;
            }

            return model as IParallelSeriesModel;
        }

        public static IParallelPointModel _toParallelPointModel(IViewModel model)
        {
            if (!(model is IParallelPointModel))
            {
                return null;
            }

            return model as IParallelPointModel;
        }
    }
}
