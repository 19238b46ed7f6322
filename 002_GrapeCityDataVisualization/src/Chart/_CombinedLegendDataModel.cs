/*
 * Presents several legend data models as one legend. The constructor joins their labels in list
 * order and ORs their kind flags together. Most queries delegate to the first legend. `_init`
 * initializes every child, then appends the items of each itemized child into the combined item
 * list. `_findRelatedPlotViews` keeps only the plot views whose plot definition belongs to one of
 * the children.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CombinedLegendDataModel : ICombinedLegendDataModel, ILegendDataModel, IQueryInterface, IItemizedLegendDataModel
    {
        public List<ILegendDataModel> _legends { get; private set; }
        public List<string> _labels { get; private set; }
        public List<ILegendItemDataModel> __items { get; private set; }

        public _CombinedLegendDataModel(List<ILegendDataModel> legends) {
            this._legends = legends;
            this.__items = new List<ILegendItemDataModel>();

            // Labels are concatenated in legend order, e.g. children with ["A","B"] and ["C"] give
            // ["A","B","C"]; an empty legend list gives an empty list.
            this._labels = ArrayExtension.reduce(legends, (a, b) => {
                return ArrayExtension.concat(a, b._labels);
            }, ArrayExtension.asArray(new List<string>()));

            this.__kind = 0;

            // Kinds are bit flags, so children with kinds 1 and 2 leave a combined kind of 3.
            foreach (var legend in legends) {
                this._applyKind(legend._kind());
            }
        }

        public ILegendAdopter _getLegendAdopter() {
            if (this._legends.Count <= 0) {
                return null;
            }
            return this._legends[0]._getLegendAdopter();
        }

        public _LegendVisualType _visualType() {
            return this._getDefinition()._getVisualType();
        }

        private int __kind;

        /// <summary>
        /// OR-ing means flags can be added but never cleared.
        /// </summary>
        public void _applyKind(int kind) {
            this.__kind |= kind;
        }

        public int _kind() { return this.__kind; }

        public bool _getAvailable() {
            return true;
        }

        public ILegendOption _getLegendOption() {
            if (this._legends.Count <= 0) {
                return null;
            }
            return this._legends[0]._getDefinition()._getLegendOption();
        }

        /// <summary>
        /// Unlike the two getters above, this has no empty check, so it and `_visualType` require
        /// at least one legend.
        /// </summary>
        public ILegendDefinition _getDefinition() {
            return this._legends[0]._getDefinition();
        }

        public List<ILegendItemDataModel> _items() {
            return this.__items;
        }

        /// <summary>
        /// Single legends contribute their one plot definition and merged legends contribute one
        /// per definition. Other legend types contribute nothing. The result keeps the plot area's
        /// order of plot views, not the legends' order.
        /// </summary>
        public List<IPlotView> _findRelatedPlotViews(IPlotAreaView plotAreaView) {
            ISingleLegendDataModel singleLegend = null;

            var plotDefinitions = new List<IPlotDefinition>();

            foreach (var legend in this._legends) {
                if (legend is ISingleLegendDataModel) {
                    singleLegend = legend as ISingleLegendDataModel;
                    ArrayExtension.push(plotDefinitions, new[] { singleLegend._getDefinition()._getPlotDefinition() });
                } else if (legend is IMergedLegendDataModel) {
                    var mergedPlotDefinitions = ArrayExtension.map<IPlotDefinition, ILegendDefinition>((legend as IMergedLegendDataModel)._definitions, a => a._getPlotDefinition());
                    ArrayExtension.push(plotDefinitions, ArrayExtension.toArray(mergedPlotDefinitions));
                }
            }

            return ArrayExtension.filter(plotAreaView._getPlotViews(), a => {
                return ArrayExtension.indexOf(plotDefinitions, a._getPlotDefinition()) >= 0;
            });
        }

        /// <summary>
        /// Only the children are refreshed; the combined item list built in `_init` is left as it
        /// is.
        /// </summary>
        public void _refresh(IPlotAreaView plotAreaView) {
            foreach (var legendDataModel in this._legends) {
                legendDataModel._refresh(plotAreaView);
            }
        }

        /// <summary>
        /// Children must be initialized first so that their item lists are populated before they
        /// are copied.
        /// </summary>
        public void _init(IPlotAreaView plotAreaView) {
            foreach (var legendDataModel in this._legends) {
                legendDataModel._init(plotAreaView);
            }

            IItemizedLegendDataModel combined = this;

            // The item list is never cleared, so calling `_init` twice adds every child item a
            // second time.
            foreach (var legendDataModel in this._legends) {
                if (legendDataModel is IItemizedLegendDataModel) {
                    var itemizedModel = legendDataModel as IItemizedLegendDataModel;
                    ArrayExtension.push(combined._items(), ArrayExtension.toArray(itemizedModel._items()));
                }
            }
        }

        /// <summary>
        /// Only the combined-model name is answered; other implemented interfaces return null here.
        /// </summary>
        public IQueryInterface queryInterface(string name) {
            if (name == "ICombinedLegendDataModel") {
                return this;
            }
            else {
                return null;
            }
        }
    }
}
