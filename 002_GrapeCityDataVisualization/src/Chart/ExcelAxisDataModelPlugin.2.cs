/*
 * Creates the axis data model for plugins of type "excel". It first turns the plugin option's
 * arguments into an IExcelAxisDataModelArgumentsOption, then passes them with the encoding
 * definitions and scale type to _ExcelAxisDataModel. One shared instance is kept in
 * _defaultPlugin.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

	public class ExcelAxisDataModelPlugin : IAxisDataModelBuilder, IQueryInterface, IPlugin
	{
		public ExcelAxisDataModelPlugin()
		{
			this.name = "excel_chart_axis_plugin";
			this.type = "excel";
			this.priority = 0;
		}

		public IAxisDataModel build(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, ValueScaleType? valueScaleType, IConfigPluginOption pluginOption)
		{
			// Stays null when there is no plugin option or it has no arguments, so the model is
			// then built with null arguments.
			IExcelAxisDataModelArgumentsOption args = null;
			if (pluginOption != null)
			{
				if (pluginOption.arguments != null)
				{
					var argumentsOption = pluginOption.arguments;
					// The strict-mode flag is carried over only when the arguments implement
					// IOptionStrictMode; otherwise it is null.
					bool? strictMode = argumentsOption is IOptionStrictMode strictModeOption ? strictModeOption._strictMode : null;
					// Arguments that already have the Excel type are reused as they are; any other
					// arguments are wrapped from their raw option.
					IExcelAxisDataModelArgumentsOption argumentsElement = argumentsOption is IExcelAxisDataModelArgumentsOption
						? (IExcelAxisDataModelArgumentsOption)argumentsOption
						: new _ExcelAxisDataModelArgumentsOption(argumentsOption.option(), strictMode);
					args = argumentsElement;
				}
			}
			return new _ExcelAxisDataModel(contentEncodingDefinitions, valueScaleType, args);
		}

		public string name { get; private set; }

		public string type { get; private set; }

		public double priority { get; private set; }

		public IQueryInterface queryInterface(string name)
		{
			if (!(name == "IPlugin" || name == "IAxisDataModelBuilder")) return null;
			return this;
		}

		public static readonly ExcelAxisDataModelPlugin _defaultPlugin = new ExcelAxisDataModelPlugin();
	}
}
