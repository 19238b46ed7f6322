/*
 * Combines two legend data models into one. The constructor appends a's labels and definitions
 * before b's, ORs their kind flags, and takes the legend option and adopter from a alone. The
 * first merged definition then answers for the whole legend, supplying its visual type and the
 * plot definition whose color iterator is used. Subclasses build on this base for linear and
 * itemized legends. Plot views are matched to the legend through the plot definitions of all
 * merged definitions, and initialization is handed to a legend initializer found among the plot
 * area's plugins.
 */
using System.Collections. Generic;

using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _MergedLegendDataModel :
        IMergedLegendDataModel,
        ILegendDataModel,
        IQueryInterface,
        IColorLegend
    {
        private readonly ILegendOption? _legendOption;

        private readonly ILegendAdopter? _legendAdopter;

        public List<ILegendDefinition>? _definitions { get; private set; }

        public List<string>? _labels { get; private set; }

        public _MergedLegendDataModel(
            ILegendDataModel a,
            ILegendDataModel b)
        {
            this._definitions = new List<ILegendDefinition>();

            // Labels keep their order with a's first, and both label lists must be non-null.
            this._labels = ArrayExtension.concat(a._labels!, b._labels!);

            // A merged input contributes all of its definitions and a single input its one
            // definition; an input that is neither adds nothing.
            if (a is IMergedLegendDataModel)
            {
                var aModel = a as IMergedLegendDataModel;
                ArrayExtension.push(
                    this._definitions,
                    ArrayExtension.toArray(aModel!._definitions!));
            }
            else if (a is ISingleLegendDataModel)
            {
                var aIItemizedLegendDataModel = a as ISingleLegendDataModel;
                ArrayExtension.push(
                    this._definitions,
                    aIItemizedLegendDataModel!._getDefinition()!);
            }

            if (b is IMergedLegendDataModel)
            {
                var bModel = b as IMergedLegendDataModel;
                ArrayExtension.push(
                    this._definitions,
                    ArrayExtension.toArray(bModel!._definitions!));
            }
            else if (b is ISingleLegendDataModel)
            {
                var bIItemizedLegendDataModel = b as ISingleLegendDataModel;
                ArrayExtension.push(
                    this._definitions,
                    bIItemizedLegendDataModel!._getDefinition()!);
            }

            // Kinds are combined as bit flags, so a with kind 1 and b with kind 4 give 5.
            this._applyKind(a._kind());
            this._applyKind(b._kind());

            // Only a is consulted, so b's legend option and adopter are dropped.
            this._legendOption = a._getDefinition()._getLegendOption();
            this._legendAdopter = a._getLegendAdopter();
        }

        public ILegendAdopter? _getLegendAdopter()
        {
            return this._legendAdopter;
        }

        //Kind
        private int ___kind = 0;

        public void _applyKind(int kind)
        {
            this.___kind |= kind;
        }

        public int _kind()
        {
            return this.___kind;
        }
        public ILegendOption? _getLegendOption()
        {
            return this._legendOption;
        }

        /// <summary>
        /// The first definition, which comes from a, stands for the whole legend.
        /// </summary>
        public ILegendDefinition _getDefinition()
        {
            return ArrayExtension.get(this._definitions!, 0);
        }

        public _LegendVisualType _visualType()
        {
            var __definition = this._getDefinition();
            return __definition._getVisualType();
        }

        public bool _getAvailable()
        {
            return true;
        }

        /// <summary>
        /// A plot view is related when its plot definition appears among the plot definitions of
        /// the merged definitions.
        /// </summary>
        public List<IPlotView> _findRelatedPlotViews(IPlotAreaView plotAreaView)
        {
            var __plotDefinitions =
                ArrayExtension
                .map(this._definitions!, a => a._getPlotDefinition());
            var __plotViews = plotAreaView._getPlotViews();
            var __plotViewsInThisLegend =
                ArrayExtension
                .filter(__plotViews, a => ArrayExtension.indexOf(__plotDefinitions, a._getPlotDefinition()) >= 0);
            var __relatedPlotViews = __plotViewsInThisLegend;
            return __relatedPlotViews;
        }

        public void _refresh(
            IPlotAreaView plotAreaView)
        {
        }

        public void _init(IPlotAreaView plotAreaView)
        {
            var __pluginOptions = plotAreaView._getDefinition()._plotAreaOption.plugins;

            PluginCollection? __pluginCollection = plotAreaView._getDefinition()._pluginCollection;

            // The initializer is looked up with this model and the plot area's plugin options;
            // when none is found, nothing is initialized.
            ILegendInitializer? legendInitializer = _BuildInLegendInitializerBuilderCollection
                ._buildInLegnedInitializerBuilders()
                ._findLegendInitializer(
                    this,
                    __pluginOptions,
                    __pluginCollection);

            if (legendInitializer != null)
            {
                legendInitializer._init(plotAreaView);
            }
        }

        public IColorIterator? _getColorIterator(IPlotAreaView plotAreaView)
        {
            IColorIterator? __colorIterator =
                ArrayExtension
                .get(this._definitions!, 0)
                ._getPlotDefinition()
                ._getColorIterator();

            // Falls back to the plot area's iterator when the first plot definition has none.
            if (__colorIterator == null)
            {
                __colorIterator = plotAreaView._colorIterator;
            }

            return __colorIterator;
        }

        public IQueryInterface? queryInterface(string name)
        {
            if (name == "colorLegendDataModel")
            {
                // Answers as a color legend only when _LegendUtility reports the Color type; any
                // other name or type gives null.
                if (_LegendUtility._isType(this, LegendType.Color))
                {
                    return this;
                }
            }

            return null;
        }
    }
}
