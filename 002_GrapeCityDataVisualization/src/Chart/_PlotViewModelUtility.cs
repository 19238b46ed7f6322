/*
 * Offers static casts from a view model to the plot model, plot view, series view and point view
 * interfaces. Each cast returns null instead of throwing when the model does not implement the
 * requested interface.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotViewModelUtility
    {
        public static IPlotModel _toPlotModel(IViewModel model)
        {
            // A null model fails the is test, so a null input also returns null.
            if (
                !(model is IPlotModel)
                )
            {
                return null;
            }
            return model as IPlotModel;
        }

        public static IPlotView _toPlotView(IViewModel model)
        {
            if (
                !(model is IPlotView)
                )
            {
                return null;
            }
            return model as IPlotView;
        }

        public static ISeriesView _toSeriesView(IViewModel model)
        {
            if (
                !(model is ISeriesView)
                )
            {
                return null;
            }
            return model as ISeriesView;
        }

        public static IPointView _toPointView(IViewModel model)
        {
            if (
                !(model is IPointView)
                )
            {
                return null;
            }
            return model as IPointView;
        }
    }
}
