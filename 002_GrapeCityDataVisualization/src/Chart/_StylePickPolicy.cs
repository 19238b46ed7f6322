/*
 * Provides base classes for legends that hold a list of items and for those items. The itemized
 * legend model creates an empty item list at construction and exposes it through both a method and
 * a property backed by one field. Each legend item keeps a reference to its owning legend model
 * and reaches the legend definition through it for the label format, the plot's symbol view
 * builder and the template plugins. An item's title comes from the option text when one is given;
 * otherwise it is built by evaluating a template against a text proxy over the item.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public abstract class _BaseItemizedLegendDataModel<TDefinition> : _BaseSingleLegendDataModel<TDefinition>, IItemizedLegendDataModel where TDefinition : class, ILegendDefinition
    {
        public _BaseItemizedLegendDataModel(TDefinition definition) : base(definition)
        {
            // The list starts empty, so items can be added right after construction; the property
            // setter can later swap in another list.
            this.__items = new List<ILegendItemDataModel>();
        }

        /// <summary>
        /// Returns the same list instance as the property, so changes made through either are seen
        /// through both.
        /// </summary>
        public List<ILegendItemDataModel> _items()
        {
            return this.__items;
        }

        private List<ILegendItemDataModel> _itemList;
        public List<ILegendItemDataModel> __items
        {
            get
            {
                return this._itemList;
            }

            set
            {
                this._itemList = value;
            }
        }
    }

    public abstract class _BaseLegendItemDataModel<TOwner> : ILegendItemDataModel, IStyleLegendItem, IColorLegendItem where TOwner : IItemizedLegendDataModel
    {
        public _BaseLegendItemDataModel(TOwner owner, string title, IStringFormatting stringFormatting)
        {
            this._owner = owner;
            this._titleText = title;
            this._stringFormatting = stringFormatting;
            // Items start unfiltered; the colour, shape, size and option stay unset until
            // assigned.
            this._isFiltered = false;
        }

        private string _titleText;
        private IColor _colorValue;
        private GrapeCity.DataVisualization.Options.ILegendItemOption _option;
        private bool _isFiltered;
        protected readonly IStringFormatting _stringFormatting;

        public bool _filtered
        {
            get
            {
                return this._isFiltered;
            }

            set
            {
                if (this._isFiltered != value)
                {
                    this._isFiltered = value;
                }
            }
        }

        private string _shapeValue;
        public string _shape
        {
            get
            {
                return this._shapeValue;
            }

            set
            {
                this._shapeValue = value;
            }
        }

        private double? _sizeValue;
        public double? _size
        {
            get
            {
                return this._sizeValue;
            }

            set
            {
                this._sizeValue = value;
            }
        }

        public virtual ILegendItemLabelViewBuilder _getLegendItemLabelViewBuilder()
        {
            return _LegendItemLabelViewBuilder._legendItemLabelViewBuilder();
        }

        /// <summary>
        /// The builder is read from the plot definition of the owner's legend definition, so items
        /// of one legend share it unless a subclass overrides this.
        /// </summary>
        public virtual ILegendSymbolViewBuilder _getLegendSymbolViewBuilder()
        {
            var plotDefinition = _owner._getDefinition()._getPlotDefinition();
            return plotDefinition._legendSymbolViewBuilder;
        }

        public IItemizedLegendDataModel _getIItemizedLegendDataModel()
        {
            return _owner;
        }

        /// <summary>
        /// The base version returns a new empty list on each call and ignores the plot area view.
        /// </summary>
        public virtual List<IPlotDefinition> _relatedPlotDefinition(IPlotAreaView plotAreaView)
        {
            return new List<IPlotDefinition>();
        }

        public virtual string _title()
        {
            return this._titleText;
        }

        public GrapeCity.DataVisualization.Options.ILegendItemOption _getLegendItemOption()
        {
            return this._option;
        }

        public void _setOption(GrapeCity.DataVisualization.Options.ILegendItemOption value)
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

        public string _labelFormat()
        {
            return _owner._getDefinition()._getFormat();
        }

        /// <summary>
        /// A non-null option with text stores the option and uses that text verbatim, skipping the
        /// template. A non-null option without text is stored and the title is generated. A null
        /// option keeps the previously stored option and still regenerates the title.
        /// </summary>
        public virtual void _applyOption(GrapeCity.DataVisualization.Options.ILegendItemOption option)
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

        /// <summary>
        /// Parses the template with the default engine and evaluates it against a proxy over the
        /// model and its label format, passing the owner definition's plugin collection.
        /// </summary>
        protected virtual string _generateTitle(ILegendItemDataModel model)
        {
            var template = this._getTemplate(model);
            var templateSyntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var syntax = templateSyntaxEngine.parse(template);
            var proxy = new _ItemizedLegendItemTextProxy(model, model._labelFormat(), this._stringFormatting);
            var text = templateSyntaxEngine.evaluate(syntax, new _TemplateProxyAgent(proxy, null, proxy), null, _owner._getDefinition()._pluginCollection);
            if (text != null)
            {
                return this._parseText(text);
            }
            // When called from the option step, this returns the title held before regeneration,
            // so a null evaluation keeps the old title.
            return this._title();
        }

        /// <summary>
        /// Joins the value of each parsed piece in order, dropping any other data the pieces carry.
        /// </summary>
        protected string _parseText(string text)
        {
            List<IStringObject> syntax = StringObject._parse(text);
            string result = "";
            foreach (var item in syntax)
            {
                result += item.value;
            }
            return result;
        }

        /// <summary>
        /// The legend option's template wins when present; otherwise the item's current title is
        /// used as the template.
        /// </summary>
        protected virtual string _getTemplate(ILegendItemDataModel model)
        {
            var option = model._getIItemizedLegendDataModel()._getLegendOption();
            if (option != null)
            {
                if (option.template != null)
                {
                    return option.template;
                }
            }
            return model._title();
        }

        /// <summary>
        /// Always returns null, so no extra interfaces are exposed through this lookup.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            return null;
        }

        /// <summary>
        /// Assigned only in the constructor; the private setter keeps callers outside the class
        /// from replacing the owner.
        /// </summary>
        public TOwner _owner { get; private set; }
    }
}
