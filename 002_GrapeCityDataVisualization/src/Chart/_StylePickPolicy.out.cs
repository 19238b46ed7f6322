// Copies kept out of the build, moved unchanged from _StylePickPolicy.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Matches legend options to the legends of the plot definitions: an option with a merge list
    /// goes to the plots and legend types it names, and any other option is handed to one legend of
    /// its type.
    /// </summary>
    public class _LegendOptionPickPolicy : ILegendOptionPickPolicy
    {
        public _LegendOptionPickPolicy(IPlotAreaDefinition owner)
        {
            this._ownerDefinition = owner;
            var options = owner._plotAreaOption.legends;
            this._singleOptions = new List<ILegendOption>();
            // Null options are skipped; _mergeOptions is already created by its initializer, which
            // runs before this constructor body.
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
                // Levels are built once, on the first lookup, and then cached, so definitions
                // changed afterwards are not seen.
                _pickedLegendOptions = this._createLegendOptionLevels(this._ownerDefinition);
            }

            ILegendOption pickedOption = null;
            // Plots are matched by reference, so a level applies only to the very plot definition
            // it was built for.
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

        /// <summary>
        /// Walks every plot of every layout in the list and adds a level per legend, and only then
        /// recurses into the point layout lists it found, so nested plots come after all plots of
        /// this level.
        /// </summary>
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

            // This order matters because single options are used up: if a plot and a plot in its
            // point layout list both have a legend of a type with one single option left, the
            // outer plot gets it and the inner one gets no level.
            foreach (var item in pointLayoutList)
            {
                this._collectLegendOptionLevels(item, levels);
            }
        }

        /// <summary>
        /// A merge option naming this plot takes precedence; only without one is a single option
        /// used up, and a legend that gets neither has no level.
        /// </summary>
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

        /// <summary>
        /// Merge options are never removed, so one of them can serve many plots; the first in list
        /// order that names this plot and type is returned.
        /// </summary>
        private ILegendOption _findMergeOption(string plotName, LegendType legendType)
        {
            foreach (var item in _mergeOptions)
            {
                // The constructor adds only options whose merge is set to this list.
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

        /// <summary>
        /// Removes and returns the first single option of the given type, so each single option
        /// goes to at most one legend; splice returns the removed items as a list and its first is
        /// taken.
        /// </summary>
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
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Keeps a map from data values to lists of point views, and supplies the color iterator and
    /// the color legend interface.
    /// </summary>
    public abstract class _BaseDataPointItemizedLegendDataModel<TDefinition> : _BaseItemizedLegendDataModel<TDefinition>, IDataPointItemizedLegendDataModel, IColorLegend where TDefinition : ILegendDefinition
    {
        public _Map<DataValueType, List<IPointView>> _dataPointKeysMap { get; private set; }

        public _BaseDataPointItemizedLegendDataModel(TDefinition definition) : base(definition)
        {
            this._dataPointKeysMap = new _Map<DataValueType, List<IPointView>>();
        }

        /// <summary>
        /// The plot definition's own color iterator is used when it has one; otherwise the plot
        /// area view's iterator is used.
        /// </summary>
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

        /// <summary>
        /// IColorLegend is offered only when this legend is of the Area type; every other request,
        /// and that one for other types, goes to the base class.
        /// </summary>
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
