// Copies kept out of the build, moved unchanged from Chart.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Chart.Elements;
using GrapeCity.DataVisualization.Resources;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Casts chart view models to specific model interfaces and finds the nearest such model up the
    /// parent chain. Each _toX method first asks the model's queryInterface for a fixed type-name
    /// string and returns null when that query yields null; otherwise it casts the model itself
    /// with as. Each _findX method tries the matching _toX on the given model, then recurses into
    /// model.parent, stopping at the first match or at a null model. The class holds no fields, so
    /// every call depends only on its argument.
    /// </summary>
    public class _ViewModelUtility
    {
        public static IDvModel _toDvModel(IQueryInterface model)
        {
            // The queryInterface result is only tested for null and then discarded; the cast below
            // is applied to model itself. There is no null check here, unlike the _findX methods,
            // so model must not be null.
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.DvModel"))
            {
                return null;
            }

            // The as cast yields null rather than throwing. A model that answers the query but
            // does not implement IDvModel still produces null.
            return model as IDvModel;
        }

        public static IPlotAreaModel _toPlotAreaModel(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.PlotAreaModel"))
            {
                return null;
            }

            return model as IPlotAreaModel;
        }

        public static ILegendModel _toLegendModel(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.LegendModel"))
            {
                return null;
            }

            return model as ILegendModel;
        }

        public static ILegendItemModel _toLegendItemModel(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.LegendItemModel"))
            {
                return null;
            }

            return model as ILegendItemModel;
        }

        public static ILegendItemLabelModel _toLegendItemLabelModel(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.LegendItemLabelModel"))
            {
                return null;
            }

            return model as ILegendItemLabelModel;
        }

        public static ILegendItemSymbolModel _toLegendItemSymbolModel(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.LegendItemSymbolModel"))
            {
                return null;
            }

            return model as ILegendItemSymbolModel;
        }

        public static IPlotsPaneModel _toPlotsPaneModel(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.PlotsPaneModel"))
            {
                return null;
            }

            return model as IPlotsPaneModel;
        }

        public static IPlotModel _toPlotModel(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.PlotModel"))
            {
                return null;
            }

            return model as IPlotModel;
        }

        public static ISeriesModel _toSeriesModel(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.SeriesModel"))
            {
                return null;
            }

            return model as ISeriesModel;
        }

        public static IPointModel _toPointModel(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.PointModel"))
            {
                return null;
            }

            return model as IPointModel;
        }

        /// <summary>
        /// Checks the given model first and then each ancestor. If a point model's parent were a
        /// series model whose parent is an IDvModel, the call would test the point, then the
        /// series, and return that ancestor.
        /// </summary>
        public static IDvModel _findDvModel(IViewModel model)
        {
            // Ends the recursion at the top of the chain, so a chain with no matching model
            // returns null instead of throwing.
            if (null == model)
            {
                return null;
            }

            var _model = _toDvModel(model);
            if (null != _model)
            {
                return _model;
            }

            // Recursion depth equals the number of parents walked. A parent chain that loops back
            // on itself would keep recursing until the stack runs out.
            return _findDvModel(model.parent);
        }

        /// <summary>
        /// Uses the same walk as _findDvModel, testing each level with _toPlotAreaModel.
        /// </summary>
        public static IPlotAreaModel _findPlotAreaModel(IViewModel model)
        {
            if (null == model)
            {
                return null;
            }

            var _model = _toPlotAreaModel(model);
            if (null != _model)
            {
                return _model;
            }

            return _findPlotAreaModel(model.parent);
        }

        /// <summary>
        /// Uses the same walk, testing each level with _toLegendItemModel.
        /// </summary>
        public static ILegendItemModel _findLegendItemModel(IViewModel model)
        {
            if (null == model)
            {
                return null;
            }

            var _model = _toLegendItemModel(model);
            if (null != _model)
            {
                return _model;
            }

            return _findLegendItemModel(model.parent);
        }

        /// <summary>
        /// Uses the same walk, testing each level with _toPlotsPaneModel.
        /// </summary>
        public static IPlotsPaneModel _findPlotsPaneModel(IViewModel model)
        {
            if (null == model)
            {
                return null;
            }

            var _model = _toPlotsPaneModel(model);
            if (null != _model)
            {
                return _model;
            }

            return _findPlotsPaneModel(model.parent);
        }
    }
}
