/*
 * Defines the sunburst plot, which reports the "sunburst" type and the XY coordinate system type.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public class _SunburstPlotDefinition<TOwner> : _BaseHierarchicalPlotDefinition<TOwner>
		 where TOwner : class, ILayoutDefinition
	{
		public _SunburstPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option):base(layoutDefinition,schema,option,null)
		{}


		/// <summary>
		/// A view is created only for hierarchical plot data when the axis mode is not Cartesian
		/// and the hierarchical encoding has more than one data field definition. Every other case
		/// returns null.
		/// </summary>
		protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
		{
			if (plotData is IHierarchicalPlotData)
			{
				if (_plotConfigOption.axisMode != AxisMode.Cartesian)
				{
					var fieldsEncoding = _getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
					// The null-conditional access makes a missing encoding or field list fall
					// through to null.
					if (fieldsEncoding?._dataFieldDefinitions != null && fieldsEncoding._dataFieldDefinitions.Count > 1)
					{ 
						return new _SunburstPlotView<IPlotListLayoutView>(ownerView, this, plotData as IHierarchicalPlotData);
					}
				}
			}
			return null;
		}

		public override string _getType()
		{
			return "sunburst";
		}

		public override string _getCoordinateSystemType()
		{
			return _XyCoordinateSystemDefinition._type;
		}
	}
}
