/*
 * Abstract legend data model that merges two legend models into one. The constructor gathers the
 * definitions of both inputs into one list, concatenates their labels and ORs their kind flags.
 * The adapter and option are taken from the first input only. The first definition stands in for
 * the whole legend in _getDefinition, _visualType, _getColorIterator and in the linear subclass,
 * while _findRelatedPlotViews matches plot views against the plots of all definitions.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _MergedLegendDataModel : IMergedLegendDataModel, IColorLegend
    {
        private readonly Options.ILegendOption _spanOption;
        private readonly ILegendAdopter _mergedLegendAdopter;
        private List<ILegendDefinition> _definitions1;
        public List<ILegendDefinition> _definitions
        {
            get => _definitions1;
            private set => _definitions1 = value;
        }

        private List<string> _labels1;
        public List<string> _labels
        {
            get => _labels1;
            private set => _labels1 = value;
        }

        private int _kind1;

        /// <summary>
        /// Order matters: a's definitions are added first, so index 0, and with it the visual type
        /// and colour iterator, belongs to a.
        /// </summary>
        public _MergedLegendDataModel(ILegendDataModel a, ILegendDataModel b)
        {
            _definitions = new List<ILegendDefinition>();

            applyItem(a);
            applyItem(b);

            _mergedLegendAdopter = a._getLegendAdopter();

            _spanOption = a._getDefinition()._getLegendOption();

            _labels = ArrayExtension.concat(a._labels, b._labels);

            _applyKind(a._kind() | b._kind());
        }

        /// <summary>
        /// A merged input adds all its definitions, a single input adds its one; any other model
        /// adds nothing.
        /// </summary>
        void applyItem(ILegendDataModel a)
        {
            if (a is IMergedLegendDataModel c)
            {
                _definitions.push(c._definitions.toArray());
            }
            else if (a is ISingleLegendDataModel d)
            {
                _definitions.push(d._getDefinition());
            }
        }

        public ILegendAdopter _getLegendAdopter()
        {
            return _mergedLegendAdopter;
        }

        /// <summary>
        /// Bitwise OR only accumulates flags: kinds 1 and 2 give 3, and applying 1 again leaves 3.
        /// </summary>
        public void _applyKind(int kind)
        {
            _kind1 |= kind;
        }

        public int _kind()
        {
            return _kind1;
        }

        public ILegendOption _getOption()
        {
            return _spanOption;
        }

        public ILegendDefinition _getDefinition()
        {
            return _definitions.get(0);
        }

        public LegendVisualType _visualType()
        {
            return _getDefinition()._getVisualType();
        }

        /// <summary>
        /// A merged legend always reports itself available.
        /// </summary>
        public bool _getAvailable()
        {
            return true;
        }

        /// <summary>
        /// Keeps the plot views whose definition equals the plot definition of any merged legend
        /// definition.
        /// </summary>
        public List<IPlotView> _findRelatedPlotViews(IPlotAreaView plotAreaView)
        {
            var definitions = _definitions.map(a => a._getPlotDefinition());
            var views = plotAreaView._getPlotViews().filter(a => definitions.indexOf(a._getDefinition()) >= 0);
            return views;
        }

        public void _refresh(IPlotAreaView plotAreaView)
        {
        }

        /// <summary>
        /// Looks up an initializer from the plot area's plugin options and plugin collection; when
        /// none is found, nothing is initialised.
        /// </summary>
        public void _init(IPlotAreaView plotAreaView)
        {
            var option = plotAreaView._getDefinition()._plotAreaOption;
            var plugins = option.plugins;
            PluginCollection pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            ILegendInitializer initializer = _BuildInLegendInitializerBuilderCollection._buildInLegnedInitializerBuilders()._findLegendInitializer(this, plugins, pluginCollection);

            if (initializer != null)
            {
                initializer._init(plotAreaView);
            }
        }

        /// <summary>
        /// Prefers the first definition's plot colour iterator and falls back to the plot area's
        /// when that is null.
        /// </summary>
        public IColorIterator _getColorIterator(IPlotAreaView plotAreaView)
        {
            var plotDefinition = _definitions.get(0)._getPlotDefinition();
            var colorIterator = plotDefinition._getColorIterator();
            if (colorIterator == null)
            {
                colorIterator = plotAreaView._colorIterator;
            }
            return colorIterator;
        }

        /// <summary>
        /// Exposes the colour legend interface only when this legend is itemized.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ColorLegend")
            {
                if (_LegendUtility._isType(this, LegendType.Itemized))
                {
                    return this;
                }
            }
            return null;
        }
    }
}
