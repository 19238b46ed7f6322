/*
 * Turns a cartesian plot definition and a data source into a plot data model. The model is
 * initialized before it is returned. _createData picks one of three model kinds in a fixed order,
 * and the virtual factories let subclasses substitute each model.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CartesianPlotDataBuilder : IPlotDataBuilder
	{
		public IPlotDataModel _buildPlotData(IPlotDefinition plotDefinition, IDataSource dataSource)
		{
			// Any other definition type, or a null data source, yields null without building
			// anything.
			if (plotDefinition is ICartesianPlotDefinition && dataSource != null)
			{
				var plotData = this._createData((ICartesianPlotDefinition)plotDefinition, dataSource);
				if (plotData != null)
				{
					// A model is handed out only after _initialize has run on it.
					plotData._initialize();
				}

				return plotData;
			}

			return null;
		}

		protected IPlotDataModel _createData(ICartesianPlotDefinition plotDefinition, IDataSource dataSource)
		{
			// A category encoding takes precedence. Example: with no category encoding and two
			// value definitions, one of which is not XY-style, the single-value model is chosen.
			var categoryEncodingDefinition = plotDefinition._encodingsDefinition._getCartesianCategoryEncodingDefinition();
			if (categoryEncodingDefinition != null)
			{
				return this._createCategoryData(plotDefinition, categoryEncodingDefinition, dataSource);
			}
			else if (plotDefinition._valueDefinitions().every(_ => _ is IXyStyleValueEncodingDefinition))
			{
				return this._createXyData(plotDefinition, dataSource);
			}
			return this._createSingleValueData(plotDefinition, dataSource);
		}

		protected virtual IPlotDataModel _createCategoryData(ICartesianPlotDefinition plotDefinition, ICartesianCategoryEncodingDefinition categoryEncodingDefinition, IDataSource dataSource)
		{
			return new _CartesianCategoryPlotDataModel(dataSource, plotDefinition, categoryEncodingDefinition);
		}

		protected virtual IPlotDataModel _createSingleValueData(ICartesianPlotDefinition plotDefinition, IDataSource dataSource)
		{
			return new _CartesianSingleValuePlotDataModel(dataSource, plotDefinition);
		}

		protected virtual IPlotDataModel _createXyData(ICartesianPlotDefinition plotDefinition, IDataSource dataSource)
		{
			return new _CartesianXyPlotDataModel(dataSource, plotDefinition);
		}
	}
}
