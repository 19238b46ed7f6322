/*
 * Declares the builder contract that combines a layout view with a coordinate system definition to
 * produce a coordinate system view.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	#region Definition
	#endregion
	#region LayoutPolicy
	#endregion
	#region CoordinateSystemView

	public interface ICoordinateSystemViewBuilder
	{
		ICoordinateSystemView _buildCoordinateSystemView(ILayoutView layoutView, ICoordinateSystemDefinition definition);
	}

	#endregion
}
