/*
 * Base for one legend entry, holding its title, color, option, shape and size and linking back to
 * the owning itemized legend model. The symbol builder, label format and template all come through
 * the owner's definition. Applying an option either takes its explicit text as the title or builds
 * the title by evaluating a template against a text proxy of the item and flattening the result
 * into plain text.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseLegendItemDataModel<TOwner>: ILegendItemDataModel, IStyleLegendItem, IColorLegendItem where TOwner:class, IItemizedLegendDataModel
    {
        string _titleText;
        IColor _referenceColor; 
        ILegendItemOption _itemOption;
        bool _isFiltered = false;
        protected readonly IStringFormatting _stringFormatting;

        public string _shape { get; set; }
        public double? _size { get; set; }
        /// <summary>
        /// The owning itemized legend; its definition supplies the symbol builder, label format,
        /// template option and plugin collection.
        /// </summary>
        public TOwner _owner { get; private set;}

        public _BaseLegendItemDataModel(TOwner owner, string title, IStringFormatting stringFormatting)
        {
            this._owner = owner; 
            this._stringFormatting = stringFormatting;
            this._titleText = title;
        }

        public bool _filtered
        {
            get => this._isFiltered;
            set
            {
                if (this._isFiltered != value)
                {
                    this._isFiltered = value;
                }
            }
        }

        public virtual ILegendItemLabelViewBuilder _getLegendItemLabelViewBuilder()
            => _LegendItemLabelViewBuilder._legendItemLabelViewBuilder(); 

        public virtual ILegendSymbolViewBuilder _getLegendSymbolViewBuilder()
            => this._owner._getDefinition()._getPlotDefinition()._legendSymbolViewBuilder; 

        /// <summary>
        /// TOwner is constrained to IItemizedLegendDataModel, so this cast always succeeds.
        /// </summary>
        public IItemizedLegendDataModel _getIItemizedLegendDataModel() => (IItemizedLegendDataModel)this._owner;

        /// <summary>
        /// By default an item relates to no plots; each call returns a new empty list.
        /// </summary>
        public virtual List<IPlotDefinition> _relatedPlotDefinition(IPlotAreaView plotAreaView) => new List<IPlotDefinition>();   

        public virtual string _title()
        {
            return this._titleText;
        }

        public ILegendItemOption _getLegendItemOption()
        {
            return this._itemOption;
        }

        public void _setOption(ILegendItemOption value)
        {
            this._itemOption = value;
        }

        public IColor _color() => this._referenceColor; 

        public void _updateColor(IColor color)
        {
            if (this._referenceColor != color)
            {
                this._referenceColor = color;
            }
        }

        public string _labelFormat()
        {
            return this._owner._getDefinition()._getFormat();
        }

        /// <summary>
        /// A null option keeps the previous option and regenerates the title; an option with null
        /// text is stored and the title is still regenerated from the template.
        /// </summary>
        public virtual void _applyOption(ILegendItemOption option)
        {
            if (option != null)
            {
                this._itemOption = option;
                
                if(option.text != null)
                { 
                    this._titleText = option.text;
                    return;
                }
            }

            this._titleText = this._generateTitle(this);
        }

        protected virtual string _generateTitle(ILegendItemDataModel model)
        {
            string template = this._getTemplate(model);

            _TemplateSyntaxEngine engine = _TemplateSyntaxEngine._defaultSyntaxEngine();

            var parsedResult = engine.parse(template);

            // The proxy exposes the item to the template engine, together with the owner's label
            // format and this item's string formatting.
            var itemizedModel = new _ItemizedLegendItemTextProxy(model, model._labelFormat(), this._stringFormatting);

            List<IConfigPluginOption> pluginOptions = null;

            var pluginCollection = this._owner._getDefinition()._pluginCollection;

            var evaluatedText = engine.evaluate(parsedResult, new _TemplateProxyAgent(itemizedModel, null, itemizedModel), pluginOptions, pluginCollection);

            if(evaluatedText != null)
            {
                return this._parseText(evaluatedText);
            }


            // Falls back to the title held before regeneration, since _titleText has not been
            // replaced yet at this point.
            return this._title();
        }

        protected string _parseText(string text)
        {
            // The evaluated text is split into string objects and only their values are joined, so
            // any other data they carry is dropped.
            List<IStringObject> stringObjectsList = _StringObject._parse(text); 
            string resultStr = "";

            foreach (var item in stringObjectsList)
            {
                resultStr += item.value;
            }
            return resultStr;
        }

        protected virtual string _getTemplate(ILegendItemDataModel model)
        {
            ILegendOption legendOption = model._getIItemizedLegendDataModel()._getLegendOption();
            // The legend-level template wins; without one, the item's current title is used as the
            // template itself.
            if (legendOption != null
                && legendOption.template != null)
            {
                return legendOption.template;
            }

            string _title = model._title();

            return _title;
        }

        public IQueryInterface queryInterface(string name) => null;
    }

}
