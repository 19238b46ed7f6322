/*
 * Holds the state behind one legend built from a single legend definition: a label list, an
 * availability flag and a kind bit set. The constructor seeds the labels with the definition's
 * title and takes the kind from its legend type. _init asks the built-in initializer builders,
 * with the plot area's plugin options, for an initializer, falls back to the overridable default
 * and then runs it. Related plot views are those whose definition is this definition's plot
 * definition.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSingleLegendDataModel<TDefinition> : ISingleLegendDataModel where TDefinition : ILegendDefinition
    {
        /// <summary>
        /// Kept as the generic type so subclasses reach definition-specific members, while
        /// _getDefinition casts it back to the interface.
        /// </summary>
        protected readonly TDefinition _definition;

        private List<string> _labelsValue;
        public List<string> _labels
        {
            get => this._labelsValue;
            private set => this._labelsValue = value;
        }

        public _BaseSingleLegendDataModel(TDefinition definition)
        {
            this._definition = definition;
            this._available = true;
            this._labels = new List<string> { definition._getTitle() };
            // The legend type is mapped to a kind number, and _applyKind later ORs more flags onto
            // it.
            this._kindValue = (int)_LegendUtility._typeToKind(definition._legendType);
        }

        public ILegendDefinition _definition1111 { get; }

        protected virtual ILegendInitializer _getDefaultLegendInitializer()
        {
            return default;
        }

        public ILegendAdopter _getLegendAdopter()
        {
            return this._getDefinition()._getPlotDefinition()._legendAdopter;
        }

        public ILegendOption _getOption()
        {
            return this._getDefinition()._getLegendOption();
        }

        public ILegendDefinition _getDefinition()
        {
            return (ILegendDefinition)this._definition;
        }

        public void _init(IPlotAreaView plotAreaView)
        {
            ILegendInitializer initializer = default;
            var plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            PluginCollection pluginCollection = default;

            pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            initializer = _BuildInLegendInitializerBuilderCollection._buildInLegnedInitializerBuilders()._findLegendInitializer(this, plugins, pluginCollection);
            // When neither a plugin nor a built-in builder matches, the subclass's default
            // initializer is used instead.
            if (initializer == default)
                initializer = this._getDefaultLegendInitializer();
            initializer._init(plotAreaView);
        }

        public LegendVisualType _visualType()
        {
            return this._definition._getVisualType();
        }

        public List<IPlotView> _findRelatedPlotViews(IPlotAreaView plotAreaView)
        {
            // Both sides are interface-typed, so == compares references and a view counts only if
            // it holds the same plot definition object.
            return plotAreaView._getPlotViews().filter(plotView => plotView._getDefinition() == this._definition._getPlotDefinition());
        }

        private bool _available;
        private int _kindValue;
        public void _applyKind(int kind)
        {
            // Bitwise OR keeps earlier bits, so calls only add flags and never clear one, e.g.
            // kind 1 then 4 gives 5.
            this._kindValue |= kind;
        }

        public int _kind() { return this._kindValue; }

        public bool _getAvailable() { return this._available; }

        public void _setAvailable(bool value) { this._available = value; }

        public virtual void _refresh(IPlotAreaView plotAreaView) { return; }

        public virtual IQueryInterface queryInterface(string name)
        {
            return default;
        }
    }
}
