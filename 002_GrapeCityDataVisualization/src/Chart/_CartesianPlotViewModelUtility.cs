/*
 * Converts a generic view model into a Cartesian series or point model, returning null unless
 * queryInterface reports the matching interface name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPlotViewModelUtility
    {
        public static ICartesianSeriesModel _toCartesianSeriesModel(IViewModel model)
        {
            // Even when queryInterface answers, the as cast still yields null if the object does
            // not implement the C# interface.
            return model.queryInterface(_ViewModelInterfaceNames._CartesianSeriesModelInterface) == null ? null : model as ICartesianSeriesModel;
        }

        public static ICartesianPointModel _toCartesianPointModel(IViewModel model)
        {
            return model.queryInterface(_ViewModelInterfaceNames._CartesianPointModelInterface) == null ? null : model as ICartesianPointModel;
        }
    }
}
