/*
 * Creates axis views for cartesian coordinate systems: y-oriented definitions get a
 * _SwingVerticalLineAxisView and x-oriented ones a _HorizontalLineAxisView. Other orientations and
 * non-cartesian systems yield null. queryInterface responds only to the name "axisViewBuilder".
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SwingLineAxisViewBuilder : IAxisViewBuilder
	{
		public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
		{
			if (coordinateSystemView is ICartesianCoordinateSystemView)
			{
				var view = coordinateSystemView as ICartesianCoordinateSystemView;
				switch (axisDefinition._orientation)
				{
					case AxisOrientation.y:
						{
							return new _SwingVerticalLineAxisView(view, axisDefinition);
						}
					case AxisOrientation.x:
						{
							return new _HorizontalLineAxisView<ICoordinateSystemView>(view, axisDefinition);
						}
					default:
						{
							return null;
						}
				}
			}

			return null;
		}
		public IQueryInterface queryInterface(string name)
		{
			if (name == "axisViewBuilder")
			{
				return this;
			}

			return null;
		}
	}
}
