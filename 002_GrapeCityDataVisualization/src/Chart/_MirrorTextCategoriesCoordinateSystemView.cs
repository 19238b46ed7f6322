/*
 * A view for mirror text-categories coordinate systems that adds no behaviour of its own beyond
 * the text-categories base view it passes its arguments to.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _MirrorTextCategoriesCoordinateSystemView : _TextCategoriesCoordinateSystemView<ILayoutView>, IMirrorTextCategoriesCoordinateSystemView
	{
		public _MirrorTextCategoriesCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
		{
		}

	}

}
