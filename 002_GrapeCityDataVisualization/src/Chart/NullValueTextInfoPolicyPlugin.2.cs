/*
 * Converts chart data values to label text, putting a configured substitute in place of null
 * values. NullValueTextInfoPolicyPlugin._build reads the plugin's arguments and creates a
 * _NullValueTextInfoConverter holding that substitute. The converter then formats each value:
 * through the supplied IStringFormatting if there is one, otherwise with toString. The plugin
 * answers queryInterface only for the axis label text and legend names.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	internal class _NullValueTextInfoConverter : ITextInfoConverter
	{
		/// <summary>
		/// May itself be null when the plugin had no arguments; a null input then stays null.
		/// </summary>
		private DataValueType nullValue;

		public _NullValueTextInfoConverter(DataValueType nullValue)
		{
			this.nullValue = nullValue;
		}

		public string _convertDataValue(
			DataValueType value,
			string format,
			string culture,
			IStringFormatting formatting)
		{
			var dataValue = value;
			// The substitute is applied before the format is chosen, so the default format follows
			// the substitute's type, not the original null.
			if (dataValue == null)
			{
				dataValue = this.nullValue;
			}

			if (formatting != null)
			{
				// An explicit format always wins. A default format is looked up only for numbers
				// and dates, and any other type is passed on with a null format.
				if (format == null)
				{
					if (DataValueTypeExtension._isNumber(dataValue))
					{
						format = formatting.defaultFormat(DataType.Number, false);
					}
					else if (DataValueTypeExtension._isDate(dataValue))
					{
						format = formatting.defaultFormat(DataType.Date, false);
					}
				}
				return formatting.format(format, dataValue, culture);
			}
			else if (dataValue != null)
			{
				// Reached only when no formatting is given.
				return dataValue.toString();
			}
			else
			{
				// Both the value and the substitute are null and no formatting exists.
				return "";
			}
		}

		public string _convertValueInfo(
			IValue value,
			string format,
			string culture,
			IStringFormatting formatting)
		{
			var valueInfo = value;
			if (valueInfo == null)
			{
				// A missing IValue is replaced by a wrapper around the substitute, so _toString
				// still receives the caller's format and culture.
				valueInfo = new _DataValueInfo(this.nullValue, formatting);
			}

			return valueInfo._toString(format, culture);
		}
	}

	public class NullValueTextInfoPolicyPlugin : ITextInfoConverterBuilder, IQueryInterface, IPlugin
	{
		private string _name;
		private string _type;
		private double _priority;

		public NullValueTextInfoPolicyPlugin()
		{
			this.name = "_default_NullValueTextInfoPolicyPlugin_";
			this.priority = 10;
			this.type = _BuildInTextInfoConverterBuilderCollection._pluginType;
		}

		/// <summary>
		/// Returns null when there is no plugin option. Otherwise the substitute comes from typed
		/// arguments directly, or from the raw option re-parsed with the arguments' strict mode.
		/// </summary>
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

				// Strict mode is carried over only if the arguments expose it; otherwise null is
				// passed.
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
			// Any other name yields null, so this plugin is offered only for axis label text and
			// legend lookups.
			if (name == "axis.plugin.labelsText" ||
				name == "axis.plugin.labelsLegend")
			{
				return this;
			}
			return null;
		}
	}
}
