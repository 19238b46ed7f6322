/*
 * Builds the stock legend view for a legend data model. Linear models get a _LinearLegendView and
 * itemized models get an _ItemizedLegendView. An unavailable model, an itemized model with no
 * items, or any other model kind yields null. queryInterface answers to the LegendViewBuilder name
 * so that the builder can be found by that string.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultLegendViewBuilder : ILegendViewBuilder,
        IQueryInterface
    {
        public ILegendView? _buildLegendView(
            IPlotAreaView plotAreaView,
            ILegendDataModel legend)
        {
            {
                if (legend._getAvailable())
                {
                    // The linear check comes first, so a model that is both linear and itemized is
                    // drawn as linear.
                    if (legend is ILinearLegendDataModel)
                    {
                        var legendModel = legend as ILinearLegendDataModel;

                        return this._createLinearLegendView(
                            plotAreaView,
                            legendModel!);
                    }

                    if (legend is IItemizedLegendDataModel)
                    {
                        var legendModel = legend as IItemizedLegendDataModel;

                        if (legendModel!._items()!.Count == 0)
                        {
                            return null;
                        }

                        return this._createItemizedLegendView(
                            plotAreaView,
                            legendModel!);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// This factory is virtual so a subclass can swap in another itemized view; the linear
        /// factory below is not virtual.
        /// </summary>
        protected virtual ILegendView? _createItemizedLegendView(
            IPlotAreaView plotAreaView,
            IItemizedLegendDataModel legendModel)
        {
            return new _ItemizedLegendView(plotAreaView, legendModel);
        }

        protected ILegendView? _createLinearLegendView(
            IPlotAreaView plotAreaView,
            ILinearLegendDataModel legendModel)
        {
            return new _LinearLegendView(plotAreaView, legendModel);
        }

        public IQueryInterface? queryInterface(string name)
        {
            if (name == "LegendViewBuilder")
            {
                return this;
            }

            return null;
        }
    }
}
