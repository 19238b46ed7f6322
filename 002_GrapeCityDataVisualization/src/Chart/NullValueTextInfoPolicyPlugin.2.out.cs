// Copies kept out of the build, moved unchanged from NullValueTextInfoPolicyPlugin.2.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

	// NullValueTextInfoPolicyPlugin

	public class NullValueTextInfoPolicyPlugin : ITextInfoConverterBuilder, IQueryInterface, IPlugin
	{
		private string _name;
		private string _type;
		private double _priority;

		public NullValueTextInfoPolicyPlugin()
		{
			this.name = "_default_NullValueTextInfoPolicyPlugin_";
			this.priority = 10;
			this.type = "";
		}

		public ITextInfoConverter _build(IConfigPluginOption pluginOption)
		{
			if (pluginOption != null)
			{
				var arg = pluginOption.arguments;

				if (arg == null)
				{
					return new _NullValueTextInfoConverter(null);
				}

				if (arg is INullValueTextInfoPolicyPluginArgumentsOption nullValueOption)
				{
					return new _NullValueTextInfoConverter(nullValueOption.value);
				}

				var strict = arg is IOptionStrictMode strictMode ? strictMode._strictMode : null;

				var op = new _NullValueTextInfoPolicyPluginArgumentsOption(arg.option(), strict);
				return new _NullValueTextInfoConverter(op.value);
			}

			return null;
		}

		public static readonly NullValueTextInfoPolicyPlugin defaultPlugin = new NullValueTextInfoPolicyPlugin();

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

		public IQueryInterface queryInterface(string name)
		{
			if (name == "axis.plugin.labelsText" ||
				name == "axis.plugin.labelsLegend")
			{
				return this;
			}
			return null;
		}
	}
}
