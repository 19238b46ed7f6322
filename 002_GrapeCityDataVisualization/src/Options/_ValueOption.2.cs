/*
 * Holds a number and a ValueOptionType that tells how the number is used. The constructor sets
 * value 0 and Constant before applying JSON, so missing keys keep those defaults. clone builds a
 * new instance with the same strict mode, copies the option data, then copies value and type.
 */
#pragma warning disable CS0108
#pragma warning disable CA1721
#pragma warning disable CA1024
#pragma warning disable CA1062
#pragma warning disable CA2227
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
#region using 2.1
using GrapeCity.DataVisualization.Ogre;
#endregion using 2.1

namespace GrapeCity.DataVisualization.Options
{
	public class _ValueOption : _Option, IValueOption, ICloneable<IValueOption>
	{
		private double _value;
		private ValueOptionType _type;

		public _ValueOption(JsonElement? option = default, bool? strictMode = default) : base(default, strictMode)
		{
			// These defaults go through the setters before giveProperties, so any value or type in
			// the JSON overrides them.
			value = 0;
			type = ValueOptionType.Constant;

			if (option.HasValue)
			{
				giveProperties(option, strictMode);
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter),true,typeof(ValueOptionType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter),true,typeof(ValueOptionType))]
        public ValueOptionType type
		{
			get
			{
				return _type;
			}

			set
			{
				// Assigns without a change check, unlike the other setters.
				_type = value;
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter),true)]
        public Double value
		{
			get
			{
				return _value;
			}

			set
			{
				if (_value != value)
				{
					_value = value;
				}
			}
		}

		public IValueOption clone()
		{
			var result = new _ValueOption(default, this._strictMode);
			// The option data is copied first, and value and type are written after it, so the
			// clone always ends with this instance's current value and type.
			result._setOption(option());
			result.value = value;
			result.type = type;
			return result;
		}
	}
}
