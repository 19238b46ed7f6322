/*
 * Base data model for one itemized legend entry, holding its title, color, item option, filtered
 * flag, shape and size. The title is either the text of an applied item option or is produced by
 * parsing the legend's template and evaluating it against a text proxy of this item, with segment
 * values joined into plain text. Symbol and label view builders come from the owning legend and
 * plot definitions.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _ItemizedLegendItemDataModel : IItemizedLegendItemDataModel, IStyleLegendItem, IColorLegendItem, IQueryInterface
	{
		/// <summary>
		/// The entry starts unfiltered, and its color and option stay unset until _updateColor,
		/// _setOption or _applyOption is called.
		/// </summary>
		public _ItemizedLegendItemDataModel(ILegendDataModel legend, string title, IStringFormatting stringFormatting)
		{
			this._legend = legend;
			this._titleText = title;
			this._filtered = false;
			this._stringFormatting = stringFormatting;
		}

		private string _titleText;
		private IColor _colorValue;
		private ILegendItemOption _option;


		public bool _filtered { get; set; }
		public ILegendDataModel _legend { get; private set; }
		public string _shape { get; set; }
		public double? _size { get; set; }

		public virtual ILegendItemLabelViewBuilder _getLegendItemLabelViewBuilder()
		{
			return _LegendItemLabelViewBuilder._legendItemLabelViewBuilder();
		}

		public virtual ILegendSymbolViewBuilder _getLegendSymbolViewBuilder()
		{
			// The symbol builder belongs to the plot definition behind this legend, so every entry
			// of one plot shares it.
			return this._legend._getDefinition()._getPlotDefinition()._legendSymbolViewBuilder;
		}

		public virtual List<IPlotDefinition> _relatedPlotDefinition(IPlotAreaView plotAreaView)
		{
			// The base entry relates to no plots; subclasses override this to return a non-empty
			// list.
			return new List<IPlotDefinition>();
		}

		public virtual string _title()
		{
			return this._titleText;
		}

		public ILegendItemOption _getOption()
		{
			return this._option;
		}

		public void _setOption(ILegendItemOption value)
		{
			this._option = value;
		}

		public IColor _color()
		{
			return this._colorValue;
		}

		public void _updateColor(IColor color)
		{
			if (this._colorValue != color)
			{
				this._colorValue = color;
			}
		}

		protected readonly IStringFormatting _stringFormatting;

		protected string _labelFormat()
		{
			return this._legend._getDefinition()._getFormat();
		}

		/// <summary>
		/// Non-null option text wins as the title; a null option or null text means the title is
		/// generated instead, and a null option leaves any earlier option in place.
		/// </summary>
		public virtual void _applyOption(ILegendItemOption option)
		{
			if (option != null)
			{
				this._option = option;
				if (option.text != null)
				{
					this._titleText = option.text;
					return;
				}
			}
			this._titleText = this._generateTitle(this);
		}

		protected virtual string _generateTitle(_ItemizedLegendItemDataModel model)
		{
			var template = this._getTemplate(model);
			var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
			var expression = syntaxEngine.parse(template);
			// The proxy exposes this item to the template together with the legend's label format
			// and string formatting.
			var item = new _ItemizedLegendItemTextProxy(model, model._labelFormat(), this._stringFormatting);
			var text = syntaxEngine.evaluate(expression, new _TemplateProxyAgent(item, null, item), null, this._legend._getDefinition()._pluginCollection);
			// When evaluation gives null, the current title is kept.
			if (text != null) return this._parseText(text);
			return this._title();
		}

		protected string _parseText(string text)
		{
			// Only the value of each parsed segment is kept, joined in order into one string.
			var ss = StringObject._parse(text);
			var result = "";
			foreach (var s in ss) result += s.value;
			return result;
		}

		protected virtual string _getTemplate(_ItemizedLegendItemDataModel model)
		{
			var option = model._legend._getLegendOption();
			// With no legend option or no template, an empty template is parsed and evaluated.
			if (option != null && option.template != null) return option.template;
			return "";
		}

		/// <summary>
		/// Always returns null, whatever name is asked for.
		/// </summary>
		public IQueryInterface queryInterface(string name) => null;
	}
}
