/*
 * Supplies the data label view for polygonal symbol points on a radial plot; all layout, tracking
 * and attachment behaviour comes from the radial symbol point view it extends.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Encodings.Web;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
	 public class _PolygonalSymbolCartesianPointView : _RadialSymbolCartesianPointView
	{
		public _PolygonalSymbolCartesianPointView(ICartesianSeriesView plotView, ICartesianPointData data, int index, IPointStyleBuilder pointStyleBuilder):base(plotView, data, index, pointStyleBuilder)
		{
		}

		public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
		{
			IDataLabelContent opts =  this._dataLabel();
			// When the point has no data label content, no label view is created and null is
			// returned.
			return null == opts ? null : new _SymbolPolygonalCartesianPointDataLabelView(this, opts, option);
		}
	}
}
