/*
 * Creates the view for a parallel XY coordinate system, choosing the vertical or horizontal view
 * by the definition's type string. A single shared builder instance is exposed.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _XyParallelCoordinateSystemViewBuilder : ICoordinateSystemViewBuilder
	{
		/// <summary>
		/// Null is returned for any definition that is not a parallel coordinate-system definition,
		/// or whose type is neither of the two strings.
		/// </summary>
		public ICoordinateSystemView _buildCoordinateSystemView(ILayoutView layoutView, ICoordinateSystemDefinition definition)
		{
			if (definition is IParallelCoordinateSystemDefinition)
			{
				var _definition = definition as IParallelCoordinateSystemDefinition;
				if (_definition._getType() == "VerticalParallelXy")
				{
					return new _VerticalXyParallelCoordinateSystemView(layoutView, _definition);
				}
				else if (_definition._getType() == "HorizontalParallelXy")
				{
					return new _HorizontalXyParallelCoordinateSystemView(layoutView, _definition);
				}
			}
			return default;
		}

		public static readonly _XyParallelCoordinateSystemViewBuilder _viewBuilder = new _XyParallelCoordinateSystemViewBuilder();
	}
}
