/*
 * Builds reference-line overlay definitions for bar, line, scatter and area Cartesian plots, and
 * answers plugin interface queries. _buildOverlayDefinition first checks the plot kind. It then
 * accepts either an option that is already a typed reference-line option, or a generic overlay
 * option whose type is "ReferenceLine". In the second case it rewraps the raw option data together
 * with its strict mode flag. A shared instance is available through _defaultPlugin.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CartesianReferenceLineOverlayPlugin : IOverlayDefinitionBuilder
	{
		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
		{
			// The empty branch lets the four supported plot kinds continue; any other plot
			// definition gets null, so no overlay is built for it.
			if ((plotDefinition is IBarCartesianPlotDefinition) ||
				(plotDefinition is ILineCartesianPlotDefinition) ||
				(plotDefinition is IScatterCartesianPlotDefinition) ||
				(plotDefinition is IAreaCartesianPlotDefinition))
			{
			}
			else
			{
				return null;
			}

			if (option is IReferenceLineOverlayOption)
			{
				IReferenceLineOverlayOption option_refer = option as IReferenceLineOverlayOption;
				return new _ReferenceLineDefinition(plotDefinition, option_refer);
			}
			else if (option is IOverlayOption)
			{
				IOverlayOption option_overlay = option as IOverlayOption;
				// A generic overlay option qualifies only when its type string is exactly
				// "ReferenceLine"; every other type falls through to the final null.
				if (option_overlay.type == "ReferenceLine")
				{
					// Carries over the strict mode flag when the source option implements
					// IOptionStrictMode, and passes null otherwise.
					IReferenceLineOverlayOption option_refer = new _ReferenceLineOverlayOption(option.option(), (option is IOptionStrictMode) ? ((IOptionStrictMode)option)._strictMode : (Nullable<bool>)null);
					return new _ReferenceLineDefinition(plotDefinition, option_refer);
				}
			}
			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			// Only these two interface names resolve to this instance; any other name returns
			// null.
			if (name == "IOverlayDefinitionBuilder" ||
				name == "IPlugin")
			{
				return this;
			}
			return null;
		}

		#region IPlugin接口实现
		private string _name;
		private string _type;
		private double _priority;
		public string name
		{
			get
			{
				return this._name;
			}
			private set
			{
				this._name = value;
			}
		}

		public string type
		{
			get
			{
				return this._type;
			}
			private set
			{
				this._type = value;
			}
		}

		public double priority
		{
			get
			{
				return this._priority;
			}
			private set
			{
				this._priority = value;
			}
		}
		#endregion

		/// <summary>
		/// Name, type and priority are set only here, because the setters are private.
		/// </summary>
		public _CartesianReferenceLineOverlayPlugin()
		{
			this.name = "ReferenceLine";
			this.type = "ReferenceLine";
			this.priority = 0;
		}

		public static readonly _CartesianReferenceLineOverlayPlugin _defaultPlugin = new _CartesianReferenceLineOverlayPlugin();
	}
}
