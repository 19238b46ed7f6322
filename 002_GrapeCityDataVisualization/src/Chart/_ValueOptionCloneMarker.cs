/*
 * Copies an IValueOption in one of two ways. An option that implements ICloneable<IValueOption> is
 * asked to clone itself. Any other option is rebuilt as a new _ValueOption carrying over its
 * strict mode, option(), value and type. A single shared instance is exposed for callers.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
// import values of IValueOption.type
using ValueOptionType = GrapeCity.DataVisualization.Options.ValueOptionType;
namespace GrapeCity.DataVisualization.Chart
{
	public class _ValueOptionCloneMarker : ICloneMaker<IValueOption>
	{
		public readonly static _ValueOptionCloneMarker _valueOptionCloneMarker = new _ValueOptionCloneMarker();

		public IValueOption _cloneOf( IValueOption other)
		{
			if (other is ICloneable<IValueOption>)
			{
				return ((ICloneable<IValueOption>)other).clone();
			}
			bool? strictMode;
			// Options that do not implement IOptionStrictMode get a null strict mode.
			strictMode = other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : default(bool?);
			var result = new _ValueOption(null, strictMode);
			result._setOption( other.option());
			result.value = other.value;
			result.type = other.type;
			return result;
		}
	}

}
