using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendOptionPickPolicy : ILegendOptionPickPolicy
    {
        public _LegendOptionPickPolicy(IPlotAreaDefinition owner)
        {
            this._ownerDefinition = owner;
            var options = owner._plotAreaOption.legends;
            this._singleOptions = new List<ILegendOption>();
            if (options != null &&
                options.Count > 0)
            {
                foreach (var option in options)
                {
                    if (option != null)
                    {
                        if (option.merge == null)
                        {
                            TypeScript.ArrayExtension.push(this._singleOptions, option);
                        }
                        else
                        {
                            TypeScript.ArrayExtension.push(this._mergeOptions, option);
                        }
                    }
                }
            }
        }

        private readonly List<ILegendOption> _singleOptions;
        public ILegendOption _findLegendOption(IPlotDefinition plotDefinition, LegendType type)
        {
            // 根据当前的plotDefinition和type来选择对应的legend Option，如果没有可用的选项，返回null

            if (_pickedLegendOptions == null)
            {
                _pickedLegendOptions = this._createLegendOptionLevels(this._ownerDefinition);
            }

            ILegendOption pickedOption = null;
            foreach (var item in _pickedLegendOptions)
            {
                if (item.owner == plotDefinition && item.type == type)
                {
                    pickedOption = item.option;
                    break;
                }
            }
            return pickedOption;
        }

        public List<ILegendOption> _mergeOptions { get; private set; } = new List<ILegendOption>();

        private List<_LegendOptionLevel> _pickedLegendOptions;
        protected readonly IPlotAreaDefinition _ownerDefinition;

        private List<_LegendOptionLevel> _createLegendOptionLevels(IPlotAreaDefinition plotAreaDefinition)
        {
            List<_LegendOptionLevel> result = new List<_LegendOptionLevel>();
            this._collectLegendOptionLevels(plotAreaDefinition, result);
            return result;
        }

        private void _collectLegendOptionLevels(ILayoutListDefinition layoutList, List<_LegendOptionLevel> levels)
        {
            List<ILayoutListDefinition> pointLayoutList = new List<ILayoutListDefinition>();
            layoutList._traverseLayoutDefinition(new ITraverseDefinitionCallBack<ILayoutDefinition>(definition => definition._traversePlotDefinition(new ITraverseDefinitionCallBack<IPlotDefinition>(plotDefinition =>
            {
                plotDefinition._traverseLegendDefinition(new ITraverseDefinitionCallBack<ILegendDefinition>(legendDefinition => this._addLegendOptionLevel(levels, plotDefinition, legendDefinition)));
                if (plotDefinition._pointLayoutListDefinition != null)
                {
                    TypeScript.ArrayExtension.push(pointLayoutList, plotDefinition._pointLayoutListDefinition);
                }
            }))));

            foreach (var item in pointLayoutList)
            {
                this._collectLegendOptionLevels(item, levels);
            }
        }

        private void _addLegendOptionLevel(List<_LegendOptionLevel> levels, IPlotDefinition plotDefinition, ILegendDefinition legendDefinition)
        {
            var option = this._findMergeOption(plotDefinition._plotOption.name, legendDefinition._legendType);
            if (option == null)
            {
                option = this._takeSingleOption(legendDefinition._legendType);
            }
            if (option != null)
            {
                TypeScript.ArrayExtension.push(levels, new _PlotLegendOptionLevel(plotDefinition, legendDefinition._legendType, option));
            }
        }

        private ILegendOption _findMergeOption(string plotName, LegendType legendType)
        {
            foreach (var item in _mergeOptions)
            {
                foreach (var mergeItem in item.merge)
                {
                    if (plotName == mergeItem.plotName && mergeItem.type == legendType)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        private ILegendOption _takeSingleOption(LegendType legendType)
        {
            for (var x = 0; x < _singleOptions.Count; x += 1)
            {
                var type = _singleOptions[x].type;
                var type_ = legendType;
                if (type == type_)
                {
                    return TypeScript.ArrayExtension.get(TypeScript.ArrayExtension.splice(_singleOptions, x, 1), 0);
                }
            }
            return null;
        }
    }

    public abstract class _BaseItemizedLegendDataModel<TDefinition> : _BaseSingleLegendDataModel<TDefinition>, IItemizedLegendDataModel where TDefinition : ILegendDefinition
    {
        public _BaseItemizedLegendDataModel(TDefinition definition) : base(definition)
        {
            this.__items = new List<ILegendItemDataModel>();
        }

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

        public virtual ILegendSymbolViewBuilder _getLegendSymbolViewBuilder()
        {
            var plotDefinition = _owner._getDefinition()._getPlotDefinition();
            return plotDefinition._legendSymbolViewBuilder;
        }

        public IItemizedLegendDataModel _getIItemizedLegendDataModel()
        {
            return _owner;
        }

        public virtual List<IPlotDefinition> _relatedPlotDefinition(IPlotAreaView plotAreaView)
        {
            return new List<IPlotDefinition>();
        }

        public virtual string _title()
        {
            return this._titleText;
        }

        public GrapeCity.DataVisualization.Options.ILegendItemOption _getOption()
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
            return this._title();
        }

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

        protected virtual string _getTemplate(ILegendItemDataModel model)
        {
            var option = model._getIItemizedLegendDataModel()._getOption();
            if (option != null)
            {
                if (option.template != null)
                {
                    return option.template;
                }
            }
            return "";
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }

        public TOwner _owner { get; private set; }
    }

    public abstract class _BaseDataPointItemizedLegendDataModel<TDefinition> : _BaseItemizedLegendDataModel<TDefinition>, IDataPointItemizedLegendDataModel, IColorLegend where TDefinition : ILegendDefinition
    {
        public _Map<DataValueType, List<IPointView>> _dataPointKeysMap { get; private set; }

        public _BaseDataPointItemizedLegendDataModel(TDefinition definition) : base(definition)
        {
            this._dataPointKeysMap = new _Map<DataValueType, List<IPointView>>();
        }

        public IColorIterator _getColorIterator(IPlotAreaView plotAreaView)
        {
            var definition = this._definition;
            var iterator = definition._getPlotDefinition()._getColorIterator();
            if (iterator == null)
            {
                iterator = plotAreaView._colorIterator;
            }
            return iterator;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IColorLegend")
            {
                if (_LegendUtility._isType(this, LegendType.Area))
                {
                    return this;
                }
            }

            return base.queryInterface(name);
        }
    }
}
