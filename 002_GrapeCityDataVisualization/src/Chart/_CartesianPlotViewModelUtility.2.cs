/*
 * Narrows a view model to a Cartesian series or point model by asking queryInterface for the
 * interface's full name and returning null when the model reports no such interface.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _CartesianPlotViewModelUtility {
        public static ICartesianSeriesModel _toCartesianSeriesModel(IViewModel model) {
            if(model.queryInterface("GrapeCity.DataVisualization.Chart.ICartesianSeriesModel") != null) {
                // A non-null queryInterface result still goes through an as cast.
                return model as ICartesianSeriesModel;
            }
            return null;
        }

        public static ICartesianPointModel _toCartesianPointModel(IViewModel model) {
            if(model.queryInterface("GrapeCity.DataVisualization.Chart.ICartesianPointModel") != null) {
                return model as ICartesianPointModel;
            }
            return null;
        }
    }
}
