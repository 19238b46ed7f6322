using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	#region Definition

	/// <summary>
	/// Static description of one coordinate system: its type, alignment, plots and axes.
	/// </summary>
	public interface ICoordinateSystemDefinition : IWithDvConfigOption, IWithPlotAreaOption
	{
		string _type { get; }
		/// <summary>
		/// Null alignment means none was given.
		/// </summary>
		HAlign? _hAlign { get; }
		VAlign? _vAlign { get; }

		PluginCollection _pluginCollection { get; }

		/// <summary>
		/// Plots and axes belonging to this coordinate system; the list is handed out, not copied
		/// by this contract.
		/// </summary>
		List<IPlotDefinition> _plotDefinitions { get; }
		List<IAxisDefinition> _axisDefinitions { get; }

		/// <summary>
		/// Builder that turns this definition into a live ICoordinateSystemView.
		/// </summary>
		ICoordinateSystemViewBuilder _viewBuilder { get; }

		string _getType();
		/// <summary>
		/// Looks up a data schema by name.
		/// </summary>
		IDataSchema _findDataSchema(string name);
	}

	#endregion
	#region LayoutPolicy
	#endregion
	#region CoordinateSystemView

	public interface ICoordinateSystemViewBuilder
	{
		/// <summary>
		/// Needs the parent layout view plus the definition to create the coordinate system view.
		/// </summary>
		ICoordinateSystemView _buildCoordinateSystemView(ILayoutView layoutView, ICoordinateSystemDefinition definition);
	}

	#endregion
}
