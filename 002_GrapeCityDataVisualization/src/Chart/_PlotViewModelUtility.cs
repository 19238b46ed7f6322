namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotViewModelUtility
    {
        public static IPlotModel _toPlotModel(IViewModel model)
        {
            if (
                model.queryInterface(IPlotModel._rtIPlotModel) == null
                )
            {
                return null;
            }
            return model as IPlotModel;
        }

        public static IPlotView _toPlotView(IViewModel model)
        {
            if (
                model.queryInterface(IPlotView._rtIPlotView) == null
                )
            {
                return null;
            }
            return model as IPlotView;
        }

        public static ISeriesView _toSeriesView(IViewModel model)
        {
            if (
                model.queryInterface(ISeriesView._rtISeriesView) == null
                )
            {
                return null;
            }
            return model as ISeriesView;
        }

        public static IPointView _toPointView(IViewModel model)
        {
            if (
                model.queryInterface(IPointView._rtIPointView) == null
                )
            {
                return null;
            }
            return model as IPointView;
        }
    }
}
