/*
 * Describes a calculate transform: type is fixed to TransformType.Calculate, and two strings,
 * calculate and outputAs, are stored as given without validation. The constructor nulls both and
 * then fills them from the JSON element, if one is supplied, through JsonOption.to.
 */
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
	using GrapeCity.DataVisualization.Chart;
	public class _CalculateTransformOption : _TransformOption, ICalculateTransformOption
	{
		/// <summary>
		/// No setter is declared, so the type cannot be changed on an instance.
		/// </summary>
		public override TransformType type
		{
			get
			{
				return TransformType.Calculate;
			}
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
		public string calculate
		{
			get
			{
				return _calculate;
			}
			set
			{
				if (_calculate != value)
				{
					_calculate = value;
				}
			}
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
		public string outputAs
		{
			get
			{
				return _outputAs;
			}
			set
			{
				if (_outputAs != value)
				{
					_outputAs = value;
				}
			}
		}

		public _CalculateTransformOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_calculate = null;
			_outputAs = null;
			if (option.HasValue)
			{
				JsonOption.to(this, option, strictMode);
			}
		}

		private string _calculate;
		private string _outputAs;
	}
}
