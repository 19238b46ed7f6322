/*
 * Builds the connector-line overlay definition for waterfall plots.
 * _buildWaterfallOverlayDefinition returns a definition only when the plot is a waterfall plot
 * whose bar option has a waterfall option with connectorLines set; every other case yields null.
 * The overlay option it passes is drawn in front and carries the waterfall connector line style.
 */
using GrapeCity.DataVisualization.TypeScript; // ArrayExtensions for Extensions.cs
using GrapeCity.DataVisualization.Options;
using System; // Stream for Extensions.cs
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

	/**
	 * @hidden
	 * @private
	 */
	public partial class _DefaultWaterfallOverlayDefinitionBuilder: IWaterfallOverlayDefinitionBuilder
	{
		public virtual IOverlayDefinition _buildWaterfallOverlayDefinition(IPlotDefinition plotDefinition)
		{
			if (plotDefinition is IWaterfallPlotDefinition)
			{
				if (plotDefinition._plotConfigOption.bar != null)
				{
					var option = plotDefinition._plotConfigOption.bar.waterfall;
					if (option != null)
					{
						if (option.connectorLines)
						{
							var overlayOption = this._createWaterfallConnectLineOverlayOption(option);
							return new _WaterfallConnectLineDefinition(plotDefinition, overlayOption);
						}
					}
				}
			}

			return null;
		}

		public virtual IQueryInterface queryInterface(string name)
		{
			// The name must match exactly; any other name yields null.
			if (name == "IWaterfallOverlayDefinitionBuilder")
			{
				return this;
			}

			return null;
		}

		protected IWaterfallConnectLineOverlayOption _createWaterfallConnectLineOverlayOption(IWaterfallOption option)
		{
			bool? strictMode = null;
			// Strict mode stays null unless the waterfall option implements IOptionStrictMode.
			if (option is IOptionStrictMode)
			{
				strictMode = (option as IOptionStrictMode)._strictMode;
			}

			return new _WaterfallConnectLineOverlayOption(null, strictMode) {
				display = OverlayDisplay.Front,
				connectorLineStyle = option.connectorLineStyle,
			};
		}
	}
}
