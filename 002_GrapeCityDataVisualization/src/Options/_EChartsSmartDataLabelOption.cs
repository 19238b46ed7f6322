/*
 * Extends data-label options with smart-label settings: a connecting line style, an overlap flag
 * that starts true, and a label shape that starts with default settings. JSON is applied after
 * these defaults, so values in the JSON win.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class _EChartsSmartDataLabelOption : _DataLabelOption, IBelrovanRadialPlotSmartDataLabelOption, IDataLabelOption, IOption
	{
		public _EChartsSmartDataLabelOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			// Setting the field directly skips the setter, so connectingLineStyle starts as null
			// rather than as a default line style.
			this._connectingLineStyle = null;
			this._hideOverlap = true;
			this._shape = new _EChartsLabelShapeOption();
			if (option.HasValue)
			{
				JsonOption.to(this, option, strictMode);
			}
		}

		private IBelrovanRadialPlotSmartDataLabelConnectingLineOption _connectingLineStyle;

		[_JsonDeserializerConverter(typeof(_EChartsDataLabelConnectingLineOptionConverter), false)]
		public IBelrovanRadialPlotSmartDataLabelConnectingLineOption connectingLineStyle
		{
			get => this._connectingLineStyle;
			set
			{
				if (this._connectingLineStyle != value)
				{
					// Null becomes a new default style only when the stored value is not null.
					// Assigning null over an existing style gives fresh defaults; assigning null
					// while the field is already null leaves it null.
					if (value == null)
					{
						value = new _EChartsSmartDataLabelConnectingLineOption();
					}
					this._connectingLineStyle = value;
				}
			}
		}

		private bool _hideOverlap;

		[_JsonDeserializerConverter(typeof(_BooleanConverter), true, true)]
		public bool hideOverlap
		{
			get => this._hideOverlap;
			set
			{
				if (this._hideOverlap != value)
				{
					this._hideOverlap = value;
				}
			}
		}

		private IBelrovanRadialPlotLabelShapeOption _shape;

		[_JsonDeserializerConverter(typeof(_OptionConverter), true, "_EChartsLabelShapeOption")]
		public IBelrovanRadialPlotLabelShapeOption shape
		{
			get => this._shape;
			set
			{
				if (this._shape != value)
				{
					// Because the constructor always sets a shape, assigning null here replaces it
					// with a fresh default shape.
					if (value == null)
					{
						value = new _EChartsLabelShapeOption();
					}
					this._shape = value;
				}
			}
		}
	}
}
